// Stand-in for DevExpress WinForms (DevExpress.XtraGrid.Views.Grid.GridOptionsBehavior): Editable switches cell editing of the view's grid.
namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridOptionsBehavior
    {
        private readonly GridView view;

        internal GridOptionsBehavior(GridView view)
        {
            this.view = view;
        }

        public bool Editable
        {
            get { return view.Editable; }
            set { view.Editable = value; }
        }

        /// <summary>Kept as set (the stand-in shows no groups).</summary>
        public bool AutoExpandAllGroups { get; set; }

        public bool ReadOnly
        {
            get { return !view.Editable; }
            set { view.Editable = !value; }
        }

    }
}
