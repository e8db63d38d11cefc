// Stand-in for DevExpress WinForms (DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo): the row, column and part of a grid view under a point.
using System.Drawing;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public class GridHitInfo
    {
        public GridHitInfo()
        {
            RowHandle = GridControl.InvalidRowHandle;
        }

        public int RowHandle { get; internal set; }
        public GridColumn Column { get; internal set; }
        public GridHitTest HitTest { get; internal set; }
        public Point HitPoint { get; internal set; }

        public bool InRow { get { return HitTest == GridHitTest.RowCell || HitTest == GridHitTest.RowIndicator || HitTest == GridHitTest.Row; } }
        public bool InRowCell { get { return HitTest == GridHitTest.RowCell; } }
    }
}
