/*
 * Edits one point or line record as rows of name/value text and saves only the changed fields
 * back. The constructor copies every column of the row into m_Fields and accepts the changes, so
 * later edits mark just those rows Modified. On save, btnOK_Click builds a parameterized UPDATE
 * whose SET part lists the modified fields. Its WHERE part uses the key fields that GetKeyFields
 * reads from the mapping table over the system database connection.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Elredex.Pipe.PipeCheck.BusinessModules;

namespace Elredex.Pipe.PipeCheck
{
    /// <summary>
    /// 修改记录：列出一条管点（1）或管线（2）记录的字段与值，修改后写回点线表（代码 + POINT / LINE）。
    /// 记录由成图字段映射表的主字段（管点）或起点、终点点号（管线）找到。
    /// </summary>
    public partial class frmErrEdit : XtraForm
    {
        private DataRow m_Row;
        private string m_TableName;
        private OleDbConnection m_Conn;
        private int m_Kind;
        private DataTable m_Fields;

        public frmErrEdit(DataRow row, string pipeCode, OleDbConnection pipeConn, int kind)
        {
            InitializeComponent();
            m_Row = row;
            m_Conn = pipeConn;
            m_Kind = kind;
            // Any kind other than 1 gives a LINE table. For example, pipeCode "PS" with kind 2
            // gives PSLINE.
            m_TableName = pipeCode + (kind == 1 ? "POINT" : "LINE");
            this.Text = "修改记录 - " + m_TableName;

            m_Fields = new DataTable();
            m_Fields.Columns.Add("字段名称");
            m_Fields.Columns.Add("字段值");
            foreach (DataColumn col in row.Table.Columns)
            {
                m_Fields.Rows.Add(col.ColumnName, row[col] == DBNull.Value ? "" : row[col].ToString());
            }
            // Without AcceptChanges every row would stay Added, and btnOK_Click, which writes only
            // Modified rows, would save nothing.
            m_Fields.AcceptChanges();
            gridControl1.DataSource = m_Fields;
            gridColumnName.OptionsColumn.AllowEdit = false;
        }

        /// <summary>
        /// 主字段：管点为一般管点主字段，管线为一般管线起点点号、一般管线终点点号。
        /// </summary>
        private string[] GetKeyFields()
        {
            Hashtable hash = new Hashtable();
            // The mapping table is read over SystemHandler's system database, not m_Conn. When a 源
            // value repeats, the last 值 read wins.
            OleDbCommand cmd = new OleDbCommand("Select * from 成图字段映射表", SystemHandler.Instance.SysDB.Connection);
            OleDbDataReader dr = cmd.ExecuteReader();
            while (dr.Read())
            {
                hash[dr["源"].ToString().Trim()] = dr["值"].ToString().Trim();
            }
            dr.Close();
            cmd.Dispose();
            if (m_Kind == 1)
                return new string[] { hash["一般管点主字段"] + "" };
            return new string[] { hash["一般管线起点点号"] + "", hash["一般管线终点点号"] + "" };
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                OleDbCommand cmd = new OleDbCommand();
                cmd.Connection = m_Conn;
                string sets = "";
                foreach (DataRow fr in m_Fields.Rows)
                {
                    if (fr.RowState != DataRowState.Modified)
                        continue;
                    DataColumn col = m_Row.Table.Columns[fr["字段名称"].ToString()];
                    string text = fr["字段值"] + "";
                    // OleDb matches ? markers by position, so parameters are added in marker
                    // order: all SET values first, then the WHERE keys.
                    sets += (sets == "" ? "" : ", ") + "[" + col.ColumnName + "]=?";
                    // Blank text becomes DBNull, and other text is converted to the column's type.
                    // For example, "12.5" for a Double column becomes 12.5, while text that cannot
                    // be converted throws and is reported below.
                    cmd.Parameters.AddWithValue("?", text.Trim() == "" ? DBNull.Value : Convert.ChangeType(text, col.DataType));
                }
                // With nothing modified, no UPDATE runs, but the dialog still closes with OK.
                if (sets != "")
                {
                    string where = "";
                    foreach (string key in GetKeyFields())
                    {
                        where += (where == "" ? "" : " and ") + "[" + key + "]=?";
                        // Key values come from the original m_Row, which edits never touch, so
                        // changing a key field still finds the record by its old value.
                        cmd.Parameters.AddWithValue("?", m_Row[key]);
                    }
                    cmd.CommandText = "Update " + m_TableName + " set " + sets + " where " + where;
                    cmd.ExecuteNonQuery();
                }
                cmd.Dispose();
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                // On failure the dialog stays open with the user's edits intact.
                XtraMessageBox.Show(ex.Message, "修改记录", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
