// Stand-in for DevExpress WinForms (DevExpress.XtraGrid.Views.Grid.GridOptionsCustomization): whether the user may sort, filter, group or move the view's columns.
namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridOptionsCustomization
    {
        private readonly GridView view;
        private bool allowColumnMoving = true;
        private bool allowSort = true;

        internal GridOptionsCustomization(GridView view)
        {
            this.view = view;
        }

        public bool AllowColumnMoving
        {
            get { return allowColumnMoving; }
            set { allowColumnMoving = value; if (view.GridControl != null) view.GridControl.Grid.AllowUserToOrderColumns = value; }
        }

        public bool AllowSort
        {
            get { return allowSort; }
            set { allowSort = value; if (view.GridControl != null) view.GridControl.BuildColumns(); }
        }

        /// <summary>
        /// AllowFilter and AllowGroup are only stored here and have no effect, unlike DevExpress,
        /// where they hide filter buttons and block grouping.
        /// </summary>
        public bool AllowFilter { get; set; } = true;
        public bool AllowGroup { get; set; } = true;
    }
}
