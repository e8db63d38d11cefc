namespace PelvaLix
{
    partial class frmEdgeCheck1
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEdgeCheck1));
            this.button_Edge = new DevExpress.XtraEditors.SimpleButton();
            this.button_Check = new DevExpress.XtraEditors.SimpleButton();
            this.button_Quit = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.textEdit1 = new DevExpress.XtraEditors.TextEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.simpleButton_Project = new DevExpress.XtraEditors.SimpleButton();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.listBox_Layer = new DevExpress.XtraEditors.ListBoxControl();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.checkEdit1 = new DevExpress.XtraEditors.CheckEdit();
            this.checkedListBox_XH = new DevExpress.XtraEditors.CheckedListBoxControl();
            this.groupControl3 = new DevExpress.XtraEditors.GroupControl();
            this.lstvValveList = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listBox_Layer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkedListBox_XH)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl3)).BeginInit();
            this.groupControl3.SuspendLayout();
            this.SuspendLayout();
            // 
            // button_Edge
            // 
            this.button_Edge.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Edge.Location = new System.Drawing.Point(335, 446);
            this.button_Edge.Name = "button_Edge";
            this.button_Edge.Size = new System.Drawing.Size(118, 34);
            this.button_Edge.TabIndex = 5;
            this.button_Edge.Text = "自动删除(&D)";
            this.button_Edge.ToolTip = "删除没有关联管线的重复点";
            this.button_Edge.Click += new System.EventHandler(this.button_Edge_Click);
            // 
            // button_Check
            // 
            this.button_Check.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Check.Location = new System.Drawing.Point(589, 446);
            this.button_Check.Name = "button_Check";
            this.button_Check.Size = new System.Drawing.Size(108, 34);
            this.button_Check.TabIndex = 4;
            this.button_Check.Text = "多边形检查(&C)";
            this.button_Check.ToolTip = "在地图上绘制多边形";
            this.button_Check.Click += new System.EventHandler(this.button_Check_Click);
            // 
            // button_Quit
            // 
            this.button_Quit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Quit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Quit.Location = new System.Drawing.Point(708, 446);
            this.button_Quit.Name = "button_Quit";
            this.button_Quit.Size = new System.Drawing.Size(97, 34);
            this.button_Quit.TabIndex = 6;
            this.button_Quit.Text = "退出(&Q)";
            this.button_Quit.Click += new System.EventHandler(this.button_Quit_Click);
            // 
            // labelControl1
            // 
            this.labelControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelControl1.Location = new System.Drawing.Point(17, 455);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(36, 14);
            this.labelControl1.TabIndex = 35;
            this.labelControl1.Text = "阈值：";
            // 
            // textEdit1
            // 
            this.textEdit1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.textEdit1.EditValue = "0.1";
            this.textEdit1.Location = new System.Drawing.Point(64, 451);
            this.textEdit1.Name = "textEdit1";
            this.textEdit1.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.textEdit1.Size = new System.Drawing.Size(101, 21);
            this.textEdit1.TabIndex = 3;
            // 
            // labelControl2
            // 
            this.labelControl2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelControl2.Location = new System.Drawing.Point(171, 455);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(12, 14);
            this.labelControl2.TabIndex = 37;
            this.labelControl2.Text = "米";
            // 
            // simpleButton_Project
            // 
            this.simpleButton_Project.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButton_Project.Location = new System.Drawing.Point(478, 446);
            this.simpleButton_Project.Name = "simpleButton_Project";
            this.simpleButton_Project.Size = new System.Drawing.Size(97, 34);
            this.simpleButton_Project.TabIndex = 38;
            this.simpleButton_Project.Text = "工程范围(&P)";
            this.simpleButton_Project.ToolTip = "在地图上绘制多边形";
            this.simpleButton_Project.Click += new System.EventHandler(this.simpleButton_Project_Click);
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.listBox_Layer);
            this.groupControl1.Location = new System.Drawing.Point(17, 25);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(162, 397);
            this.groupControl1.TabIndex = 39;
            this.groupControl1.Text = "图层";
            // 
            // listBox_Layer
            // 
            this.listBox_Layer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBox_Layer.Location = new System.Drawing.Point(2, 23);
            this.listBox_Layer.Name = "listBox_Layer";
            this.listBox_Layer.Size = new System.Drawing.Size(158, 372);
            this.listBox_Layer.TabIndex = 0;
            this.listBox_Layer.SelectedIndexChanged += new System.EventHandler(this.listBox_Layer_SelectedIndexChanged);
            // 
            // groupControl2
            // 
            this.groupControl2.Controls.Add(this.checkEdit1);
            this.groupControl2.Controls.Add(this.checkedListBox_XH);
            this.groupControl2.Location = new System.Drawing.Point(195, 25);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new System.Drawing.Size(171, 397);
            this.groupControl2.TabIndex = 40;
            this.groupControl2.Text = "范围";
            // 
            // checkEdit1
            // 
            this.checkEdit1.Location = new System.Drawing.Point(38, 2);
            this.checkEdit1.Name = "checkEdit1";
            this.checkEdit1.Properties.Caption = "checkEdit1";
            this.checkEdit1.Size = new System.Drawing.Size(22, 19);
            this.checkEdit1.TabIndex = 3;
            this.checkEdit1.CheckedChanged += new System.EventHandler(this.checkEdit1_CheckedChanged);
            // 
            // checkedListBox_XH
            // 
            this.checkedListBox_XH.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkedListBox_XH.Location = new System.Drawing.Point(2, 23);
            this.checkedListBox_XH.Name = "checkedListBox_XH";
            this.checkedListBox_XH.Size = new System.Drawing.Size(167, 372);
            this.checkedListBox_XH.TabIndex = 0;
            this.checkedListBox_XH.SelectedIndexChanged += new System.EventHandler(this.checkedListBox_XH_SelectedIndexChanged);
            // 
            // groupControl3
            // 
            this.groupControl3.Controls.Add(this.lstvValveList);
            this.groupControl3.Location = new System.Drawing.Point(387, 25);
            this.groupControl3.Name = "groupControl3";
            this.groupControl3.Size = new System.Drawing.Size(418, 396);
            this.groupControl3.TabIndex = 41;
            this.groupControl3.Text = "详细信息";
            // 
            // lstvValveList
            // 
            this.lstvValveList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader9,
            this.columnHeader10,
            this.columnHeader4});
            this.lstvValveList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstvValveList.FullRowSelect = true;
            this.lstvValveList.HideSelection = false;
            this.lstvValveList.Location = new System.Drawing.Point(2, 23);
            this.lstvValveList.MultiSelect = false;
            this.lstvValveList.Name = "lstvValveList";
            this.lstvValveList.Size = new System.Drawing.Size(414, 371);
            this.lstvValveList.TabIndex = 3;
            this.lstvValveList.UseCompatibleStateImageBehavior = false;
            this.lstvValveList.View = System.Windows.Forms.View.Details;
            this.lstvValveList.DoubleClick += new System.EventHandler(this.lstvValveList_DoubleClick);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "序号";
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "管点编号";
            this.columnHeader2.Width = 92;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "是否关联管线";
            this.columnHeader3.Width = 90;
            // 
            // columnHeader9
            // 
            this.columnHeader9.Text = "X坐标";
            this.columnHeader9.Width = 78;
            // 
            // columnHeader10
            // 
            this.columnHeader10.Text = "Y坐标";
            this.columnHeader10.Width = 86;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "ObjectID";
            this.columnHeader4.Width = 70;
            // 
            // frmEdgeCheck1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button_Quit;
            this.ClientSize = new System.Drawing.Size(836, 493);
            this.Controls.Add(this.groupControl3);
            this.Controls.Add(this.groupControl2);
            this.Controls.Add(this.groupControl1);
            this.Controls.Add(this.simpleButton_Project);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.textEdit1);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.button_Quit);
            this.Controls.Add(this.button_Check);
            this.Controls.Add(this.button_Edge);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmEdgeCheck1";
            this.Text = "重复点检查工具";
            ((System.ComponentModel.ISupportInitialize)(this.textEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.listBox_Layer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkedListBox_XH)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl3)).EndInit();
            this.groupControl3.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private DevExpress.XtraEditors.SimpleButton button_Edge;
        private DevExpress.XtraEditors.SimpleButton button_Check;
        private DevExpress.XtraEditors.SimpleButton button_Quit;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TextEdit textEdit1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.SimpleButton simpleButton_Project;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.ListBoxControl listBox_Layer;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private DevExpress.XtraEditors.CheckedListBoxControl checkedListBox_XH;
        private DevExpress.XtraEditors.CheckEdit checkEdit1;
        private DevExpress.XtraEditors.GroupControl groupControl3;
        private System.Windows.Forms.ListView lstvValveList;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader9;
        private System.Windows.Forms.ColumnHeader columnHeader10;
        private System.Windows.Forms.ColumnHeader columnHeader4;

    }
}
