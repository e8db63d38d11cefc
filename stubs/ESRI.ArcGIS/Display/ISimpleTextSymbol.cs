// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Display.ISimpleTextSymbol): a plain text symbol (TextSymbolClass);
// it names the text symbol's members again (as the code implements them under this interface) and
// measures a text.
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Display
{
    public interface ISimpleTextSymbol : ITextSymbol
    {
        new IColor Color { get; set; }
        new stdole.IFontDisp Font { get; set; }
        new double Size { get; set; }
        new string Text { get; set; }
        new double Angle { get; set; }
        new esriTextHorizontalAlignment HorizontalAlignment { get; set; }
        new esriTextVerticalAlignment VerticalAlignment { get; set; }
        new bool RightToLeft { get; set; }
        void GetTextSize(int hDC, ITransformation Transformation, string Text, out double xSize, out double ySize);
    }
}
