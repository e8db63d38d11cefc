// Stand-in for DevExpress WinForms (DevExpress.Accessibility.AccLocalizer): holds the localizer that the Utils controls take their strings from (Active).
namespace DevExpress.Accessibility
{
    public class AccLocalizer
    {
        public static AccLocalizer Active { get; set; }
    }
}
