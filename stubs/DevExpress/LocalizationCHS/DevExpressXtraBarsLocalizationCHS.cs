// Stand-in for DevExpress WinForms (DevExpress.LocalizationCHS.DevExpressXtraBarsLocalizationCHS, a third-party Chinese resource pack for DevExpress): the Chinese localizer of the XtraBars controls; plain.
namespace DevExpress.LocalizationCHS
{
    public class DevExpressXtraBarsLocalizationCHS : DevExpress.XtraBars.Localization.BarLocalizer
    {
    }
}
