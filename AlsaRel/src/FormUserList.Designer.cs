namespace AlsaRel
{
    partial class FormUserList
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormUserList));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.UserlistView = new System.Windows.Forms.ListView();
            this.colUserID = new System.Windows.Forms.ColumnHeader();
            this.colUserName = new System.Windows.Forms.ColumnHeader();
            this.colUserDev = new System.Windows.Forms.ColumnHeader();
            this.colUserLastLoginTime = new System.Windows.Forms.ColumnHeader();
            this.colCreatTime = new System.Windows.Forms.ColumnHeader();
            this.colUserSta = new System.Windows.Forms.ColumnHeader();
            this.colUserDesc = new System.Windows.Forms.ColumnHeader();
            this.panel1 = new System.Windows.Forms.Panel();
            this.simpleButton2 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.groupBox1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.UserlistView);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(555, 302);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "用户列表";
            // 
            // UserlistView
            // 
            this.UserlistView.CheckBoxes = true;
            this.UserlistView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colUserID,
            this.colUserName,
            this.colUserDev,
            this.colUserLastLoginTime,
            this.colCreatTime,
            this.colUserSta,
            this.colUserDesc});
            this.UserlistView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.UserlistView.FullRowSelect = true;
            this.UserlistView.GridLines = true;
            this.UserlistView.Location = new System.Drawing.Point(3, 17);
            this.UserlistView.Name = "UserlistView";
            this.UserlistView.Size = new System.Drawing.Size(549, 282);
            this.UserlistView.TabIndex = 5;
            this.UserlistView.UseCompatibleStateImageBehavior = false;
            this.UserlistView.View = System.Windows.Forms.View.Details;
            // 
            // colUserID
            // 
            this.colUserID.Text = "用户ID";
            this.colUserID.Width = 49;
            // 
            // colUserName
            // 
            this.colUserName.Text = "用户名称";
            this.colUserName.Width = 77;
            // 
            // colUserDev
            // 
            this.colUserDev.Text = "用户部门";
            this.colUserDev.Width = 70;
            // 
            // colUserLastLoginTime
            // 
            this.colUserLastLoginTime.Text = "上次登录时间";
            this.colUserLastLoginTime.Width = 100;
            // 
            // colCreatTime
            // 
            this.colCreatTime.Text = "创建时间";
            this.colCreatTime.Width = 84;
            // 
            // colUserSta
            // 
            this.colUserSta.Text = "用户状态";
            this.colUserSta.Width = 75;
            // 
            // colUserDesc
            // 
            this.colUserDesc.Text = "用户描述";
            this.colUserDesc.Width = 90;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.simpleButton2);
            this.panel1.Controls.Add(this.simpleButton1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 302);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(555, 44);
            this.panel1.TabIndex = 1;
            // 
            // simpleButton2
            // 
            this.simpleButton2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.simpleButton2.Location = new System.Drawing.Point(442, 6);
            this.simpleButton2.Name = "simpleButton2";
            this.simpleButton2.Size = new System.Drawing.Size(94, 31);
            this.simpleButton2.TabIndex = 1;
            this.simpleButton2.Text = "取 消";
            this.simpleButton2.Click += new System.EventHandler(this.simpleButton2_Click);
            // 
            // simpleButton1
            // 
            this.simpleButton1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.simpleButton1.Location = new System.Drawing.Point(315, 6);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(94, 31);
            this.simpleButton1.TabIndex = 0;
            this.simpleButton1.Text = "确 定";
            this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // FormUserList
            // 
            this.AcceptButton = this.simpleButton1;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.simpleButton2;
            this.ClientSize = new System.Drawing.Size(555, 346);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.groupBox1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormUserList";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "用户列表";
            this.Load += new System.EventHandler(this.FormUserList_Load);
            this.groupBox1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraEditors.SimpleButton simpleButton2;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private System.Windows.Forms.ListView UserlistView;
        private System.Windows.Forms.ColumnHeader colUserID;
        private System.Windows.Forms.ColumnHeader colUserName;
        private System.Windows.Forms.ColumnHeader colUserDev;
        private System.Windows.Forms.ColumnHeader colUserLastLoginTime;
        private System.Windows.Forms.ColumnHeader colCreatTime;
        private System.Windows.Forms.ColumnHeader colUserSta;
        private System.Windows.Forms.ColumnHeader colUserDesc;
    }
}
