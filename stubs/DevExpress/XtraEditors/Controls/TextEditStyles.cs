// Stand-in for DevExpress WinForms (DevExpress.XtraEditors.Controls.TextEditStyles): whether an editor's text can be typed.
namespace DevExpress.XtraEditors.Controls
{
    public enum TextEditStyles
    {
        Standard = 0,
        DisableTextEditor = 1,
        HideTextEditor = 2
    }
}
