// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Display.IEnumColors / EnumColorsClass): colours one by one;
// Next gives null after the last.
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.Display
{
    [ComImport, Guid("5B6A3A52-4B56-11D2-A2B6-080009B6F22B"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEnumColors
    {
        IColor Next();
        void Reset();
    }

    public class EnumColorsClass : IEnumColors
    {
        private readonly List<IColor> m_colors;
        private int m_next;

        public EnumColorsClass(IEnumerable<IColor> colors)
        {
            m_colors = new List<IColor>(colors);
        }

        public IColor Next()
        {
            return m_next < m_colors.Count ? m_colors[m_next++] : null;
        }

        public void Reset()
        {
            m_next = 0;
        }
    }
}
