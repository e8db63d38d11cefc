// Stand-in for Steema TeeChart (Steema.TeeChart.Styles.ValueList): a series' values, read from the DataSource column named DataMember.
namespace Steema.TeeChart.Styles
{
    public class ValueList
    {
        public string DataMember { get; set; }
    }
}
