// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Display.IRandomColorRamp / RandomColorRampClass): Size colours
// drawn at random within a hue range (degrees) and saturation and value ranges (percent).
using System;
using System.Collections.Generic;
using System.Drawing;

namespace ESRI.ArcGIS.Display
{
    public interface IRandomColorRamp : IColorRamp
    {
        int MinSaturation { get; set; }
        int MaxSaturation { get; set; }
        int MinValue { get; set; }
        int MaxValue { get; set; }
        int StartHue { get; set; }
        int EndHue { get; set; }
        bool UseSeed { get; set; }
        int Seed { get; set; }
    }

    public class RandomColorRampClass : IRandomColorRamp, IColorRamp
    {
        private List<IColor> m_colors = new List<IColor>();

        public int MinSaturation { get; set; }
        public int MaxSaturation { get; set; } = 100;
        public int MinValue { get; set; }
        public int MaxValue { get; set; } = 100;
        public int StartHue { get; set; }
        public int EndHue { get; set; } = 360;
        public bool UseSeed { get; set; }
        public int Seed { get; set; }
        public int Size { get; set; } = 2;

        public IEnumColors Colors
        {
            get { return new EnumColorsClass(m_colors); }
        }

        public void CreateRamp(out bool ok)
        {
            m_colors = new List<IColor>();
            ok = Size > 0;
            Random r = UseSeed ? new Random(Seed) : new Random();
            for (int i = 0; i < Size; i++)
            {
                double h = StartHue + r.NextDouble() * (EndHue - StartHue);
                double s = (MinSaturation + r.NextDouble() * (MaxSaturation - MinSaturation)) / 100;
                double v = (MinValue + r.NextDouble() * (MaxValue - MinValue)) / 100;
                m_colors.Add(ColorUtil.FromColor(FromHsv(h, s, v)));
            }
        }

        private static Color FromHsv(double h, double s, double v)
        {
            h = ((h % 360) + 360) % 360 / 60;
            int i = (int)Math.Floor(h);
            double f = h - i, p = v * (1 - s), q = v * (1 - s * f), t = v * (1 - s * (1 - f));
            double[][] rgb = { new[] { v, t, p }, new[] { q, v, p }, new[] { p, v, t }, new[] { p, q, v }, new[] { t, p, v }, new[] { v, p, q } };
            double[] c = rgb[i % 6];
            return Color.FromArgb((int)Math.Round(c[0] * 255), (int)Math.Round(c[1] * 255), (int)Math.Round(c[2] * 255));
        }
    }
}
