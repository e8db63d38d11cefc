// Stand-in for DevExpress WinForms (DevExpress.XtraEditors.Controls.ShowDropDown): which click on the editor's text opens its drop-down.
namespace DevExpress.XtraEditors.Controls
{
    public enum ShowDropDown
    {
        Never = 0,
        SingleClick = 1,
        DoubleClick = 2
    }
}
