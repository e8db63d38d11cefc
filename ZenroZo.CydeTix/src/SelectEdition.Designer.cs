namespace ZenroZo.CydeTix
{
    partial class SelectEdition
    {
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.ComboBoxEdit comboBox_DataBase;
        private DevExpress.XtraEditors.SimpleButton button_OK;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabPage_E;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox textBox_EMove;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox textBox_EName;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox textBox_ETime;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox textBox_EEnd;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TabPage tabPage_P;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox textBox_PUnit;
        private System.Windows.Forms.TextBox textBox_PMove;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox textBox_PName;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox textBox_PTime;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TreeView treeView1;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.comboBox_DataBase = new DevExpress.XtraEditors.ComboBoxEdit();
            this.button_OK = new DevExpress.XtraEditors.SimpleButton();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabPage_E = new System.Windows.Forms.TabPage();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.textBox_EMove = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.textBox_EName = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.textBox_ETime = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.textBox_EEnd = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.tabPage_P = new System.Windows.Forms.TabPage();
            this.label17 = new System.Windows.Forms.Label();
            this.textBox_PUnit = new System.Windows.Forms.TextBox();
            this.textBox_PMove = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.textBox_PName = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.textBox_PTime = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.treeView1 = new System.Windows.Forms.TreeView();
            ((System.ComponentModel.ISupportInitialize)(this.comboBox_DataBase.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tabPage_E.SuspendLayout();
            this.tabPage_P.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(21, 17);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(76, 14);
            this.labelControl1.TabIndex = 21;
            this.labelControl1.Text = "空间数据字库:";
            // 
            // comboBox_DataBase
            // 
            this.comboBox_DataBase.Location = new System.Drawing.Point(113, 14);
            this.comboBox_DataBase.Name = "comboBox_DataBase";
            this.comboBox_DataBase.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBox_DataBase.Size = new System.Drawing.Size(306, 21);
            this.comboBox_DataBase.TabIndex = 22;
            this.comboBox_DataBase.SelectedIndexChanged += new System.EventHandler(this.comboBox_DataBase_SelectedIndexChanged);
            // 
            // button_OK
            // 
            this.button_OK.Location = new System.Drawing.Point(506, 387);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(117, 36);
            this.button_OK.TabIndex = 23;
            this.button_OK.Text = "确定(&S)";
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.tabControl);
            this.groupControl1.Controls.Add(this.treeView1);
            this.groupControl1.Location = new System.Drawing.Point(21, 50);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(587, 322);
            this.groupControl1.TabIndex = 24;
            this.groupControl1.Text = "版本信息";
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabPage_E);
            this.tabControl.Controls.Add(this.tabPage_P);
            this.tabControl.Location = new System.Drawing.Point(251, 26);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(331, 285);
            this.tabControl.TabIndex = 4;
            // 
            // tabPage_E
            // 
            this.tabPage_E.Controls.Add(this.label2);
            this.tabPage_E.Controls.Add(this.label3);
            this.tabPage_E.Controls.Add(this.label4);
            this.tabPage_E.Controls.Add(this.label5);
            this.tabPage_E.Controls.Add(this.textBox_EMove);
            this.tabPage_E.Controls.Add(this.label13);
            this.tabPage_E.Controls.Add(this.textBox_EName);
            this.tabPage_E.Controls.Add(this.label11);
            this.tabPage_E.Controls.Add(this.textBox_ETime);
            this.tabPage_E.Controls.Add(this.label12);
            this.tabPage_E.Controls.Add(this.textBox_EEnd);
            this.tabPage_E.Controls.Add(this.label10);
            this.tabPage_E.Location = new System.Drawing.Point(4, 23);
            this.tabPage_E.Name = "tabPage_E";
            this.tabPage_E.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_E.Size = new System.Drawing.Size(323, 258);
            this.tabPage_E.TabIndex = 0;
            this.tabPage_E.Text = "版本";
            this.tabPage_E.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(16, 139);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(67, 14);
            this.label2.TabIndex = 70;
            this.label2.Text = "是否迁移：";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(16, 80);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(67, 14);
            this.label3.TabIndex = 68;
            this.label3.Text = "创建时间：";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(17, 35);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(67, 14);
            this.label4.TabIndex = 69;
            this.label4.Text = "版本名称：";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(17, 194);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(67, 14);
            this.label5.TabIndex = 67;
            this.label5.Text = "是否结束：";
            // 
            // textBox_EMove
            // 
            this.textBox_EMove.Location = new System.Drawing.Point(100, 135);
            this.textBox_EMove.Name = "textBox_EMove";
            this.textBox_EMove.ReadOnly = true;
            this.textBox_EMove.Size = new System.Drawing.Size(192, 22);
            this.textBox_EMove.TabIndex = 66;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(37, 98);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(0, 14);
            this.label13.TabIndex = 65;
            // 
            // textBox_EName
            // 
            this.textBox_EName.Location = new System.Drawing.Point(100, 31);
            this.textBox_EName.Name = "textBox_EName";
            this.textBox_EName.ReadOnly = true;
            this.textBox_EName.Size = new System.Drawing.Size(192, 22);
            this.textBox_EName.TabIndex = 64;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(37, 66);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(0, 14);
            this.label11.TabIndex = 61;
            // 
            // textBox_ETime
            // 
            this.textBox_ETime.Location = new System.Drawing.Point(100, 77);
            this.textBox_ETime.Name = "textBox_ETime";
            this.textBox_ETime.ReadOnly = true;
            this.textBox_ETime.Size = new System.Drawing.Size(192, 22);
            this.textBox_ETime.TabIndex = 62;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(38, 35);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(0, 14);
            this.label12.TabIndex = 63;
            // 
            // textBox_EEnd
            // 
            this.textBox_EEnd.Location = new System.Drawing.Point(101, 187);
            this.textBox_EEnd.Name = "textBox_EEnd";
            this.textBox_EEnd.ReadOnly = true;
            this.textBox_EEnd.Size = new System.Drawing.Size(191, 22);
            this.textBox_EEnd.TabIndex = 60;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(37, 133);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(0, 14);
            this.label10.TabIndex = 59;
            // 
            // tabPage_P
            // 
            this.tabPage_P.Controls.Add(this.label17);
            this.tabPage_P.Controls.Add(this.textBox_PUnit);
            this.tabPage_P.Controls.Add(this.textBox_PMove);
            this.tabPage_P.Controls.Add(this.label14);
            this.tabPage_P.Controls.Add(this.textBox_PName);
            this.tabPage_P.Controls.Add(this.label15);
            this.tabPage_P.Controls.Add(this.textBox_PTime);
            this.tabPage_P.Controls.Add(this.label16);
            this.tabPage_P.Location = new System.Drawing.Point(4, 23);
            this.tabPage_P.Name = "tabPage_P";
            this.tabPage_P.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_P.Size = new System.Drawing.Size(316, 284);
            this.tabPage_P.TabIndex = 1;
            this.tabPage_P.Text = "子工程";
            this.tabPage_P.UseVisualStyleBackColor = true;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(23, 78);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(67, 14);
            this.label17.TabIndex = 75;
            this.label17.Text = "工程单位：";
            // 
            // textBox_PUnit
            // 
            this.textBox_PUnit.Location = new System.Drawing.Point(107, 75);
            this.textBox_PUnit.Name = "textBox_PUnit";
            this.textBox_PUnit.ReadOnly = true;
            this.textBox_PUnit.Size = new System.Drawing.Size(185, 22);
            this.textBox_PUnit.TabIndex = 76;
            // 
            // textBox_PMove
            // 
            this.textBox_PMove.Location = new System.Drawing.Point(107, 173);
            this.textBox_PMove.Name = "textBox_PMove";
            this.textBox_PMove.ReadOnly = true;
            this.textBox_PMove.Size = new System.Drawing.Size(185, 22);
            this.textBox_PMove.TabIndex = 74;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(24, 176);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(67, 14);
            this.label14.TabIndex = 73;
            this.label14.Text = "是否迁移：";
            // 
            // textBox_PName
            // 
            this.textBox_PName.Location = new System.Drawing.Point(107, 26);
            this.textBox_PName.Name = "textBox_PName";
            this.textBox_PName.ReadOnly = true;
            this.textBox_PName.Size = new System.Drawing.Size(185, 22);
            this.textBox_PName.TabIndex = 72;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(24, 125);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(67, 14);
            this.label15.TabIndex = 69;
            this.label15.Text = "创建时间：";
            // 
            // textBox_PTime
            // 
            this.textBox_PTime.Location = new System.Drawing.Point(107, 121);
            this.textBox_PTime.Name = "textBox_PTime";
            this.textBox_PTime.ReadOnly = true;
            this.textBox_PTime.Size = new System.Drawing.Size(185, 22);
            this.textBox_PTime.TabIndex = 70;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(26, 29);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(67, 14);
            this.label16.TabIndex = 71;
            this.label16.Text = "工程名称：";
            // 
            // treeView1
            // 
            this.treeView1.HideSelection = false;
            this.treeView1.Location = new System.Drawing.Point(5, 26);
            this.treeView1.Name = "treeView1";
            this.treeView1.Size = new System.Drawing.Size(240, 285);
            this.treeView1.TabIndex = 3;
            this.treeView1.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeView1_NodeMouseClick);
            // 
            // SelectEdition
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(639, 434);
            this.Controls.Add(this.groupControl1);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.comboBox_DataBase);
            this.Controls.Add(this.labelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectEdition";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "选择版本归属";
            this.Load += new System.EventHandler(this.SelectEdition_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SelectEdition_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.comboBox_DataBase.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            this.tabPage_E.ResumeLayout(false);
            this.tabPage_E.PerformLayout();
            this.tabPage_P.ResumeLayout(false);
            this.tabPage_P.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
