// Stand-in for DevExpress WinForms (DevExpress.XtraEditors.Controls.ButtonPressedEventHandler).
namespace DevExpress.XtraEditors.Controls
{
    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);
}
