/*
 * Collects check results in memory and writes them to the 检查结果表 table through the connection given
 * at construction. Records are added either ready-made or built from raw values. When built from
 * raw values, a pipe type made of exactly two parts joined by '_' is split, and its first part
 * becomes the stored catalog. WriteToResultDB inserts each record with a positive rule ID, after
 * first emptying the table when asked to overwrite. NeedAdd looks up the 备注 column of the matching
 * point or line table and answers false when it reads 接边点.
 */
using System;
using System.Collections;
using System.Data.OleDb;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Elredex.Pipe.PipeCheck.BusinessModules
{
    public class ResultRecordSet : CollectionBase
    {
        /// <summary>
        /// Every query in this class uses this connection, and the class never opens or closes it,
        /// so it must already be open before NeedAdd or WriteToResultDB runs.
        /// </summary>
        private OleDbConnection m_Conn;
        /// <summary>
        /// NeedAdd reuses this field for its lookup command. WriteToResultDB declares a local with
        /// the same name that hides it.
        /// </summary>
        private OleDbCommand pCmd;

        public ResultRecordSet(OleDbConnection Conn)
        {
            this.m_Conn = Conn;
        }

        public void Add(ResultRecord Item)
        {
            this.InnerList.Add(Item);
        }

        public void Add(int RuleID, string Item, string PipeType, string StartExpNO, string EndExpNO, string ErrInfo, string HelpInfo, bool IsPoint, bool IsError)
        {
            string pipeCatalog = "";
            // A null PipeType throws here at Split.
            string[] arr = PipeType.Split('_');
            ResultRecord rec = new ResultRecord();
            // For example, "GS_GY" gives the catalog "GS". "GS" or "A_B_C", which do not split
            // into exactly two parts, are kept whole as the catalog.
            if (arr.Length == 2)
            {
                pipeCatalog = arr[0];
                PipeType = arr[1];
            }
            else
            {
                pipeCatalog = PipeType;
            }
            rec.SetValues(RuleID, Item, pipeCatalog, StartExpNO, EndExpNO, ErrInfo, HelpInfo, IsPoint, IsError);
            this.Add(rec);
        }

        private void CreateTable(string tbName)//创建结果记录集
        {

        }

        ~ResultRecordSet()//析构函数
        {
            if (this.Count > 0)
                this.Clear();
        }

        private bool IsExistTable(string tbName, OleDbConnection m_Conn)
        {
            OleDbCommand Cmd = new OleDbCommand("select * from " + tbName, m_Conn);
            try
            {
                // A select run through ExecuteNonQuery still fails for a missing table, and the
                // catch turns that failure into false.
                Cmd.ExecuteNonQuery();
                Cmd.Dispose();
                return true;
            }
            catch
            {
                Cmd.Dispose();
                return false;
            }
        }

        bool NeedAdd(string PipeType, string StartExpNO, string EndExpNO, bool IsPoint, bool IsError)
        {
            // Records that are not errors are always kept, and only error records are checked
            // against the 备注 column.
            if (IsError)
            {
                string tableName = "";
                string sql = "";
                try
                {
                    if (IsPoint)
                    {
                        tableName = PipeType + "管点";
                        // The table name is the pipe type plus 管点, so type "GS" reads from GS管点
                        // and matches Exp_No against StartExpNO.
                        sql = "select 备注 from " + tableName + " where  " + "Exp_No" + "=?";
                        pCmd = new OleDbCommand(sql, m_Conn);
                        // OLE DB binds ? placeholders by position, so the parameter names are
                        // ignored and the order of the AddWithValue calls must match the query.
                        pCmd.Parameters.AddWithValue("@StartExpNO", StartExpNO ?? "");
                        object result = pCmd.ExecuteScalar();
                        // ExecuteScalar returns null when no row matches. A DBNull in 备注 becomes
                        // an empty string, which keeps the record.
                        if (result != null && !result.Equals(null))
                        {
                            string Remark = result.ToString().Trim();
                            pCmd.Dispose();
                            // Only an exact 接边点, after trimming spaces, drops the record. When
                            // several rows match, ExecuteScalar reads the first row's value.
                            if (Remark == "接边点") return false;
                        }
                    }
                    else
                    {
                        tableName = PipeType + "管线";
                        // Line records are matched on both end points: S_Point against StartExpNO
                        // and E_Point against EndExpNO.
                        sql = "select 备注 from " + tableName + " where  " + "S_Point" + "=? and " + "E_Point" + "=?";
                        pCmd = new OleDbCommand(sql, m_Conn);
                        pCmd.Parameters.AddWithValue("@StartExpNO", StartExpNO ?? "");
                        pCmd.Parameters.AddWithValue("@EndExpNO", EndExpNO ?? "");
                        object result = pCmd.ExecuteScalar();
                        if (result != null && !result.Equals(null))
                        {
                            string Remark = result.ToString().Trim();
                            pCmd.Dispose();
                            if (Remark == "接边点") return false;
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    // A failed lookup is shown in a message box, and the record is still kept
                    // because control falls through to return true.
                    XtraMessageBox.Show(ex.Message, "是否需要添加记录");
                }
            }
            return true;
        }

        public void WriteToResultDB(bool Overwrite)
        {
            string SQLString = "";
            OleDbCommand pCmd = null;
            // When the set is empty, nothing is written and an Overwrite request does not clear
            // the table.
            if (this.Count == 0) return;
            try
            {
                // The adapter only holds one insert command, which is reused for every record with
                // its parameters cleared and added again.
                OleDbDataAdapter MyCommand = new OleDbDataAdapter();
                MyCommand.InsertCommand = new OleDbCommand();
                MyCommand.InsertCommand.Connection = m_Conn;

                if (Overwrite)//清空
                {
                    // Overwrite deletes all existing results before the inserts. If this delete
                    // fails, control jumps to the catch and no record is inserted.
                    SQLString = "Delete * from 检查结果表";
                    pCmd = new OleDbCommand(SQLString, m_Conn);
                    pCmd.ExecuteNonQuery();
                    pCmd.Dispose();
                }
                foreach (ResultRecord tag in this)
                {
                    Application.DoEvents();
                    // Records with a RuleID of 0 or below are skipped and never stored.
                    if (tag.RuleID > 0)
                    {
                        SQLString = "Insert Into 检查结果表 (管线类型,规则编码,起始点号,终止点号,检查项,错误信息,提示信息,管点,错误)"
                            + " Values(?,?,?,?,?,?,?,?,?)";
                        MyCommand.InsertCommand.CommandText = SQLString;
                        MyCommand.InsertCommand.Parameters.Clear();
                        // Parameters follow the column list order, so PipeCatalog fills 管线类型. Null
                        // strings become empty strings so that no parameter value is null.
                        MyCommand.InsertCommand.Parameters.AddWithValue("@PipeCatalog", tag.PipeCatalog ?? "");
                        MyCommand.InsertCommand.Parameters.AddWithValue("@RuleID", tag.RuleID);
                        MyCommand.InsertCommand.Parameters.AddWithValue("@StartExpNO", tag.StartExpNO ?? "");
                        MyCommand.InsertCommand.Parameters.AddWithValue("@EndExpNO", tag.EndExpNO ?? "");
                        MyCommand.InsertCommand.Parameters.AddWithValue("@Item", tag.Item ?? "");
                        MyCommand.InsertCommand.Parameters.AddWithValue("@ErrInfo", tag.ErrInfo ?? "");
                        MyCommand.InsertCommand.Parameters.AddWithValue("@HelpInfo", tag.HelpInfo ?? "");
                        MyCommand.InsertCommand.Parameters.AddWithValue("@IsPoint", tag.IsPoint);
                        MyCommand.InsertCommand.Parameters.AddWithValue("@IsError", tag.IsError);
                        MyCommand.InsertCommand.ExecuteNonQuery();
                    }

                }
                MyCommand.Dispose();
            }
            catch (System.Exception e)
            {
                // An error stops the loop partway through. Rows already inserted stay in the
                // table, and the collection is not cleared.
                DevExpress.XtraEditors.XtraMessageBox.Show(e.Message, "写入检查结果记录", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public ResultRecord this[int Index]
        {
            get
            {
                // An out-of-range index throws from InnerList. The as-cast gives null for an item
                // that is not a ResultRecord, which can be added through the base list interface.
                return this.InnerList[Index] as ResultRecord;
            }
        }
    }
}
