// Stand-in for DevExpress WinForms (DevExpress.XtraReports.Localization.ReportLocalizer): holds the localizer that the XtraReports controls take their strings from (Active).
namespace DevExpress.XtraReports.Localization
{
    public class ReportLocalizer
    {
        public static ReportLocalizer Active { get; set; }
    }
}
