namespace ZenroZo.RalveDex
{
    class ProjectForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// 构造函数
        /// </summary>
        public ProjectForm()
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();

        }

        /// <summary> 
        /// 清理所有正在使用的资源。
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

        #region Windows 窗体设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.dateEditPrjDate = new DevExpress.XtraEditors.DateEdit();
            this.textEditPrjName = new DevExpress.XtraEditors.TextEdit();
            this.label3 = new System.Windows.Forms.Label();
            this.memoExEditPrjMemo = new DevExpress.XtraEditors.MemoExEdit();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton2 = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditPrjDate.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditPrjDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPrjName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoExEditPrjMemo.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(16, 48);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(48, 23);
            this.label2.TabIndex = 2;
            this.label2.Text = "日期：";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(16, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(72, 23);
            this.label1.TabIndex = 0;
            this.label1.Text = "空间名称：";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dateEditPrjDate
            // 
            this.dateEditPrjDate.EditValue = null;
            this.dateEditPrjDate.Location = new System.Drawing.Point(88, 48);
            this.dateEditPrjDate.Name = "dateEditPrjDate";
            this.dateEditPrjDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEditPrjDate.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dateEditPrjDate.Size = new System.Drawing.Size(128, 21);
            this.dateEditPrjDate.TabIndex = 3;
            // 
            // textEditPrjName
            // 
            this.textEditPrjName.EditValue = "";
            this.textEditPrjName.Location = new System.Drawing.Point(88, 16);
            this.textEditPrjName.Name = "textEditPrjName";
            this.textEditPrjName.Size = new System.Drawing.Size(208, 21);
            this.textEditPrjName.TabIndex = 4;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(16, 88);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(48, 23);
            this.label3.TabIndex = 5;
            this.label3.Text = "描述：";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // memoExEditPrjMemo
            // 
            this.memoExEditPrjMemo.EditValue = "";
            this.memoExEditPrjMemo.Location = new System.Drawing.Point(88, 88);
            this.memoExEditPrjMemo.Name = "memoExEditPrjMemo";
            this.memoExEditPrjMemo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.memoExEditPrjMemo.Size = new System.Drawing.Size(208, 21);
            this.memoExEditPrjMemo.TabIndex = 6;
            // 
            // simpleButton1
            // 
            this.simpleButton1.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.simpleButton1.Location = new System.Drawing.Point(208, 128);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(40, 23);
            this.simpleButton1.TabIndex = 7;
            this.simpleButton1.Text = "确认";
            // 
            // simpleButton2
            // 
            this.simpleButton2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.simpleButton2.Location = new System.Drawing.Point(256, 128);
            this.simpleButton2.Name = "simpleButton2";
            this.simpleButton2.Size = new System.Drawing.Size(40, 23);
            this.simpleButton2.TabIndex = 8;
            this.simpleButton2.Text = "取消";
            // 
            // ProjectForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(322, 162);
            this.Controls.Add(this.simpleButton2);
            this.Controls.Add(this.simpleButton1);
            this.Controls.Add(this.memoExEditPrjMemo);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.textEditPrjName);
            this.Controls.Add(this.dateEditPrjDate);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProjectForm";
            this.ShowInTaskbar = false;
            this.Text = "工作空间";
            this.Load += new System.EventHandler(this.ProjectForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dateEditPrjDate.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditPrjDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPrjName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoExEditPrjMemo.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.DateEdit dateEditPrjDate;
        private DevExpress.XtraEditors.TextEdit textEditPrjName;
        private System.Windows.Forms.Label label3;
        private DevExpress.XtraEditors.MemoExEdit memoExEditPrjMemo;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private DevExpress.XtraEditors.SimpleButton simpleButton2;

        private void ProjectForm_Load(object sender, System.EventArgs e)
        {
        }

        public string Caption
        {
            set
            {
                this.Text = value;
            }
        }

        public string ProjectName
        {
            get
            {
               return this.textEditPrjName.Text;
            }

            set
            {
                this.textEditPrjName.Text = value;
            }
        }

        public System.DateTime Date
        {
            get
            {
                return this.dateEditPrjDate.DateTime;
            }

            set
            {
                this.dateEditPrjDate.DateTime = value;
            }
        }

        public string[] ProjectMemo
        {
            get
            {
                return this.memoExEditPrjMemo.Lines;
            }

            set
            {
                this.memoExEditPrjMemo.Lines = value;
            }
        }
    }
}
