// Stand-in for Steema TeeChart (Steema.TeeChart.Styles.Series): a series bound to a DataTable; labels come from the LabelMember column, values from YValues.DataMember.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;

namespace Steema.TeeChart.Styles
{
    public abstract class Series
    {
        public string Title { get; set; }
        public Color Color { get; set; } = Color.Empty;
        public bool ColorEach { get; set; }
        public object DataSource { get; set; }
        public string LabelMember { get; set; }
        public ValueList YValues { get; } = new ValueList();
        public SeriesMarks Marks { get; } = new SeriesMarks();
        internal TChart Chart;

        /// <summary>The (label, value) pairs read from the bound table; null and non-numeric values count as 0.</summary>
        public List<KeyValuePair<string, double>> Points()
        {
            var list = new List<KeyValuePair<string, double>>();
            DataTable table = DataSource as DataTable;
            if (table == null || string.IsNullOrEmpty(YValues.DataMember) || !table.Columns.Contains(YValues.DataMember))
                return list;
            foreach (DataRow row in table.Rows)
            {
                if (row.RowState == DataRowState.Deleted) continue;
                string label = !string.IsNullOrEmpty(LabelMember) && table.Columns.Contains(LabelMember) ? Convert.ToString(row[LabelMember]) : "";
                double v;
                double.TryParse(Convert.ToString(row[YValues.DataMember]), out v);
                list.Add(new KeyValuePair<string, double>(label, v));
            }
            return list;
        }
    }
}
