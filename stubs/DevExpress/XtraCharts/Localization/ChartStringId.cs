// Stand-in for DevExpress WinForms (DevExpress.XtraCharts.Localization.ChartStringId): the key type of the XtraCharts strings (no member is used).
namespace DevExpress.XtraCharts.Localization
{
    public enum ChartStringId
    {
    }
}
