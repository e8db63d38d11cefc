// Stand-in for DevExpress WinForms (DevExpress.LocalizationCHS.DevExpressUtilsLocalizationCHS, a third-party Chinese resource pack for DevExpress): the Chinese localizer of the Utils controls; plain.
namespace DevExpress.LocalizationCHS
{
    public class DevExpressUtilsLocalizationCHS : DevExpress.Accessibility.AccLocalizer
    {
    }
}
