// Stand-in for DevExpress WinForms (DevExpress.LocalizationCHS.DevExpressXtraVerticalGridLocalizationCHS, a third-party Chinese resource pack for DevExpress): the Chinese localizer of the XtraVerticalGrid controls; plain.
namespace DevExpress.LocalizationCHS
{
    public class DevExpressXtraVerticalGridLocalizationCHS : DevExpress.XtraVerticalGrid.Localization.VGridLocalizer
    {
    }
}
