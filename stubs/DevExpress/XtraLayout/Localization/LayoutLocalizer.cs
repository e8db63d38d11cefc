// Stand-in for DevExpress WinForms (DevExpress.XtraLayout.Localization.LayoutLocalizer): holds the localizer that the XtraLayout controls take their strings from (Active).
namespace DevExpress.XtraLayout.Localization
{
    public class LayoutLocalizer
    {
        public static LayoutLocalizer Active { get; set; }
    }
}
