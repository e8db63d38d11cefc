// Stand-in for DevExpress WinForms (DevExpress.XtraGrid.Views.Grid.GridOptionsMenu): whether header context menus show (the stand-in shows none).
namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridOptionsMenu
    {
        public bool EnableColumnMenu { get; set; } = true;
    }
}
