/*
 * Shows a whole clearance table from the database in a grid. When the form is built editable, it
 * writes changed cells back. The three subclasses only choose the title, the table name and the
 * editable flag. Loading fills a DataTable that stays bound to the grid. Saving walks its modified
 * rows and compares each cell with its original version. It sends one update per changed cell,
 * matched on pipecode, with the value and key bound as parameters. It then accepts the changes, so
 * the next save starts from the new values.
 */
using System;
using System.Data;
using System.Data.OracleClient;
using System.Windows.Forms;
using ZenroZo.Utility;

namespace ZenroZo.PipeTools
{
    /// <summary>
    /// 管线净距国家规范表（Pipe_SPJJ 水平净距、Pipe_CZJJ 垂直净距）的浏览；可编辑时“保存”把改过的格子写回
    /// （按 pipecode 定行）
    /// </summary>
    public class GJGFForm : DevExpress.XtraEditors.XtraForm
    {
        private readonly string m_Table;
        private readonly DataGridView m_Grid = new DataGridView();
        private DataTable m_Data;

        protected GJGFForm(string title, string table, bool editable)
        {
            m_Table = table;
            this.Text = title;
            this.Size = new System.Drawing.Size(800, 420);
            m_Grid.Dock = DockStyle.Fill;
            m_Grid.AllowUserToAddRows = false;
            m_Grid.AllowUserToDeleteRows = false;
            // A read-only grid with no Save button makes the view forms display-only.
            m_Grid.ReadOnly = !editable;
            this.Controls.Add(m_Grid);
            if (editable)
            {
                Button save = new Button();
                save.Text = "保存";
                save.Dock = DockStyle.Bottom;
                save.Click += new EventHandler(save_Click);
                this.Controls.Add(save);
            }
            this.Load += new EventHandler(GJGFForm_Load);
        }

        private void GJGFForm_Load(object sender, EventArgs e)
        {
            m_Data = DbUtil.GetInstance.GetDBTable("select * from " + m_Table);
            m_Grid.DataSource = m_Data;
            // pipecode is the key every update matches on, so editing it in the grid is blocked.
            // The check keeps tables without that column from throwing here.
            if (m_Grid.Columns.Contains("pipecode"))
                m_Grid.Columns["pipecode"].ReadOnly = true;
        }

        private void save_Click(object sender, EventArgs e)
        {
            // Commits the cell still being edited into the DataTable, so its row is seen as
            // Modified below.
            m_Grid.EndEdit();
            int n = 0;
            foreach (DataRow row in m_Data.Rows)
            {
                if (row.RowState != DataRowState.Modified)
                    continue;
                foreach (DataColumn col in m_Data.Columns)
                {
                    // The key column is never written, and cells whose current value equals the
                    // original are skipped. The static Equals also treats DBNull on both sides as
                    // equal.
                    if (col.ColumnName.ToLower() == "pipecode" || Equals(row[col, DataRowVersion.Original], row[col]))
                        continue;
                    OracleCommand cmd = new OracleCommand("update " + m_Table + " set " + col.ColumnName + " = :v where pipecode = :k", DbUtil.GetInstance.Connection);
                    cmd.Parameters.Add(new OracleParameter("v", row[col]));
                    cmd.Parameters.Add(new OracleParameter("k", row["pipecode"]));
                    // n adds up the row counts the database reports, so a pipecode shared by
                    // several rows adds more than one per cell.
                    n += cmd.ExecuteNonQuery();
                }
            }
            // Without this the same rows would stay Modified and be written again on the next
            // save.
            m_Data.AcceptChanges();
            DevExpress.XtraEditors.XtraMessageBox.Show("已保存" + n + "处修改。", "提示");
        }
    }

    /// <summary>显示《给排水管道工程施工及验收规范GB50268》中管道水平净距规范</summary>
    public class frmSPGJGF : GJGFForm
    {
        public frmSPGJGF() : base("管道水平净距规范", "Pipe_SPJJ", false) { }
    }

    /// <summary>修改管道水平净距规范</summary>
    public class frmSPGJGFUPDATE : GJGFForm
    {
        public frmSPGJGFUPDATE() : base("修改管道水平净距规范", "Pipe_SPJJ", true) { }
    }

    /// <summary>显示管道垂直净距规范</summary>
    public class frmCJGJGF : GJGFForm
    {
        public frmCJGJGF() : base("管道垂直净距规范", "Pipe_CZJJ", false) { }
    }
}
