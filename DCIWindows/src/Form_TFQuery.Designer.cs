namespace DCIWindows
{
    partial class Form_TFQuery
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_TFQuery));
            this.simpleButton_Close = new DevExpress.XtraEditors.SimpleButton();
            this.comboBoxEdit_DataBase = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.simpleButton_Location = new DevExpress.XtraEditors.SimpleButton();
            this.radioButton_Write = new System.Windows.Forms.RadioButton();
            this.radioButton_Select = new System.Windows.Forms.RadioButton();
            this.textBox_TF = new System.Windows.Forms.TextBox();
            this.simpleButton_Select = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton_Clear = new DevExpress.XtraEditors.SimpleButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.simpleButton3 = new DevExpress.XtraEditors.SimpleButton();
            this.ImageList = new System.Windows.Forms.ImageList();
            this.simpleButton2 = new DevExpress.XtraEditors.SimpleButton();
            this.checkedList_TF = new System.Windows.Forms.CheckedListBox();
            this.simpleButton_Clip = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit_DataBase.Properties)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // simpleButton_Close
            // 
            this.simpleButton_Close.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.simpleButton_Close.Location = new System.Drawing.Point(261, 476);
            this.simpleButton_Close.Name = "simpleButton_Close";
            this.simpleButton_Close.Size = new System.Drawing.Size(65, 27);
            this.simpleButton_Close.TabIndex = 5;
            this.simpleButton_Close.Text = "退出(&Q)";
            this.simpleButton_Close.Click += new System.EventHandler(this.simpleButton_Close_Click);
            // 
            // comboBoxEdit_DataBase
            // 
            this.comboBoxEdit_DataBase.Location = new System.Drawing.Point(78, 10);
            this.comboBoxEdit_DataBase.Name = "comboBoxEdit_DataBase";
            this.comboBoxEdit_DataBase.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEdit_DataBase.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEdit_DataBase.Size = new System.Drawing.Size(253, 21);
            this.comboBoxEdit_DataBase.TabIndex = 1;
            this.comboBoxEdit_DataBase.SelectedIndexChanged += new System.EventHandler(this.comboBoxEdit_DataBase_SelectedIndexChanged);
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(19, 14);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(48, 14);
            this.labelControl1.TabIndex = 2;
            this.labelControl1.Text = "图层名：";
            // 
            // simpleButton_Location
            // 
            this.simpleButton_Location.Location = new System.Drawing.Point(108, 476);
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
            this.radioButton_Write.Location = new System.Drawing.Point(9, 28);
            this.radioButton_Write.Name = "radioButton_Write";
            this.radioButton_Write.Size = new System.Drawing.Size(173, 16);
            this.radioButton_Write.TabIndex = 11;
            this.radioButton_Write.TabStop = true;
            this.radioButton_Write.Text = "手写模式（分隔符为\",\"）：";
            this.radioButton_Write.UseVisualStyleBackColor = true;
            // 
            // radioButton_Select
            // 
            this.radioButton_Select.AutoSize = true;
            this.radioButton_Select.Location = new System.Drawing.Point(9, 133);
            this.radioButton_Select.Name = "radioButton_Select";
            this.radioButton_Select.Size = new System.Drawing.Size(83, 16);
            this.radioButton_Select.TabIndex = 12;
            this.radioButton_Select.Text = "选择模式：";
            this.radioButton_Select.UseVisualStyleBackColor = true;
            this.radioButton_Select.CheckedChanged += new System.EventHandler(this.radioButton_Select_CheckedChanged);
            // 
            // textBox_TF
            // 
            this.textBox_TF.BackColor = System.Drawing.Color.White;
            this.textBox_TF.ForeColor = System.Drawing.Color.Black;
            this.textBox_TF.Location = new System.Drawing.Point(24, 62);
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
            this.simpleButton_Select.Location = new System.Drawing.Point(167, 394);
            this.simpleButton_Select.Name = "simpleButton_Select";
            this.simpleButton_Select.Size = new System.Drawing.Size(68, 27);
            this.simpleButton_Select.TabIndex = 14;
            this.simpleButton_Select.Text = "全选(&S)";
            this.simpleButton_Select.Click += new System.EventHandler(this.simpleButton_Select_Click);
            // 
            // simpleButton_Clear
            // 
            this.simpleButton_Clear.Enabled = false;
            this.simpleButton_Clear.Location = new System.Drawing.Point(241, 394);
            this.simpleButton_Clear.Name = "simpleButton_Clear";
            this.simpleButton_Clear.Size = new System.Drawing.Size(68, 27);
            this.simpleButton_Clear.TabIndex = 15;
            this.simpleButton_Clear.Text = "全清(&C)";
            this.simpleButton_Clear.Click += new System.EventHandler(this.simpleButton_Clear_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.simpleButton3);
            this.groupBox1.Controls.Add(this.simpleButton2);
            this.groupBox1.Controls.Add(this.checkedList_TF);
            this.groupBox1.Controls.Add(this.simpleButton_Clear);
            this.groupBox1.Controls.Add(this.textBox_TF);
            this.groupBox1.Controls.Add(this.simpleButton_Select);
            this.groupBox1.Controls.Add(this.radioButton_Write);
            this.groupBox1.Controls.Add(this.radioButton_Select);
            this.groupBox1.Location = new System.Drawing.Point(17, 41);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(316, 428);
            this.groupBox1.TabIndex = 9;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "图幅";
            // 
            // simpleButton3
            // 
            this.simpleButton3.ImageIndex = 19;
            this.simpleButton3.ImageList = this.ImageList;
            this.simpleButton3.Location = new System.Drawing.Point(266, 24);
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
            this.simpleButton2.Location = new System.Drawing.Point(223, 24);
            this.simpleButton2.Name = "simpleButton2";
            this.simpleButton2.Size = new System.Drawing.Size(31, 27);
            this.simpleButton2.TabIndex = 16;
            this.simpleButton2.ToolTip = "多边形选择";
            this.simpleButton2.Click += new System.EventHandler(this.simpleButton2_Click);
            // 
            // checkedList_TF
            // 
            this.checkedList_TF.BackColor = System.Drawing.SystemColors.Control;
            this.checkedList_TF.Enabled = false;
            this.checkedList_TF.ForeColor = System.Drawing.SystemColors.WindowText;
            this.checkedList_TF.FormattingEnabled = true;
            this.checkedList_TF.Location = new System.Drawing.Point(24, 157);
            this.checkedList_TF.Name = "checkedList_TF";
            this.checkedList_TF.Size = new System.Drawing.Size(284, 225);
            this.checkedList_TF.TabIndex = 12;
            // 
            // simpleButton_Clip
            // 
            this.simpleButton_Clip.Location = new System.Drawing.Point(184, 476);
            this.simpleButton_Clip.Name = "simpleButton_Clip";
            this.simpleButton_Clip.Size = new System.Drawing.Size(68, 27);
            this.simpleButton_Clip.TabIndex = 10;
            this.simpleButton_Clip.Text = "调图(&T)";
            this.simpleButton_Clip.Click += new System.EventHandler(this.simpleButton_Clip_Click);
            // 
            // Form_TFQuery
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.simpleButton_Close;
            this.ClientSize = new System.Drawing.Size(345, 506);
            this.Controls.Add(this.simpleButton_Clip);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.simpleButton_Location);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.comboBoxEdit_DataBase);
            this.Controls.Add(this.simpleButton_Close);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = new System.Drawing.Point(0, 120);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_TFQuery";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "选择图幅";
            this.Load += new System.EventHandler(this.frmSelectTF_Load);
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit_DataBase.Properties)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.SimpleButton simpleButton_Close;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit_DataBase;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.SimpleButton simpleButton_Location;
        private System.Windows.Forms.RadioButton radioButton_Select;
        private System.Windows.Forms.RadioButton radioButton_Write;
        private DevExpress.XtraEditors.SimpleButton simpleButton_Clear;
        private DevExpress.XtraEditors.SimpleButton simpleButton_Select;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckedListBox checkedList_TF;
        private DevExpress.XtraEditors.SimpleButton simpleButton3;
        private DevExpress.XtraEditors.SimpleButton simpleButton2;
        public System.Windows.Forms.TextBox textBox_TF;
        internal System.Windows.Forms.ImageList ImageList;
        private DevExpress.XtraEditors.SimpleButton simpleButton_Clip;
    }
}
