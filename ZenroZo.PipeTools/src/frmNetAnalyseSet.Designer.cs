namespace ZenroZo.PipeTools
{
    partial class frmNetAnalyseSet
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmNetAnalyseSet));
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.listBoxControl_All = new DevExpress.XtraEditors.ListBoxControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.simpleButton_Right = new DevExpress.XtraEditors.SimpleButton();
            this.listBoxControl_FM = new DevExpress.XtraEditors.ListBoxControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.simpleButton_Left = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.listBoxControl_Layer = new DevExpress.XtraEditors.ListBoxControl();
            this.simpleButton_OK = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton_Close = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl_Right = new DevExpress.XtraEditors.LabelControl();
            this.simpleButton_App = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxControl_All)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxControl_FM)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxControl_Layer)).BeginInit();
            this.SuspendLayout();
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.xtraTabControl1.Location = new System.Drawing.Point(0, 0);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPage1;
            this.xtraTabControl1.Size = new System.Drawing.Size(594, 362);
            this.xtraTabControl1.TabIndex = 0;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1});
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Controls.Add(this.groupBox1);
            this.xtraTabPage1.Controls.Add(this.labelControl3);
            this.xtraTabPage1.Controls.Add(this.listBoxControl_Layer);
            this.xtraTabPage1.Name = "xtraTabPage1";
            this.xtraTabPage1.Size = new System.Drawing.Size(586, 333);
            this.xtraTabPage1.Text = "阀门目标";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.listBoxControl_All);
            this.groupBox1.Controls.Add(this.labelControl1);
            this.groupBox1.Controls.Add(this.simpleButton_Right);
            this.groupBox1.Controls.Add(this.listBoxControl_FM);
            this.groupBox1.Controls.Add(this.labelControl2);
            this.groupBox1.Controls.Add(this.simpleButton_Left);
            this.groupBox1.Location = new System.Drawing.Point(178, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(399, 318);
            this.groupBox1.TabIndex = 8;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "设施";
            // 
            // listBoxControl_All
            // 
            this.listBoxControl_All.Location = new System.Drawing.Point(10, 43);
            this.listBoxControl_All.Name = "listBoxControl_All";
            this.listBoxControl_All.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.listBoxControl_All.Size = new System.Drawing.Size(140, 260);
            this.listBoxControl_All.TabIndex = 0;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(16, 20);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(60, 14);
            this.labelControl1.TabIndex = 1;
            this.labelControl1.Text = "附属设施：";
            // 
            // simpleButton_Right
            // 
            this.simpleButton_Right.Location = new System.Drawing.Point(155, 129);
            this.simpleButton_Right.Name = "simpleButton_Right";
            this.simpleButton_Right.Size = new System.Drawing.Size(75, 27);
            this.simpleButton_Right.TabIndex = 4;
            this.simpleButton_Right.Text = ">>";
            this.simpleButton_Right.Click += new System.EventHandler(this.simpleButton_Right_Click);
            // 
            // listBoxControl_FM
            // 
            this.listBoxControl_FM.Location = new System.Drawing.Point(239, 43);
            this.listBoxControl_FM.Name = "listBoxControl_FM";
            this.listBoxControl_FM.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.listBoxControl_FM.Size = new System.Drawing.Size(140, 260);
            this.listBoxControl_FM.TabIndex = 3;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(240, 20);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(60, 14);
            this.labelControl2.TabIndex = 2;
            this.labelControl2.Text = "阀门设施：";
            // 
            // simpleButton_Left
            // 
            this.simpleButton_Left.Location = new System.Drawing.Point(155, 198);
            this.simpleButton_Left.Name = "simpleButton_Left";
            this.simpleButton_Left.Size = new System.Drawing.Size(75, 27);
            this.simpleButton_Left.TabIndex = 5;
            this.simpleButton_Left.Text = "<<";
            this.simpleButton_Left.Click += new System.EventHandler(this.simpleButton_Left_Click);
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(20, 3);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(36, 14);
            this.labelControl3.TabIndex = 7;
            this.labelControl3.Text = "类别：";
            // 
            // listBoxControl_Layer
            // 
            this.listBoxControl_Layer.Location = new System.Drawing.Point(15, 30);
            this.listBoxControl_Layer.Name = "listBoxControl_Layer";
            this.listBoxControl_Layer.Size = new System.Drawing.Size(147, 296);
            this.listBoxControl_Layer.TabIndex = 6;
            this.listBoxControl_Layer.SelectedIndexChanged += new System.EventHandler(this.listBoxControl_Layer_SelectedIndexChanged);
            // 
            // simpleButton_OK
            // 
            this.simpleButton_OK.Location = new System.Drawing.Point(245, 374);
            this.simpleButton_OK.Name = "simpleButton_OK";
            this.simpleButton_OK.Size = new System.Drawing.Size(87, 35);
            this.simpleButton_OK.TabIndex = 1;
            this.simpleButton_OK.Text = "确定(&S)";
            this.simpleButton_OK.Click += new System.EventHandler(this.simpleButton_OK_Click);
            // 
            // simpleButton_Close
            // 
            this.simpleButton_Close.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.simpleButton_Close.Location = new System.Drawing.Point(457, 374);
            this.simpleButton_Close.Name = "simpleButton_Close";
            this.simpleButton_Close.Size = new System.Drawing.Size(87, 35);
            this.simpleButton_Close.TabIndex = 2;
            this.simpleButton_Close.Text = "取消(&Q)";
            this.simpleButton_Close.Click += new System.EventHandler(this.simpleButton_Close_Click);
            // 
            // labelControl_Right
            // 
            this.labelControl_Right.Appearance.ForeColor = System.Drawing.Color.Red;
            this.labelControl_Right.Location = new System.Drawing.Point(436, 385);
            this.labelControl_Right.Name = "labelControl_Right";
            this.labelControl_Right.Size = new System.Drawing.Size(9, 14);
            this.labelControl_Right.TabIndex = 8;
            this.labelControl_Right.Text = "√";
            this.labelControl_Right.Visible = false;
            // 
            // simpleButton_App
            // 
            this.simpleButton_App.Location = new System.Drawing.Point(342, 374);
            this.simpleButton_App.Name = "simpleButton_App";
            this.simpleButton_App.Size = new System.Drawing.Size(87, 35);
            this.simpleButton_App.TabIndex = 9;
            this.simpleButton_App.Text = "应用(&A)";
            this.simpleButton_App.Click += new System.EventHandler(this.simpleButton_App_Click);
            // 
            // frmNetAnalyseSet
            // 
            this.AcceptButton = this.simpleButton_OK;
            this.Appearance.ForeColor = System.Drawing.Color.White;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.simpleButton_Close;
            this.ClientSize = new System.Drawing.Size(594, 415);
            this.Controls.Add(this.simpleButton_App);
            this.Controls.Add(this.labelControl_Right);
            this.Controls.Add(this.simpleButton_Close);
            this.Controls.Add(this.simpleButton_OK);
            this.Controls.Add(this.xtraTabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmNetAnalyseSet";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "管线分析目标设置";
            this.Load += new System.EventHandler(this.frmNetAnalyseSet_Load);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            this.xtraTabPage1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxControl_All)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxControl_FM)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxControl_Layer)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraEditors.ListBoxControl listBoxControl_All;
        private DevExpress.XtraEditors.SimpleButton simpleButton_Left;
        private DevExpress.XtraEditors.SimpleButton simpleButton_Right;
        private DevExpress.XtraEditors.ListBoxControl listBoxControl_FM;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.SimpleButton simpleButton_OK;
        private DevExpress.XtraEditors.SimpleButton simpleButton_Close;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.ListBoxControl listBoxControl_Layer;
        private System.Windows.Forms.GroupBox groupBox1;
        private DevExpress.XtraEditors.LabelControl labelControl_Right;
        private DevExpress.XtraEditors.SimpleButton simpleButton_App;
    }
}
