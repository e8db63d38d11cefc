// Stand-in for DevExpress WinForms (DevExpress.LocalizationCHS.DevExpressXtraGridLocalizationCHS, a third-party Chinese resource pack for DevExpress): the Chinese localizer of the XtraGrid controls; plain.
namespace DevExpress.LocalizationCHS
{
    public class DevExpressXtraGridLocalizationCHS : DevExpress.XtraGrid.Localization.GridLocalizer
    {
    }
}
