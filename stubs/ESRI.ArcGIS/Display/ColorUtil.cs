// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Display): the stand-in's own bridge from its colours to System.Drawing.
using System.Drawing;

namespace ESRI.ArcGIS.Display
{
    internal static class ColorUtil
    {
        internal static Color ToColor(IColor c, Color fallback)
        {
            if (c == null)
                return fallback;
            if (c.NullColor)
                return Color.Transparent;
            int rgb = c.RGB;
            return Color.FromArgb(c.Transparency, rgb & 0xFF, (rgb >> 8) & 0xFF, (rgb >> 16) & 0xFF);
        }

        internal static IRgbColor FromColor(Color c)
        {
            RgbColorClass r = new RgbColorClass();
            r.Red = c.R;
            r.Green = c.G;
            r.Blue = c.B;
            r.Transparency = c.A;
            return r;
        }
    }
}
