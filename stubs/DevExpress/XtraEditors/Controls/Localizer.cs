// Stand-in for DevExpress WinForms (DevExpress.XtraEditors.Controls.Localizer): holds the localizer that the XtraEditors controls take their strings from (Active).
namespace DevExpress.XtraEditors.Controls
{
    public class Localizer
    {
        public static Localizer Active { get; set; }
    }
}
