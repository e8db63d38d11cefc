// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Display): the stand-in's own table of device-context handles:
// an int "hDC" (as the code passes it) names a System.Drawing.Graphics being drawn on.
using System.Collections.Generic;
using System.Drawing;

namespace ESRI.ArcGIS.Display
{
    internal static class DeviceContexts
    {
        private static readonly Dictionary<int, Graphics> s_targets = new Dictionary<int, Graphics>();
        private static int s_next = 0x1000;

        internal static int Register(Graphics g)
        {
            lock (s_targets)
            {
                int h = ++s_next;
                s_targets[h] = g;
                return h;
            }
        }

        internal static Graphics Get(int hDC)
        {
            lock (s_targets)
            {
                Graphics g;
                return s_targets.TryGetValue(hDC, out g) ? g : null;
            }
        }

        internal static void Release(int hDC)
        {
            lock (s_targets)
            {
                s_targets.Remove(hDC);
            }
        }
    }
}
