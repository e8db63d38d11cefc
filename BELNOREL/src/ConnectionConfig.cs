/*
 * Collects an ArcSDE server, instance, user and password, lets the user test a connection with
 * them, and writes a .sde connection file into dirPath. Both buttons build the same five-property
 * set (server, Instance, user, password, version SDE.DEFAULT) in pPropertySet with a fresh
 * SdeWorkspaceFactory, so the two paths share only those two fields and dirPath. dirPath is read
 * only on confirm, so it has to be set before that click. A successful test disables the test
 * button until any of the four text boxes changes. The confirm and cancel buttons carry OK and
 * Cancel dialog results for the hosting form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;

namespace BELNOREL
{
    /// <summary>
    /// Summary description for ConnectionConfig.
    /// </summary>
    public class ConnectionConfig : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// label1 to label4 are the captions for server, service, password and user; label3 has its
        /// own click handler with an empty body.
        /// </summary>
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private DevExpress.XtraEditors.SimpleButton TestButton;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private DevExpress.XtraEditors.SimpleButton simpleButton2;
        private System.Windows.Forms.GroupBox groupBox2;
        private DevExpress.XtraEditors.TextEdit textServer;
        private DevExpress.XtraEditors.TextEdit textInstance;
        private DevExpress.XtraEditors.GroupControl groupBox12;
        private DevExpress.XtraEditors.TextEdit textUSER;
        private DevExpress.XtraEditors.TextEdit textPassword;
        /// <summary>
        /// Both are rebuilt on every test and on confirm, so they hold only the last attempt.
        /// </summary>
        private IPropertySet pPropertySet = null;//连接SDE属性
        private IWorkspaceFactory pSDEFact = null;//WorkspaceFactory对象
        /// <summary>
        /// Prepended to the file name with no separator, so it must end with a path separator. For
        /// example, "C:\conn\" and server "gis01" give "C:\conn\Connection to gis01.sde".
        /// </summary>
        public string dirPath = "";//该属性控制连接文件路径

        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// dirPath keeps its empty default until the caller sets it after construction.
        /// </summary>
        public ConnectionConfig()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }


        /// <summary>
        /// Clean up any resources being used.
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

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.TestButton = new DevExpress.XtraEditors.SimpleButton();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton2 = new DevExpress.XtraEditors.SimpleButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.textServer = new DevExpress.XtraEditors.TextEdit();
            this.textInstance = new DevExpress.XtraEditors.TextEdit();
            this.groupBox12 = new DevExpress.XtraEditors.GroupControl();
            this.textPassword = new DevExpress.XtraEditors.TextEdit();
            this.textUSER = new DevExpress.XtraEditors.TextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.textServer.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textInstance.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox12)).BeginInit();
            this.groupBox12.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textUSER.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(24, 40);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(43, 14);
            this.label1.TabIndex = 0;
            this.label1.Text = "服务器";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(24, 80);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(31, 14);
            this.label2.TabIndex = 2;
            this.label2.Text = "服务";
            // 
            // TestButton
            // 
            this.TestButton.Location = new System.Drawing.Point(196, 114);
            this.TestButton.Name = "TestButton";
            this.TestButton.Size = new System.Drawing.Size(75, 23);
            this.TestButton.TabIndex = 8;
            this.TestButton.Text = "测试连接";
            this.TestButton.Click += new System.EventHandler(this.TestButton_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(36, 93);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(31, 14);
            this.label3.TabIndex = 6;
            this.label3.Text = "密码";
            this.label3.Click += new System.EventHandler(this.label3_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(36, 46);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(31, 14);
            this.label4.TabIndex = 4;
            this.label4.Text = "用户";
            // 
            // simpleButton1
            // 
            this.simpleButton1.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.simpleButton1.Location = new System.Drawing.Point(160, 296);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(75, 23);
            this.simpleButton1.TabIndex = 9;
            this.simpleButton1.Text = "确认";
            this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // simpleButton2
            // 
            this.simpleButton2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.simpleButton2.Location = new System.Drawing.Point(232, 296);
            this.simpleButton2.Name = "simpleButton2";
            this.simpleButton2.Size = new System.Drawing.Size(75, 23);
            this.simpleButton2.TabIndex = 10;
            this.simpleButton2.Text = "取消";
            // 
            // groupBox2
            // 
            this.groupBox2.Location = new System.Drawing.Point(0, 272);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(360, 8);
            this.groupBox2.TabIndex = 11;
            this.groupBox2.TabStop = false;
            // 
            // textServer
            // 
            this.textServer.Location = new System.Drawing.Point(80, 37);
            this.textServer.Name = "textServer";
            this.textServer.Size = new System.Drawing.Size(240, 21);
            this.textServer.TabIndex = 14;
            this.textServer.TextChanged += new System.EventHandler(this.textServer_TextChanged);
            // 
            // textInstance
            // 
            this.textInstance.Location = new System.Drawing.Point(80, 77);
            this.textInstance.Name = "textInstance";
            this.textInstance.Size = new System.Drawing.Size(240, 21);
            this.textInstance.TabIndex = 15;
            this.textInstance.EditValueChanged += new System.EventHandler(this.textInstance_EditValueChanged);
            this.textInstance.TextChanged += new System.EventHandler(this.textInstance_TextChanged);
            // 
            // groupBox12
            // 
            this.groupBox12.Controls.Add(this.TestButton);
            this.groupBox12.Controls.Add(this.textPassword);
            this.groupBox12.Controls.Add(this.textUSER);
            this.groupBox12.Controls.Add(this.label4);
            this.groupBox12.Controls.Add(this.label3);
            this.groupBox12.Location = new System.Drawing.Point(6, 114);
            this.groupBox12.Name = "groupBox12";
            this.groupBox12.Size = new System.Drawing.Size(314, 152);
            this.groupBox12.TabIndex = 16;
            this.groupBox12.Text = "验证";
            // 
            // textPassword
            // 
            this.textPassword.Location = new System.Drawing.Point(88, 90);
            this.textPassword.Name = "textPassword";
            this.textPassword.Size = new System.Drawing.Size(208, 21);
            this.textPassword.TabIndex = 7;
            this.textPassword.TextChanged += new System.EventHandler(this.textPassword_TextChanged);
            // 
            // textUSER
            // 
            this.textUSER.Location = new System.Drawing.Point(88, 43);
            this.textUSER.Name = "textUSER";
            this.textUSER.Size = new System.Drawing.Size(208, 21);
            this.textUSER.TabIndex = 0;
            this.textUSER.TextChanged += new System.EventHandler(this.textUSER_TextChanged);
            // 
            // ConnectionConfig
            // 
            this.Controls.Add(this.groupBox12);
            this.Controls.Add(this.textInstance);
            this.Controls.Add(this.textServer);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.simpleButton2);
            this.Controls.Add(this.simpleButton1);
            this.Name = "ConnectionConfig";
            this.Size = new System.Drawing.Size(326, 335);
            ((System.ComponentModel.ISupportInitialize)(this.textServer.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textInstance.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox12)).EndInit();
            this.groupBox12.ResumeLayout(false);
            this.groupBox12.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textUSER.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Opens a workspace from the four fields against the default version. Success disables the
        /// button until a field changes. Failure shows a generic message, and the exception text is
        /// dropped.
        /// </summary>
        private void TestButton_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The four texts are read as typed, with no check, so an empty field is passed on
                // as an empty property value.
                string server = this.textServer.Text;
                string instance = this.textInstance.Text;
                string user = this.textUSER.Text;
                string password = this.textPassword.Text;
                pPropertySet = new PropertySetClass();
                pSDEFact = new SdeWorkspaceFactoryClass();
                pPropertySet.SetProperty("server", server);
                pPropertySet.SetProperty("Instance", instance);
                pPropertySet.SetProperty("user", user);
                pPropertySet.SetProperty("password", password);
                pPropertySet.SetProperty("version", "SDE.DEFAULT");
                // The second argument is a window handle, and 0 gives any connection prompt no
                // parent window.
                IWorkspace pWorkspace = pSDEFact.Open(pPropertySet, 0);
                // Disabling the button is the only sign of success; no message is shown. A null
                // workspace leaves the button enabled and shows nothing, because only an exception
                // reaches the catch below.
                if (pWorkspace != null)
                {
                    this.TestButton.Enabled = false;
                }
            }
            catch
            {
                XtraMessageBox.Show("连接失败!", "提示");
            }

        }

        /// <summary>
        /// Writes a connection file named after the server. All five properties, password included,
        /// are passed to it. The connection is not tested here.
        /// </summary>
        private void simpleButton1_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The server text goes straight into the file name, so an empty server gives
                // "Connection to .sde".
                string server = this.textServer.Text;
                string instance = this.textInstance.Text;
                string user = this.textUSER.Text;
                string password = this.textPassword.Text;
                pPropertySet = new PropertySetClass();
                pSDEFact = new SdeWorkspaceFactoryClass();
                pPropertySet.SetProperty("server", server);
                pPropertySet.SetProperty("Instance", instance);
                pPropertySet.SetProperty("user", user);
                pPropertySet.SetProperty("password", password);
                pPropertySet.SetProperty("version", "SDE.DEFAULT");
                // The file name depends only on the server. Different instances or users on the
                // same server therefore replace each other's file.
                string sPath = dirPath + "Connection to " + server + ".sde";
                if (System.IO.File.Exists(sPath))
                {
                    // An existing file of the same name is removed first so the new settings take
                    // its place.
                    System.IO.File.Delete(sPath);
                }
                // The returned workspace name is not kept; only the file on disk is the result.
                pSDEFact.Create(dirPath, "Connection to " + server + ".sde", pPropertySet, 0);
            }
            catch (System.Exception ex)
            {
                // Here the exception message is shown, unlike the test, so failures from the
                // delete or the create are reported with their own text.
                XtraMessageBox.Show(ex.Message,"提示");
            }
        }

        /// <summary>
        /// Any edit to a connection field re-enables testing after a successful test.
        /// </summary>
        private void textServer_TextChanged(object sender, System.EventArgs e)
        {
            this.TestButton.Enabled = true;
        }

        private void textInstance_TextChanged(object sender, System.EventArgs e)
        {
            // The same body is repeated for the instance, user and password boxes. Each one is
            // wired up in InitializeComponent.
            this.TestButton.Enabled = true;

        }

        private void textUSER_TextChanged(object sender, System.EventArgs e)
        {
            this.TestButton.Enabled = true;

        }

        private void textPassword_TextChanged(object sender, System.EventArgs e)
        {
            this.TestButton.Enabled = true;

        }

        /// <summary>
        /// The instance box also has a TextChanged handler, and that handler is the one that
        /// re-enables the test button.
        /// </summary>
        private void textInstance_EditValueChanged(object sender, EventArgs e)
        {
            ;
        }

        private void label3_Click(object sender, EventArgs e)
        {

        }

    }
}
