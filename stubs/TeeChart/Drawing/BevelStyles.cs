// Stand-in for Steema TeeChart (Steema.TeeChart.Drawing.BevelStyles): a setting the designer sets; the plain chart keeps it only.
namespace Steema.TeeChart.Drawing
{
    public enum BevelStyles { None, Raised, Lowered }
}
