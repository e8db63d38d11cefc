// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Display.IRgbColor / RgbColorClass): a colour by its red, green
// and blue parts.
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.Display
{
    [ComImport, Guid("7EE9C499-D123-11D0-8383-080009B996CC"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IRgbColor : IColor
    {
        int Red { get; set; }
        int Green { get; set; }
        int Blue { get; set; }
    }

    [ComImport, Guid("7EE9C49A-D123-11D0-8383-080009B996CC"), CoClass(typeof(RgbColorClass))]
    public interface RgbColor : IRgbColor { }

    public class RgbColorClass : RgbColor, IRgbColor, IColor, ESRI.ArcGIS.esriSystem.IClone
    {
        private int m_red, m_green, m_blue;

        public int Red { get { return m_red; } set { m_red = value & 0xFF; } }
        public int Green { get { return m_green; } set { m_green = value & 0xFF; } }
        public int Blue { get { return m_blue; } set { m_blue = value & 0xFF; } }

        public int RGB
        {
            get { return m_red | (m_green << 8) | (m_blue << 16); }
            set
            {
                m_red = value & 0xFF;
                m_green = (value >> 8) & 0xFF;
                m_blue = (value >> 16) & 0xFF;
            }
        }

        public bool UseWindowsDithering { get; set; }
        public byte Transparency { get; set; } = 255;
        public bool NullColor { get; set; }

        /// <summary>Cyan, magenta, yellow and black packed as bytes, from the RGB parts.</summary>
        public int CMYK
        {
            get
            {
                int c = 255 - m_red, m = 255 - m_green, y = 255 - m_blue;
                int k = System.Math.Min(c, System.Math.Min(m, y));
                return ((c - k) << 24) | ((m - k) << 16) | ((y - k) << 8) | k;
            }
            set
            {
                int c = (value >> 24) & 0xFF, m = (value >> 16) & 0xFF, y = (value >> 8) & 0xFF, k = value & 0xFF;
                m_red = System.Math.Max(0, 255 - c - k);
                m_green = System.Math.Max(0, 255 - m - k);
                m_blue = System.Math.Max(0, 255 - y - k);
            }
        }

        public ESRI.ArcGIS.esriSystem.IClone Clone()
        {
            RgbColorClass c = new RgbColorClass();
            c.Assign(this);
            return c;
        }

        public void Assign(ESRI.ArcGIS.esriSystem.IClone src)
        {
            RgbColorClass o = (RgbColorClass)src;
            m_red = o.m_red; m_green = o.m_green; m_blue = o.m_blue;
            UseWindowsDithering = o.UseWindowsDithering; Transparency = o.Transparency; NullColor = o.NullColor;
        }

        public bool IsEqual(ESRI.ArcGIS.esriSystem.IClone other)
        {
            RgbColorClass o = other as RgbColorClass;
            return o != null && o.RGB == RGB && o.Transparency == Transparency && o.NullColor == NullColor;
        }

        public bool IsIdentical(ESRI.ArcGIS.esriSystem.IClone other)
        {
            return ReferenceEquals(this, other);
        }
    }
}
