// Stand-in for DevExpress WinForms (DevExpress.XtraScheduler.Localization.SchedulerExtensionsLocalizer): holds the localizer that the XtraScheduler.Extensions controls take their strings from (Active).
namespace DevExpress.XtraScheduler.Localization
{
    public class SchedulerExtensionsLocalizer
    {
        public static SchedulerExtensionsLocalizer Active { get; set; }
    }
}
