// Stand-in for DevExpress WinForms (DevExpress.XtraGrid.Columns.OptionsColumn): per-column switches (editing, sorting).
namespace DevExpress.XtraGrid.Columns
{
    public class OptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool ReadOnly { get; set; }
        public bool AllowSort { get; set; } = true;
        public bool AllowMove { get; set; } = true;
    }
}
