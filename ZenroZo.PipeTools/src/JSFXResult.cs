/*
 * Turns a table of layer-to-record-list entries into one grid, with one grid row per record, and
 * flashes a record's shape when its row is clicked. Columns grow as records arrive. The first
 * column names the layer, and each new non-geometry, non-blob field name adds a column headed by
 * its alias. Records from different layers therefore share columns with the same field name and
 * leave the others blank.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Geodatabase;

namespace ZenroZo.PipeTools
{
    /// <summary>
    /// 排积水分析结果：每个图层（键）在分析区域内的记录（IRow 列表）；单击一行在地图上闪烁该要素
    /// </summary>
    public class JSFXResult : DevExpress.XtraEditors.XtraForm
    {
        private IMapControlDefault m_MapControl;
        private readonly DataGridView m_Grid = new DataGridView();

        public JSFXResult(Hashtable records, IMapControlDefault mapControl)
        {
            m_MapControl = mapControl;
            this.Text = "排积水分析结果";
            this.Size = new System.Drawing.Size(760, 360);
            m_Grid.Dock = DockStyle.Fill;
            m_Grid.AllowUserToAddRows = false;
            m_Grid.ReadOnly = true;
            m_Grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            m_Grid.Columns.Add("图层", "图层");
            m_Grid.CellClick += new DataGridViewCellEventHandler(m_Grid_CellClick);
            this.Controls.Add(m_Grid);
            // Hashtable order is not defined, so layers can appear in any order.
            foreach (DictionaryEntry entry in records)
            {
                ILayer layer = entry.Key as ILayer;
                foreach (IRow row in (ArrayList)entry.Value)
                {
                    object[] values = new object[m_Grid.Columns.Count];
                    // Keys that are not layers are shown by their string form.
                    values[0] = layer == null ? Convert.ToString(entry.Key) : layer.Name;
                    for (int i = 0; i < row.Fields.FieldCount; i++)
                    {
                        IField field = row.Fields.get_Field(i);
                        if (field.Type == esriFieldType.esriFieldTypeGeometry || field.Type == esriFieldType.esriFieldTypeBlob)
                            continue;
                        if (!m_Grid.Columns.Contains(field.Name))
                        {
                            m_Grid.Columns.Add(field.Name, field.AliasName);
                            // Adding a column in the middle of a record grows the value array so
                            // the new index fits. Rows already added get an empty cell in that
                            // column.
                            Array.Resize(ref values, m_Grid.Columns.Count);
                        }
                        values[m_Grid.Columns[field.Name].Index] = row.get_Value(i);
                    }
                    int n = m_Grid.Rows.Add(values);
                    // The Tag keeps the record itself. On click, only records that are features
                    // are flashed; plain table rows do nothing.
                    m_Grid.Rows[n].Tag = row;
                }
            }
        }

        private void m_Grid_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
                return;
            IFeature feature = m_Grid.Rows[e.RowIndex].Tag as IFeature;
            if (feature != null && feature.Shape != null)
                m_MapControl.FlashShape(feature.Shape, 3, 300, null);
        }
    }
}
