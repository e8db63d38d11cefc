// Stand-in for DevExpress WinForms (DevExpress.XtraEditors.Controls.PopupBorderStyles): the border of an editor's drop-down.
namespace DevExpress.XtraEditors.Controls
{
    public enum PopupBorderStyles
    {
        Default = 0,
        Simple = 1,
        Flat = 2,
        Style3D = 3,
        NoBorder = 4
    }
}
