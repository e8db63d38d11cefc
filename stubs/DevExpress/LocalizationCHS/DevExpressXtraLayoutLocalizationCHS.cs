// Stand-in for DevExpress WinForms (DevExpress.LocalizationCHS.DevExpressXtraLayoutLocalizationCHS, a third-party Chinese resource pack for DevExpress): the Chinese localizer of the XtraLayout controls; plain.
namespace DevExpress.LocalizationCHS
{
    public class DevExpressXtraLayoutLocalizationCHS : DevExpress.XtraLayout.Localization.LayoutLocalizer
    {
    }
}
