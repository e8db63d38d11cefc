// Stand-in for DevExpress WinForms (DevExpress.XtraScheduler.Localization.SchedulerLocalizer): holds the localizer that the XtraScheduler controls take their strings from (Active).
namespace DevExpress.XtraScheduler.Localization
{
    public class SchedulerLocalizer
    {
        public static SchedulerLocalizer Active { get; set; }
    }
}
