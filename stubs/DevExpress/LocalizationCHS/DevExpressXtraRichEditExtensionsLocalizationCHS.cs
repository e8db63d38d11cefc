// Stand-in for DevExpress WinForms (DevExpress.LocalizationCHS.DevExpressXtraRichEditExtensionsLocalizationCHS, a third-party Chinese resource pack for DevExpress): the Chinese localizer of the XtraRichEdit extensions controls; plain.
namespace DevExpress.LocalizationCHS
{
    public class DevExpressXtraRichEditExtensionsLocalizationCHS : DevExpress.Utils.Localization.XtraLocalizer<DevExpress.XtraRichEdit.Localization.RichEditExtensionsStringId>
    {
    }
}
