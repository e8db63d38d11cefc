namespace ZenroZo.PipeTools
{
    partial class frmDM
    {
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDM));
            this.axToolbarControl1 = new ESRI.ArcGIS.Controls.AxToolbarControl();
            this.axMapControl1 = new ESRI.ArcGIS.Controls.AxMapControl();
            this.PrintDlg = new System.Windows.Forms.PrintDialog();
            this.simpleButton_PrintSet = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton_Print = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.MenuImageList = new System.Windows.Forms.ImageList();
            this.MELVATIAMenuImageList = new System.Windows.Forms.ImageList();
            this.simpleButton_ExpPicture = new DevExpress.XtraEditors.SimpleButton();
            this.imageList1 = new System.Windows.Forms.ImageList();
            this.simpleButton_CAD = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.axToolbarControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.axMapControl1)).BeginInit();
            this.SuspendLayout();
            // 
            // axToolbarControl1
            // 
            this.axToolbarControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.axToolbarControl1.Location = new System.Drawing.Point(0, 0);
            this.axToolbarControl1.Name = "axToolbarControl1";
            this.axToolbarControl1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axToolbarControl1.OcxState")));
            this.axToolbarControl1.Size = new System.Drawing.Size(787, 28);
            this.axToolbarControl1.TabIndex = 0;
            // 
            // axMapControl1
            // 
            this.axMapControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.axMapControl1.Location = new System.Drawing.Point(0, 28);
            this.axMapControl1.Name = "axMapControl1";
            this.axMapControl1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axMapControl1.OcxState")));
            this.axMapControl1.Size = new System.Drawing.Size(787, 479);
            this.axMapControl1.TabIndex = 1;
            this.axMapControl1.OnAfterDraw += new ESRI.ArcGIS.Controls.IMapControlEvents2_Ax_OnAfterDrawEventHandler(this.axMapControl1_OnAfterDraw);
            // 
            // PrintDlg
            // 
            this.PrintDlg.UseEXDialog = true;
            // 
            // simpleButton_PrintSet
            // 
            this.simpleButton_PrintSet.Location = new System.Drawing.Point(562, 2);
            this.simpleButton_PrintSet.Name = "simpleButton_PrintSet";
            this.simpleButton_PrintSet.Size = new System.Drawing.Size(69, 26);
            this.simpleButton_PrintSet.TabIndex = 2;
            this.simpleButton_PrintSet.Text = "打印设置";
            this.simpleButton_PrintSet.ToolTipTitle = "打印设置";
            this.simpleButton_PrintSet.Visible = false;
            this.simpleButton_PrintSet.Click += new System.EventHandler(this.simpleButton_PrintSet_Click);
            // 
            // simpleButton_Print
            // 
            this.simpleButton_Print.Location = new System.Drawing.Point(638, 2);
            this.simpleButton_Print.Name = "simpleButton_Print";
            this.simpleButton_Print.Size = new System.Drawing.Size(69, 26);
            this.simpleButton_Print.TabIndex = 3;
            this.simpleButton_Print.Text = "打印";
            this.simpleButton_Print.ToolTipTitle = "打印";
            this.simpleButton_Print.Visible = false;
            this.simpleButton_Print.Click += new System.EventHandler(this.simpleButton_Print_Click);
            // 
            // simpleButton1
            // 
            this.simpleButton1.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.simpleButton1.ImageIndex = 0;
            this.simpleButton1.ImageList = this.MenuImageList;
            this.simpleButton1.Location = new System.Drawing.Point(197, 1);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(53, 26);
            this.simpleButton1.TabIndex = 4;
            this.simpleButton1.Text = "打印";
            this.simpleButton1.ToolTip = "打印";
            this.simpleButton1.ToolTipTitle = "打印设置";
            this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // MenuImageList
            // 
            this.MenuImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("MenuImageList.ImageStream")));
            this.MenuImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.MenuImageList.Images.SetKeyName(0, "");
            // 
            // MELVATIAMenuImageList
            // 
            this.MELVATIAMenuImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("MELVATIAMenuImageList.ImageStream")));
            this.MELVATIAMenuImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.MELVATIAMenuImageList.Images.SetKeyName(0, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(1, "");
            // 
            // simpleButton_ExpPicture
            // 
            this.simpleButton_ExpPicture.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.simpleButton_ExpPicture.ImageIndex = 1;
            this.simpleButton_ExpPicture.ImageList = this.MELVATIAMenuImageList;
            this.simpleButton_ExpPicture.Location = new System.Drawing.Point(250, 1);
            this.simpleButton_ExpPicture.Name = "simpleButton_ExpPicture";
            this.simpleButton_ExpPicture.Size = new System.Drawing.Size(53, 26);
            this.simpleButton_ExpPicture.TabIndex = 5;
            this.simpleButton_ExpPicture.Text = "图片";
            this.simpleButton_ExpPicture.ToolTip = "输出";
            this.simpleButton_ExpPicture.ToolTipTitle = "输出图片";
            this.simpleButton_ExpPicture.Click += new System.EventHandler(this.simpleButton_ExpPicture_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "");
            this.imageList1.Images.SetKeyName(1, "");
            this.imageList1.Images.SetKeyName(2, "");
            // 
            // simpleButton_CAD
            // 
            this.simpleButton_CAD.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.simpleButton_CAD.ImageIndex = 2;
            this.simpleButton_CAD.ImageList = this.imageList1;
            this.simpleButton_CAD.Location = new System.Drawing.Point(303, 1);
            this.simpleButton_CAD.Name = "simpleButton_CAD";
            this.simpleButton_CAD.Size = new System.Drawing.Size(52, 26);
            this.simpleButton_CAD.TabIndex = 7;
            this.simpleButton_CAD.Text = "CAD";
            this.simpleButton_CAD.ToolTip = "输出DWG";
            this.simpleButton_CAD.ToolTipTitle = "输出DWG";
            this.simpleButton_CAD.Click += new System.EventHandler(this.simpleButton_CAD_Click);
            // 
            // frmDM
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(787, 507);
            this.Controls.Add(this.simpleButton_CAD);
            this.Controls.Add(this.simpleButton_ExpPicture);
            this.Controls.Add(this.simpleButton1);
            this.Controls.Add(this.simpleButton_Print);
            this.Controls.Add(this.simpleButton_PrintSet);
            this.Controls.Add(this.axMapControl1);
            this.Controls.Add(this.axToolbarControl1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmDM";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "横断面分析—视图浏览";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmHZMOld_Load);
            ((System.ComponentModel.ISupportInitialize)(this.axToolbarControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.axMapControl1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private ESRI.ArcGIS.Controls.AxToolbarControl axToolbarControl1;
        private ESRI.ArcGIS.Controls.AxMapControl axMapControl1;
        public string m_FormName;
        private ESRI.ArcGIS.Geometry.IEnvelope m_Envelope = new ESRI.ArcGIS.Geometry.EnvelopeClass();
        private System.Windows.Forms.PrintDialog PrintDlg;
        private System.Drawing.Printing.PrinterSettings m_PrinterSettings = new System.Drawing.Printing.PrinterSettings();
        private DevExpress.XtraEditors.SimpleButton simpleButton_PrintSet;
        private DevExpress.XtraEditors.SimpleButton simpleButton_Print;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        internal System.Windows.Forms.ImageList MenuImageList;
        internal System.Windows.Forms.ImageList MELVATIAMenuImageList;
        private DevExpress.XtraEditors.SimpleButton simpleButton_ExpPicture;
        private ESRI.ArcGIS.Carto.IGroupElement m_GroupElement;
        private Autodesk.AutoCAD.Interop.AcadApplication m_clAcadApp;
        private Autodesk.AutoCAD.Interop.AcadDocument m_tAcadDoc;
        private Autodesk.AutoCAD.Interop.Common.AcadGroup objGroup = null;
        internal System.Windows.Forms.ImageList imageList1;
        private DevExpress.XtraEditors.SimpleButton simpleButton_CAD;
    }
}
