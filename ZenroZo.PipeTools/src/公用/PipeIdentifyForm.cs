/*
 * A reusable attribute window. Setting Feature clears the two-column list, then adds each
 * non-geometry field's alias, or its name when the alias is empty, with its value as text, and
 * puts the class name in the title. Setting null only clears the list and keeps the previous
 * title. A close by the user just hides the form, so the same instance and its list can be shown
 * again.
 */
using System.Windows.Forms;
using ESRI.ArcGIS.Geodatabase;

namespace ZenroZo.PipeTools.公用
{
    /// <summary>
    /// 管线属性：PipeIdentifyTool 在断面图上点中的管线要素的字段和值（图层名为标题，形状字段不列）。
    /// </summary>
    internal class PipeIdentifyForm : DevExpress.XtraEditors.XtraForm
    {
        private readonly ListView listView1;

        public PipeIdentifyForm()
        {
            listView1 = new ListView();
            listView1.Name = "listView1";
            listView1.Dock = DockStyle.Fill;
            listView1.View = View.Details;
            listView1.FullRowSelect = true;
            listView1.GridLines = true;
            listView1.Columns.Add("字段", 110);
            listView1.Columns.Add("值", 170);
            this.Controls.Add(listView1);
            this.ClientSize = new System.Drawing.Size(300, 360);
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.ShowInTaskbar = false;
            this.Text = "管线属性";
        }

        public IFeature Feature
        {
            set
            {
                listView1.Items.Clear();
                if (value == null)
                    return;
                this.Text = "管线属性 - " + ((IDataset)value.Class).Name;
                IFields fields = value.Fields;
                for (int i = 0; i < fields.FieldCount; i++)
                {
                    IField pField = fields.get_Field(i);
                    if (pField.Type == esriFieldType.esriFieldTypeGeometry)
                        continue;
                    ListViewItem item = new ListViewItem(string.IsNullOrEmpty(pField.AliasName) ? pField.Name : pField.AliasName);
                    // Convert.ToString gives an empty string for a null or DBNull value, so empty
                    // fields show a blank cell.
                    item.SubItems.Add(System.Convert.ToString(value.get_Value(i)));
                    listView1.Items.Add(item);
                }
            }
        }

        // 关闭只隐藏：工具下次点中管线时再显示
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Only closes the user starts are turned into a hide. Closing from code, application
            // exit or Windows shutdown still close the form.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                this.Hide();
            }
            // Base still runs with Cancel already set, so FormClosing handlers see the cancelled
            // close.
            base.OnFormClosing(e);
        }
    }
}
