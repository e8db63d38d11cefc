/*
 * Counts, for each pipe category, the records in each of its configured tables in the open pipe
 * database. It builds a fresh three-column DataTable and binds it to the grid. The count runs when
 * the form loads and again on every click of the statistics button, each time replacing the
 * previous result.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using Elredex.Pipe.PipeCheck.BusinessModules;

namespace Elredex.Pipe.PipeCheck.Plugin
{
    /// <summary>
    /// 分类统计：打开的管线数据库中每个管线类别的点线表及其记录数（表不存在的不列出）。
    /// </summary>
    public partial class frmClassifyStatics : Form
    {
        public frmClassifyStatics()
        {
            InitializeComponent();
        }

        private void frmClassifyStatics_Load(object sender, EventArgs e)
        {
            StatTables();
        }

        private void btnStat_Click(object sender, EventArgs e)
        {
            StatTables();
        }

        /// <summary>
        /// 按 SysConfig.TableNameList 中各类别的表名统计记录数。
        /// </summary>
        private void StatTables()
        {
            DataTable table = new DataTable();
            table.Columns.Add("管线类别");
            table.Columns.Add("表名");
            table.Columns.Add("记录数", typeof(int));
            OleDbConnection conn = SystemHandler.Instance.PipeDB.Connection;
            DbUtil dbUtil = new DbUtil();
            foreach (PipeCatalog catalog in SystemHandler.Instance.PipeColl)
            {
                List<string> names;
                // A category with no entry in the name list is skipped, so it gets no row at all
                // rather than a zero count.
                if (!SysConfig.TableNameList.TryGetValue(catalog.Name, out names))
                    continue;
                foreach (string name in names)
                {
                    if (!dbUtil.TableRecordsetExists(conn, name))
                        continue;
                    OleDbCommand cmd = new OleDbCommand("Select count(*) from " + name, conn);
                    // count(*) comes back as an object whose type depends on the provider, so
                    // Convert.ToInt32 turns it into the int the third column expects.
                    table.Rows.Add(catalog.Name, name, Convert.ToInt32(cmd.ExecuteScalar()));
                    cmd.Dispose();
                }
            }
            gridControl1.DataSource = table;
        }
    }
}
