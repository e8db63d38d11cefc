// Stand-in for DevExpress WinForms (DevExpress.LocalizationCHS.DevExpressXtraSchedulerLocalizationCHS, a third-party Chinese resource pack for DevExpress): the Chinese localizer of the XtraScheduler controls; plain.
namespace DevExpress.LocalizationCHS
{
    public class DevExpressXtraSchedulerLocalizationCHS : DevExpress.XtraScheduler.Localization.SchedulerLocalizer
    {
    }
}
