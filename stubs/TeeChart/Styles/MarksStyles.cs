// Stand-in for Steema TeeChart (Steema.TeeChart.Styles.MarksStyles): what a bar's mark shows; Value writes the bar's value above it.
namespace Steema.TeeChart.Styles
{
    public enum MarksStyles { Value, Percent, Label, LabelValue }
}
