// Stand-in for Steema TeeChart (Steema.TeeChart.PositionUnits): a setting the designer sets; the plain chart keeps it only.
namespace Steema.TeeChart
{
    public enum PositionUnits { Percent, Pixels }
}
