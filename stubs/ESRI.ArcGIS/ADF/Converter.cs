// Stand-in for ArcGIS Engine ADF (ESRI.ArcGIS.ADF.Converter): converts colours and fonts between
// System.Drawing and ArcGIS Engine's (IRgbColor, stdole.IFontDisp).
using System.Drawing;
using ESRI.ArcGIS.Display;

namespace ESRI.ArcGIS.ADF
{
    public static class Converter
    {
        public static IRgbColor ToRGBColor(Color color)
        {
            return ColorUtil.FromColor(color);
        }

        /// <summary>The colour as System.Drawing's; a null colour gives Color.Empty.</summary>
        public static Color FromRGBColor(IRgbColor color)
        {
            return color == null ? Color.Empty : ColorUtil.ToColor(color, Color.Empty);
        }

        public static stdole.IFontDisp ToStdFont(Font font)
        {
            stdole.IFontDisp f = new stdole.StdFontClass();
            f.Name = font.Name;
            f.Size = (decimal)font.SizeInPoints;
            f.Bold = font.Bold;
            f.Italic = font.Italic;
            f.Underline = font.Underline;
            f.Strikethrough = font.Strikeout;
            return f;
        }
    }
}
