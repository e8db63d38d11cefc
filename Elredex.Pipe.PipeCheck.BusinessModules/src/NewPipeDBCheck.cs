/*
 * Checks a pipe survey database in three ways. Check walks each existing pipe catalog, derives its
 * point, line, auxiliary and annotation table names from the catalog name, and runs the matching
 * rule groups through NewRuleExecute. CheckTableSchema compares every table and column against a
 * standard template database and returns the differences as rows. CheckTablesSchema checks the
 * survey-area table. Findings collect in m_ResultRecordSet, which is created when needed, passed
 * by ref to the executors and written to the result database; it is set back to null once a run is
 * saved or, in Check, fails.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.Collections;
using DevExpress.XtraEditors;

namespace Elredex.Pipe.PipeCheck.BusinessModules
{
    /// <summary>
    /// 检查管线点线表格式
    /// </summary>
    public class NewPipeDBCheck
    {
        private DbUtil m_DbUtil;
        /// <summary>
        /// Connection to the pipe database being checked. Existtable reads its table list, and
        /// CheckTableSchema opens a second connection to its DataSource path.
        /// </summary>
        private OleDbConnection m_PipeConn;
        private NewResultRecordSet m_ResultRecordSet;
        private NewTableSchemaCheck m_SchemaCheck;
        /// <summary>
        /// Name of the survey-area table. CheckTablesSchema passes this field by ref to
        /// CheckSurveyArea, which may replace it.
        /// </summary>
        private string m_SurveyAreaTable;
        /// <summary>
        /// Connection passed to the result record set, the rule executor and the schema checker.
        /// </summary>
        private OleDbConnection m_SysConn;

        private bool m_bCheckReady = false;
        /// <summary>
        /// CheckTablesSchema resets this to true and then ANDs in whether the survey-area table
        /// exists.
        /// </summary>
        private bool m_bSchemaStandard = true;

        /// <summary>
        /// Only stores the two connections and does not open or close them. Existtable needs the
        /// pipe connection already open.
        /// </summary>
        public NewPipeDBCheck(OleDbConnection SysConn, OleDbConnection PipeConn)
        {
            this.m_SysConn = SysConn;
            this.m_PipeConn = PipeConn;

            this.m_ResultRecordSet = null;
            this.m_DbUtil = new DbUtil();

            this.m_SurveyAreaTable = "AREA";

            // Nothing in this class clears the flag, so it is true for any constructed instance.
            this.m_bCheckReady = true;
        }

        //数据检查
        public void Check(PipeCatalogColl Pipes, NewRuleColl Rules, frmProgressBar pgbCheck)
        {
            int rulesVisited = 0;
            string tableName = "";
            NewRuleColl coll = null;
            // Reuses a record set left from an earlier step, or creates a new one bound to the
            // system connection. It is written and released after all catalogs are done.
            if (this.m_ResultRecordSet == null)
            {
                this.m_ResultRecordSet = new NewResultRecordSet(this.m_SysConn);
            }
            // One executor serves every catalog and rule in this run. Each Execute call appends
            // its findings to the record set passed by ref.
            NewRuleExecute execute = new NewRuleExecute(this.m_SysConn, this.m_PipeConn);

            //表名中特殊字符代表的含义如下：
            string GeoBaseID = PipeParamConfig.GetInstance.GetBaseIDName("_GX", "数据库标识");
            string PointID = PipeParamConfig.GetInstance.GetBaseIDName("Point", "管点标识");
            string LineID = PipeParamConfig.GetInstance.GetBaseIDName("Line", "管线标识");
            string PAnnexeID = PipeParamConfig.GetInstance.GetBaseIDName("PAnnexe", "管点辅助点");
            string LAnnexeID = PipeParamConfig.GetInstance.GetBaseIDName("LAnnexe", "管线辅助线");
            string PointText = PipeParamConfig.GetInstance.GetBaseIDName("PointText", "管点注记");
            string LineText = PipeParamConfig.GetInstance.GetBaseIDName("LineText", "管线注记");

            try
            {
                foreach (PipeCatalog catalog in Pipes)
                {
                    // Catalogs whose Exists flag is false are skipped without any progress step or
                    // result row.
                    if (!catalog.Exists)
                    {
                        continue;
                    }
                    // Example: with GeoBaseID "_GX", a catalog named "ws_gx" becomes "WS_GX" and
                    // then "WS".
                    if (!string.IsNullOrEmpty(GeoBaseID))
                        tableName = catalog.Name.ToUpper().Replace(GeoBaseID, "");
                    else
                        tableName = catalog.Name.ToUpper();
                    string type = catalog.Type;
                    // If the catalog's type has no selected rules at all, none of its six table
                    // groups is checked.
                    NewRuleColl selectedRules = Rules.SubSelectedRules(type);
                    if (selectedRules.Count == 0)
                    {
                        continue;
                    }
                    pgbCheck.SetLength(100);
                    pgbCheck.SetTitle("正在检查" + tableName);
                    rulesVisited = 0;

                    #region 检查管点
                    // Point table name is the line table name with the line marker replaced by the
                    // point marker. The existence test re-reads the pipe database's table list.
                    if (this.Existtable(tableName.ToUpper().Replace(LineID, PointID)))//点
                    {
                        // Group "1" selects the point rules for this type. The same code goes in
                        // the last argument of every result row for this group.
                        coll = Rules.SubSelectedRules(type, "1");
                        if (coll.Count > 0)
                        {
                            // Header row with id -1 and the current time, marking where this
                            // catalog's point results begin. It records the base table name, not
                            // the point table name.
                            this.m_ResultRecordSet.Add(-1, DateTime.Now.ToString(), "开始检查管点【" + catalog.Description + "】", tableName, "", "", "", "1", false);
                            pgbCheck.SetLength(coll.Count);
                            foreach (NewRule rule in coll)
                            {
                                // Rules coded B11 are counted but neither executed nor stepped on
                                // the progress bar. The line group below is the only one that runs
                                // them.
                                rulesVisited++;
                                //如果规则是要检查地物点上有无管线则退出
                                if (rule.RuleCode == "B11")
                                {
                                    continue;
                                }
                                pgbCheck.StepIt("检查" + catalog.Description + "：" + rule.Description);
                                // Processes pending window messages so the progress window can
                                // repaint between rules while the checks run on this thread.
                                Application.DoEvents();
                                // Runs the rule against the point table; its findings are appended
                                // to the shared record set.
                                execute.Execute(tableName.ToUpper().Replace(LineID,PointID), catalog, rule, ref this.m_ResultRecordSet);
                            }
                        }
                    }
                    #endregion
                    #region 管线
                    // The line table uses tableName directly, with no marker substitution.
                    if (this.Existtable(tableName))//线
                    {
                        // Group "2" line rules. Unlike the other five groups, this loop has no B11
                        // skip.
                        coll = Rules.SubSelectedRules(type, "2");
                        if (coll.Count > 0)
                        {
                            this.m_ResultRecordSet.Add(-1, DateTime.Now.ToString(), "开始检查管线【" + catalog.Description + "】", tableName, "", "", "", "2", false);
                            pgbCheck.SetLength(coll.Count);
                            foreach (NewRule rule in coll)
                            {
                                rulesVisited++;
                                pgbCheck.StepIt("检查" + catalog.Description + "：" + rule.Description);
                                Application.DoEvents();
                                execute.Execute(tableName, catalog, rule, ref this.m_ResultRecordSet);
                            }
                        }
                    }
                    #endregion
                    #region 辅助点
                    // Auxiliary point table: the line marker is replaced by PAnnexeID, and the
                    // rules come from group "3".
                    if (this.Existtable(tableName.ToUpper().Replace(LineID, PAnnexeID)))//辅助点
                    {
                        coll = Rules.SubSelectedRules(type, "3");
                        if (coll.Count > 0)
                        {
                            this.m_ResultRecordSet.Add(-1, DateTime.Now.ToString(), "开始检查辅助点【" + catalog.Description + "】", tableName, "", "", "", "3", false);
                            pgbCheck.SetLength(coll.Count);
                            foreach (NewRule rule in coll)
                            {
                                rulesVisited++;
                                //如果规则是要检查地物点上有无管线则退出
                                if (rule.RuleCode == "B11")
                                {
                                    continue;
                                }                                
                                pgbCheck.StepIt("检查" + catalog.Description + "：" + rule.Description);
                                Application.DoEvents();
                                execute.Execute(tableName.ToUpper().Replace(LineID,PAnnexeID), catalog, rule, ref this.m_ResultRecordSet);
                            }
                        }
                    }
                    #endregion
                    #region 辅助线
                    // Auxiliary line table: the line marker is replaced by LAnnexeID, and the
                    // rules come from group "4".
                    if (this.Existtable(tableName.ToUpper().Replace(LineID,LAnnexeID)))//辅助线
                    {
                        coll = Rules.SubSelectedRules(type, "4");
                        if (coll.Count > 0)
                        {
                            this.m_ResultRecordSet.Add(-1, DateTime.Now.ToString(), "开始检查辅助线【" + catalog.Description + "】", tableName, "", "", "", "4", false);
                            pgbCheck.SetLength(coll.Count);
                            foreach (NewRule rule in coll)
                            {
                                rulesVisited++;
                                //如果规则是要检查地物点上有无管线则退出
                                if (rule.RuleCode == "B11")
                                {
                                    continue;
                                }                                
                                pgbCheck.StepIt("检查" + catalog.Description + "：" + rule.Description);
                                Application.DoEvents();
                                execute.Execute(tableName.ToUpper().Replace(LineID,LAnnexeID), catalog, rule, ref this.m_ResultRecordSet);
                                // After every auxiliary-line rule, a separator row is appended
                                // with no time. The base table name sits in the argument that
                                // holds the message text in header rows. Both annotation groups
                                // add the same kind of row.
                                this.m_ResultRecordSet.Add(-1, "", tableName, "", "", "", "", "4", false);
                            }
                        }
                    }
                    #endregion
                    #region 管点注记
                    // Point annotation table: the line marker is replaced by PointText, and the
                    // rules come from group "5".
                    if (this.Existtable(tableName.ToUpper().Replace(LineID, PointText)))//管点注记
                    {
                        coll = Rules.SubSelectedRules(type, "5");
                        if (coll.Count > 0)
                        {
                            this.m_ResultRecordSet.Add(-1, DateTime.Now.ToString(), "开始检查管点注记【" + catalog.Description + "】", tableName, "", "", "", "5", false);
                            pgbCheck.SetLength(coll.Count);
                            foreach (NewRule rule in coll)
                            {
                                rulesVisited++;
                                //如果规则是要检查地物点上有无管线则退出
                                if (rule.RuleCode == "B11")
                                {
                                    continue;
                                }                                
                                pgbCheck.StepIt("检查" + catalog.Description + "：" + rule.Description);
                                Application.DoEvents();
                                execute.Execute(tableName.ToUpper().Replace(LineID, PointText), catalog, rule, ref this.m_ResultRecordSet);
                                this.m_ResultRecordSet.Add(-1, "", tableName, "", "", "", "", "5", false);
                            }
                        }
                    }
                    #endregion
                    #region 管线注记
                    // Line annotation table: the line marker is replaced by LineText, and the
                    // rules come from group "6".
                    if (this.Existtable(tableName.ToUpper().Replace(LineID, LineText)))//管线注记
                    {
                        coll = Rules.SubSelectedRules(type, "6");
                        if (coll.Count > 0)
                        {
                            this.m_ResultRecordSet.Add(-1, DateTime.Now.ToString(), "开始检查管线注记【" + catalog.Description + "】", tableName, "", "", "", "6", false);
                            pgbCheck.SetLength(coll.Count);
                            foreach (NewRule rule in coll)
                            {
                                rulesVisited++;
                                //如果规则是要检查地物点上有无管线则退出
                                if (rule.RuleCode == "B11")
                                {
                                    continue;
                                }                                
                                pgbCheck.StepIt("检查" + catalog.Description + "：" + rule.Description);
                                Application.DoEvents();
                                execute.Execute(tableName.ToUpper().Replace(LineID, LineText), catalog, rule, ref this.m_ResultRecordSet);
                                this.m_ResultRecordSet.Add(-1, "", tableName, "", "", "", "", "6", false);
                            }
                        }
                    }
                    #endregion
                }
                // Results are saved only after every catalog has been processed. An exception
                // anywhere in the loop skips saving entirely.
                execute = null;
                pgbCheck.StepIt("正在保存检查信息...");
                if (this.m_ResultRecordSet != null)
                {
                    // Persists the whole record set, then clears and releases it so the next run
                    // creates a fresh one.
                    this.m_ResultRecordSet.WriteToResultDB(true);
                    this.m_ResultRecordSet.Clear();
                    this.m_ResultRecordSet = null;
                }

                pgbCheck.Hide();
            }
            catch (Exception ex)
            {
                // On failure the collected results are dropped without saving, the progress window
                // is hidden and the full exception text is shown.
                this.m_ResultRecordSet = null;
                pgbCheck.Hide();
                DevExpress.XtraEditors.XtraMessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Compares the pipe database with the standard template mdb and returns one row per
        /// difference, in the four columns from GetStructeDT. For each table in the checked
        /// database it reports whether the table is missing from the template, extra fields, field
        /// type and character length mismatches, and template fields absent from the table. Tables
        /// that exist only in the template produce no row. Returns null if an exception occurs
        /// inside the try block.
        /// </summary>
        public DataTable CheckTableSchema(frmProgressBar m_progressWnd)
        {
            DataTable standradmdb = new DataTable();
            DataTable checkmdb = new DataTable();
            DataTable standradmdbField = new DataTable();
            DataTable checkmdbField = new DataTable();
            DataTable StandradLen = new DataTable();
            DataTable CheckLen = new DataTable();
            DataTable Type = new DataTable();
            DataTable Len = new DataTable();
            // The template path is fixed relative to StartupPath, and the checked file path comes
            // from the pipe connection's DataSource. Both files are opened as separate Jet 4.0 OLE
            // DB connections.
            string standardMdbName = Application.StartupPath + "\\sysdata\\点线表标准模版.mdb";
            object[] restrictions;
            string checkMdbName = this.m_PipeConn.DataSource;
            DataTable dtStruct = this.GetStructeDT();
            OleDbConnection connection = new OleDbConnection
                ("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + standardMdbName + ";");
            connection.Open();
            // For Tables the restriction array is catalog, schema, table name and table type. Null
            // entries do not filter, so this lists tables of type TABLE only.
            restrictions = new object[] { null, null, null, "TABLE" };
            standradmdb = connection.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, restrictions);

            // This open happens before the try block, so a failure here propagates to the caller
            // instead of returning null.
            OleDbConnection checkConnection = new OleDbConnection
                ("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + checkMdbName + ";");
            checkConnection.Open();
            restrictions = new object[] { null, null, null, "TABLE" };
            checkmdb = checkConnection.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, restrictions);

            try
            {
                m_progressWnd.Show();
                m_progressWnd.StepIt("开始检查点线表表名...");
                // The progress length is the number of checked tables, and the position advances
                // once per table.
                m_progressWnd.SetLength(checkmdb.Rows.Count);
                m_progressWnd.SetPosition(0);
                int pospos = 0;
                foreach (DataRow checkmdbrow in checkmdb.Rows)
                {
                    // Counts template tables with the same name. If it is still zero after the
                    // inner loop, the table is reported as extra.
                    int isexist = 0;
                    string checkmdbName = checkmdbrow["TABLE_NAME"].ToString();
                    pospos = pospos + 1;
                    m_progressWnd.SetPosition(pospos);
                    m_progressWnd.StepIt("开始检查" + checkmdbName + "表");
                    restrictions = new object[] { null, null, checkmdbrow["TABLE_NAME"].ToString() };
                    checkmdbField = checkConnection.GetOleDbSchemaTable(OleDbSchemaGuid.Columns, restrictions);
                    foreach (DataRow standardmdbrow in standradmdb.Rows)
                    {
                        string StandardmdbNmae = standardmdbrow["TABLE_NAME"].ToString();
                        // Names match after trimming and upper-casing, so "Point " and "POINT" are
                        // treated as the same table.
                        if (StandardmdbNmae.Trim().ToUpper() == checkmdbName.Trim().ToUpper())
                        {
                            restrictions = new object[] { null, null, checkmdbName };
                            checkmdbField = checkConnection.GetOleDbSchemaTable(OleDbSchemaGuid.Columns, restrictions);
                            restrictions = new object[] { null, null, StandardmdbNmae };
                            standradmdbField = connection.GetOleDbSchemaTable(OleDbSchemaGuid.Columns, restrictions);
                            // Collects the checked-table field names that matched a template
                            // field. The missing-field pass below uses this list.
                            ArrayList al = new ArrayList();
                            foreach (DataRow dr in checkmdbField.Rows)
                            {
                                string checkField = dr["COLUMN_NAME"].ToString();
                                m_progressWnd.StepIt("开始检查" + checkmdbName + "表" + checkField + "字段");
                                // Counts template columns with the same name, compared
                                // case-insensitively. Zero means the field is extra.
                                int isfieldexist = 0;
                                foreach (DataRow standardr in standradmdbField.Rows)
                                {
                                    string standardField = standardr["COLUMN_NAME"].ToString();
                                    if (checkField.ToUpper() == standardField.ToUpper())
                                    {
                                        al.Add(checkField);
                                        // The four-part restriction (catalog, schema, table,
                                        // column) narrows Columns to this one field.
                                        restrictions = new object[] { null, null, checkmdbName, checkField };
                                        CheckLen = checkConnection.GetOleDbSchemaTable(OleDbSchemaGuid.Columns, restrictions);
                                        foreach (DataRow checkdr in CheckLen.Rows)
                                        {
                                            // DATA_TYPE holds the OLE DB type code and is compared
                                            // as text. Any template row for the field with the
                                            // same code prevents a type error.
                                            string checkType = checkdr["DATA_TYPE"].ToString();
                                            int sameTypeCount = 0;
                                            restrictions = new object[] { null, null, StandardmdbNmae, standardField };
                                            StandradLen = connection.GetOleDbSchemaTable(OleDbSchemaGuid.Columns, restrictions);
                                            foreach (DataRow standardColumn in StandradLen.Rows)
                                            {
                                                string standardType = standardColumn["DATA_TYPE"].ToString();
                                                if (checkType.ToUpper() == standardType.ToUpper())
                                                {
                                                    sameTypeCount = sameTypeCount + 1;
                                                }
                                            }
                                            // No template row has the same type code, so a type
                                            // error is recorded for this field.
                                            if (sameTypeCount == 0)
                                            {
                                                DataRow errorRow;
                                                errorRow = dtStruct.NewRow();
                                                errorRow[0] = checkMdbName;
                                                errorRow[1] = checkmdbName;
                                                errorRow[2] = checkField;
                                                errorRow[3] = "字段类型错误";
                                                dtStruct.Rows.Add(errorRow);
                                            }
                                        }
                                        m_progressWnd.StepIt("开始检查点线表字段长度...");
                                        restrictions = new object[] { null, null, checkmdbName, checkField };
                                        Len = checkConnection.GetOleDbSchemaTable(OleDbSchemaGuid.Columns, restrictions);
                                        foreach (DataRow checklenth in Len.Rows)
                                        {
                                            // CHARACTER_MAXIMUM_LENGTH is compared as text with
                                            // the template column's value. A mismatch, for example
                                            // 50 against 20, adds a length error row.
                                            string checkLen = checklenth["CHARACTER_MAXIMUM_LENGTH"].ToString();
                                            int isleexist = 0;
                                            restrictions = new object[] { null, null, StandardmdbNmae, standardField };
                                            StandradLen = connection.GetOleDbSchemaTable(OleDbSchemaGuid.Columns, restrictions);
                                            foreach (DataRow standardlength in StandradLen.Rows)
                                            {
                                                string standardLest = standardlength["CHARACTER_MAXIMUM_LENGTH"].ToString();
                                                if (checkLen.ToUpper() == standardLest.ToUpper())
                                                {
                                                    isleexist = isleexist + 1;
                                                }
                                            }
                                            if (isleexist == 0)
                                            {
                                                DataRow errorRow;
                                                errorRow = dtStruct.NewRow();
                                                errorRow[0] = checkMdbName;
                                                errorRow[1] = checkmdbName;
                                                errorRow[2] = checkField;
                                                errorRow[3] = "字段长度错误";
                                                dtStruct.Rows.Add(errorRow);
                                            }
                                        }
                                        isfieldexist = isfieldexist + 1;
                                    }
                                }
                                // Extra field: it exists in the checked table but in no column of
                                // the matching template table.
                                if (isfieldexist == 0)
                                {
                                    DataRow errorRow;
                                    errorRow = dtStruct.NewRow();
                                    errorRow[0] = checkMdbName;
                                    errorRow[1] = checkmdbName;
                                    errorRow[2] = checkField;
                                    errorRow[3] = "字段多余";
                                    dtStruct.Rows.Add(errorRow);
                                }
                            }
                            // Second pass over the template's fields. Any name not in al, compared
                            // case-insensitively, is recorded as missing under the template's
                            // field name.
                            foreach (DataRow standardr in standradmdbField.Rows)
                            {
                                bool isfind = false;
                                string standardField = standardr["COLUMN_NAME"].ToString();
                                foreach (string s in al)
                                {
                                    if (s.ToUpper() == standardField.ToUpper())
                                    {
                                        isfind = true;
                                        break;
                                    }
                                }
                                if (!isfind)
                                {
                                    DataRow errorRow;
                                    errorRow = dtStruct.NewRow();
                                    errorRow[0] = checkMdbName;
                                    errorRow[1] = checkmdbName;
                                    errorRow[2] = standardField;
                                    errorRow[3] = "缺少字段";
                                    dtStruct.Rows.Add(errorRow);
                                }
                            }
                            isexist = isexist + 1;
                        }
                    }
                    // No template table matched. The error row leaves the field-name column unset.
                    if (isexist == 0)
                    {
                        DataRow errorRow;
                        errorRow = dtStruct.NewRow();
                        errorRow[0] = checkMdbName;
                        errorRow[1] = checkmdbName;
                        errorRow[3] = "表多余";
                        dtStruct.Rows.Add(errorRow);
                    }
                }
                return dtStruct;
            }
            catch
            {
                // Any exception inside the try discards the partial results and returns null, so
                // callers must handle a null table.
                return null;
            }
            finally
            {
                // Both connections are disposed whether the comparison succeeds or fails.
                checkConnection.Dispose();
                connection.Dispose();
            }
        }

        /// <summary>
        /// Checks the survey-area table into a new record set, updates SchemaStandard and
        /// SurveyAreaTable, then saves and releases the results.
        /// </summary>
        public void CheckTablesSchema(PipeCatalogColl Pipes)
        {
            bool bTableExist = false;
            // Reset so that SchemaStandard reflects only this call.
            m_bSchemaStandard = true;

            this.m_ResultRecordSet = new NewResultRecordSet(this.m_SysConn);
            // The schema checker receives the record set by ref and appends its findings to it.
            this.m_SchemaCheck = new NewTableSchemaCheck(this.m_SysConn, this.m_PipeConn, ref this.m_ResultRecordSet);

            //按照《测绘技术总结编写规定》附录D中的表格式要求
            //条件：测区信息表表名可变
            this.m_SchemaCheck.CheckSurveyArea("测区信息表", ref m_SurveyAreaTable, ref bTableExist);
            // CheckSurveyArea may rename m_SurveyAreaTable and reports whether the table exists.
            // m_bSchemaStandard was just reset to true, so after this it equals bTableExist.
            // RemoveAt(Count - 1) then drops the last recorded row before the set is saved.
            m_bSchemaStandard &= bTableExist;

            //移除最后一行
            m_ResultRecordSet.RemoveAt(m_ResultRecordSet.Count - 1);

            //将信息保存到"管线探查检查"工程库中
            this.m_ResultRecordSet.WriteToResultDB(true);
            // Cleared and released after saving, so a later Check builds its own record set.
            this.m_ResultRecordSet.Clear();
            this.m_ResultRecordSet = null;
        }

        /// <summary>
        /// Looks up a table in the pipe database, ignoring case and surrounding spaces, and
        /// re-reads the schema on every call. An exception is shown in a message box and reported
        /// as false, the same as a missing table.
        /// </summary>
        private bool Existtable(string strTableName)
        {
            DataTable dt = null;
            try
            {
                dt = m_PipeConn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });
                foreach (DataRow dr in dt.Rows)
                {
                    if (dr["TABLE_NAME"].ToString().Trim().ToUpper() == strTableName.Trim().ToUpper())
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(ex.ToString());
            }
            return false;
        }


        /// <summary>
        /// Builds the empty result table for CheckTableSchema with four string columns: database
        /// path, table name, field name and error description.
        /// </summary>
        private DataTable GetStructeDT()
        {
            DataTable myDT = new DataTable();
            DataColumn myDC = new DataColumn("Mdb名称", System.Type.GetType("System.String"));
            myDT.Columns.Add(myDC);
            myDC = new DataColumn("表名", System.Type.GetType("System.String"));
            myDT.Columns.Add(myDC);
            myDC = new DataColumn("字段名", System.Type.GetType("System.String"));
            myDT.Columns.Add(myDC);
            myDC = new DataColumn("错误信息描述", System.Type.GetType("System.String"));
            // MaxLength limits error descriptions to 120 characters; DataColumn rejects a longer
            // value when it is assigned.
            myDC.MaxLength = 120;
            myDT.Columns.Add(myDC);
            myDT.GetChanges();
            return myDT;
        }

        public bool CheckReady
        {
            get { return m_bCheckReady; }
        }

        public bool SchemaStandard
        {
            get { return m_bSchemaStandard; }
        }

        public string SurveyAreaTable
        {
            get { return m_SurveyAreaTable; }
        }

    } //pipe db check
}
