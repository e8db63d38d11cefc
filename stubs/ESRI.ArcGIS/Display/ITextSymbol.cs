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
        void GetTextSize(int hDC, ESRI.ArcGIS.Geometry.ITransformation Transformation, string Text, out double xSize, out double ySize);
    }

    public class TextSymbolClass : SymbolBase, ITextSymbol, IFormattedTextSymbol, ISimpleTextSymbol, TextSymbol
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

        /// <summary>The text's width and height in this symbol's font and size, in map units of the transformation (points without one).</summary>
        public void GetTextSize(int hDC, ESRI.ArcGIS.Geometry.ITransformation Transformation, string Text, out double xSize, out double ySize)
        {
            // The hDC argument is ignored: in this stub the text is measured on a one-pixel bitmap
            // in points, whereas ArcGIS Engine measures it on the device context it is given.
            System.Drawing.FontStyle style = (Font != null && Font.Bold ? System.Drawing.FontStyle.Bold : 0) | (Font != null && Font.Italic ? System.Drawing.FontStyle.Italic : 0);
            using (System.Drawing.Font f = new System.Drawing.Font(Font == null ? "Arial" : Font.Name, (float)(Size > 0 ? Size : 1), style, System.Drawing.GraphicsUnit.Point))
            using (System.Drawing.Bitmap b = new System.Drawing.Bitmap(1, 1))
            using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(b))
            {
                g.PageUnit = System.Drawing.GraphicsUnit.Point;
                System.Drawing.SizeF sz = g.MeasureString(Text ?? "", f);
                IDisplayTransformation t = Transformation as IDisplayTransformation;
                xSize = t == null ? sz.Width : t.FromPoints(sz.Width);
                ySize = t == null ? sz.Height : t.FromPoints(sz.Height);
            }
        }

        protected override SymbolBase CloneSymbol()
        {
            return (SymbolBase)MemberwiseClone();
        }
    }
}
