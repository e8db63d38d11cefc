/*
 * Lets the user edit the project fields of one feature and logs the pipe update counts. On load,
 * the editors are filled from the feature's fields, and the distinct pipe kinds in the UpdateInfo
 * list are joined with commas into a read-only box. On OK, one UPDATE statement is built for the
 * table that the feature's class belongs to, and the rows are matched by the project number read
 * from the feature. Then one INSERT into the update record table is built for each entry of each
 * UpdateInfo's UpdateNum, and they are sent as a batch. Text passes through SqlText and dates
 * through SqlDate before it is placed in SQL.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.DataSourcesGDB;
using System.Data.OleDb;
using System.Data.SqlClient;
using ZenroZo.FrameWork;
using ZenroZo.Utility;

namespace PelvaLix
{
    public partial class frmInsetInfo : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Load reads PipeKind from these entries; OK also reads PipeType, UpdateNum and
        /// UpdateLength.
        /// </summary>
        List<UpdateInfo> m_UpdateInfo;
        /// <summary>
        /// Supplies the starting value of every editor, the table name through its class, and the
        /// project number that selects the rows to update.
        /// </summary>
        IFeature m_UpdateFeature;
        /// <summary>
        /// Both arguments are only stored here. A null in either surfaces in Load as an exception
        /// message.
        /// </summary>
        public frmInsetInfo(List<UpdateInfo> pUpdateInfo, IFeature UpdateFeature)
        {
            InitializeComponent();
            m_UpdateInfo = pUpdateInfo;
            m_UpdateFeature = UpdateFeature;
        }
        //窗口加载时 显示已有字段
        private void frmInsetInfo_Load(object sender, EventArgs e)
        {
            try
            {
                List<string> pTypeStrs = new List<string>();
                // Keeps each kind once, in first-seen order, so kinds A, B, A become "A,B".
                foreach (UpdateInfo pInfo in m_UpdateInfo)
                {
                    if (!pTypeStrs.Contains(pInfo.PipeKind))
                        pTypeStrs.Add(pInfo.PipeKind);
                }
                foreach (string typestr in pTypeStrs)
                {
                    // Each kind is followed by a comma. With an empty list the box stays empty,
                    // and the trim then has nothing to remove.
                    textEdit_PipeType.Text = textEdit_PipeType.Text + typestr + ",";
                }
                textEdit_PipeType.Text = textEdit_PipeType.Text.TrimEnd(",".ToCharArray());

                // FindField gives -1 for a missing field, and get_Value then throws. The catch
                // shows the message, and editors after that line stay at their designer values. A
                // null field value comes back as DBNull, whose ToString is an empty string.
                this.textEdit_ProNo.Text = m_UpdateFeature.get_Value(m_UpdateFeature.Fields.FindField("工程编号")).ToString();
                this.textEdit_ProName.Text = m_UpdateFeature.get_Value(m_UpdateFeature.Fields.FindField("工程名称")).ToString();
                this.textEdit_Location.Text = m_UpdateFeature.get_Value(m_UpdateFeature.Fields.FindField("工程地点")).ToString();
                this.textEdit_MS.Text = m_UpdateFeature.get_Value(m_UpdateFeature.Fields.FindField("任务描述")).ToString();
                this.textEdit_SCDW.Text = m_UpdateFeature.get_Value(m_UpdateFeature.Fields.FindField("勘测单位")).ToString();
                this.textEdit_CLY.Text = m_UpdateFeature.get_Value(m_UpdateFeature.Fields.FindField("测量员")).ToString();
                this.textEdit_JCY.Text = m_UpdateFeature.get_Value(m_UpdateFeature.Fields.FindField("检查员")).ToString();
                this.textEdit_HTY.Text = m_UpdateFeature.get_Value(m_UpdateFeature.Fields.FindField("绘图员")).ToString();
                // Date editors receive the raw field value, not its text.
                this.dateEdit_CLSJ.EditValue = m_UpdateFeature.get_Value(m_UpdateFeature.Fields.FindField("测量时间"));
                this.textEdit_ZBX.Text = m_UpdateFeature.get_Value(m_UpdateFeature.Fields.FindField("坐标系统")).ToString();
                this.textEdit_GCJZ.Text = m_UpdateFeature.get_Value(m_UpdateFeature.Fields.FindField("高程基准")).ToString();
                this.textEdit_JSDW.Text = m_UpdateFeature.get_Value(m_UpdateFeature.Fields.FindField("建设单位")).ToString();
                this.textEdit_WTDW.Text = m_UpdateFeature.get_Value(m_UpdateFeature.Fields.FindField("权属单位")).ToString();
                this.textEdit_JLDW.Text = m_UpdateFeature.get_Value(m_UpdateFeature.Fields.FindField("监理单位")).ToString();
                this.dateEdit_GXRQ.EditValue = m_UpdateFeature.get_Value(m_UpdateFeature.Fields.FindField("更新日期"));
                this.textEdit_GXRY.Text = m_UpdateFeature.get_Value(m_UpdateFeature.Fields.FindField("更新人员")).ToString();
                this.textEdit_BZ.Text = m_UpdateFeature.get_Value(m_UpdateFeature.Fields.FindField("备注")).ToString();
                // This date editor is filled through Text, so the editor parses the string, unlike
                // the two date fields above it.
                this.dateDYRQ.Text = m_UpdateFeature.get_Value(m_UpdateFeature.Fields.FindField("调用时间")).ToString();
                this.txtDYRY.Text = m_UpdateFeature.get_Value(m_UpdateFeature.Fields.FindField("调用人员")).ToString();
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Doubles single quotes so a value stays inside its SQL string literal; O'Neil becomes
        /// O''Neil, and null becomes an empty string.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// The result is placed in SQL without surrounding quotes, so the null keyword or a
        /// complete cast expression is returned.
        /// </summary>
        private static string SqlDate(DateTime value)
        {
            return value == DateTime.MinValue ? "null" : "cast('" + value.ToString("yyyy-MM-dd") + "' as date)";
        }

        private void simpleButton_OK_Click(object sender, EventArgs e)
        {
            try
            {
                // BrowseName of the feature's dataset becomes the table name in the UPDATE.
                IDataset pDataset = m_UpdateFeature.Class as IDataset;
                string strTable = pDataset.BrowseName; //返回对象名
                // New values are trimmed before escaping, so leading or trailing spaces are never
                // stored.
                string proid = SqlText(this.textEdit_ProNo.Text.Trim());
                string proName = SqlText(this.textEdit_ProName.Text.Trim());
                string location = SqlText(this.textEdit_Location.Text.Trim());
                string PipeType = SqlText(this.textEdit_PipeType.Text.Trim());
                string taskmiaosu = SqlText(this.textEdit_MS.Text.Trim());
                string kcdw = SqlText(this.textEdit_SCDW.Text.Trim());
                string CLY = SqlText(this.textEdit_CLY.Text.Trim());
                string JCY = SqlText(this.textEdit_JCY.Text.Trim());
                string HTY = SqlText(this.textEdit_HTY.Text.Trim());
                string CLSJ;

                string zbx = SqlText(this.textEdit_ZBX.Text.Trim());
                string gcjz = SqlText(this.textEdit_GCJZ.Text.Trim());
                string jsdw = SqlText(this.textEdit_JSDW.Text.Trim());
                string wtdw = SqlText(this.textEdit_WTDW.Text.Trim());
                string jldw = SqlText(this.textEdit_JLDW.Text.Trim());
                string GXRQ;
                string GXRY = SqlText(this.textEdit_GXRY.Text.Trim());
                string BZ = SqlText(this.textEdit_BZ.Text.Trim());
                string DYRQ;
                string DYRY = SqlText(this.txtDYRY.Text.Trim());
                string sql = "";
                string sql1;
                
                // A set date editor is written as yyyy-MM-dd text and cast to date in SQL; an empty
                // one is written as null. The time of day is dropped, so 2014-05-13 10:33:52 is
                // stored as 2014-05-13.
                CLSJ = SqlDate(this.dateEdit_CLSJ.DateTime);
                GXRQ = SqlDate(this.dateEdit_GXRQ.DateTime);
                DYRQ = SqlDate(this.dateDYRQ.DateTime);
                //更新数据库 工程信息录入
                sql = "update " + strTable + " set 工程编号='" + proid + "',工程名称='" + proName + "',工程地点='" + location + "',管线种类='" + PipeType + "',";
                sql = sql + "任务描述='" + taskmiaosu + "',勘测单位='" + kcdw + "',测量员='" + CLY + "',检查员='" + JCY + "',绘图员='" + HTY + "',测量时间=" + CLSJ + ",坐标系统='" + zbx + "',";
                sql = sql + "高程基准='" + gcjz+ "',建设单位='" + jsdw + "',权属单位='" + wtdw + "',监理单位='" + jldw + "',更新日期=" + GXRQ + ",更新人员='" + GXRY + "',备注='" + BZ + "',调用时间=" + DYRQ + ",调用人员='" + DYRY + "'";
                // The project number loaded with the feature is the row key, so editing it in the
                // dialog still updates the rows of the feature that was loaded. CurVersionWhereClause
                // limits the update to the current version.
                string oldProid = SqlText(m_UpdateFeature.get_Value(m_UpdateFeature.Fields.FindField("工程编号")).ToString());
                sql = sql + " where 工程编号='" + oldProid + "' and " + Global.CurVersionWhereClause;
                // Runs the update. The returned table is not used.
                DbUtil.GetInstance.GetDBTable(sql);
                // The prefix ends with an opening quote, and every value after it, counts and
                // lengths included, is written as a quoted literal. The remark column is always an
                // empty string.
                sql1 = "insert into 管线更新情况记录表(工程编号,管线种类,几何类别,更新操作,数量,长度,备注) values('";
                //记录跟新信息
                string s = "";
                ArrayList m = new ArrayList();
                // Produces one row per update operation per entry. An entry with an empty
                // UpdateNum adds nothing.
                foreach (UpdateInfo pInfo in m_UpdateInfo)
                {
                    foreach (KeyValuePair<string, int> op in pInfo.UpdateNum)
                    {
                        s = "";
                        // When UpdateLength has entries, the length is looked up by the same
                        // operation key. Every key in UpdateNum must then exist in UpdateLength,
                        // or the dictionary lookup throws. When UpdateLength is empty, the length
                        // is written as an empty string.
                        if (pInfo.UpdateLength.Count > 0)
                        {
                            // The log uses the project number as edited in the dialog, not the old
                            // key used in the WHERE clause.
                            s = s + sql1 + proid + "','" + SqlText(pInfo.PipeKind) + "','" + pInfo.PipeType + "','" + SqlText(op.Key) + "','" + op.Value + "','" + pInfo.UpdateLength[op.Key].ToString() + "','')";
                        }
                        else
                        {
                            s = s + sql1 + proid + "','" + SqlText(pInfo.PipeKind) + "','" + pInfo.PipeType + "','" + SqlText(op.Key) + "','" + op.Value + "','','')";
                        }
                        m.Add(s);
                    }
                }
                // The inserts run only after the update has returned. DialogResult is set to OK
                // only once both calls finish without throwing.
                DbUtil.GetInstance.Command(m);
                DialogResult = System.Windows.Forms.DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        //窗口关闭时判断结果 返回不确定
        private void frmInsetInfo_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing is never cancelled here: with any result other than OK, Cancel is set to
            // false, and with OK it is left unchanged.
            if (this.DialogResult != System.Windows.Forms.DialogResult.OK)
                e.Cancel = false;
        }
    }
}
