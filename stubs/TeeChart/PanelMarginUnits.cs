// Stand-in for Steema TeeChart (Steema.TeeChart.PanelMarginUnits): a setting the designer sets; the plain chart keeps it only.
namespace Steema.TeeChart
{
    public enum PanelMarginUnits { Percent, Pixels }
}
