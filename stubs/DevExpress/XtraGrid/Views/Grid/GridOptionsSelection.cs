// Stand-in for DevExpress WinForms (DevExpress.XtraGrid.Views.Grid.GridOptionsSelection): whether several rows can be selected.
namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridOptionsSelection
    {
        private readonly GridView view;

        internal GridOptionsSelection(GridView view)
        {
            this.view = view;
        }

        public bool MultiSelect
        {
            get { return view.GridControl == null || view.GridControl.Grid.MultiSelect; }
            set { if (view.GridControl != null) view.GridControl.Grid.MultiSelect = value; }
        }
    }
}
