// Stand-in for DevExpress WinForms (DevExpress.LocalizationCHS.DevExpressXtraNavBarLocalizationCHS, a third-party Chinese resource pack for DevExpress): the Chinese localizer of the XtraNavBar controls; plain.
namespace DevExpress.LocalizationCHS
{
    public class DevExpressXtraNavBarLocalizationCHS : DevExpress.XtraNavBar.NavBarLocalizer
    {
    }
}
