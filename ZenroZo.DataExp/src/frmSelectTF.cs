/*
 * A modal dialog for choosing map sheets from a layer listed in an index table, then turning them
 * into shapes and DWG output paths for the caller. On load the combo box is filled, and its
 * selection fills the sheet checklist and opens the layer's feature class. Sheets come from typed
 * text, from checked list items, or from a rectangle or polygon drawn on the map. A map pick is
 * routed through pMapEvents_OnMouseDown into the text box. Export and locate resolve sheet numbers
 * to feature ids through get_featureid, with get_Union merging shapes. Export fills UnionGeo,
 * DwgPath and IsTS, closes the form with OK and raises SelectMessage. m_FeatureClass, m_LayerName
 * and m_KeyField must be set by a combo selection before any lookup.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Collections;
using System.IO;
using DevExpress.XtraEditors;
using ESRI.ArcGIS.SystemUI;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;
using ZenroZo.FrameWork;
using ZenroZo.Utility;
using ComStructEnumLib;
using ESRI.ArcGIS.Geodatabase;
namespace ZenroZo.DataExp
{
    public partial class frmSelectTF : DevExpress.XtraEditors.XtraForm
    {
        private IContainer components;
        private DevExpress.XtraEditors.SimpleButton simpleButton_Close;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit_DataBase;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.SimpleButton simpleButton_Exp;
        private DevExpress.XtraEditors.SimpleButton simpleButton_Location;
        private System.Windows.Forms.RadioButton radioButton_Select;
        private System.Windows.Forms.RadioButton radioButton_Write;
        private DevExpress.XtraEditors.SimpleButton simpleButton_Clear;
        private DevExpress.XtraEditors.SimpleButton simpleButton_Select;
        private System.Windows.Forms.RadioButton radioButton_One;
        private System.Windows.Forms.RadioButton radioButton_More;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private DevExpress.XtraEditors.TextEdit textEdit1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private System.Windows.Forms.CheckedListBox checkedList_TF;
        public System.Windows.Forms.TextBox textBox_TF;
        private DevExpress.XtraEditors.SimpleButton simpleButton3;
        private DevExpress.XtraEditors.SimpleButton simpleButton2;
        internal System.Windows.Forms.ImageList ImageList;
        private DevExpress.XtraEditors.CheckEdit checkEdit_TS;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private DevExpress.XtraEditors.GroupControl groupControl3;

        #region Dispose
        /// <summary>
        /// Releases the designer-created components when the form is disposed, and then lets the
        /// base form dispose its controls.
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
        #endregion

        #region InitializeComponent
        /// <summary>
        /// Builds the layout, and the defaults set here fix the starting state of the form. Write
        /// mode is checked, so the checklist and its select-all and clear buttons start disabled.
        /// Multiple-file output is checked, and the decoration checkbox starts ticked. The path box
        /// is disabled, so a path can only come from the folder dialog. The close button carries
        /// DialogResult.Cancel and is the form's CancelButton, so Esc closes the dialog with
        /// Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSelectTF));
            this.simpleButton_Close = new DevExpress.XtraEditors.SimpleButton();
            this.comboBoxEdit_DataBase = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.simpleButton_Exp = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton_Location = new DevExpress.XtraEditors.SimpleButton();
            this.radioButton_Write = new System.Windows.Forms.RadioButton();
            this.radioButton_Select = new System.Windows.Forms.RadioButton();
            this.textBox_TF = new System.Windows.Forms.TextBox();
            this.simpleButton_Select = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton_Clear = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton3 = new DevExpress.XtraEditors.SimpleButton();
            this.ImageList = new System.Windows.Forms.ImageList();
            this.simpleButton2 = new DevExpress.XtraEditors.SimpleButton();
            this.checkedList_TF = new System.Windows.Forms.CheckedListBox();
            this.radioButton_More = new System.Windows.Forms.RadioButton();
            this.radioButton_One = new System.Windows.Forms.RadioButton();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.textEdit1 = new DevExpress.XtraEditors.TextEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.checkEdit_TS = new DevExpress.XtraEditors.CheckEdit();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.groupControl3 = new DevExpress.XtraEditors.GroupControl();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit_DataBase.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_TS.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl3)).BeginInit();
            this.groupControl3.SuspendLayout();
            this.SuspendLayout();
            // 
            // simpleButton_Close
            // 
            this.simpleButton_Close.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.simpleButton_Close.Location = new System.Drawing.Point(266, 631);
            this.simpleButton_Close.Name = "simpleButton_Close";
            this.simpleButton_Close.Size = new System.Drawing.Size(65, 27);
            this.simpleButton_Close.TabIndex = 5;
            this.simpleButton_Close.Text = "退出(&Q)";
            this.simpleButton_Close.Click += new System.EventHandler(this.simpleButton_Close_Click);
            // 
            // comboBoxEdit_DataBase
            // 
            this.comboBoxEdit_DataBase.Location = new System.Drawing.Point(77, 8);
            this.comboBoxEdit_DataBase.Name = "comboBoxEdit_DataBase";
            this.comboBoxEdit_DataBase.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEdit_DataBase.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEdit_DataBase.Size = new System.Drawing.Size(258, 21);
            this.comboBoxEdit_DataBase.TabIndex = 1;
            this.comboBoxEdit_DataBase.SelectedIndexChanged += new System.EventHandler(this.comboBoxEdit_DataBase_SelectedIndexChanged);
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(14, 12);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(48, 14);
            this.labelControl1.TabIndex = 2;
            this.labelControl1.Text = "图层名：";
            // 
            // simpleButton_Exp
            // 
            this.simpleButton_Exp.Location = new System.Drawing.Point(192, 631);
            this.simpleButton_Exp.Name = "simpleButton_Exp";
            this.simpleButton_Exp.Size = new System.Drawing.Size(70, 27);
            this.simpleButton_Exp.TabIndex = 4;
            this.simpleButton_Exp.Text = "输出(&E)";
            this.simpleButton_Exp.Click += new System.EventHandler(this.simpleButton_Exp_Click);
            // 
            // simpleButton_Location
            // 
            this.simpleButton_Location.Location = new System.Drawing.Point(119, 631);
            this.simpleButton_Location.Name = "simpleButton_Location";
            this.simpleButton_Location.Size = new System.Drawing.Size(68, 27);
            this.simpleButton_Location.TabIndex = 3;
            this.simpleButton_Location.Text = "定位(&L)";
            this.simpleButton_Location.Click += new System.EventHandler(this.simpleButton_Location_Click);
            // 
            // radioButton_Write
            // 
            this.radioButton_Write.AutoSize = true;
            this.radioButton_Write.Checked = true;
            this.radioButton_Write.Location = new System.Drawing.Point(12, 28);
            this.radioButton_Write.Name = "radioButton_Write";
            this.radioButton_Write.Size = new System.Drawing.Size(171, 18);
            this.radioButton_Write.TabIndex = 11;
            this.radioButton_Write.TabStop = true;
            this.radioButton_Write.Text = "手写模式（分隔符为\",\"）：";
            this.radioButton_Write.UseVisualStyleBackColor = true;
            // 
            // radioButton_Select
            // 
            this.radioButton_Select.AutoSize = true;
            this.radioButton_Select.Location = new System.Drawing.Point(12, 133);
            this.radioButton_Select.Name = "radioButton_Select";
            this.radioButton_Select.Size = new System.Drawing.Size(85, 18);
            this.radioButton_Select.TabIndex = 12;
            this.radioButton_Select.Text = "选择模式：";
            this.radioButton_Select.UseVisualStyleBackColor = true;
            this.radioButton_Select.CheckedChanged += new System.EventHandler(this.radioButton_Select_CheckedChanged);
            // 
            // textBox_TF
            // 
            this.textBox_TF.BackColor = System.Drawing.SystemColors.Window;
            this.textBox_TF.Location = new System.Drawing.Point(27, 62);
            this.textBox_TF.Multiline = true;
            this.textBox_TF.Name = "textBox_TF";
            this.textBox_TF.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox_TF.Size = new System.Drawing.Size(286, 63);
            this.textBox_TF.TabIndex = 13;
            this.textBox_TF.Leave += new System.EventHandler(this.textBox_TF_Leave);
            // 
            // simpleButton_Select
            // 
            this.simpleButton_Select.Enabled = false;
            this.simpleButton_Select.Location = new System.Drawing.Point(169, 388);
            this.simpleButton_Select.Name = "simpleButton_Select";
            this.simpleButton_Select.Size = new System.Drawing.Size(68, 27);
            this.simpleButton_Select.TabIndex = 14;
            this.simpleButton_Select.Text = "全选(&S)";
            this.simpleButton_Select.Click += new System.EventHandler(this.simpleButton_Select_Click);
            // 
            // simpleButton_Clear
            // 
            this.simpleButton_Clear.Enabled = false;
            this.simpleButton_Clear.Location = new System.Drawing.Point(243, 388);
            this.simpleButton_Clear.Name = "simpleButton_Clear";
            this.simpleButton_Clear.Size = new System.Drawing.Size(68, 27);
            this.simpleButton_Clear.TabIndex = 15;
            this.simpleButton_Clear.Text = "全清(&C)";
            this.simpleButton_Clear.Click += new System.EventHandler(this.simpleButton_Clear_Click);
            // 
            // simpleButton3
            // 
            this.simpleButton3.ImageIndex = 19;
            this.simpleButton3.ImageList = this.ImageList;
            this.simpleButton3.Location = new System.Drawing.Point(269, 24);
            this.simpleButton3.Name = "simpleButton3";
            this.simpleButton3.Size = new System.Drawing.Size(35, 27);
            this.simpleButton3.TabIndex = 17;
            this.simpleButton3.ToolTip = "矩形选择";
            this.simpleButton3.Click += new System.EventHandler(this.simpleButton3_Click);
            // 
            // ImageList
            // 
            this.ImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ImageList.ImageStream")));
            this.ImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.ImageList.Images.SetKeyName(0, "");
            this.ImageList.Images.SetKeyName(1, "");
            this.ImageList.Images.SetKeyName(2, "");
            this.ImageList.Images.SetKeyName(3, "");
            this.ImageList.Images.SetKeyName(4, "");
            this.ImageList.Images.SetKeyName(5, "");
            this.ImageList.Images.SetKeyName(6, "");
            this.ImageList.Images.SetKeyName(7, "");
            this.ImageList.Images.SetKeyName(8, "");
            this.ImageList.Images.SetKeyName(9, "");
            this.ImageList.Images.SetKeyName(10, "");
            this.ImageList.Images.SetKeyName(11, "");
            this.ImageList.Images.SetKeyName(12, "");
            this.ImageList.Images.SetKeyName(13, "");
            this.ImageList.Images.SetKeyName(14, "");
            this.ImageList.Images.SetKeyName(15, "");
            this.ImageList.Images.SetKeyName(16, "");
            this.ImageList.Images.SetKeyName(17, "");
            this.ImageList.Images.SetKeyName(18, "");
            this.ImageList.Images.SetKeyName(19, "");
            this.ImageList.Images.SetKeyName(20, "");
            this.ImageList.Images.SetKeyName(21, "");
            this.ImageList.Images.SetKeyName(22, "");
            this.ImageList.Images.SetKeyName(23, "");
            this.ImageList.Images.SetKeyName(24, "");
            this.ImageList.Images.SetKeyName(25, "");
            this.ImageList.Images.SetKeyName(26, "");
            this.ImageList.Images.SetKeyName(27, "");
            this.ImageList.Images.SetKeyName(28, "");
            this.ImageList.Images.SetKeyName(29, "");
            this.ImageList.Images.SetKeyName(30, "");
            this.ImageList.Images.SetKeyName(31, "");
            this.ImageList.Images.SetKeyName(32, "");
            this.ImageList.Images.SetKeyName(33, "");
            this.ImageList.Images.SetKeyName(34, "");
            this.ImageList.Images.SetKeyName(35, "");
            this.ImageList.Images.SetKeyName(36, "");
            this.ImageList.Images.SetKeyName(37, "");
            this.ImageList.Images.SetKeyName(38, "");
            this.ImageList.Images.SetKeyName(39, "");
            this.ImageList.Images.SetKeyName(40, "");
            this.ImageList.Images.SetKeyName(41, "");
            this.ImageList.Images.SetKeyName(42, "");
            this.ImageList.Images.SetKeyName(43, "");
            this.ImageList.Images.SetKeyName(44, "");
            this.ImageList.Images.SetKeyName(45, "");
            this.ImageList.Images.SetKeyName(46, "");
            this.ImageList.Images.SetKeyName(47, "");
            this.ImageList.Images.SetKeyName(48, "");
            this.ImageList.Images.SetKeyName(49, "");
            this.ImageList.Images.SetKeyName(50, "");
            this.ImageList.Images.SetKeyName(51, "");
            this.ImageList.Images.SetKeyName(52, "");
            this.ImageList.Images.SetKeyName(53, "");
            this.ImageList.Images.SetKeyName(54, "");
            this.ImageList.Images.SetKeyName(55, "");
            this.ImageList.Images.SetKeyName(56, "");
            this.ImageList.Images.SetKeyName(57, "");
            this.ImageList.Images.SetKeyName(58, "");
            this.ImageList.Images.SetKeyName(59, "");
            this.ImageList.Images.SetKeyName(60, "");
            this.ImageList.Images.SetKeyName(61, "");
            this.ImageList.Images.SetKeyName(62, "");
            this.ImageList.Images.SetKeyName(63, "");
            this.ImageList.Images.SetKeyName(64, "");
            this.ImageList.Images.SetKeyName(65, "");
            this.ImageList.Images.SetKeyName(66, "");
            this.ImageList.Images.SetKeyName(67, "");
            this.ImageList.Images.SetKeyName(68, "");
            this.ImageList.Images.SetKeyName(69, "");
            this.ImageList.Images.SetKeyName(70, "");
            this.ImageList.Images.SetKeyName(71, "");
            this.ImageList.Images.SetKeyName(72, "");
            this.ImageList.Images.SetKeyName(73, "");
            this.ImageList.Images.SetKeyName(74, "");
            this.ImageList.Images.SetKeyName(75, "");
            this.ImageList.Images.SetKeyName(76, "");
            this.ImageList.Images.SetKeyName(77, "");
            this.ImageList.Images.SetKeyName(78, "");
            this.ImageList.Images.SetKeyName(79, "");
            this.ImageList.Images.SetKeyName(80, "");
            this.ImageList.Images.SetKeyName(81, "");
            this.ImageList.Images.SetKeyName(82, "");
            this.ImageList.Images.SetKeyName(83, "");
            this.ImageList.Images.SetKeyName(84, "");
            this.ImageList.Images.SetKeyName(85, "");
            this.ImageList.Images.SetKeyName(86, "");
            this.ImageList.Images.SetKeyName(87, "");
            this.ImageList.Images.SetKeyName(88, "");
            this.ImageList.Images.SetKeyName(89, "");
            this.ImageList.Images.SetKeyName(90, "");
            this.ImageList.Images.SetKeyName(91, "");
            this.ImageList.Images.SetKeyName(92, "");
            this.ImageList.Images.SetKeyName(93, "");
            this.ImageList.Images.SetKeyName(94, "");
            this.ImageList.Images.SetKeyName(95, "");
            this.ImageList.Images.SetKeyName(96, "");
            this.ImageList.Images.SetKeyName(97, "");
            this.ImageList.Images.SetKeyName(98, "");
            this.ImageList.Images.SetKeyName(99, "");
            this.ImageList.Images.SetKeyName(100, "");
            this.ImageList.Images.SetKeyName(101, "");
            this.ImageList.Images.SetKeyName(102, "");
            this.ImageList.Images.SetKeyName(103, "");
            this.ImageList.Images.SetKeyName(104, "");
            this.ImageList.Images.SetKeyName(105, "");
            this.ImageList.Images.SetKeyName(106, "");
            this.ImageList.Images.SetKeyName(107, "");
            this.ImageList.Images.SetKeyName(108, "");
            this.ImageList.Images.SetKeyName(109, "");
            this.ImageList.Images.SetKeyName(110, "");
            this.ImageList.Images.SetKeyName(111, "");
            this.ImageList.Images.SetKeyName(112, "");
            this.ImageList.Images.SetKeyName(113, "");
            this.ImageList.Images.SetKeyName(114, "");
            this.ImageList.Images.SetKeyName(115, "");
            this.ImageList.Images.SetKeyName(116, "");
            this.ImageList.Images.SetKeyName(117, "");
            this.ImageList.Images.SetKeyName(118, "");
            this.ImageList.Images.SetKeyName(119, "");
            this.ImageList.Images.SetKeyName(120, "");
            this.ImageList.Images.SetKeyName(121, "");
            this.ImageList.Images.SetKeyName(122, "");
            this.ImageList.Images.SetKeyName(123, "");
            this.ImageList.Images.SetKeyName(124, "");
            this.ImageList.Images.SetKeyName(125, "");
            this.ImageList.Images.SetKeyName(126, "");
            this.ImageList.Images.SetKeyName(127, "");
            this.ImageList.Images.SetKeyName(128, "");
            this.ImageList.Images.SetKeyName(129, "");
            this.ImageList.Images.SetKeyName(130, "");
            this.ImageList.Images.SetKeyName(131, "");
            this.ImageList.Images.SetKeyName(132, "");
            this.ImageList.Images.SetKeyName(133, "");
            this.ImageList.Images.SetKeyName(134, "");
            this.ImageList.Images.SetKeyName(135, "");
            this.ImageList.Images.SetKeyName(136, "");
            this.ImageList.Images.SetKeyName(137, "");
            this.ImageList.Images.SetKeyName(138, "");
            this.ImageList.Images.SetKeyName(139, "");
            this.ImageList.Images.SetKeyName(140, "");
            this.ImageList.Images.SetKeyName(141, "");
            this.ImageList.Images.SetKeyName(142, "");
            this.ImageList.Images.SetKeyName(143, "");
            this.ImageList.Images.SetKeyName(144, "");
            this.ImageList.Images.SetKeyName(145, "");
            this.ImageList.Images.SetKeyName(146, "");
            this.ImageList.Images.SetKeyName(147, "");
            // 
            // simpleButton2
            // 
            this.simpleButton2.ImageIndex = 6;
            this.simpleButton2.ImageList = this.ImageList;
            this.simpleButton2.Location = new System.Drawing.Point(226, 24);
            this.simpleButton2.Name = "simpleButton2";
            this.simpleButton2.Size = new System.Drawing.Size(31, 27);
            this.simpleButton2.TabIndex = 16;
            this.simpleButton2.ToolTip = "多边形选择";
            this.simpleButton2.Click += new System.EventHandler(this.simpleButton2_Click);
            // 
            // checkedList_TF
            // 
            this.checkedList_TF.BackColor = System.Drawing.SystemColors.Window;
            this.checkedList_TF.Enabled = false;
            this.checkedList_TF.FormattingEnabled = true;
            this.checkedList_TF.Location = new System.Drawing.Point(27, 157);
            this.checkedList_TF.Name = "checkedList_TF";
            this.checkedList_TF.Size = new System.Drawing.Size(284, 225);
            this.checkedList_TF.TabIndex = 12;
            // 
            // radioButton_More
            // 
            this.radioButton_More.AutoSize = true;
            this.radioButton_More.Checked = true;
            this.radioButton_More.Location = new System.Drawing.Point(96, 24);
            this.radioButton_More.Name = "radioButton_More";
            this.radioButton_More.Size = new System.Drawing.Size(137, 18);
            this.radioButton_More.TabIndex = 13;
            this.radioButton_More.TabStop = true;
            this.radioButton_More.Text = "输出到多个DWG文件";
            this.radioButton_More.UseVisualStyleBackColor = true;
            // 
            // radioButton_One
            // 
            this.radioButton_One.AutoSize = true;
            this.radioButton_One.Location = new System.Drawing.Point(96, 55);
            this.radioButton_One.Name = "radioButton_One";
            this.radioButton_One.Size = new System.Drawing.Size(137, 18);
            this.radioButton_One.TabIndex = 12;
            this.radioButton_One.Text = "输出到单个DWG文件";
            this.radioButton_One.UseVisualStyleBackColor = true;
            this.radioButton_One.CheckedChanged += new System.EventHandler(this.radioButton_One_CheckedChanged);
            // 
            // simpleButton1
            // 
            this.simpleButton1.Location = new System.Drawing.Point(279, 30);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(35, 27);
            this.simpleButton1.TabIndex = 12;
            this.simpleButton1.Text = "……";
            this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // textEdit1
            // 
            this.textEdit1.Enabled = false;
            this.textEdit1.Location = new System.Drawing.Point(53, 31);
            this.textEdit1.Name = "textEdit1";
            this.textEdit1.Size = new System.Drawing.Size(219, 21);
            this.textEdit1.TabIndex = 14;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(12, 33);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(36, 14);
            this.labelControl2.TabIndex = 3;
            this.labelControl2.Text = "路径：";
            // 
            // checkEdit_TS
            // 
            this.checkEdit_TS.EditValue = true;
            this.checkEdit_TS.Location = new System.Drawing.Point(18, 632);
            this.checkEdit_TS.Name = "checkEdit_TS";
            this.checkEdit_TS.Properties.Caption = "导出图饰";
            this.checkEdit_TS.Size = new System.Drawing.Size(87, 19);
            this.checkEdit_TS.TabIndex = 12;
            this.checkEdit_TS.CheckedChanged += new System.EventHandler(this.checkEdit_TS_CheckedChanged);
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.simpleButton_Clear);
            this.groupControl1.Controls.Add(this.simpleButton_Select);
            this.groupControl1.Controls.Add(this.simpleButton3);
            this.groupControl1.Controls.Add(this.simpleButton2);
            this.groupControl1.Controls.Add(this.radioButton_Select);
            this.groupControl1.Controls.Add(this.checkedList_TF);
            this.groupControl1.Controls.Add(this.radioButton_Write);
            this.groupControl1.Controls.Add(this.textBox_TF);
            this.groupControl1.Location = new System.Drawing.Point(14, 35);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(321, 428);
            this.groupControl1.TabIndex = 13;
            this.groupControl1.Text = "图幅";
            // 
            // groupControl2
            // 
            this.groupControl2.Controls.Add(this.radioButton_More);
            this.groupControl2.Controls.Add(this.radioButton_One);
            this.groupControl2.Location = new System.Drawing.Point(14, 469);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new System.Drawing.Size(321, 80);
            this.groupControl2.TabIndex = 14;
            this.groupControl2.Text = "输出模式";
            // 
            // groupControl3
            // 
            this.groupControl3.Controls.Add(this.simpleButton1);
            this.groupControl3.Controls.Add(this.textEdit1);
            this.groupControl3.Controls.Add(this.labelControl2);
            this.groupControl3.Location = new System.Drawing.Point(14, 555);
            this.groupControl3.Name = "groupControl3";
            this.groupControl3.Size = new System.Drawing.Size(321, 70);
            this.groupControl3.TabIndex = 15;
            this.groupControl3.Text = "输出路径";
            // 
            // frmSelectTF
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.simpleButton_Close;
            this.ClientSize = new System.Drawing.Size(348, 660);
            this.Controls.Add(this.groupControl3);
            this.Controls.Add(this.groupControl2);
            this.Controls.Add(this.groupControl1);
            this.Controls.Add(this.checkEdit_TS);
            this.Controls.Add(this.simpleButton_Location);
            this.Controls.Add(this.simpleButton_Exp);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.comboBoxEdit_DataBase);
            this.Controls.Add(this.simpleButton_Close);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = new System.Drawing.Point(0, 120);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSelectTF";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "选择图幅";
            this.Load += new System.EventHandler(this.frmSelectTF_Load);
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit_DataBase.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_TS.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            this.groupControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl3)).EndInit();
            this.groupControl3.ResumeLayout(false);
            this.groupControl3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        //内成员
        private bool m_IsTS;//是否导图饰
        private string m_LayerPostFix;
        private List<string> m_DwgPath;//导出图幅路径
        private string m_KeyField;//关键字段
        private string m_LayerName;//图层名称
        private IFeatureClass m_FeatureClass;//要素类
        /// <summary>
        /// The same map control cast to its event interface. It is used only to subscribe the
        /// mouse-down handler in the constructor.
        /// </summary>
        private IMapControlEvents2_Event pMapEvents;//鼠标特征
        /// <summary>
        /// The map's active tool is stored here when a pick button clears it.
        /// </summary>
        private ITool CurTool;
        private IPolygon trackPolygon;
        private IEnvelope trackEnvelope;
        /// <summary>
        /// Key values found by the last map pick. A new list is created on every pick, so results
        /// from an earlier shape are never mixed in.
        /// </summary>
        private ArrayList arrayList;
        /// <summary>
        /// Decides what a map mouse-down does. Only the two query values make the handler track a
        /// shape, and the handler resets this to TOOL_DEFAULT after each pick.
        /// </summary>
        private tagToolConst mCurTool;//鼠标
        private IMapControlDefault m_pMapControl;
        /// <summary>
        /// Export output: one merged shape in single-file mode, or one shape per found sheet
        /// otherwise. It stays null until the first export attempt.
        /// </summary>
        private List<IGeometry> m_UnionGeo;
        /// <summary>
        /// The last shape the user tracked, whether an envelope or a polygon. It is drawn on the
        /// map and used as the spatial filter.
        /// </summary>
        private IGeometry trackGeometry;

        /// <summary>
        /// The map is kept for locating and the two pick buttons; its mouse-down goes to
        /// pMapEvents_OnMouseDown, which tracks the shape while a pick button is active.
        /// </summary>
        public frmSelectTF(IMapControlDefault pMapControl)
        {
            // The controls must exist before the map handler is attached, because that handler
            // writes into textBox_TF.
            InitializeComponent();
            m_pMapControl = pMapControl;
            pMapEvents = pMapControl as IMapControlEvents2_Event;
            // Every mouse-down on the map reaches this form, but the handler acts only while
            // mCurTool holds a query value.
            pMapEvents.OnMouseDown += new IMapControlEvents2_OnMouseDownEventHandler(pMapEvents_OnMouseDown);
        }

        //对外属性
        public bool IsTS
        {
            // Set only by the export button. It is false whenever single-file output is chosen.
            get { return m_IsTS; }
        }
        public List<IGeometry> UnionGeo
        {
            // Read by SelectMessage handlers after a successful export. Each entry pairs with the
            // DwgPath entry at the same index.
            get { return m_UnionGeo; }
        }
        public string LayerPostFix
        {
            get { return m_LayerPostFix; }
        }
        public List<string> DwgPath
        {
            // Output file names are picked so they do not collide with files that exist at export
            // time. For example, A1.dwg becomes A1(1).dwg if A1.dwg is already there.
            get { return m_DwgPath; }
        }
        //外部事件
        public event OKEventHandler SelectMessage;
        //鼠标
        private void pMapEvents_OnAfterDraw(object Display, int viewDrawPhase)
        {
            switch (mCurTool)
            {
                case tagToolConst.TOOL_RECTANGLE_QUERY:
                    break;
                case tagToolConst.TOOL_POLYGON_QUERY:
                    break;
            }
        }

        /// <summary>
        /// Handles a map mouse-down while a pick button is active. The shape is tracked, drawn and
        /// queried, and the sheet keys go into the text box.
        /// </summary>
        private void pMapEvents_OnMouseDown(int button, int shift, int X, int Y, double mapX, double mapY)
        {
            ISimpleFillSymbol pFillSymbol;
            pFillSymbol = new SimpleFillSymbolClass();
            pFillSymbol.Color = GetRGBColor(250, 0, 0);
            // The drawn shape is shown with a red diagonal-cross fill so the sheets beneath stay
            // visible.
            pFillSymbol.Style = esriSimpleFillStyle.esriSFSDiagonalCross;
            // DrawShape takes the symbol as a ref object, so the fill symbol is boxed here once
            // for both cases.
            object symbol = pFillSymbol;
            // Any exception from tracking, drawing or querying is swallowed, so a failed pick
            // leaves the form as it was with no message.
            try
            {
                switch (mCurTool)
                {
                    case tagToolConst.TOOL_RECTANGLE_QUERY:
                        // TrackRectangle returns only after the user finishes dragging on the map.
                        trackEnvelope = m_pMapControl.TrackRectangle();
                        trackGeometry = trackEnvelope;
                        m_pMapControl.DrawShape(trackGeometry, ref symbol);
                        //对鼠标按下选中的几何体进行查询处理。
                        GetIndexByMouseDown(trackGeometry);
                        // Resetting the tool makes the next mouse-down on the map do nothing here
                        // until a selection button is pressed again.
                        mCurTool = tagToolConst.TOOL_DEFAULT; //关闭selectiontool
                        break;
                    case tagToolConst.TOOL_POLYGON_QUERY:
                        // TrackPolygon returns after the user finishes the polygon on the map. The
                        // result is cast to IPolygon for the shared query path.
                        trackPolygon = m_pMapControl.TrackPolygon() as IPolygon;
                        trackGeometry = trackPolygon;
                        m_pMapControl.DrawShape(trackGeometry, ref symbol);
                        //对鼠标按下选中的几何体进行查询处理。
                        GetIndexByMouseDown(trackGeometry);
                        mCurTool = tagToolConst.TOOL_DEFAULT; //关闭selectiontool
                        break;
                }

            }
            catch (Exception)
            {

                
            }
        }
        /// <summary>
        /// Puts the key values of current sheets that intersect the drawn shape into the text box
        /// as a comma list. Any earlier text in the box is replaced.
        /// </summary>
        void GetIndexByMouseDown(IGeometry bufply)//选择查询
        {

            // Without a chosen layer there is no feature class or key field to query, so the pick
            // stops with a message.
            if (comboBoxEdit_DataBase.SelectedIndex == -1)
            {
                XtraMessageBox.Show("请先选择图层,在进行选择!");
                return;
            }

            // buglist starts as null, and C# treats null as an empty string in concatenation, so
            // the first append works.
            string buglist = null;
            arrayList = new ArrayList();

            if (bufply != null)
            {
                ISpatialFilter SF = new SpatialFilterClass();
                // Intersects also picks sheets that the shape only touches or partly covers, not
                // just the ones fully inside it.
                SF.SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;
                SF.Geometry = bufply;
                // The map selection matches only records whose end time equals the sentinel.
                // Unlike the list query above, records with a null end time are not picked up
                // here.
                SF.WhereClause = ComStructEnumLib.ComClass.p_endtime + "='99999999999999'";
                // Results come back in spatial order, so the keys in the text box follow the
                // layer's spatial order rather than key order.
                SF.SearchOrder = esriSearchOrder.esriSearchOrderSpatial;
                try
                {
                    // The cursor is not recycling, so each NextFeature returns a separate feature
                    // object.
                    IFeatureCursor pFeatCur = m_FeatureClass.Search(SF, false); //搜索制定的feature
                    IFeature pFeature = pFeatCur.NextFeature();
                    while (pFeature != null)
                    {
                        // The key field index is looked up again for each feature, and the value
                        // is stored as text.
                        arrayList.Add(pFeature.get_Value(pFeature.Fields.FindField(m_KeyField)).ToString());
                        pFeature = pFeatCur.NextFeature();
                    }
                }
                catch
                {
                }
                // Each key is followed by a comma. For example, keys A1 and A2 give "A1,A2,"
                // before the last comma is cut off below.
                for (int i = 0; i < arrayList.Count; i++)
                {
                    buglist = buglist + arrayList[i].ToString() + ",";
                }
                // The trailing comma from the loop above is cut off. For example, "A1,A2," becomes
                // "A1,A2".
                this.textBox_TF.Text = buglist.Substring(0, buglist.LastIndexOf(','));
                // Only the selection phase is redrawn, which avoids a full map refresh after the
                // pick.
                m_pMapControl.ActiveView.PartialRefresh(esriViewDrawPhase.esriViewGeoSelection, null, null);
            }
        }

        private void frmSelectTF_Load(object sender, EventArgs e)
        {
            // Only layers listed under the index name 图幅号索引定位 are offered. Selecting index 0
            // raises SelectedIndexChanged, which loads that layer's sheet list and feature class.
            System.Data.DataRow[] drs = ZenroZo.Utility.Chi2EngConversion.GetInstance.IndexManageMentTab.Select("indexname='图幅号索引定位'");
            // If no row matches, the combo stays empty with no selection, and every action button
            // stops at its "choose first" message.
            if (drs.Length > 0)
            {
                foreach (System.Data.DataRow dr in drs)
                {
                    ComStructEnumLib.comboItem item = new ComStructEnumLib.comboItem();
                    item.msgStr = dr["LayerChiName"].ToString();
                    // memoStr carries the table name used in both the SQL and OpenFeatureClass,
                    // and keyStr carries the sheet-number field.
                    item.memoStr = dr["LayerName"].ToString();
                    item.keyStr = dr["FieldName"].ToString();
                    this.comboBoxEdit_DataBase.Properties.Items.Add(item);
                }
                this.comboBoxEdit_DataBase.SelectedIndex = 0;
            }
        }

        private void comboBoxEdit_DataBase_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when there is no selection, and in that case the current list
            // and feature class are kept.
            if (comboBoxEdit_DataBase.SelectedIndex != -1)
            {
                // The list is cleared first, so switching layers never mixes sheet numbers from
                // two layers.
                this.checkedList_TF.Items.Clear();

                ComStructEnumLib.comboItem comBoxItem = new ComStructEnumLib.comboItem();
                // The selected item is read straight from the combo, so the object created on the
                // line above is replaced at once.
                comBoxItem = (ComStructEnumLib.comboItem)this.comboBoxEdit_DataBase.SelectedItem;
                m_LayerName = comBoxItem.memoStr;
                m_KeyField = comBoxItem.keyStr;
                if (comBoxItem != null)
                {
                    // The list holds only current records, whose end time is the sentinel
                    // '99999999999999' or null. Null and single-space keys are left out, and
                    // sorting by the key keeps the list in sheet-number order.
                    string Condition = "select " + m_KeyField + " from " + ComStructEnumLib.ComClass.SdeSeverPre + m_LayerName + " where (" + ComStructEnumLib.ComClass.p_endtime + "='99999999999999' or " + ComStructEnumLib.ComClass.p_endtime + " is null) and " + m_KeyField + " is not null and " + m_KeyField + "<>' ' order by " + m_KeyField;
                    // The prefix in ComClass.SdeSeverPre is put before the layer name in the
                    // query, the same way it is for OpenFeatureClass below.
                    System.Data.DataTable datasource = DbUtil.GetInstance.GetDBTable(Condition);

                    // With no rows the checklist stays empty, and select mode then has nothing to
                    // check.
                    if (datasource.Rows.Count > 0)
                    {
                        object[] objs = new object[datasource.Rows.Count];
                        for (int i = 0; i < datasource.Rows.Count; i++)
                        {
                            // The raw cell values are added to the list. Later lookups call
                            // ToString on the checked items to get the sheet number back.
                            objs[i] = datasource.Rows[i][m_KeyField];
                        }
                        this.checkedList_TF.Items.AddRange(objs);
                    }
                    // The feature class is opened after the list is filled. get_featureid and the
                    // map selection both depend on it and on m_LayerName and m_KeyField set above.
                    m_FeatureClass = ZenroZo.FrameWork.Global.SdeFeatureWorkspace.OpenFeatureClass(ComStructEnumLib.ComClass.SdeSeverPre + m_LayerName) as IFeatureClass;
                }
            }


        }//当选项改变时 改变图层

        #region 输出
        /// <summary>
        /// The button's DialogResult is Cancel, so a caller that uses ShowDialog sees Cancel, and
        /// UnionGeo and DwgPath are not updated.
        /// </summary>
        private void simpleButton_Close_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Fills UnionGeo and DwgPath for the caller. In single-file mode they get one merged shape
        /// and one path. Otherwise each found sheet gets its own shape and path, at the same index
        /// in both lists.
        /// </summary>
        private void simpleButton_Exp_Click(object sender, EventArgs e)
        {
            if (comboBoxEdit_DataBase.SelectedIndex == -1)
            {
                XtraMessageBox.Show("请先选择数据子库,在进行输出!");
                return;
            }
            // The path box can only be set from the folder dialog, so an empty value means no
            // folder has been chosen yet.
            if (this.textEdit1.Text == "")
            {
                XtraMessageBox.Show("请先选择输出路径,在进行输出!");
                return;
            }

            // A merged single file never exports decorations, whatever the checkbox says. This
            // matches the checkbox being disabled in that mode.
            if (radioButton_One.Checked == true)
            {
                m_IsTS = false;
            }
            else
            {
                m_IsTS = checkEdit_TS.Checked;
            }
            string TUFU;
            string filebug;
            // Trailing backslashes are trimmed so the "\\" joins below never produce a doubled
            // separator.
            string FilePath = this.textEdit1.Text.TrimEnd("\\".ToCharArray());
            string filepath;
            string buglist = "";

            // Both lists are recreated on every attempt, so a failed attempt leaves them empty
            // instead of holding older results.
            m_UnionGeo = new List<IGeometry>();
            m_DwgPath = new List<string>();
            if (radioButton_One.Checked == true)
            {
                // get_Union reads the current mode itself and may return null. The null is still
                // added and is caught by the check after the branches.
                m_UnionGeo.Add(get_Union(ref buglist));
                filepath = FilePath + "\\合并.dwg";
                filebug = FilePath + "\\合并";
                // k counts the suffix tried. It starts at 0, so the first collision produces
                // "(1)".
                int k = 0;
                // Existing files are never overwritten; a counter suffix is added instead. For
                // example, if 合并.dwg and 合并(1).dwg exist, the path becomes 合并(2).dwg.
                while (System.IO.File.Exists(filepath))
                {
                    k++;
                    filepath = filebug + "(" + k + ")" + ".dwg";
                }
                m_DwgPath.Add(filepath);
            }
            else
            {
                if (radioButton_Write.Checked == true)
                {
                    // Each comma-separated entry is looked up as typed. An entry that is not found
                    // is logged and gets no path.
                    string[] ListTF = textBox_TF.Text.Split(",".ToCharArray());
                    if (ListTF.Length > 0)
                    {
                        for (int iList = 0; iList < ListTF.Length; iList++)
                        {
                            int Compare_Id = get_featureid(ListTF[iList]);
                            if (Compare_Id > -1)
                            {
                                // The feature is fetched by the id from get_featureid, and its
                                // shape is added at the same index as the path that follows.
                                m_UnionGeo.Add(m_FeatureClass.GetFeature(Compare_Id).Shape);
                                int k = 0;
                                // The sheet number as typed becomes the file name, so any
                                // characters in it end up in the path.
                                filepath = FilePath + "\\" + ListTF[iList] + ".dwg";
                                filebug = FilePath + "\\" + ListTF[iList];
                                while (System.IO.File.Exists(filepath))
                                {
                                    k++;
                                    filepath = filebug + "(" + k + ")" + ".dwg";
                                }
                                m_DwgPath.Add(filepath);
                            }
                            else
                            {
                                buglist = buglist + "图幅 " + ListTF[iList] + " 不存在" + "\r\n";
                            }
                        }
                    }
                }
                else
                {
                    if (checkedList_TF.CheckedItems.Count > 0)
                    {
                        for (int i = 0; i < checkedList_TF.CheckedItems.Count; i++)
                        {
                            // The checked item's text is the sheet-number value loaded from the
                            // database when the layer was chosen.
                            TUFU = checkedList_TF.CheckedItems[i].ToString();
                            int Compare_Id = get_featureid(TUFU);
                            if (Compare_Id > -1)
                            {
                                m_UnionGeo.Add(m_FeatureClass.GetFeature(Compare_Id).Shape);
                                int k = 0;
                                filepath = FilePath + "\\" + TUFU + ".dwg";
                                filebug = FilePath + "\\" + TUFU;
                                while (System.IO.File.Exists(filepath))
                                {
                                    k++;
                                    filepath = filebug + "(" + k + ")" + ".dwg";
                                }
                                m_DwgPath.Add(filepath);
                            }
                            else
                            {
                                buglist = buglist + "图幅 " + checkedList_TF.CheckedItems[i].ToString() + " 不存在" + "\r\n";
                            }
                        }
                    }
                }

            }

            // get_Union can return null, so a single null entry also counts as nothing selected.
            if (m_UnionGeo.Count == 0 || m_UnionGeo[0] == null)
            {
                XtraMessageBox.Show("请选择相应图幅，进行数据输出!");
                return;
            }
            // The dialog result is set and the form closed before SelectMessage is raised.
            // Handlers then read UnionGeo, DwgPath and IsTS, which are already filled.
            this.DialogResult = DialogResult.OK;
            this.Close();

            if (SelectMessage != null)
            {
                SelectMessage();
            }

            // Sheet numbers that were not found are written to the error log as GB2312 text. The
            // log is then opened with the program associated with .txt files. The todwg folder
            // under the startup path must already exist for File.Create to succeed.
            if (buglist != "")
            {
                if (!System.IO.File.Exists(Application.StartupPath + "\\todwg\\错误记录.txt"))
                {
                    // File.Create returns an open stream, and it is closed at once so WriteAllText
                    // can open the file.
                    System.IO.File.Create(Application.StartupPath + "\\todwg\\错误记录.txt").Close();
                }
                // WriteAllText replaces the file's contents, so the log only holds the missing
                // sheets from this run.
                System.IO.File.WriteAllText(Application.StartupPath + "\\todwg\\错误记录.txt", buglist, Encoding.GetEncoding("gb2312"));
                System.Diagnostics.Process proc = new System.Diagnostics.Process();
                // Starting a .txt path opens it with the program the system has associated with
                // that type.
                proc.StartInfo = new System.Diagnostics.ProcessStartInfo(Application.StartupPath + "\\todwg\\错误记录.txt");//关联浏览器
                proc.Start();
                // Close releases this process handle without waiting for the viewer to exit.
                proc.Close();
                proc.Dispose();
            }
            
        }//输出数据

        private void simpleButton_Location_Click(object sender, EventArgs e)
        {
            // get_Union needs the feature class that a layer selection opens, so locating is
            // blocked until a layer is chosen.
            if (comboBoxEdit_DataBase.SelectedIndex == -1)
            {
                XtraMessageBox.Show("请先选择数据子库,在进行定位!");
                return;
            }
            string buglist = "";
            IGeometry pUnionGeo = null;
            // Locating uses the same union as a merged export, so missing sheets are logged the
            // same way before the map is zoomed.
            pUnionGeo = get_Union(ref buglist);
            // The log is written and opened the same way as in export, replacing any earlier
            // contents.
            if (buglist != "")
            {
                if (!System.IO.File.Exists(Application.StartupPath + "\\todwg\\错误记录.txt"))
                {
                    System.IO.File.Create(Application.StartupPath + "\\todwg\\错误记录.txt").Close();
                }
                System.IO.File.WriteAllText(Application.StartupPath + "\\todwg\\错误记录.txt", buglist, Encoding.GetEncoding("gb2312"));
                System.Diagnostics.Process proc = new System.Diagnostics.Process();
                proc.StartInfo = new System.Diagnostics.ProcessStartInfo(Application.StartupPath + "\\todwg\\错误记录.txt");//关联浏览器
                proc.Start();
                proc.Close();
                proc.Dispose();
            }
            // When get_Union returns null, either because no sheet was found or because it already
            // showed a prompt, the map extent stays unchanged.
            if (pUnionGeo != null)
            {
                // The map zooms to the bounding envelope of all found sheets, not to their exact
                // outline.
                m_pMapControl.Extent = pUnionGeo.Envelope;
            }
        }

        private void simpleButton_Select_Click(object sender, EventArgs e)
        {

            // Every item is checked, including items the user never scrolled to. SetItemChecked
            // raises ItemCheck once per item.
            for (int i = 0; i < checkedList_TF.Items.Count; i++)
            {
                checkedList_TF.SetItemChecked(i, true);
            }
        }

        private void simpleButton_Clear_Click(object sender, EventArgs e)
        {
            // Clears the check on every item and leaves the list contents unchanged.
            for (int i = 0; i < checkedList_TF.Items.Count; i++)
            {
                checkedList_TF.SetItemChecked(i, false);
            }
        }

        private void simpleButton1_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog dialog = new FolderBrowserDialog();
            // If the dialog is cancelled, the earlier path is kept.
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                this.textEdit1.Text = dialog.SelectedPath;
            }
        }

        /// <summary>
        /// Only one input mode is editable at a time: the text box in write mode, and the checklist
        /// with its select-all and clear buttons in select mode.
        /// </summary>
        private void radioButton_Select_CheckedChanged(object sender, EventArgs e)
        {
            // The checked state of radioButton_Select is enough to decide the mode here, because
            // the two mode radio buttons share a group.
            if (radioButton_Select.Checked == true)
            {
                this.textBox_TF.Enabled = false;
                this.simpleButton_Clear.Enabled = true;
                this.simpleButton_Select.Enabled = true;
                this.checkedList_TF.Enabled = true;
            }
            else
            {
                this.textBox_TF.Enabled = true;
                this.simpleButton_Clear.Enabled = false;
                this.simpleButton_Select.Enabled = false;
                this.checkedList_TF.Enabled = false;
            }
        }

        //方法
        private void textBox_TF_Leave(object sender, EventArgs e)
        {
            // The typed text is normalised by Global.SNum2DNum each time the box loses focus,
            // before any lookup uses it.
            textBox_TF.Text = Global.SNum2DNum(textBox_TF.Text);
        }

        /// <summary> 
        /// 通过输入内容获取feature对象
        /// </summary> 
        private int get_featureid(string TUFU)
        {
            // The query selects a different set of columns depending on which object-id fields the
            // feature class has.
            string Condition = "";
            int id = -1;
            // Single quotes are doubled so a sheet number containing an apostrophe stays inside
            // the SQL string literal. A null number is searched as an empty string.
            TUFU = (TUFU ?? "").Replace("'", "''");
            // The column order in each select is what the lookup below relies on. Column 0 is
            // tried first, and column 1 is used when column 0 is empty or "0". With both
            // objectid_12 and objectid_1 present, objectid_12 wins and objectid_1 is the fallback.
            if (m_FeatureClass.FindField("objectid_1") != -1 && m_FeatureClass.FindField("objectid_12") != -1)
            {
                Condition = "select objectid_12,objectid_1,objectid from " + ComStructEnumLib.ComClass.SdeSeverPre + m_LayerName + " where (" + ComStructEnumLib.ComClass.p_endtime + "='99999999999999' or " + ComStructEnumLib.ComClass.p_endtime + " is null) and " + m_KeyField + "='" + TUFU + "'";
            }
            else if (m_FeatureClass.FindField("objectid_1") != -1 && m_FeatureClass.FindField("objectid_12") == -1)
            {
                Condition = "select objectid_1,objectid from " + ComStructEnumLib.ComClass.SdeSeverPre + m_LayerName + " where (" + ComStructEnumLib.ComClass.p_endtime + "='99999999999999' or " + ComStructEnumLib.ComClass.p_endtime + " is null) and " + m_KeyField + "='" + TUFU + "'";
            }
            else
            {
                Condition = "select objectid from " + ComStructEnumLib.ComClass.SdeSeverPre + m_LayerName + " where (" + ComStructEnumLib.ComClass.p_endtime + "='99999999999999' or " + ComStructEnumLib.ComClass.p_endtime + " is null) and " + m_KeyField + "='" + TUFU + "'";
            }
            // The query runs against the database through DbUtil, not through the feature class,
            // so it sees the same rows as the checklist query.
            System.Data.DataTable tb = ZenroZo.Utility.DbUtil.GetInstance.GetDBTable(Condition);
            if (tb.Rows.Count > 0)
            {
                // Only the first matching row is read, so duplicate current records for one sheet
                // number yield a single id.
                if (tb.Rows[0][0].ToString() != "" && tb.Rows[0][0].ToString() != "0")
                {
                    // Convert.ToInt32 parses the cell text. For example, a row of ("", "57", "3")
                    // skips the empty column 0 and returns 57 from column 1.
                    id = Convert.ToInt32(tb.Rows[0][0].ToString());
                }
                else
                {
                    id = Convert.ToInt32(tb.Rows[0][1].ToString());
                }

            }
            // A return of -1 means no current record matched. Every caller treats any value above
            // -1 as a feature id for GetFeature.
            return id;
        }

        /// <summary> 
        /// 获取导出合并几何体和出错图幅
        /// </summary> 
        private IGeometry get_Union(ref string buglist)
        {
            // TUFU and Compare_Id are reused for each sheet that is looked up, in both modes.
            string TUFU = "";
            int Compare_Id = 0;
            IGeometry pUnionGeo = null;
            if (radioButton_Write.Checked == true)
            {
                // Blank input shows a prompt and returns null without logging anything, so callers
                // see no result and no error text.
                if (textBox_TF.Text.Trim() == "")
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("请先输入图幅号!", "提示");
                    return null;
                }
                // Trailing commas are removed first so Split does not yield an empty last entry.
                // For example, "A1,A2," splits into "A1" and "A2".
                textBox_TF.Text = textBox_TF.Text.TrimEnd(",".ToCharArray());
                string[] ListTF = textBox_TF.Text.Split(",".ToCharArray());
                if (ListTF.Length > 0)
                {
                    for (int i = 0; i < ListTF.Length; i++)
                    {
                        Compare_Id = get_featureid(ListTF[i]);
                        if (Compare_Id > -1)
                        {
                            if (pUnionGeo == null)
                            {
                                // The first sheet found becomes the starting geometry. Any sheets
                                // before it that were not found have already been logged.
                                pUnionGeo = m_FeatureClass.GetFeature(Compare_Id).Shape;
                            }
                            else
                            {
                                // The union grows one sheet at a time, so the result covers every
                                // sheet found so far, in input order.
                                pUnionGeo = (pUnionGeo as ITopologicalOperator).Union(m_FeatureClass.GetFeature(Compare_Id).Shape);
                            }
                        }
                        else
                        {
                            // A sheet that is not found is logged, and the union goes on with the
                            // remaining entries.
                            buglist = buglist + "图幅 " + ListTF[i] + " 不存在" + "\r\n";
                        }
                    }
                }
            }
            else
            {
                // CheckedItems keeps the list order, so the union is built from the first checked
                // sheet downwards.
                if (checkedList_TF.CheckedItems.Count > 0)
                {
                    // If the first checked sheet is not found, it is logged, the remaining checked
                    // sheets are not looked up, and null is returned.
                    TUFU = checkedList_TF.CheckedItems[0].ToString();
                    Compare_Id = get_featureid(TUFU);
                    if (Compare_Id > -1)
                    {
                        pUnionGeo = m_FeatureClass.GetFeature(Compare_Id).Shape;
                        // The loop starts at 1 because item 0 was used to seed the union above.
                        for (int i = 1; i < checkedList_TF.CheckedItems.Count; i++)
                        {
                            TUFU = checkedList_TF.CheckedItems[i].ToString();
                            Compare_Id = get_featureid(TUFU);
                            if (Compare_Id > -1)
                            {
                                pUnionGeo = (pUnionGeo as ITopologicalOperator).Union(m_FeatureClass.GetFeature(Compare_Id).Shape);
                            }
                            else
                            {
                                buglist = buglist + "图幅 " + checkedList_TF.CheckedItems[i].ToString() + " 不存在" + "\r\n";
                            }
                        }
                    }
                    else
                    {
                        buglist = buglist + "图幅 " + checkedList_TF.CheckedItems[0].ToString() + " 不存在" + "\r\n";
                    }
                }
                else
                {
                    // With nothing checked, a prompt is shown and null is returned with the log
                    // left empty.
                    DevExpress.XtraEditors.XtraMessageBox.Show("请先选择图幅号!", "提示");
                }
            }
            return pUnionGeo;
        }
        #endregion

        /// <summary>
        /// Arms polygon picking: the next mouse-down on the map tracks a polygon and fills the text
        /// box.
        /// </summary>
        private void simpleButton2_Click(object sender, EventArgs e)
        {
            mCurTool = tagToolConst.TOOL_POLYGON_QUERY;

            // The map's current tool is kept in CurTool and cleared, so a mouse-down on the map
            // reaches this form's handler instead of starting the previous tool's action.
            CurTool = m_pMapControl.CurrentTool;
            m_pMapControl.CurrentTool = null;
            SetAppStatus();
        }

        /// <summary>
        /// Arms rectangle picking in the same way, saving and clearing the map's current tool.
        /// </summary>
        private void simpleButton3_Click(object sender, EventArgs e)
        {
            mCurTool = tagToolConst.TOOL_RECTANGLE_QUERY;

            CurTool = m_pMapControl.CurrentTool;
            m_pMapControl.CurrentTool = null;
            SetAppStatus();
        }

        #region 鼠标识别
        /// <summary>
        /// Builds an RGB colour from three 0–255 components. It is used here only for the red fill
        /// of tracked shapes.
        /// </summary>
        private IRgbColor GetRGBColor(int red, int green, int blue)
        {
            IRgbColor pRGB = new RgbColorClass();
            pRGB.Red = red;
            pRGB.Green = green;
            pRGB.Blue = blue;
            pRGB.UseWindowsDithering = true;
            return pRGB;
        }

        /// <summary>
        /// Values for mCurTool. Only the rectangle and polygon values change what a map mouse-down
        /// does.
        /// </summary>
        enum tagToolConst
        {
            TOOL_DEFAULT = 0,
            TOOL_POINT_QUERY = 1,
            TOOL_RECTANGLE_QUERY = 2,
            TOOL_POLYGON_QUERY = 3,
        };

        /// <summary>
        /// Both query tools drop any earlier tracked shape and refresh the foreground, so an old
        /// rectangle or polygon is not reused or left on screen.
        /// </summary>
        private void SetAppStatus()
        {
            // Only the two query tools reset the shapes. Any other tool value leaves the tracked
            // shapes and the display as they are.
            switch (mCurTool)
            {
                case tagToolConst.TOOL_RECTANGLE_QUERY:
                    trackPolygon = null;
                    trackEnvelope = null;
                    m_pMapControl.Refresh(esriViewDrawPhase.esriViewForeground, null, null);
                    break;
                case tagToolConst.TOOL_POLYGON_QUERY:
                    trackPolygon = null;
                    trackEnvelope = null;
                    m_pMapControl.Refresh(esriViewDrawPhase.esriViewForeground, null, null);
                    break;
            }
        }
        #endregion

        /// <summary>
        /// Handlers take no arguments and read IsTS, UnionGeo and DwgPath from the form instead.
        /// </summary>
        public delegate void OKEventHandler();

        private void checkEdit_TS_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The decoration checkbox is enabled again when the choice goes back to multiple files,
        /// and its earlier tick is kept.
        /// </summary>
        private void radioButton_One_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton_One.Checked == true)
            {
                // The decoration option is disabled for merged output because export then ignores
                // it.
                checkEdit_TS.Enabled = false;
            }
            else
            {
                checkEdit_TS.Enabled = true;
            }
        }

    }
}
