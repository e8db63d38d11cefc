// Stand-in for DevExpress WinForms (DevExpress.LocalizationCHS.DevExpressXtraReportsLocalizationCHS, a third-party Chinese resource pack for DevExpress): the Chinese localizer of the XtraReports controls; plain.
namespace DevExpress.LocalizationCHS
{
    public class DevExpressXtraReportsLocalizationCHS : DevExpress.XtraReports.Localization.ReportLocalizer
    {
    }
}
