// Stand-in for DevExpress WinForms (DevExpress.LocalizationCHS.DevExpressXtraChartsLocalizationCHS, a third-party Chinese resource pack for DevExpress): the Chinese localizer of the XtraCharts controls; plain.
namespace DevExpress.LocalizationCHS
{
    public class DevExpressXtraChartsLocalizationCHS : DevExpress.Utils.Localization.XtraLocalizer<DevExpress.XtraCharts.Localization.ChartStringId>
    {
    }
}
