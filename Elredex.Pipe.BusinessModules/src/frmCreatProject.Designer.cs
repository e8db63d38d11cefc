namespace Elredex.Pipe.BusinessModules
{
    partial class frmCreatProject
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCreatProject));
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.textEdit_X = new DevExpress.XtraEditors.TextEdit();
            this.textEdit_Y = new DevExpress.XtraEditors.TextEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.simpleButton_SelectPoint = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton_Mody = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton_Quit = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton_Creat = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton_MoveAll = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton_Move = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl_Info = new DevExpress.XtraEditors.LabelControl();
            this.simpleButton_SelectCAD = new DevExpress.XtraEditors.SimpleButton();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.lstviewPassPoint = new System.Windows.Forms.ListView();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_X.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_Y.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(224, 12);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(35, 14);
            this.labelControl1.TabIndex = 14;
            this.labelControl1.Text = "X坐标:";
            // 
            // textEdit_X
            // 
            this.textEdit_X.Location = new System.Drawing.Point(221, 35);
            this.textEdit_X.Name = "textEdit_X";
            this.textEdit_X.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.textEdit_X.Size = new System.Drawing.Size(117, 21);
            this.textEdit_X.TabIndex = 15;
            this.textEdit_X.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textEdit_X_KeyUp);
            // 
            // textEdit_Y
            // 
            this.textEdit_Y.Location = new System.Drawing.Point(222, 88);
            this.textEdit_Y.Name = "textEdit_Y";
            this.textEdit_Y.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.textEdit_Y.Size = new System.Drawing.Size(117, 21);
            this.textEdit_Y.TabIndex = 17;
            this.textEdit_Y.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textEdit_Y_KeyUp);
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(222, 64);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(36, 14);
            this.labelControl2.TabIndex = 16;
            this.labelControl2.Text = "Y坐标:";
            // 
            // simpleButton_SelectPoint
            // 
            this.simpleButton_SelectPoint.Location = new System.Drawing.Point(238, 123);
            this.simpleButton_SelectPoint.Name = "simpleButton_SelectPoint";
            this.simpleButton_SelectPoint.Size = new System.Drawing.Size(87, 27);
            this.simpleButton_SelectPoint.TabIndex = 18;
            this.simpleButton_SelectPoint.Text = "多边形(&D)";
            this.simpleButton_SelectPoint.ToolTip = "绘制多边形";
            this.simpleButton_SelectPoint.Click += new System.EventHandler(this.simpleButton_SelectPoint_Click);
            // 
            // simpleButton_Mody
            // 
            this.simpleButton_Mody.Location = new System.Drawing.Point(238, 189);
            this.simpleButton_Mody.Name = "simpleButton_Mody";
            this.simpleButton_Mody.Size = new System.Drawing.Size(87, 27);
            this.simpleButton_Mody.TabIndex = 19;
            this.simpleButton_Mody.Text = "修改(&M)";
            this.simpleButton_Mody.ToolTip = "坐标修改";
            this.simpleButton_Mody.Click += new System.EventHandler(this.simpleButton_Add_Click);
            // 
            // simpleButton_Quit
            // 
            this.simpleButton_Quit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.simpleButton_Quit.Location = new System.Drawing.Point(238, 328);
            this.simpleButton_Quit.Name = "simpleButton_Quit";
            this.simpleButton_Quit.Size = new System.Drawing.Size(87, 27);
            this.simpleButton_Quit.TabIndex = 25;
            this.simpleButton_Quit.Text = "退出(&Q)";
            this.simpleButton_Quit.ToolTip = "关闭界面";
            this.simpleButton_Quit.Click += new System.EventHandler(this.simpleButton_Quit_Click);
            // 
            // simpleButton_Creat
            // 
            this.simpleButton_Creat.Location = new System.Drawing.Point(238, 226);
            this.simpleButton_Creat.Name = "simpleButton_Creat";
            this.simpleButton_Creat.Size = new System.Drawing.Size(87, 27);
            this.simpleButton_Creat.TabIndex = 21;
            this.simpleButton_Creat.Text = "属性(&S)";
            this.simpleButton_Creat.ToolTip = "构建范围";
            this.simpleButton_Creat.Click += new System.EventHandler(this.simpleButton_Creat_Click);
            // 
            // simpleButton_MoveAll
            // 
            this.simpleButton_MoveAll.Location = new System.Drawing.Point(238, 294);
            this.simpleButton_MoveAll.Name = "simpleButton_MoveAll";
            this.simpleButton_MoveAll.Size = new System.Drawing.Size(87, 27);
            this.simpleButton_MoveAll.TabIndex = 23;
            this.simpleButton_MoveAll.Text = "清除所有";
            this.simpleButton_MoveAll.ToolTip = "清除所有坐标";
            this.simpleButton_MoveAll.Click += new System.EventHandler(this.simpleButton_MoveAll_Click);
            // 
            // simpleButton_Move
            // 
            this.simpleButton_Move.Location = new System.Drawing.Point(238, 260);
            this.simpleButton_Move.Name = "simpleButton_Move";
            this.simpleButton_Move.Size = new System.Drawing.Size(87, 27);
            this.simpleButton_Move.TabIndex = 22;
            this.simpleButton_Move.Text = "移除";
            this.simpleButton_Move.ToolTip = "移除坐标";
            this.simpleButton_Move.Click += new System.EventHandler(this.simpleButton_Move_Click);
            // 
            // labelControl_Info
            // 
            this.labelControl_Info.Appearance.ForeColor = System.Drawing.Color.Red;
            this.labelControl_Info.Location = new System.Drawing.Point(14, 353);
            this.labelControl_Info.Name = "labelControl_Info";
            this.labelControl_Info.Size = new System.Drawing.Size(124, 14);
            this.labelControl_Info.TabIndex = 24;
            this.labelControl_Info.Text = "注意：请勿构自相交面!";
            // 
            // simpleButton_SelectCAD
            // 
            this.simpleButton_SelectCAD.Location = new System.Drawing.Point(238, 156);
            this.simpleButton_SelectCAD.Name = "simpleButton_SelectCAD";
            this.simpleButton_SelectCAD.Size = new System.Drawing.Size(87, 27);
            this.simpleButton_SelectCAD.TabIndex = 19;
            this.simpleButton_SelectCAD.Text = "CAD读取";
            this.simpleButton_SelectCAD.ToolTip = "通过读取CAD文件获取工程范围";
            this.simpleButton_SelectCAD.Click += new System.EventHandler(this.simpleButton_SelectCAD_Click);
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.lstviewPassPoint);
            this.groupControl1.Location = new System.Drawing.Point(14, 12);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(184, 331);
            this.groupControl1.TabIndex = 26;
            this.groupControl1.Text = "构造点：";
            // 
            // lstviewPassPoint
            // 
            this.lstviewPassPoint.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader2,
            this.columnHeader3});
            this.lstviewPassPoint.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstviewPassPoint.FullRowSelect = true;
            this.lstviewPassPoint.HideSelection = false;
            this.lstviewPassPoint.Location = new System.Drawing.Point(2, 23);
            this.lstviewPassPoint.MultiSelect = false;
            this.lstviewPassPoint.Name = "lstviewPassPoint";
            this.lstviewPassPoint.Size = new System.Drawing.Size(180, 306);
            this.lstviewPassPoint.TabIndex = 1;
            this.lstviewPassPoint.UseCompatibleStateImageBehavior = false;
            this.lstviewPassPoint.View = System.Windows.Forms.View.Details;
            this.lstviewPassPoint.SelectedIndexChanged += new System.EventHandler(this.lstviewPassPoint_SelectedIndexChanged);
            this.lstviewPassPoint.DoubleClick += new System.EventHandler(this.lstviewPassPoint_DoubleClick);
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "X坐标";
            this.columnHeader2.Width = 85;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Y坐标";
            this.columnHeader3.Width = 85;
            // 
            // frmCreatProject
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.simpleButton_Quit;
            this.ClientSize = new System.Drawing.Size(360, 387);
            this.Controls.Add(this.groupControl1);
            this.Controls.Add(this.labelControl_Info);
            this.Controls.Add(this.simpleButton_MoveAll);
            this.Controls.Add(this.simpleButton_Move);
            this.Controls.Add(this.simpleButton_Creat);
            this.Controls.Add(this.simpleButton_Quit);
            this.Controls.Add(this.simpleButton_SelectCAD);
            this.Controls.Add(this.simpleButton_Mody);
            this.Controls.Add(this.simpleButton_SelectPoint);
            this.Controls.Add(this.textEdit_Y);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.textEdit_X);
            this.Controls.Add(this.labelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCreatProject";
            this.Text = "创建项目";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmCreatProject_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_X.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_Y.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TextEdit textEdit_X;
        private DevExpress.XtraEditors.TextEdit textEdit_Y;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.SimpleButton simpleButton_SelectPoint;
        private DevExpress.XtraEditors.SimpleButton simpleButton_Mody;
        private DevExpress.XtraEditors.SimpleButton simpleButton_Quit;
        private DevExpress.XtraEditors.SimpleButton simpleButton_Creat;
        private DevExpress.XtraEditors.SimpleButton simpleButton_MoveAll;
        private DevExpress.XtraEditors.SimpleButton simpleButton_Move;
        private DevExpress.XtraEditors.LabelControl labelControl_Info;
        private DevExpress.XtraEditors.SimpleButton simpleButton_SelectCAD;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private System.Windows.Forms.ListView lstviewPassPoint;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
    }
}
