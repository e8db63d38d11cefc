// Stand-in for DevExpress WinForms (DevExpress.LocalizationCHS.DevExpressXtraPrintingLocalizationCHS, a third-party Chinese resource pack for DevExpress): the Chinese localizer of the XtraPrinting controls; plain.
namespace DevExpress.LocalizationCHS
{
    public class DevExpressXtraPrintingLocalizationCHS : DevExpress.XtraPrinting.Localization.PreviewLocalizer
    {
    }
}
