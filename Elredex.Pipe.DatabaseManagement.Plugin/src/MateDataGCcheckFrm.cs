/*
 * Shows one record's project metadata in a dialog and, unless opened in the "详细" view mode, writes
 * the edits back. The caller must set DATAROW and CommandType before the form loads, because the
 * Load handler reads both. Loading fills the three combo boxes from the code-conversion table,
 * then copies each row column into its editor. In "详细" mode every editor is disabled and the
 * confirm button only closes the form. Otherwise confirm runs the required-field validators,
 * copies the editor values back into the same DataRow and issues an Oracle UPDATE keyed by the
 * row's OBJECTID.
 */
using System;
using System.Data;
using System.Data.OracleClient;
using System.Linq;
using System.Windows.Forms;
using Elredex.Pipe.BusinessModules;
using ZenroZo.Utility;
using DevExpress.XtraEditors;
using ZenroZo.FrameWork;
using Elredex.Framework.Win;
using Elredex.Pipe.BaseBusiness;

namespace Elredex.Pipe.DatabaseManagement.Plugin
{
    public partial class MateDataGCcheckFrm : XtraForm
    {
        /// <summary>
        /// Filled from Global.PipeDataBaseId at load; initcomboBox uses it to filter the lookup
        /// rows, so it must be set before that call.
        /// </summary>
        private string m_DatabaseId;
        /// <summary>
        /// The caller's row, edited in place: the confirm handler writes values into it before
        /// running the UPDATE, so the caller sees the changes even if the database call throws.
        /// </summary>
        private DataRow m_DataRow = null;
        /// <summary>
        /// Compared only against "详细"; any other value, including the empty default, makes the form
        /// editable and saving.
        /// </summary>
        private string m_CommandType = "";
        public DataRow DATAROW
        {
            get
            {
                return this.m_DataRow;
            }
            set
            {
                this.m_DataRow = value;
            }
        }
        public string CommandType
        {
            set
            {
                this.m_CommandType = value;
            }
            get
            {
                return this.m_CommandType;
            }
        }
        public MateDataGCcheckFrm()
        {
            InitializeComponent();
        }
        #region 事件处理

