// Stand-in for DevExpress WinForms (DevExpress.LocalizationCHS.DevExpressXtraEditorsLocalizationCHS, a third-party Chinese resource pack for DevExpress): the Chinese localizer of the XtraEditors controls; plain.
namespace DevExpress.LocalizationCHS
{
    public class DevExpressXtraEditorsLocalizationCHS : DevExpress.XtraEditors.Controls.Localizer
    {
    }
}
