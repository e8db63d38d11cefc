// Stand-in for DevExpress WinForms (DevExpress.Utils.Localization.XtraLocalizer<T>): holds the active localizer of the controls whose strings are keyed by T (Active).
namespace DevExpress.Utils.Localization
{
    public class XtraLocalizer<T>
    {
        public static XtraLocalizer<T> Active { get; set; }
    }
}
