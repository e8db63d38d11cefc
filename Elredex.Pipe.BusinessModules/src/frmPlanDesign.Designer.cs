namespace Elredex.Pipe.BusinessModules
{
    partial class frmPlanDesign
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
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.btnLinkLine = new DevExpress.XtraEditors.SimpleButton();
            this.btnDotLine = new DevExpress.XtraEditors.SimpleButton();
            this.btnSaveEdit = new DevExpress.XtraEditors.SimpleButton();
            this.btnDelete = new DevExpress.XtraEditors.SimpleButton();
            this.btnDraw = new DevExpress.XtraEditors.SimpleButton();
            this.btnPropertyEdit = new DevExpress.XtraEditors.SimpleButton();
            this.btnStartDraw = new DevExpress.XtraEditors.SimpleButton();
            this.btnPZ = new DevExpress.XtraEditors.SimpleButton();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.cmb_PipeType = new System.Windows.Forms.ComboBox();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupControl2
            // 
            this.groupControl2.Controls.Add(this.btnLinkLine);
            this.groupControl2.Controls.Add(this.btnDotLine);
            this.groupControl2.Controls.Add(this.btnSaveEdit);
            this.groupControl2.Controls.Add(this.btnDelete);
            this.groupControl2.Controls.Add(this.btnDraw);
            this.groupControl2.Controls.Add(this.btnPropertyEdit);
            this.groupControl2.Controls.Add(this.btnStartDraw);
            this.groupControl2.Controls.Add(this.btnPZ);
            this.groupControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControl2.Location = new System.Drawing.Point(0, 85);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new System.Drawing.Size(209, 353);
            this.groupControl2.TabIndex = 16;
            this.groupControl2.Text = "操作";
            // 
            // btnLinkLine
            // 
            this.btnLinkLine.Enabled = false;
            this.btnLinkLine.Location = new System.Drawing.Point(111, 116);
            this.btnLinkLine.Name = "btnLinkLine";
            this.btnLinkLine.Size = new System.Drawing.Size(75, 23);
            this.btnLinkLine.TabIndex = 17;
            this.btnLinkLine.Text = "连点接线";
            this.btnLinkLine.Click += new System.EventHandler(this.btnLinkLine_Click);
            // 
            // btnDotLine
            // 
            this.btnDotLine.Enabled = false;
            this.btnDotLine.Location = new System.Drawing.Point(11, 116);
            this.btnDotLine.Name = "btnDotLine";
            this.btnDotLine.Size = new System.Drawing.Size(75, 23);
            this.btnDotLine.TabIndex = 17;
            this.btnDotLine.Text = "点线联动";
            this.btnDotLine.Click += new System.EventHandler(this.btnDotLine_Click);
            // 
            // btnSaveEdit
            // 
            this.btnSaveEdit.Enabled = false;
            this.btnSaveEdit.Location = new System.Drawing.Point(11, 163);
            this.btnSaveEdit.Name = "btnSaveEdit";
            this.btnSaveEdit.Size = new System.Drawing.Size(75, 23);
            this.btnSaveEdit.TabIndex = 20;
            this.btnSaveEdit.Text = "保存绘制";
            this.btnSaveEdit.Click += new System.EventHandler(this.btnSaveEdit_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Enabled = false;
            this.btnDelete.Location = new System.Drawing.Point(111, 75);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(75, 23);
            this.btnDelete.TabIndex = 19;
            this.btnDelete.Text = "删除";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnDraw
            // 
            this.btnDraw.Enabled = false;
            this.btnDraw.Location = new System.Drawing.Point(111, 36);
            this.btnDraw.Name = "btnDraw";
            this.btnDraw.Size = new System.Drawing.Size(75, 23);
            this.btnDraw.TabIndex = 18;
            this.btnDraw.Text = "绘制";
            this.btnDraw.Click += new System.EventHandler(this.btnDraw_Click);
            // 
            // btnPropertyEdit
            // 
            this.btnPropertyEdit.Enabled = false;
            this.btnPropertyEdit.Location = new System.Drawing.Point(11, 75);
            this.btnPropertyEdit.Name = "btnPropertyEdit";
            this.btnPropertyEdit.Size = new System.Drawing.Size(75, 23);
            this.btnPropertyEdit.TabIndex = 17;
            this.btnPropertyEdit.Text = "属性编辑";
            this.btnPropertyEdit.Click += new System.EventHandler(this.btnPropertyEdit_Click);
            // 
            // btnStartDraw
            // 
            this.btnStartDraw.Location = new System.Drawing.Point(14, 36);
            this.btnStartDraw.Name = "btnStartDraw";
            this.btnStartDraw.Size = new System.Drawing.Size(75, 23);
            this.btnStartDraw.TabIndex = 8;
            this.btnStartDraw.Text = "开始绘制";
            this.btnStartDraw.Click += new System.EventHandler(this.btnStartDraw_Click);
            // 
            // btnPZ
            // 
            this.btnPZ.Location = new System.Drawing.Point(111, 163);
            this.btnPZ.Name = "btnPZ";
            this.btnPZ.Size = new System.Drawing.Size(75, 23);
            this.btnPZ.TabIndex = 7;
            this.btnPZ.Text = "碰撞分析";
            this.btnPZ.Click += new System.EventHandler(this.btnPZ_Click);
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.cmb_PipeType);
            this.groupControl1.Controls.Add(this.labelControl3);
            this.groupControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupControl1.Location = new System.Drawing.Point(0, 0);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(209, 85);
            this.groupControl1.TabIndex = 15;
            this.groupControl1.Text = "类型";
            // 
            // cmb_PipeType
            // 
            this.cmb_PipeType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cmb_PipeType.FormattingEnabled = true;
            this.cmb_PipeType.Location = new System.Drawing.Point(70, 39);
            this.cmb_PipeType.Name = "cmb_PipeType";
            this.cmb_PipeType.Size = new System.Drawing.Size(127, 22);
            this.cmb_PipeType.TabIndex = 9;
            this.cmb_PipeType.SelectedIndexChanged += new System.EventHandler(this.cmb_PipeType_SelectedIndexChanged);
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(14, 41);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(48, 14);
            this.labelControl3.TabIndex = 6;
            this.labelControl3.Text = "管线类型";
            // 
            // frmPlanDesign
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(209, 438);
            this.Controls.Add(this.groupControl2);
            this.Controls.Add(this.groupControl1);
            this.MaximizeBox = false;
            this.Name = "frmPlanDesign";
            this.Text = "规划设计";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmPlanDesign_FormClosing);
            this.Load += new System.EventHandler(this.frmPlanDesign_Load);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.GroupControl groupControl2;
        private DevExpress.XtraEditors.SimpleButton btnStartDraw;
        private DevExpress.XtraEditors.SimpleButton btnPZ;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private System.Windows.Forms.ComboBox cmb_PipeType;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.SimpleButton btnPropertyEdit;
        private DevExpress.XtraEditors.SimpleButton btnDraw;
        private DevExpress.XtraEditors.SimpleButton btnDelete;
        private DevExpress.XtraEditors.SimpleButton btnSaveEdit;
        private DevExpress.XtraEditors.SimpleButton btnDotLine;
        private DevExpress.XtraEditors.SimpleButton btnLinkLine;
    }
}
