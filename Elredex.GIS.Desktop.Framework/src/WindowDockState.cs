/*
 * A struct snapshot of a dock window: caption, float position and size, with docking style and
 * visibility stored as ints.
 */
using System.Drawing;

namespace Elredex.GIS.Desktop.Framework
{
    public struct WindowDockState
    {
        public string DockCapiont;
        public int DockingStyle;
        public Point FloatPoint;
        public Size FloatSize;
        public int Visability;
    }
}
