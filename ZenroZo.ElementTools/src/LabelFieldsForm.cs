/*
 * A dialog that builds a multi-line label from a feature's attributes. The caller sets pFeat
 * before showing it. On load, each field of a numeric or string type is listed by the name
 * returned from GetChiFieldName, except the start-time and end-time fields; the layer name and
 * database id for that lookup come from the feature class alias. On OK, each checked name is
 * mapped back to a field name and its value is formatted, then one line is appended to LabelString
 * and the dialog returns DialogResult.OK. The select-all box checks or clears every item.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Geodatabase;

using DevExpress.XtraEditors;
using ESRI.ArcGIS.Geometry;

using ZenroZo.Utility;

namespace ZenroZo.ElementTools
{
    public class LabelFieldsForm : DevExpress.XtraEditors.XtraForm
    {
        private string m_LayerName;
        private string m_DataBaseID;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private DevExpress.XtraEditors.SimpleButton simpleButton2;
        private System.Windows.Forms.GroupBox groupBox1;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.CheckEdit checkBox1;
        private DevExpress.XtraEditors.CheckedListBoxControl checkedListBox1;
        /// <summary>
        /// Must be set before the form loads, because the Load handler reads its fields at once.
        /// </summary>
        public IFeature pFeat = null;
        /// <summary>
        /// Starts empty and only the OK handler appends to it, one "name:value" line per field,
        /// each ending in a newline.
        /// </summary>
        public string LabelString ="";
        Hashtable pHashTable = new Hashtable();
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// 构造函数
        /// </summary>
        public LabelFieldsForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// 释放所有正在使用的资源
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(LabelFieldsForm));
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton2 = new DevExpress.XtraEditors.SimpleButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.checkBox1 = new DevExpress.XtraEditors.CheckEdit();
            this.checkedListBox1 = new DevExpress.XtraEditors.CheckedListBoxControl();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkBox1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkedListBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // simpleButton1
            // 
            this.simpleButton1.Location = new System.Drawing.Point(107, 351);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(64, 26);
            this.simpleButton1.TabIndex = 8;
            this.simpleButton1.Text = "确定";
            this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // simpleButton2
            // 
            this.simpleButton2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.simpleButton2.Location = new System.Drawing.Point(184, 351);
            this.simpleButton2.Name = "simpleButton2";
            this.simpleButton2.Size = new System.Drawing.Size(64, 26);
            this.simpleButton2.TabIndex = 9;
            this.simpleButton2.Text = "取消";
            // 
            // groupBox1
            // 
            this.groupBox1.Location = new System.Drawing.Point(0, 334);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(408, 9);
            this.groupBox1.TabIndex = 10;
            this.groupBox1.TabStop = false;
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.checkBox1);
            this.groupControl1.Controls.Add(this.checkedListBox1);
            this.groupControl1.Location = new System.Drawing.Point(12, 12);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(250, 316);
            this.groupControl1.TabIndex = 12;
            this.groupControl1.Text = "字段列表";
            // 
            // checkBox1
            // 
            this.checkBox1.Location = new System.Drawing.Point(3, 292);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Properties.Caption = "全选";
            this.checkBox1.Size = new System.Drawing.Size(76, 19);
            this.checkBox1.TabIndex = 1;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // checkedListBox1
            // 
            this.checkedListBox1.Location = new System.Drawing.Point(5, 26);
            this.checkedListBox1.Name = "checkedListBox1";
            this.checkedListBox1.Size = new System.Drawing.Size(240, 261);
            this.checkedListBox1.TabIndex = 0;
            // 
            // LabelFieldsForm
            // 
            this.AcceptButton = this.simpleButton1;
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
            this.CancelButton = this.simpleButton2;
            this.ClientSize = new System.Drawing.Size(274, 388);
            this.Controls.Add(this.groupControl1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.simpleButton2);
            this.Controls.Add(this.simpleButton1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LabelFieldsForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "标注字段选择";
            this.Load += new System.EventHandler(this.LabelFieldsForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkBox1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkedListBox1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// 窗体加载时事件
        /// </summary>
        private void LabelFieldsForm_Load(object sender, System.EventArgs e)
        {
            IFields tlFields = pFeat.Fields;
            // The upper-cased alias, with ComClass.SdeSeverPre removed wherever it occurs, is the
            // table name fed to both lookups below.
            string tableName = pFeat.Class.AliasName.ToUpper().Replace(ComStructEnumLib.ComClass.SdeSeverPre,"");

            m_LayerName = Chi2EngConversion.GetInstance.GetLayerCustomInfo(tableName, "LAYERENGNAME");
            m_DataBaseID = Chi2EngConversion.GetInstance.GetDatabaseIdFromLayerFullName(tableName);

            // Only Double, Integer, SmallInteger and String fields reach the list; any other field
            // type is skipped.
            for (int i = 0; i < tlFields.FieldCount; i++)
            {
                IField pField = tlFields.get_Field(i);
                // 数字型或字符串型
                if (!(pField.Type == esriFieldType.esriFieldTypeDouble
                    || pField.Type == esriFieldType.esriFieldTypeInteger
                    || pField.Type == esriFieldType.esriFieldTypeSmallInteger
                    || pField.Type == esriFieldType.esriFieldTypeString)) continue;

                // 去掉起始时间和终止时间
                string fieldName = pField.AliasName.ToUpper();
                // The start-time and end-time fields are matched against the upper-cased alias,
                // not the field's real name.
                if (fieldName == ComStructEnumLib.ComClass.p_starttime ||
                    fieldName == ComStructEnumLib.ComClass.p_endtime) continue;

                // 将字段的英文名转成中文名添加到列表中
                this.checkedListBox1.Items.Add(Chi2EngConversion.GetInstance.GetChiFieldName(fieldName,m_LayerName,m_DataBaseID));
            }
        }

        /// <summary>
        /// 选择框改变时事件
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, System.EventArgs e)
        {
            for (int i = 0; i < checkedListBox1.Items.Count; i++)
            {
                // Copies the select-all state onto every item, so unchecking it also clears items
                // that were checked by hand.
                checkedListBox1.SetItemChecked(i, checkBox1.Checked);
            }
        }

        /// <summary>
        /// 确定按钮点击时事件
        /// </summary>
        private void simpleButton1_Click(object sender, System.EventArgs e)
        {
            // Returning here keeps the dialog open so the user can pick a field.
            if (checkedListBox1.CheckedItems.Count == 0)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("请选定要标识的字段");
                return;
            }

            for (int i = 0; i < checkedListBox1.CheckedItems.Count; i++)
            {
                // 获取要显示的中文字段名，转成英文字段名
                string chiFieldName = checkedListBox1.CheckedItems[i].ToString();
                // Converts the name back using the same layer name and database id as on load; a
                // name that does not resolve to an existing field is skipped.
                string engFieldName = Chi2EngConversion.GetInstance.GetEngFieldName(chiFieldName,m_LayerName,m_DataBaseID);

                // 检查字段是否存在
                if (pFeat.Fields.FindField(engFieldName) == -1) continue;
                IField pField=pFeat.Fields.get_Field(pFeat.Fields.FindField(engFieldName));

                // 如果是数字字段作特殊处理
                if (pField.Type == esriFieldType.esriFieldTypeDouble || pField.Type == esriFieldType.esriFieldTypeInteger)
                {
                    // Only Double and Integer fields take this path; a null, DBNull or empty value
                    // adds no line at all.
                    object value = pFeat.get_Value(pFeat.Fields.FindField(engFieldName));
                    // 如果不为空
                    if (value != System.DBNull.Value && value != null && value.ToString() != "")
                    {
                        try
                        {
                            // 四舍五入
                            double value1 = Convert.ToDouble(value);
                            // Example: 12.34567 rounds to 12.346, giving the line "name:12.346";
                            // an integer 5 gives "name:5".
                            LabelString = LabelString + chiFieldName + ":" + Math.Round(value1, 3) + "\n";
                        }
                        catch (System.Exception err)
                        {
                            // A conversion error is shown, only that field is skipped, and the
                            // loop goes on.
                            XtraMessageBox.Show(err.Source + " : " + err.Message, "错误提示");
                        }
                    }                    
                }
                else
                {
                     // Every other type, SmallInteger included, is appended as its ToString text;
                     // a DBNull value leaves nothing after the colon.
                     string value = pFeat.get_Value(pFeat.Fields.FindField(engFieldName)).ToString();
                     LabelString = LabelString + chiFieldName + ":" + value + "\n";
                }
            }
            // The caller reads LabelString once ShowDialog returns OK.
            DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
