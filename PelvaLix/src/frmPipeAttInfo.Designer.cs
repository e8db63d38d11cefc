namespace PelvaLix
{
    partial class frmPipeAttInfo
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPipeAttInfo));
            this.button_Quit = new DevExpress.XtraEditors.SimpleButton();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.listBox_Layer = new DevExpress.XtraEditors.ListBoxControl();
            this.lstvValveList = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listBox_Layer)).BeginInit();
            this.SuspendLayout();
            // 
            // button_Quit
            // 
            this.button_Quit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Quit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Quit.Location = new System.Drawing.Point(500, 374);
            this.button_Quit.Name = "button_Quit";
            this.button_Quit.Size = new System.Drawing.Size(83, 29);
            this.button_Quit.TabIndex = 27;
            this.button_Quit.Text = "退出(&Q)";
            this.button_Quit.Click += new System.EventHandler(this.button_Quit_Click);
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.listBox_Layer);
            this.groupControl1.Location = new System.Drawing.Point(12, 12);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(148, 356);
            this.groupControl1.TabIndex = 28;
            this.groupControl1.Text = "图层";
            // 
            // groupControl2
            // 
            this.groupControl2.Controls.Add(this.lstvValveList);
            this.groupControl2.Location = new System.Drawing.Point(175, 12);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new System.Drawing.Size(410, 356);
            this.groupControl2.TabIndex = 29;
            this.groupControl2.Text = "详细信息";
            // 
            // listBox_Layer
            // 
            this.listBox_Layer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBox_Layer.Location = new System.Drawing.Point(2, 23);
            this.listBox_Layer.Name = "listBox_Layer";
            this.listBox_Layer.Size = new System.Drawing.Size(144, 331);
            this.listBox_Layer.TabIndex = 0;
            this.listBox_Layer.SelectedIndexChanged += new System.EventHandler(this.listBox_Layer_SelectedIndexChanged);
            // 
            // lstvValveList
            // 
            this.lstvValveList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.lstvValveList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstvValveList.FullRowSelect = true;
            this.lstvValveList.HideSelection = false;
            this.lstvValveList.Location = new System.Drawing.Point(2, 23);
            this.lstvValveList.MultiSelect = false;
            this.lstvValveList.Name = "lstvValveList";
            this.lstvValveList.Size = new System.Drawing.Size(406, 331);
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
            this.columnHeader2.Text = "标识";
            this.columnHeader2.Width = 120;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "失败信息";
            this.columnHeader3.Width = 240;
            // 
            // frmPipeAttInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(597, 415);
            this.Controls.Add(this.groupControl2);
            this.Controls.Add(this.groupControl1);
            this.Controls.Add(this.button_Quit);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmPipeAttInfo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "刷新失败要素信息";
            this.Load += new System.EventHandler(this.frmPipeAttInfo_Load);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.listBox_Layer)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.SimpleButton button_Quit;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.ListBoxControl listBox_Layer;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private System.Windows.Forms.ListView lstvValveList;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
    }
}
