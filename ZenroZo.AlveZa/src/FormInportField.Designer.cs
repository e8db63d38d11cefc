namespace ZenroZo.AlveZa
{
    partial class FormInportField
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormInportField));
            this.comboBoxEdit_DW = new DevExpress.XtraEditors.ComboBoxEdit();
            this.checkBox_DW = new System.Windows.Forms.CheckBox();
            this.checkBox_JS = new System.Windows.Forms.CheckBox();
            this.dateEdit_Last = new DevExpress.XtraEditors.DateEdit();
            this.dateEdit_Pre = new DevExpress.XtraEditors.DateEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.ImageList = new System.Windows.Forms.ImageList();
            this.simpleButton_DBX = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton_JX = new DevExpress.XtraEditors.SimpleButton();
            this.checkBox_XZ = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.comboBoxEdit_DWName = new DevExpress.XtraEditors.ComboBoxEdit();
            this.simpleButton_Add = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton_Inquiry = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton2 = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit_DW.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdit_Last.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdit_Last.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdit_Pre.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdit_Pre.Properties)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit_DWName.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // comboBoxEdit_DW
            // 
            this.comboBoxEdit_DW.EditValue = "权属单位";
            this.comboBoxEdit_DW.Location = new System.Drawing.Point(114, 65);
            this.comboBoxEdit_DW.Name = "comboBoxEdit_DW";
            this.comboBoxEdit_DW.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEdit_DW.Properties.CycleOnDblClick = false;
            this.comboBoxEdit_DW.Properties.ImmediatePopup = true;
            this.comboBoxEdit_DW.Properties.Items.AddRange(new object[] {
            "权属单位",
            "勘测单位"});
            this.comboBoxEdit_DW.Size = new System.Drawing.Size(111, 21);
            this.comboBoxEdit_DW.TabIndex = 36;
            this.comboBoxEdit_DW.SelectedIndexChanged += new System.EventHandler(this.comboBoxEdit_DW_SelectedIndexChanged);
            // 
            // checkBox_DW
            // 
            this.checkBox_DW.AutoSize = true;
            this.checkBox_DW.Checked = true;
            this.checkBox_DW.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_DW.Location = new System.Drawing.Point(14, 69);
            this.checkBox_DW.Name = "checkBox_DW";
            this.checkBox_DW.Size = new System.Drawing.Size(86, 18);
            this.checkBox_DW.TabIndex = 39;
            this.checkBox_DW.Text = "单位名称：";
            this.checkBox_DW.UseVisualStyleBackColor = true;
            this.checkBox_DW.CheckedChanged += new System.EventHandler(this.checkBox_DW_CheckedChanged);
            // 
            // checkBox_JS
            // 
            this.checkBox_JS.AutoSize = true;
            this.checkBox_JS.Location = new System.Drawing.Point(14, 28);
            this.checkBox_JS.Name = "checkBox_JS";
            this.checkBox_JS.Size = new System.Drawing.Size(86, 18);
            this.checkBox_JS.TabIndex = 40;
            this.checkBox_JS.Text = "建设日期：";
            this.checkBox_JS.UseVisualStyleBackColor = true;
            this.checkBox_JS.CheckedChanged += new System.EventHandler(this.checkBox_JS_CheckedChanged);
            // 
            // dateEdit_Last
            // 
            this.dateEdit_Last.EditValue = new System.DateTime(2006, 10, 6, 0, 0, 0, 0);
            this.dateEdit_Last.Enabled = false;
            this.dateEdit_Last.EnterMoveNextControl = true;
            this.dateEdit_Last.Location = new System.Drawing.Point(258, 23);
            this.dateEdit_Last.Name = "dateEdit_Last";
            this.dateEdit_Last.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEdit_Last.Properties.MaxValue = new System.DateTime(4957, 10, 1, 0, 0, 0, 0);
            this.dateEdit_Last.Properties.MinValue = new System.DateTime(1753, 10, 1, 0, 0, 0, 0);
            this.dateEdit_Last.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dateEdit_Last.Size = new System.Drawing.Size(117, 21);
            this.dateEdit_Last.TabIndex = 44;
            this.dateEdit_Last.ToolTip = "终止时间";
            // 
            // dateEdit_Pre
            // 
            this.dateEdit_Pre.EditValue = new System.DateTime(1753, 10, 1, 0, 0, 0, 0);
            this.dateEdit_Pre.Enabled = false;
            this.dateEdit_Pre.Location = new System.Drawing.Point(114, 23);
            this.dateEdit_Pre.Name = "dateEdit_Pre";
            this.dateEdit_Pre.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEdit_Pre.Properties.MaxValue = new System.DateTime(2692, 10, 1, 0, 0, 0, 0);
            this.dateEdit_Pre.Properties.MinValue = new System.DateTime(1753, 10, 1, 0, 0, 0, 0);
            this.dateEdit_Pre.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dateEdit_Pre.Size = new System.Drawing.Size(111, 21);
            this.dateEdit_Pre.TabIndex = 43;
            this.dateEdit_Pre.ToolTip = "起始时间";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(232, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(19, 24);
            this.label1.TabIndex = 41;
            this.label1.Text = "至";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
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
            // simpleButton_DBX
            // 
            this.simpleButton_DBX.Enabled = false;
            this.simpleButton_DBX.ImageIndex = 5;
            this.simpleButton_DBX.ImageList = this.ImageList;
            this.simpleButton_DBX.Location = new System.Drawing.Point(42, 69);
            this.simpleButton_DBX.Name = "simpleButton_DBX";
            this.simpleButton_DBX.Size = new System.Drawing.Size(35, 27);
            this.simpleButton_DBX.TabIndex = 46;
            this.simpleButton_DBX.ToolTip = "绘制多边形";
            this.simpleButton_DBX.Click += new System.EventHandler(this.simpleButton_DBX_Click);
            // 
            // simpleButton_JX
            // 
            this.simpleButton_JX.Enabled = false;
            this.simpleButton_JX.ImageIndex = 18;
            this.simpleButton_JX.ImageList = this.ImageList;
            this.simpleButton_JX.Location = new System.Drawing.Point(7, 69);
            this.simpleButton_JX.Name = "simpleButton_JX";
            this.simpleButton_JX.Size = new System.Drawing.Size(31, 27);
            this.simpleButton_JX.TabIndex = 45;
            this.simpleButton_JX.ToolTip = "绘制矩形";
            this.simpleButton_JX.Click += new System.EventHandler(this.simpleButton_JX_Click);
            // 
            // checkBox_XZ
            // 
            this.checkBox_XZ.AutoSize = true;
            this.checkBox_XZ.Location = new System.Drawing.Point(7, 29);
            this.checkBox_XZ.Name = "checkBox_XZ";
            this.checkBox_XZ.Size = new System.Drawing.Size(48, 16);
            this.checkBox_XZ.TabIndex = 47;
            this.checkBox_XZ.Text = "选择";
            this.checkBox_XZ.UseVisualStyleBackColor = true;
            this.checkBox_XZ.CheckedChanged += new System.EventHandler(this.checkBox_XZ_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.checkBox_XZ);
            this.groupBox1.Controls.Add(this.simpleButton_DBX);
            this.groupBox1.Controls.Add(this.simpleButton_JX);
            this.groupBox1.Location = new System.Drawing.Point(402, 14);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(92, 110);
            this.groupBox1.TabIndex = 48;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "范围";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.comboBoxEdit_DWName);
            this.groupBox2.Controls.Add(this.dateEdit_Pre);
            this.groupBox2.Controls.Add(this.checkBox_DW);
            this.groupBox2.Controls.Add(this.comboBoxEdit_DW);
            this.groupBox2.Controls.Add(this.checkBox_JS);
            this.groupBox2.Controls.Add(this.dateEdit_Last);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Location = new System.Drawing.Point(14, 14);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(381, 110);
            this.groupBox2.TabIndex = 49;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "属性字段";
            // 
            // comboBoxEdit_DWName
            // 
            this.comboBoxEdit_DWName.EditValue = "";
            this.comboBoxEdit_DWName.Location = new System.Drawing.Point(232, 65);
            this.comboBoxEdit_DWName.Name = "comboBoxEdit_DWName";
            this.comboBoxEdit_DWName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEdit_DWName.Properties.CycleOnDblClick = false;
            this.comboBoxEdit_DWName.Properties.ImmediatePopup = true;
            this.comboBoxEdit_DWName.Size = new System.Drawing.Size(142, 21);
            this.comboBoxEdit_DWName.TabIndex = 45;
            // 
            // simpleButton_Add
            // 
            this.simpleButton_Add.ImageIndex = 104;
            this.simpleButton_Add.ImageList = this.ImageList;
            this.simpleButton_Add.Location = new System.Drawing.Point(66, 131);
            this.simpleButton_Add.Name = "simpleButton_Add";
            this.simpleButton_Add.Size = new System.Drawing.Size(91, 27);
            this.simpleButton_Add.TabIndex = 50;
            this.simpleButton_Add.Text = "编辑单位";
            this.simpleButton_Add.Click += new System.EventHandler(this.simpleButton_Add_Click);
            // 
            // simpleButton_Inquiry
            // 
            this.simpleButton_Inquiry.Image = ((System.Drawing.Image)(resources.GetObject("simpleButton_Inquiry.Image")));
            this.simpleButton_Inquiry.Location = new System.Drawing.Point(316, 131);
            this.simpleButton_Inquiry.Name = "simpleButton_Inquiry";
            this.simpleButton_Inquiry.Size = new System.Drawing.Size(66, 27);
            this.simpleButton_Inquiry.TabIndex = 37;
            this.simpleButton_Inquiry.Text = "查询";
            this.simpleButton_Inquiry.Click += new System.EventHandler(this.simpleButton_Inquiry_Click);
            // 
            // simpleButton2
            // 
            this.simpleButton2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.simpleButton2.Image = ((System.Drawing.Image)(resources.GetObject("simpleButton2.Image")));
            this.simpleButton2.Location = new System.Drawing.Point(402, 131);
            this.simpleButton2.Name = "simpleButton2";
            this.simpleButton2.Size = new System.Drawing.Size(66, 27);
            this.simpleButton2.TabIndex = 38;
            this.simpleButton2.Text = "退出";
            this.simpleButton2.Click += new System.EventHandler(this.simpleButton2_Click);
            // 
            // FormInportField
            // 
            this.AcceptButton = this.simpleButton_Inquiry;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.simpleButton2;
            this.ClientSize = new System.Drawing.Size(507, 166);
            this.Controls.Add(this.simpleButton_Add);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.simpleButton2);
            this.Controls.Add(this.simpleButton_Inquiry);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormInportField";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "组合统计";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormInportField_FormClosing);
            this.Load += new System.EventHandler(this.FormInportField_Load);
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit_DW.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdit_Last.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdit_Last.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdit_Pre.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdit_Pre.Properties)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit_DWName.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit_DW;
        private DevExpress.XtraEditors.SimpleButton simpleButton2;
        private DevExpress.XtraEditors.SimpleButton simpleButton_Inquiry;
        private System.Windows.Forms.CheckBox checkBox_DW;
        private System.Windows.Forms.CheckBox checkBox_JS;
        private DevExpress.XtraEditors.DateEdit dateEdit_Last;
        private DevExpress.XtraEditors.DateEdit dateEdit_Pre;
        private System.Windows.Forms.Label label1;
        internal System.Windows.Forms.ImageList ImageList;
        private DevExpress.XtraEditors.SimpleButton simpleButton_DBX;
        private DevExpress.XtraEditors.SimpleButton simpleButton_JX;
        private System.Windows.Forms.CheckBox checkBox_XZ;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit_DWName;
        private DevExpress.XtraEditors.SimpleButton simpleButton_Add;
    }
}
