// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Display): the stand-in's own table of device-context handles:
// an int "hDC" (as the code passes it) names a System.Drawing.Graphics being drawn on. Public so that
// the code's own symbols (ISymbol.Draw after SetupDC(hDC)) get the Graphics of the hDC they are given.
using System.Collections.Generic;
using System.Drawing;

namespace ESRI.ArcGIS.Display
{
    public static class DeviceContexts
    {
        private static readonly Dictionary<int, Graphics> s_targets = new Dictionary<int, Graphics>();
        private static int s_next = 0x1000;

        public static int Register(Graphics g)
        {
            lock (s_targets)
            {
                int h = ++s_next;
                s_targets[h] = g;
                return h;
            }
        }

        public static Graphics Get(int hDC)
        {
            lock (s_targets)
            {
                Graphics g;
                return s_targets.TryGetValue(hDC, out g) ? g : null;
            }
        }

        public static void Release(int hDC)
        {
            lock (s_targets)
            {
                s_targets.Remove(hDC);
            }
        }
    }
}
