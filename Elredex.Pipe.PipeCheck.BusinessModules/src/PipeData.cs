/*
 * Keeps check results and pipe catalog entries in CollectionBase lists backed by OleDb databases.
 * NewResultRecordSet builds NewResultRecord items from rule output, can tell whether an error
 * refers to a record whose 备注 is 接边点, and writes its records into 检查结果表 over the connection given
 * at construction. PipeCatalogColl is filled from 管线定义表 in the system database, keeping only
 * definitions whose names match tables present in the pipe database. It then serves lookups,
 * selection flags and finding which catalog a point number belongs to.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using DevExpress.XtraEditors;
using System.Windows.Forms;

namespace Elredex.Pipe.PipeCheck.BusinessModules
{
    public class NewResultRecordSet : CollectionBase
    {
        /// <summary>
        /// Connection used by NeedAdd and WriteToResultDB; this class never opens or closes it.
        /// </summary>
        private OleDbConnection m_Conn;
        /// <summary>
        /// Reassigned on each NeedAdd query.
        /// </summary>
        private OleDbCommand pCmd;

        public NewResultRecordSet(OleDbConnection Conn)
        {
            m_Conn = Conn;
        }

        public void Add(NewResultRecord Item)
        {
            InnerList.Add(Item);
        }

        /// <summary>
        /// A pipe type with exactly one underscore, such as "A_B", is recorded as "A"; any other
        /// text is recorded whole.
        /// </summary>
        public void Add(int RuleID, string Item, string PipeType, string StartExpNO, string EndExpNO, string ErrInfo, string HelpInfo, string TypeValue, bool IsError)
        {
            string tPipeType = "";
            string[] s = PipeType.Split(new char[] { '_' });
            if (s.Length == 2)
            {
                tPipeType = s[0];
                PipeType = s[1];
            }
            else
            {
                tPipeType = PipeType;
            }

            NewResultRecord tRecord = new NewResultRecord();
            tRecord.SetValues(RuleID, Item, tPipeType, StartExpNO, EndExpNO, ErrInfo, HelpInfo, TypeValue, IsError);
            this.Add(tRecord);
        }

        ~NewResultRecordSet()
        {
            if (Count > 0) Clear();
        }

        /// <summary>
        /// Turns null into "" so that no parameter is ever bound to null.
        /// </summary>
        private static string ParamText(object value)
        {
            return value == null ? "" : value.ToString();
        }

        /// <summary>
        /// Reports true when selecting from the table runs without an exception, and false on any
        /// failure.
        /// </summary>
        private bool IsExistTable(string tbName, OleDbConnection m_Conn)
        {
            OleDbCommand cmd = new OleDbCommand("select * from " + tbName, m_Conn);
            try
            {
                cmd.ExecuteNonQuery();
                cmd.Dispose();

                return true;
            }
            catch
            {
                cmd.Dispose();
                return false;
            }
        }
        /// <summary>
        /// Returns false only for an error whose point record (TypeValue "1") or line record
        /// (TypeValue "2") has 备注 equal to 接边点 after trimming; non-errors, other type values and
        /// missing rows all return true.
        /// </summary>
        private bool NeedAdd(string PipeType, string StartExpNO, string EndExpNO, string TypeValue, bool IsError)
        {
            if (IsError)
            {
                string tableName = "";
                string sqlStr = "";
                try
                {
                    object oRet;
                    string sRet;
                    string fld_ExpNO = "Exp_No";
                    string fld_Spt = "S_Point";
                    string fld_Ept = "E_Point";
                    if (TypeValue == "1")
                    {
                        tableName = PipeType + "管点";
                        // OleDb binds "?" placeholders by position, in the order the parameters
                        // are added.
                        sqlStr = "select 备注 from " + tableName + " where  " + fld_ExpNO + "=?";

                        pCmd = new OleDbCommand(sqlStr, m_Conn);
                        pCmd.Parameters.AddWithValue("?", ParamText(StartExpNO));
                        oRet = pCmd.ExecuteScalar();
                        // ExecuteScalar returns the first column of the first row, or null when no
                        // row matches.
                        if (oRet != null && !oRet.Equals(null))
                        {
                            sRet = oRet.ToString().Trim();
                            pCmd.Dispose();

                            if (sRet == "接边点")
                            {
                                return false;
                            }
                        }
                    }
                    else if (TypeValue == "2")
                    {
                        tableName = PipeType + "管线";
                        sqlStr = "select 备注 from " + tableName + " where  " + fld_Spt + "=?" + " and " + fld_Ept + "=?";

                        pCmd = new OleDbCommand(sqlStr, m_Conn);
                        pCmd.Parameters.AddWithValue("?", ParamText(StartExpNO));
                        pCmd.Parameters.AddWithValue("?", ParamText(EndExpNO));
                        oRet = pCmd.ExecuteScalar();
                        if (oRet != null && !oRet.Equals(null))
                        {
                            sRet = oRet.ToString().Trim();
                            pCmd.Dispose();

                            if (sRet == "接边点")
                            {
                                return false;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A failed lookup is shown in a message box and treated as needing the record.
                    XtraMessageBox.Show(ex.Message, "是否需要添加记录");
                    return true;
                }
            }
            return true;
        }

        /// <summary>
        /// Writes every record with a positive RuleID into 检查结果表, first emptying the table when
        /// Overwrite is set.
        /// </summary>
        public void WriteToResultDB(bool Overwrite)
        {
            string sSQLString;
            OleDbCommand cmd = null;

            //如果检查记录集为空，则等于没有检查记录
            if (this.Count == 0)
                return;

            //初始化 OleDbDataAdapter
            OleDbDataAdapter oAdapter = new OleDbDataAdapter();
            oAdapter.InsertCommand = new OleDbCommand();
            oAdapter.InsertCommand.Connection = m_Conn;

            //更新检查结果表    
            try
            {
                // There is no transaction, so rows inserted before a later failure remain in the
                // table.
                if (Overwrite)
                {
                    //先清空检查结果表，然后更新
                    sSQLString = "Delete * from 检查结果表";
                    cmd = new OleDbCommand(sSQLString, m_Conn);
                    cmd.ExecuteNonQuery();
                    cmd.Dispose();
                }

                foreach (NewResultRecord tRecord in this)
                {
                    Application.DoEvents();
                    if (tRecord.RuleID > 0)
                    {
                        // RuleID and IsError are written into the SQL text, IsError as True or
                        // False; the seven "?" placeholders take the values added below, in that
                        // order.
                        sSQLString = "Insert Into 检查结果表 (管线类型,规则编码,起始点号,终止点号,检查项,错误信息,提示信息,成果类型,错误) " +
                                     "Values(?," + tRecord.RuleID + ",?,?,?,?,?,?," + tRecord.IsError + ")";

                        oAdapter.InsertCommand.CommandText = sSQLString;
                        // Clearing keeps each record from inheriting the previous record's
                        // parameters.
                        oAdapter.InsertCommand.Parameters.Clear();
                        oAdapter.InsertCommand.Parameters.AddWithValue("?", ParamText(tRecord.PipeCatalog));
                        oAdapter.InsertCommand.Parameters.AddWithValue("?", ParamText(tRecord.StartExpNO));
                        oAdapter.InsertCommand.Parameters.AddWithValue("?", ParamText(tRecord.EndExpNO));
                        oAdapter.InsertCommand.Parameters.AddWithValue("?", ParamText(tRecord.Item));
                        oAdapter.InsertCommand.Parameters.AddWithValue("?", ParamText(tRecord.ErrInfo));
                        oAdapter.InsertCommand.Parameters.AddWithValue("?", ParamText(tRecord.HelpInfo));
                        oAdapter.InsertCommand.Parameters.AddWithValue("?", ParamText(tRecord.TypeValue));

                        oAdapter.InsertCommand.ExecuteNonQuery();
                    }
                }

                oAdapter.Dispose();
            }
            catch
            {
                // The same message is shown whatever the error was.
                XtraMessageBox.Show("写入检查结果记录", "系统消息", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public NewResultRecord this[int Index]
        {
            get { return this.InnerList[Index] as NewResultRecord; }
        }
    }

    [Serializable]
    public class PipeCatalogColl : CollectionBase
    {
        public void Add(PipeCatalog Item)
        {
            this.InnerList.Add(Item);
        }

        /// <summary>
        /// Appends one PipeCatalog for each table in PipeConn whose name plus the configured suffix
        /// matches a 名称 in 管线定义表; the list is not cleared first.
        /// </summary>
        public void Fill(OleDbConnection PipeConn, OleDbConnection SysConn)
        {
            PipeCatalog pPipeLineCat = null;
            var pTableDT = new DataTable();
            var pResultDT = new DataTable();

            // The suffix is appended to each table name before it is compared with 名称.
            string baseIDName = PipeParamConfig.GetInstance.GetBaseIDName("_GX", "数据库标识");

            //读取系统规定的pipeType
            string sSQLString = "Select * from 管线定义表";
            var pCmd = new OleDbDataAdapter(sSQLString, SysConn);
            pCmd.Fill(pTableDT);

            //读取mdb实际存在的pipeType
            pResultDT = PipeConn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });

            // Only base tables are listed by the schema query, so views and system tables are
            // never matched.
            foreach (DataRow dr in pResultDT.Rows)
            {
                string pipeTableName = dr["TABLE_NAME"].ToString() + baseIDName;

                System.Collections.Generic.List<DataRow> pResult =  pTableDT.AsEnumerable().Where(p => p.Field<string>("名称") == pipeTableName).ToList();

                if (pResult.Count > 0)
                {
                    // Only the first matching definition is used; a non-numeric 编码 throws out of
                    // Fill.
                    pPipeLineCat = new PipeCatalog(int.Parse(pResult[0]["编码"].ToString()),
                      pResult[0]["名称"].ToString(),
                      pResult[0]["类型"].ToString(),
                      pResult[0]["代码"].ToString(),
                      pResult[0]["描述"].ToString(),
                      pResult[0]["所属大类"].ToString());
                    // ParsePipeType queries only the entries marked as existing.
                    pPipeLineCat.Exists = true;

                    this.Add(pPipeLineCat);
                }
            }

            pCmd.Dispose();
        }

        /// <summary>
        /// Matches on the Type property, not Name, and returns the first match or null.
        /// </summary>
        public PipeCatalog Find(string Name)
        {
            foreach (PipeCatalog tPipeCatalog in this)
            {
                if (tPipeCatalog.Type == Name)
                {
                    return tPipeCatalog;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the first existing catalog, in list order, whose 管点 table has a row with this
        /// Exp_No; it returns null when none has one or when a query fails.
        /// </summary>
        public PipeCatalog ParsePipeType(string ExpNO, OleDbConnection PipeConn)
        {
            PipeCatalog pPipeCatalog;
            try
            {
                pPipeCatalog = null;
                var pCmd = new OleDbCommand();

                pCmd.Connection = PipeConn;
                // The single parameter is added once and reused for every table's query.
                pCmd.Parameters.AddWithValue("?", ExpNO ?? "");

                string sSQLString;
                foreach (PipeCatalog tPipeCatalog in this)
                {
                    if (tPipeCatalog.Exists)
                    {
                        sSQLString = "Select * from " + tPipeCatalog.Name + "管点 where Exp_No = ?";
                        pCmd.CommandText = sSQLString;
                        if (pCmd.ExecuteScalar() != null)
                        {
                            pPipeCatalog = tPipeCatalog;
                            break;
                        }
                    }
                }

                pCmd.Dispose();

            }
            catch (Exception e)
            {
                XtraMessageBox.Show(e.Message, "解析管线类别", MessageBoxButtons.OK, MessageBoxIcon.Information);
                pPipeCatalog = null;
            }
            return pPipeCatalog;
        }

        public void Remove(PipeCatalog Item)
        {
            this.InnerList.Remove(Item);
        }

        /// <summary>
        /// Stopping after the first removal is required, because changing InnerList during the
        /// foreach would make the next step of the enumeration throw.
        /// </summary>
        public void Remove(Int32 ID)
        {
            foreach (PipeCatalog tPipeCatalog in this)
            {
                if (tPipeCatalog.ID == ID)
                {
                    this.InnerList.Remove(tPipeCatalog);
                    break;
                }
            }
        }

        /// <summary>
        /// Looks the entry up through Find, so PipeName is compared with Type.
        /// </summary>
        public void Select(string PipeName)
        {
            PipeCatalog tPipeCatalog = Find(PipeName);
            if (tPipeCatalog != null) tPipeCatalog.Selected = true;
        }

        public void SelectAll()
        {
            foreach (PipeCatalog tPipeCatalog in this)
            {
                tPipeCatalog.Selected = true;
            }
        }

        public void UnSelectAll()
        {
            foreach (PipeCatalog tPipeCatalog in this)
            {
                tPipeCatalog.Selected = false;
            }
        }

        public PipeCatalog this[int Index]
        {
            get { return this.InnerList[Index] as PipeCatalog; }
        }

        /// <summary>
        /// Counts the entries whose Selected flag is set; Exists is not consulted.
        /// </summary>
        public int SelectExistsPipeCount
        {
            get
            {
                int tCount = 0;
                foreach (PipeCatalog tPipeCatalog in this)
                {
                    if (tPipeCatalog.Selected)
                    {
                        tCount++;
                    }
                }
                return tCount;
            }
        }
    }
}
