/*
 * Settings dialog that keeps Oracle and SDE connection values in a registry key under
 * HKEY_LOCAL_MACHINE. On load, LoadKey copies the stored values into the text boxes, or creates
 * the key with empty values if it is absent. Apply and OK both write the boxes back through
 * SaveKey. OK then builds an Oracle connection from the values just saved and closes the dialog
 * with DialogResult.OK only if that connection opens. Cancel raises both exit flags and closes.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Data.OracleClient;
using Microsoft.Win32;
using DevExpress.XtraEditors;

namespace Elredex.Pipe.PipeCheck
{
    public class FrmSystemSetting : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Backing field for ExitApplaction. Only btnCancel_Click and that property's setter change
        /// it.
        /// </summary>
        private bool bExit = false;
        /// <summary>
        /// Backing field for Login. Within this class only the Login setter changes it.
        /// </summary>
        private bool bLogin = false;
        private Button btnCancel;
        private TextBox EditBoxBaseName;
        private TextBox EditBoxBasePwd;
        private TextBox EditBoxBaseUser;
        private TextBox EditBoxSDEInstance;
        private TextBox EditBoxSDEPwd;
        private TextBox EditBoxSDEServer;
        private GroupBox groupBox1;
        private Label Label1;
        private Label Label10;
        private Label Label17;
        private Label Label18;
        private Label label2;
        private Label label3;
        private Label label4;
        private TabControl TabControl;
        private TabPage TabPageGen;
        private TabPage TabPageSDE;
        private TextBox textBoxSDEUser;
        private Button UiButtonApply;
        private Button UiButtonOK;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Public twin of bExit. Cancel sets both, so a caller can read either one.
        /// </summary>
        public bool isExit = false;
        public FrmSystemSetting()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// btnCancel is also the form's CancelButton with DialogResult.Cancel, so Esc runs the same
        /// path.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.isExit = true;
            this.bExit = true;
            base.Close();
        }

        /// <summary>
        /// Reads the credentials from the registry, not from the text boxes, so SaveKey must run
        /// first for edits to count. Returns false when the key is missing or the connection does
        /// not reach the Open state. Returns false after showing a message when Open throws.
        /// </summary>
        private bool ConnectToOrcl()
        {
            RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\\DCIGX\\SysSetting", true);
            if (key != null)
            {
                try
                {
                    // GetValue gives null for an absent value, and string.Concat turns that null
                    // into an empty string.
                    string dbName = string.Concat(key.GetValue("DBname"));
                    string dbUser = string.Concat(key.GetValue("DBUser"));
                    string dbPassword = string.Concat(key.GetValue("DBPWD"));
                    OracleConnectionStringBuilder builder = new OracleConnectionStringBuilder();
                    builder.UserID = dbUser;
                    builder.DataSource = dbName;
                    builder.Password = dbPassword;
                    OracleConnection connection = new OracleConnection {
                        ConnectionString = builder.ConnectionString
                    };
                    connection.Open();
                    if (connection.State == System.Data.ConnectionState.Open)
                    {
                        return true;
                    }
                }
                catch (Exception exception)
                {
                    XtraMessageBox.Show("Oracle连接失败," + exception.Message);
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// Builds SOFTWARE\DCIGX\SysSetting and writes twelve empty string values. The REMOTEUSER
        /// value and the values ending in 2 are created here but are never read or written
        /// elsewhere in this form.
        /// </summary>
        private void CSubKey()
        {
            RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\\DCIGX", true);
            if (key == null)
            {
                Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE", true).CreateSubKey("DCIGX");
                key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\\DCIGX", true);
            }
            // CreateSubKey opens SysSetting if it already exists. The key is then reopened
            // writable to set its values.
            key.CreateSubKey("SysSetting");
            RegistryKey settingKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\\DCIGX\\SysSetting", true);
            settingKey.SetValue("REMOTEUSER", "");
            settingKey.SetValue("DBname", "");
            settingKey.SetValue("DBUser", "");
            settingKey.SetValue("DBPWD", "");
            settingKey.SetValue("SDESERVER2", "");
            settingKey.SetValue("SDEInstance2", "");
            settingKey.SetValue("SDEUSER2", "");
            settingKey.SetValue("SDEPWD2", "");
            settingKey.SetValue("SDESERVER", "");
            settingKey.SetValue("SDEInstance", "");
            settingKey.SetValue("SDEUSER", "");
            settingKey.SetValue("SDEPWD", "");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Loading from the registry here ensures the key exists before SaveKey needs it.
        /// </summary>
        private void FrmSystemSetting_Load(object sender, EventArgs e)
        {
            this.LoadKey();
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSystemSetting));
            this.TabControl = new System.Windows.Forms.TabControl();
            this.TabPageGen = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.EditBoxBasePwd = new System.Windows.Forms.TextBox();
            this.EditBoxBaseUser = new System.Windows.Forms.TextBox();
            this.EditBoxBaseName = new System.Windows.Forms.TextBox();
            this.Label10 = new System.Windows.Forms.Label();
            this.Label1 = new System.Windows.Forms.Label();
            this.TabPageSDE = new System.Windows.Forms.TabPage();
            this.textBoxSDEUser = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.EditBoxSDEInstance = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.EditBoxSDEPwd = new System.Windows.Forms.TextBox();
            this.Label18 = new System.Windows.Forms.Label();
            this.Label17 = new System.Windows.Forms.Label();
            this.EditBoxSDEServer = new System.Windows.Forms.TextBox();
            this.UiButtonOK = new System.Windows.Forms.Button();
            this.UiButtonApply = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.TabControl.SuspendLayout();
            this.TabPageGen.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.TabPageSDE.SuspendLayout();
            this.SuspendLayout();
            this.TabControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.TabControl.Controls.Add(this.TabPageGen);
            this.TabControl.Controls.Add(this.TabPageSDE);
            this.TabControl.Location = new System.Drawing.Point(12, 9);
            this.TabControl.Name = "TabControl";
            this.TabControl.SelectedIndex = 0;
            this.TabControl.Size = new System.Drawing.Size(326, 194);
            this.TabControl.TabIndex = 0;
            this.TabPageGen.Controls.Add(this.groupBox1);
            this.TabPageGen.Location = new System.Drawing.Point(4, 23);
            this.TabPageGen.Name = "TabPageGen";
            this.TabPageGen.Size = new System.Drawing.Size(318, 167);
            this.TabPageGen.TabIndex = 0;
            this.TabPageGen.Text = "Oracle设置";
            this.TabPageGen.UseVisualStyleBackColor = true;
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.EditBoxBasePwd);
            this.groupBox1.Controls.Add(this.EditBoxBaseUser);
            this.groupBox1.Controls.Add(this.EditBoxBaseName);
            this.groupBox1.Controls.Add(this.Label10);
            this.groupBox1.Controls.Add(this.Label1);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(318, 167);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "数据库相关";
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(44, 122);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(55, 14);
            this.label2.TabIndex = 19;
            this.label2.Text = "登录密码";
            this.EditBoxBasePwd.Location = new System.Drawing.Point(112, 118);
            this.EditBoxBasePwd.Name = "EditBoxBasePwd";
            this.EditBoxBasePwd.PasswordChar = '*';
            this.EditBoxBasePwd.Size = new System.Drawing.Size(144, 22);
            this.EditBoxBasePwd.TabIndex = 3;
            this.EditBoxBaseUser.Location = new System.Drawing.Point(112, 74);
            this.EditBoxBaseUser.Name = "EditBoxBaseUser";
            this.EditBoxBaseUser.Size = new System.Drawing.Size(144, 22);
            this.EditBoxBaseUser.TabIndex = 2;
            this.EditBoxBaseName.Location = new System.Drawing.Point(112, 30);
            this.EditBoxBaseName.Name = "EditBoxBaseName";
            this.EditBoxBaseName.Size = new System.Drawing.Size(144, 22);
            this.EditBoxBaseName.TabIndex = 1;
            this.Label10.AutoSize = true;
            this.Label10.Location = new System.Drawing.Point(44, 78);
            this.Label10.Name = "Label10";
            this.Label10.Size = new System.Drawing.Size(55, 14);
            this.Label10.TabIndex = 15;
            this.Label10.Text = "登录用户";
            this.Label1.AutoSize = true;
            this.Label1.Location = new System.Drawing.Point(44, 34);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(67, 14);
            this.Label1.TabIndex = 13;
            this.Label1.Text = "本地服务名";
            this.TabPageSDE.Controls.Add(this.textBoxSDEUser);
            this.TabPageSDE.Controls.Add(this.label4);
            this.TabPageSDE.Controls.Add(this.EditBoxSDEInstance);
            this.TabPageSDE.Controls.Add(this.label3);
            this.TabPageSDE.Controls.Add(this.EditBoxSDEPwd);
            this.TabPageSDE.Controls.Add(this.Label18);
            this.TabPageSDE.Controls.Add(this.Label17);
            this.TabPageSDE.Controls.Add(this.EditBoxSDEServer);
            this.TabPageSDE.Location = new System.Drawing.Point(4, 23);
            this.TabPageSDE.Name = "TabPageSDE";
            this.TabPageSDE.Size = new System.Drawing.Size(318, 167);
            this.TabPageSDE.TabIndex = 2;
            this.TabPageSDE.Text = "SDE设置";
            this.TabPageSDE.UseVisualStyleBackColor = true;
            this.textBoxSDEUser.Location = new System.Drawing.Point(118, 85);
            this.textBoxSDEUser.Name = "textBoxSDEUser";
            this.textBoxSDEUser.Size = new System.Drawing.Size(119, 22);
            this.textBoxSDEUser.TabIndex = 6;
            this.textBoxSDEUser.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(41, 88);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(51, 14);
            this.label4.TabIndex = 30;
            this.label4.Text = "用 户 名";
            this.EditBoxSDEInstance.Location = new System.Drawing.Point(118, 54);
            this.EditBoxSDEInstance.Name = "EditBoxSDEInstance";
            this.EditBoxSDEInstance.Size = new System.Drawing.Size(119, 22);
            this.EditBoxSDEInstance.TabIndex = 5;
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(41, 57);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 14);
            this.label3.TabIndex = 28;
            this.label3.Text = "SDE实例名";
            this.EditBoxSDEPwd.Location = new System.Drawing.Point(118, 117);
            this.EditBoxSDEPwd.Name = "EditBoxSDEPwd";
            this.EditBoxSDEPwd.PasswordChar = '*';
            this.EditBoxSDEPwd.Size = new System.Drawing.Size(119, 22);
            this.EditBoxSDEPwd.TabIndex = 7;
            this.Label18.AutoSize = true;
            this.Label18.Location = new System.Drawing.Point(41, 120);
            this.Label18.Name = "Label18";
            this.Label18.Size = new System.Drawing.Size(77, 14);
            this.Label18.TabIndex = 25;
            this.Label18.Text = "SDE登录密码";
            this.Label17.AutoSize = true;
            this.Label17.Location = new System.Drawing.Point(41, 22);
            this.Label17.Name = "Label17";
            this.Label17.Size = new System.Drawing.Size(77, 14);
            this.Label17.TabIndex = 24;
            this.Label17.Text = "SDE服务器名";
            this.EditBoxSDEServer.Location = new System.Drawing.Point(118, 19);
            this.EditBoxSDEServer.Name = "EditBoxSDEServer";
            this.EditBoxSDEServer.Size = new System.Drawing.Size(119, 22);
            this.EditBoxSDEServer.TabIndex = 4;
            this.UiButtonOK.Location = new System.Drawing.Point(188, 207);
            this.UiButtonOK.Name = "UiButtonOK";
            this.UiButtonOK.Size = new System.Drawing.Size(60, 24);
            this.UiButtonOK.TabIndex = 14;
            this.UiButtonOK.Text = "确定(&O)";
            this.UiButtonOK.UseVisualStyleBackColor = true;
            this.UiButtonOK.Click += new System.EventHandler(this.UiButtonOK_Click);
            this.UiButtonApply.Location = new System.Drawing.Point(107, 207);
            this.UiButtonApply.Name = "UiButtonApply";
            this.UiButtonApply.Size = new System.Drawing.Size(60, 24);
            this.UiButtonApply.TabIndex = 13;
            this.UiButtonApply.Text = "应用(&U)";
            this.UiButtonApply.UseVisualStyleBackColor = true;
            this.UiButtonApply.Click += new System.EventHandler(this.UiButtonApply_Click);
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(269, 207);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(60, 24);
            this.btnCancel.TabIndex = 15;
            this.btnCancel.Text = "退出(&C)";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            base.AcceptButton = this.UiButtonOK;
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
            base.CancelButton = this.btnCancel;
            base.ClientSize = new System.Drawing.Size(341, 233);
            base.Controls.Add(this.btnCancel);
            base.Controls.Add(this.UiButtonApply);
            base.Controls.Add(this.UiButtonOK);
            base.Controls.Add(this.TabControl);
            base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            base.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "FrmSystemSetting";
            base.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "系统参数设置";
            this.Load += new System.EventHandler(this.FrmSystemSetting_Load);
            this.TabControl.ResumeLayout(false);
            this.TabPageGen.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.TabPageSDE.ResumeLayout(false);
            this.TabPageSDE.PerformLayout();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Opens the key read-only. On the first run it creates defaults, and the boxes keep their
        /// empty designer text.
        /// </summary>
        private void LoadKey()
        {
            RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\\DCIGX\\SysSetting", false);
            if (key == null)
            {
                this.CSubKey();
            }
            else
            {
                this.EditBoxBaseName.Text = string.Concat(key.GetValue("DBname"));
                this.EditBoxBaseUser.Text = string.Concat(key.GetValue("DBUser"));
                this.EditBoxBasePwd.Text = string.Concat(key.GetValue("DBPWD"));
                this.EditBoxSDEServer.Text = string.Concat(key.GetValue("SDESERVER"));
                this.EditBoxSDEInstance.Text = string.Concat(key.GetValue("SDEInstance"));
                this.textBoxSDEUser.Text = string.Concat(key.GetValue("SDEUSER"));
                this.EditBoxSDEPwd.Text = string.Concat(key.GetValue("SDEPWD"));
            }
        }

        /// <summary>
        /// Opens the key writable and stores all seven box values, passwords included, as plain
        /// strings. The key must already exist, as LoadKey ensures at load.
        /// </summary>
        private void SaveKey()
        {
            RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\\DCIGX\\SysSetting", true);
            key.SetValue("DBname", this.EditBoxBaseName.Text);
            key.SetValue("DBUser", this.EditBoxBaseUser.Text);
            key.SetValue("DBPWD", this.EditBoxBasePwd.Text);
            key.SetValue("SDESERVER", this.EditBoxSDEServer.Text);
            key.SetValue("SDEInstance", this.EditBoxSDEInstance.Text);
            key.SetValue("SDEUSER", this.textBoxSDEUser.Text);
            key.SetValue("SDEPWD", this.EditBoxSDEPwd.Text);
        }

        private void textBox1_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Saves without testing the connection and leaves the dialog open.
        /// </summary>
        private void UiButtonApply_Click(object sender, EventArgs e)
        {
            this.SaveKey();
            XtraMessageBox.Show("保存成功！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Saving happens before the test, so failed values stay stored. On failure the dialog
        /// stays open for correction.
        /// </summary>
        private void UiButtonOK_Click(object sender, EventArgs e)
        {
            this.SaveKey();
            if (this.ConnectToOrcl())
            {
                // Setting DialogResult on a modally shown form closes it.
                base.DialogResult = DialogResult.OK;
            }
        }

        public bool ExitApplaction
        {
            get
            {
                return this.bExit;
            }
            set
            {
                this.bExit = value;
            }
        }

        public bool Login
        {
            get
            {
                return this.bLogin;
            }
            set
            {
                this.bLogin = value;
            }
        }
    }
}
