// Stand-in for DevExpress WinForms (DevExpress.XtraNavBar.NavBarLocalizer): holds the localizer that the XtraNavBar controls take their strings from (Active).
namespace DevExpress.XtraNavBar
{
    public class NavBarLocalizer
    {
        public static NavBarLocalizer Active { get; set; }
    }
}
