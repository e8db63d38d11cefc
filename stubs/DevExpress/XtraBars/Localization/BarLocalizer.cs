// Stand-in for DevExpress WinForms (DevExpress.XtraBars.Localization.BarLocalizer): holds the localizer that the XtraBars controls take their strings from (Active).
namespace DevExpress.XtraBars.Localization
{
    public class BarLocalizer
    {
        public static BarLocalizer Active { get; set; }
    }
}
