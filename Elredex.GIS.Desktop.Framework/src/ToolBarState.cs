/*
 * A mutable struct snapshot of toolbar layout: text, DevExpress dock style, dock row and column,
 * float location, visibility and offset. Each assignment copies all of the fields.
 */
using System.Drawing;

using DevExpress.XtraBars;

namespace Elredex.GIS.Desktop.Framework
{
    public struct ToolBarState
    {
        public string Text;
        public BarDockStyle DockStyle;
        public int DockRow;
        public int DockCol;
        public Point FloatLocation;
        public bool Visble;
        public int Offset;
    }
}
