// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Display.ITextSymbol / TextSymbolClass): text drawn at a point,
// in a font and size (points), aligned about the point.
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.Display
{
    [ComImport, Guid("7914E603-C892-11D0-8BB6-080009EE4E41"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ITextSymbol
    {
        IColor Color { get; set; }
        stdole.IFontDisp Font { get; set; }
        double Size { get; set; }
        string Text { get; set; }
        double Angle { get; set; }
        esriTextHorizontalAlignment HorizontalAlignment { get; set; }
        esriTextVerticalAlignment VerticalAlignment { get; set; }
        bool RightToLeft { get; set; }
    }

    public class TextSymbolClass : SymbolBase, ITextSymbol, IFormattedTextSymbol, ISimpleTextSymbol
    {
        private double m_size = 10;

        public TextSymbolClass()
        {
            Color = ColorUtil.FromColor(System.Drawing.Color.Black);
            Font = new stdole.StdFontClass();
        }

        public IColor Color { get; set; }
        public stdole.IFontDisp Font { get; set; }

        public double Size
        {
            get { return m_size; }
            set { m_size = value; }
        }

        public string Text { get; set; }
        public double Angle { get; set; }
        public esriTextHorizontalAlignment HorizontalAlignment { get; set; } = esriTextHorizontalAlignment.esriTHACenter;
        public esriTextVerticalAlignment VerticalAlignment { get; set; } = esriTextVerticalAlignment.esriTVACenter;
        public bool RightToLeft { get; set; }
        public ITextBackground Background { get; set; }

        protected override SymbolBase CloneSymbol()
        {
            return (SymbolBase)MemberwiseClone();
        }
    }
}
