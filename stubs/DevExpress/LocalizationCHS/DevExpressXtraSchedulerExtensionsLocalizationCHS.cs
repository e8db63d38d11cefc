// Stand-in for DevExpress WinForms (DevExpress.LocalizationCHS.DevExpressXtraSchedulerExtensionsLocalizationCHS, a third-party Chinese resource pack for DevExpress): the Chinese localizer of the XtraScheduler.Extensions controls; plain.
namespace DevExpress.LocalizationCHS
{
    public class DevExpressXtraSchedulerExtensionsLocalizationCHS : DevExpress.XtraScheduler.Localization.SchedulerExtensionsLocalizer
    {
    }
}
