// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Display.IAlgorithmicColorRamp / AlgorithmicColorRampClass):
// Size colours from FromColor to ToColor, interpolated in HSV (the hue the short way round) or in RGB
// for the other algorithms; transparency goes linearly.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.Display
{
    [ComImport, Guid("5B6A3A53-4B56-11D2-A2B6-080009B6F22B"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAlgorithmicColorRamp : IColorRamp
    {
        IColor FromColor { get; set; }
        IColor ToColor { get; set; }
        esriColorRampAlgorithm Algorithm { get; set; }
    }

    public class AlgorithmicColorRampClass : IAlgorithmicColorRamp, IColorRamp
    {
        private List<IColor> m_colors = new List<IColor>();

        public IColor FromColor { get; set; }
        public IColor ToColor { get; set; }
        public esriColorRampAlgorithm Algorithm { get; set; }
        public int Size { get; set; } = 2;

        public IEnumColors Colors
        {
            get { return new EnumColorsClass(m_colors); }
        }

        public void CreateRamp(out bool ok)
        {
            m_colors = new List<IColor>();
            ok = FromColor != null && ToColor != null && Size > 0;
            if (!ok)
                return;
            Color a = ColorUtil.ToColor(FromColor, Color.Black), b = ColorUtil.ToColor(ToColor, Color.Black);
            for (int i = 0; i < Size; i++)
            {
                double t = Size == 1 ? 0 : (double)i / (Size - 1);
                // Every algorithm other than esriHSVAlgorithm falls back to the RGB blend here,
                // unlike ArcGIS Engine, whose CIE Lab and Lab LCh algorithms interpolate in those
                // colour spaces.
                m_colors.Add(ColorUtil.FromColor(Algorithm == esriColorRampAlgorithm.esriHSVAlgorithm ? Hsv(a, b, t) : Rgb(a, b, t)));
            }
        }

        internal Color At(double t)
        {
            Color a = ColorUtil.ToColor(FromColor, Color.Black), b = ColorUtil.ToColor(ToColor, Color.Black);
            return Algorithm == esriColorRampAlgorithm.esriHSVAlgorithm ? Hsv(a, b, t) : Rgb(a, b, t);
        }

        private static int Lerp(int x, int y, double t)
        {
            return (int)Math.Round(x + (y - x) * t);
        }

        private static Color Rgb(Color a, Color b, double t)
        {
            return Color.FromArgb(Lerp(a.A, b.A, t), Lerp(a.R, b.R, t), Lerp(a.G, b.G, t), Lerp(a.B, b.B, t));
        }

        private static Color Hsv(Color a, Color b, double t)
        {
            double h1 = a.GetHue(), h2 = b.GetHue();
            if (h2 - h1 > 180) h1 += 360;
            else if (h1 - h2 > 180) h2 += 360;
            double h = (h1 + (h2 - h1) * t) % 360;
            double s = Sat(a) + (Sat(b) - Sat(a)) * t;
            double v = Val(a) + (Val(b) - Val(a)) * t;
            double c = v * s, x = c * (1 - Math.Abs(h / 60 % 2 - 1)), m = v - c;
            double r, g, bl;
            if (h < 60) { r = c; g = x; bl = 0; }
            else if (h < 120) { r = x; g = c; bl = 0; }
            else if (h < 180) { r = 0; g = c; bl = x; }
            else if (h < 240) { r = 0; g = x; bl = c; }
            else if (h < 300) { r = x; g = 0; bl = c; }
            else { r = c; g = 0; bl = x; }
            return Color.FromArgb(Lerp(a.A, b.A, t), (int)Math.Round((r + m) * 255), (int)Math.Round((g + m) * 255), (int)Math.Round((bl + m) * 255));
        }

        private static double Val(Color c)
        {
            return Math.Max(c.R, Math.Max(c.G, c.B)) / 255.0;
        }

        private static double Sat(Color c)
        {
            double max = Math.Max(c.R, Math.Max(c.G, c.B)), min = Math.Min(c.R, Math.Min(c.G, c.B));
            return max == 0 ? 0 : (max - min) / max;
        }
    }
}