        /// <summary>
        /// 窗口关闭时触发
        /// </summary>
        private void frmProjectAtt_FormClosing(object sender, FormClosingEventArgs e)
        {
        }
        /// <summary>
        /// 窗口加载时触发
        /// </summary>
        private void frmProjectAtt_Load(object sender, EventArgs e)
        {
            m_DatabaseId = Global.PipeDataBaseId;
            // Runs before the row values are copied in, so a combo's text ends up as the row's
            // value rather than the first lookup item chosen by addItemTOCombox.
            initcomboBox();
            textEdit_ProNo.Text = m_DataRow["工程编号"].ToString();
            textEdit_ProName.Text = m_DataRow["工程名称"].ToString();
            textEdit_Location.Text = m_DataRow["工程地点"].ToString();
            textEdit_PipeType.Text = m_DataRow["管线种类"].ToString();
            textEdit_MS.Text = m_DataRow["任务描述"].ToString();
            // Date editors are filled from the row value's string form, but saving reads their
            // DateTime property.
            this.dateDYRQ.Text = m_DataRow["调用时间"].ToString();
            this.txtDYRY.Text = m_DataRow["调用人员"].ToString();
            this.comboBoxEdit_KCDW.Text = m_DataRow["勘测单位"].ToString();
            this.textEdit_CLY.Text = m_DataRow["测量员"].ToString();
            this.textEdit_JCY.Text = m_DataRow["检查员"].ToString();
            this.textEdit_HTY.Text = m_DataRow["绘图员"].ToString();
            this.dateEdit_CLSJ.Text = m_DataRow["测量时间"].ToString();
            this.comboBoxEdit_ZBX.Text = m_DataRow["坐标系统"].ToString();
            this.textEdit_JSDW.Text = m_DataRow["建设单位"].ToString();
            this.comboBoxEdit_QSDW.Text = m_DataRow["权属单位"].ToString();
            this.textEdit_JLDW.Text = m_DataRow["监理单位"].ToString();
            this.dateEdit_GXRQ.Text = m_DataRow["更新日期"].ToString();
            this.textEdit_GXRY.Text = m_DataRow["更新人员"].ToString();
            this.textEdit_BZ.Text = m_DataRow["备注"].ToString();
            // Editors are disabled rather than made read-only; textEdit_GCJZ is not in this list
            // because the designer already makes it read-only.
            if (this.m_CommandType == "详细")
            {
                textEdit_ProNo.Enabled = false;
                textEdit_ProName.Enabled = false;
                textEdit_Location.Enabled = false;
                textEdit_PipeType.Enabled = false;
                textEdit_MS.Enabled = false;
                this.dateDYRQ.Enabled = false;
                this.txtDYRY.Enabled = false;
                this.comboBoxEdit_KCDW.Enabled = false;
                this.textEdit_CLY.Enabled = false;
                this.textEdit_JCY.Enabled = false;
                this.textEdit_HTY.Enabled = false;
                this.dateEdit_CLSJ.Enabled = false;
                this.comboBoxEdit_ZBX.Enabled = false;
                this.textEdit_JSDW.Enabled = false;
                this.comboBoxEdit_QSDW.Enabled = false;
                this.textEdit_JLDW.Enabled = false;
                this.dateEdit_GXRQ.Enabled = false;
                this.textEdit_GXRY.Enabled = false;
                this.textEdit_BZ.Enabled = false;
            }
        }
        #endregion
        /// <summary>
        /// 保存单击事件
        /// </summary>
        private void simpleButton1_Click(object sender, EventArgs e)
        {
            string connectionString = "user id=YOUR_USER_ID;data source =orcl;password=YOUR_PASSWORD";
            if (this.m_CommandType == "详细")
            {
                this.Close();
            }
            else
            {
                // Stops without touching the row or the database if any required-field validator
                // on the form fails.
                if (!ValidationHelper.PassCheck(this))
                {
                    return;
                }
                m_DataRow["工程编号"] = this.textEdit_ProNo.Text.Trim();
                m_DataRow["工程名称"] = this.textEdit_ProName.Text;
                m_DataRow["工程地点"] = this.textEdit_Location.Text;
                m_DataRow["管线种类"] = this.textEdit_PipeType.Text;
                m_DataRow["任务描述"] = this.textEdit_MS.Text;
                // The combo boxes are saved from EditValue, while the text editors are saved from
                // Text.
                m_DataRow["勘测单位"] = this.comboBoxEdit_KCDW.EditValue.ToString();
                m_DataRow["测量员"] = this.textEdit_CLY.Text;
                m_DataRow["检查员"] = this.textEdit_JCY.Text;
                m_DataRow["绘图员"] = this.textEdit_HTY.Text;
                // CL ignores its first argument. For example, a picked date of 14 Sep 2010 is
                // stored as "2010-09-14". An unset editor (DateTime.MinValue) gives "", which CL
                // turns into DBNull.Value.
                m_DataRow["测量时间"] = CL(m_DataRow["测量时间"], this.dateEdit_CLSJ.DateTime == DateTime.MinValue ? "" : this.dateEdit_CLSJ.DateTime.ToString("yyyy-MM-dd").Trim());
                m_DataRow["坐标系统"] = this.comboBoxEdit_ZBX.EditValue.ToString();
                m_DataRow["高程基准"] = this.textEdit_GCJZ.Text;
                m_DataRow["建设单位"] = this.textEdit_JSDW.Text;
                m_DataRow["权属单位"] = this.comboBoxEdit_QSDW.EditValue.ToString();
                m_DataRow["监理单位"] = this.textEdit_JLDW.Text;
                m_DataRow["更新日期"] = CL(m_DataRow["更新日期"], this.dateEdit_GXRQ.DateTime == DateTime.MinValue ? "" : this.dateEdit_GXRQ.DateTime.ToString("yyyy-MM-dd").Trim());
                m_DataRow["更新人员"] = this.textEdit_GXRY.Text;
                m_DataRow["备注"] = this.textEdit_BZ.Text;
                m_DataRow["调用时间"] = CL(m_DataRow["调用时间"], this.dateDYRQ.DateTime == DateTime.MinValue ? "" : this.dateDYRQ.DateTime.ToString("yyyy-MM-dd").Trim());
                m_DataRow["调用人员"] = this.txtDYRY.Text;
                // Placeholders :p0 to :p20 are bound by position to the fields array below, and
                // :p20 is the WHERE key. Date columns go through to_date, so their values must be
                // text in a form that the format mask accepts.
                string updateStr = "update UPDATEAREA_EVLERA set 工程编号=:p0,工程名称=:p1,工程地点=:p2,管线种类=:p3,任务描述=:p4,勘测单位=:p5,测量员=:p6,检查员=:p7,绘图员=:p8,测量时间=to_date(:p9,'yyyy-MM-dd hh24:mi:ss'),坐标系统=:p10,高程基准=:p11,建设单位=:p12,权属单位=:p13,监理单位=:p14,更新日期=to_date(:p15,'yyyy-MM-dd hh24:mi:ss'),更新人员=:p16,备注=:p17,调用时间=to_date(:p18,'yyyy-MM-dd hh24:mi:ss'),调用人员=:p19 where OBJECTID=:p20";
                // The order must match the placeholders: entry i is bound as "p" + i. Reordering
                // either one without the other writes values into the wrong columns.
                string[] fields = { "工程编号", "工程名称", "工程地点", "管线种类", "任务描述", "勘测单位", "测量员", "检查员", "绘图员", "测量时间", "坐标系统", "高程基准", "建设单位", "权属单位", "监理单位", "更新日期", "更新人员", "备注", "调用时间", "调用人员", "OBJECTID" };
                using (OracleConnection conn = new OracleConnection(connectionString))
                using (OracleCommand cmd = new OracleCommand(updateStr, conn))
                {
                    for (int i = 0; i < fields.Length; i++)
                    {
                        // Every value is bound as a string. A DBNull from CL becomes an empty
                        // string here.
                        cmd.Parameters.AddWithValue("p" + i, m_DataRow[fields[i]].ToString());
                    }
                    // The connection opens only after all parameters are bound. The using blocks
                    // dispose the command and the connection even if ExecuteNonQuery throws.
                    conn.Open();
                    cmd.ExecuteNonQuery();
                }
                // Set only after the UPDATE returns without an exception; when the form is shown
                // modally this closes it with OK.
                this.DialogResult = DialogResult.OK;
            }
        }
        /// <summary>
        /// Replaces the designer's placeholder items with the values configured for this database.
        /// </summary>
        private void initcomboBox()
        {
            this.comboBoxEdit_KCDW.Properties.Items.Clear();
            this.comboBoxEdit_QSDW.Properties.Items.Clear();
            this.comboBoxEdit_ZBX.Properties.Items.Clear();
            // Builds a DataTable.Select filter from the attribute name and m_DatabaseId, which is
            // inserted between single quotes.
            DataRow[] dr_kcdw = Chi2EngConversion.GetInstance.AttCodeConversionTab.Select("attname='勘测单位' and databaseid='" + m_DatabaseId + "'");
            DataRow[] dr_qsdw = Chi2EngConversion.GetInstance.AttCodeConversionTab.Select("attname='权属单位' and databaseid='" + m_DatabaseId + "'");
            DataRow[] dr_zbx = Chi2EngConversion.GetInstance.AttCodeConversionTab.Select("attname='坐标系' and databaseid='" + m_DatabaseId + "'");
            addItemTOCombox(dr_kcdw, this.comboBoxEdit_KCDW);
            addItemTOCombox(dr_qsdw, this.comboBoxEdit_QSDW);
            addItemTOCombox(dr_zbx, this.comboBoxEdit_ZBX);
        }
        /// <summary>
        /// Each matching row's "Kind" column becomes one item, in the order Select returned them.
        /// </summary>
        private void addItemTOCombox(DataRow[] drs, ComboBoxEdit combox)
        {
            foreach (DataRow item in drs)
            {
                combox.Properties.Items.Add(item["Kind"].ToString());
            }
            // With no matching rows the combo stays empty and keeps the text it already had.
            if (combox.Properties.Items.Count != 0)
            {
                combox.SelectedIndex = 0;
            }
        }

        private void labelControl3_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Returns the trimmed string, or DBNull.Value when it is empty or whitespace. The incoming
        /// dr value never affects the result.
        /// </summary>
        private object CL(object dr, string s)
        {
            if (s.Trim() != "")
            {
                dr = s.Trim();
            }
            else
            {
                dr = DBNull.Value;
            }
            return dr;
        }
    }
}
