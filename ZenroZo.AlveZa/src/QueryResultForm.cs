using System;
using System.Data;
using System.Windows.Forms;
using ESRI.ArcGIS.Controls;

namespace ZenroZo.AlveZa
{
    /// <summary>
    /// 查询结果窗体：数据集中的每张表一页（页名为表名“中文名|英文名”中的中文名），表格显示其记录
    /// </summary>
    public class QueryResultForm : DevExpress.XtraEditors.XtraForm
    {
        public IMapControlDefault mapControl;
        public DataSet dataset;
        private readonly TabControl tabControl = new TabControl();

        public QueryResultForm()
        {
            tabControl.Dock = DockStyle.Fill;
            Controls.Add(tabControl);
            Load += new EventHandler(QueryResultForm_Load);
        }

        private void QueryResultForm_Load(object sender, EventArgs e)
        {
            tabControl.TabPages.Clear();
            if (dataset == null)
                return;
            foreach (DataTable table in dataset.Tables)
            {
                TabPage page = new TabPage(table.TableName.Split('|')[0] + "(" + table.Rows.Count + ")");
                DataGridView grid = new DataGridView();
                grid.Dock = DockStyle.Fill;
                grid.ReadOnly = true;
                grid.AllowUserToAddRows = false;
                grid.DataSource = table;
                page.Controls.Add(grid);
                tabControl.TabPages.Add(page);
            }
        }
    }
}
