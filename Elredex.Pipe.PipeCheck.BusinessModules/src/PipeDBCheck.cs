/*
 * Runs the selected check rules over each existing pipe catalog while showing progress, and also
 * checks the table structure of the pipe database. Check collects rule findings in a
 * ResultRecordSet, writes them to the result database as one batch and then drops the set.
 * CheckTablesSchema checks the survey area table and each catalog's POINT and LINE tables through
 * TableSchemaCheck, and ANDs every outcome into SchemaStandard. Both methods share the connections
 * and the record set field, so calls should not overlap.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Elredex.Pipe.PipeCheck.BusinessModules
{
    /// <summary>
    /// 管线库检查类
    /// </summary>
    public class PipeDBCheck
    {
        // Fields
        private bool m_bCheckReady = false;
        /// <summary>
        /// Stays true only while every schema check of the last CheckTablesSchema call passed.
        /// </summary>
        private bool m_bSchemaStandard = true;
        private DbUtil m_DbUtil;
        private OleDbConnection m_PipeConn;
        /// <summary>
        /// Created at the start of a run and set to null once written, so each run's results reach
        /// the result database as one batch.
        /// </summary>
        private ResultRecordSet m_ResultRecordSet;
        private TableSchemaCheck m_SchemaCheck;
        /// <summary>
        /// Starts as the configured survey area table name and is overwritten through the ref
        /// argument during CheckTablesSchema.
        /// </summary>
        private string m_SurveyAreaTable;
        private OleDbConnection m_SysConn;

        // Methods
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="SysConn">系统数据库连接字符串</param>
        /// <param name="PipeConn">数据库连接字符串</param>
        public PipeDBCheck(OleDbConnection SysConn, OleDbConnection PipeConn)
        {
            this.m_SysConn = SysConn;
            this.m_PipeConn = PipeConn;
            this.m_ResultRecordSet = null;
            this.m_DbUtil = new DbUtil();
            this.m_SurveyAreaTable = PipeParamConfig.GetInstance.GetBaseIDName("AREA", "测区表名");
            // Set without any condition, so CheckReady is true for every constructed instance.
            this.m_bCheckReady = true;
        }

        /// <summary>
        /// 检查方法
        /// </summary>
        /// <param name="Pipes">管线集合</param>
        /// <param name="Rules">规则集合</param>
        /// <param name="pgbCheck">进度窗口</param>
        public void Check(PipeCatalogColl Pipes, RuleColl Rules, frmProgressBar pgbCheck)
        {
            int iRecord = 0;
            string strPipeName = "";
            RuleColl rls = null;
            RuleExecute ruleExe = null;
            // Reuses a record set that an earlier run left behind after an exception; otherwise a
            // new one is created.
            if (this.m_ResultRecordSet == null)
                this.m_ResultRecordSet = new ResultRecordSet(this.m_SysConn);
            ruleExe = new RuleExecute(this.m_SysConn, this.m_PipeConn);
            try
            {
                foreach (PipeCatalog aPipeCatalog in Pipes)
                {
                    // Catalogs whose tables are absent are skipped without writing any row.
                    if (!aPipeCatalog.Exists)
                    {
                        continue;
                    }
                    strPipeName = aPipeCatalog.Name;
                    string PipePolyType = aPipeCatalog.m_DataSet;
                    // A catalog matches rules when its m_DataSet value equals Rule.PipeType; a
                    // catalog with no selected rules gets no progress update and no rows.
                    if (Rules.SubSelectedRules( PipePolyType).Count == 0) continue;
                    //设置进度条
                    pgbCheck.SetLength(100);
                    pgbCheck.SetTitle("正在检查" + strPipeName);
                    iRecord = 0;
                    //先检查管点规则,再检查管线规则

                    //检查管点
                    rls = Rules.SubSelectedRules(PipePolyType, true);
                    if (rls.Count > 0)
                    {
                        this.m_ResultRecordSet.Add(-1, System.DateTime.Now.ToString(), "开始检查管点【" + aPipeCatalog.Description + "】", strPipeName, "", "", "", true, false);
                        // The progress bar is resized to the size of each rule group, so it fills
                        // once for the points and once again for the lines.
                        pgbCheck.SetLength(rls.Count);
                        foreach (Rule r in rls)
                        {
                            iRecord++;
                            pgbCheck.StepIt("检查" + aPipeCatalog.Description + "：" + r.Description);
                            // DoEvents handles pending window messages so the progress window can
                            // repaint between rules.
                            Application.DoEvents();
                            ruleExe.Execute(strPipeName, aPipeCatalog, r, ref this.m_ResultRecordSet);
                            // After each rule's findings, a blank row carrying the catalog name
                            // separates it from the next rule.
                            this.m_ResultRecordSet.Add(-1, "", strPipeName, "", "", "", "", true, false);
                        }
                    }

                    //检查管线
                    rls = Rules.SubSelectedRules(PipePolyType, false);
                    if (rls.Count > 0)
                    {
                        this.m_ResultRecordSet.Add(-1, System.DateTime.Now.ToString(), "开始检查管线【" + aPipeCatalog.Description + "】", strPipeName, "", "", "", false, false);
                        pgbCheck.SetLength(rls.Count);
                        foreach (Rule r in rls)
                        {
                            iRecord++;
                            pgbCheck.StepIt("检查" + aPipeCatalog.Description + "：" + r.Description);
                            Application.DoEvents();
                            ruleExe.Execute(strPipeName, aPipeCatalog, r, ref this.m_ResultRecordSet);
                            this.m_ResultRecordSet.Add(-1, "", strPipeName, "", "", "", "", false, false);
                        }
                    }
                }

                ruleExe = null;
                pgbCheck.StepIt("正在保存检查信息...");
                // Writes all collected rows to the result database, then clears and drops the set
                // so the next run starts empty.
                if (this.m_ResultRecordSet != null)
                {
                    this.m_ResultRecordSet.WriteToResultDB(true);
                    this.m_ResultRecordSet.Clear();
                    this.m_ResultRecordSet = null;
                }
                pgbCheck.Hide();
            }
            catch (Exception ex)
            {
                // An exception in the loop only shows its message; the progress window stays
                // visible and the collected rows are not written.
                XtraMessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 检查管线库表结构
        /// </summary>
        /// <param name="Pipes">管线集合</param>
        public void CheckTablesSchema(PipeCatalogColl Pipes)
        {
            bool result = false;
            // Reset first so the flag reflects only this call.
            this.m_bSchemaStandard = true;
            this.m_ResultRecordSet = new ResultRecordSet(this.m_SysConn);
            this.m_SchemaCheck = new TableSchemaCheck(this.m_SysConn, this.m_PipeConn, ref this.m_ResultRecordSet);
            // The survey area table is checked first. Its result also counts toward
            // SchemaStandard, and the ref argument updates the stored survey area table name.
            this.m_SchemaCheck.CheckSurveyArea("测区信息表", ref this.m_SurveyAreaTable, ref result);
            this.m_bSchemaStandard &= result;
            foreach (PipeCatalog aPipeCatalog in Pipes)
            {
                if (!aPipeCatalog.Exists)
                {
                    continue;
                }
                // Catalog types are compared with the same texts as the PipeType constants. For
                // each kind the Code plus "POINT" table is checked against its point table type
                // and the Code plus "LINE" table against its line table type; for example, code
                // "JS" gives JSPOINT and JSLINE. A catalog of any other type is not checked.
                if (aPipeCatalog.Type  == "管线")
                {
                    this.m_SchemaCheck.Check(aPipeCatalog.Code + "POINT", "管点表", true, ref result);

                    this.m_bSchemaStandard &= result;
                    this.m_SchemaCheck.Check(aPipeCatalog.Code + "LINE", "管线表", false, ref result);

                    this.m_bSchemaStandard &= result;
                }
                else if (aPipeCatalog.Type == "管沟")
                {
                    this.m_SchemaCheck.Check(aPipeCatalog.Code + "POINT", "管沟点表", true, ref result);

                    this.m_bSchemaStandard &= result;
                    this.m_SchemaCheck.Check(aPipeCatalog.Code + "LINE", "管沟线表", false, ref result);


                    this.m_bSchemaStandard &= result;
                }
                else if (aPipeCatalog.Type  == "注记")
                {
                    this.m_SchemaCheck.Check(aPipeCatalog.Code + "POINT", "注记点表", true, ref result);

                    this.m_bSchemaStandard &= result;
                    this.m_SchemaCheck.Check(aPipeCatalog.Code + "LINE", "注记线表", false, ref result);

                    this.m_bSchemaStandard &= result;
                }


            }
            // The most recently added record is dropped before the batch is written to the result
            // database.
            this.m_ResultRecordSet.RemoveAt(m_ResultRecordSet.Count - 1);
            this.m_ResultRecordSet.WriteToResultDB(true);
            this.m_ResultRecordSet.Clear();
            this.m_ResultRecordSet = null;
        }



        // Properties
        /// <summary>
        /// 检查可用
        /// </summary>
        public bool CheckReady
        {
            get
            {
                return this.m_bCheckReady;
            }
        }

        /// <summary>
        /// 结构标准
        /// </summary>
        public bool SchemaStandard
        {
            get
            {
                // Reads true until a CheckTablesSchema call finds a failing table.
                return this.m_bSchemaStandard;
            }
        }

        /// <summary>
        /// 测区表名
        /// </summary>
        public string SurveyAreaTable
        {
            get
            {
                // Returns the configured name until CheckTablesSchema replaces it with the value
                // set by the survey area check.
                return this.m_SurveyAreaTable;
            }
        }
    }
}
