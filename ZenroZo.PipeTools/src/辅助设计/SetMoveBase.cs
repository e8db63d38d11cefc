/*
 * Builds in code a fixed-size modal dialog that asks for a server, instance, user name and
 * password. AddRow lays out four label and text box rows, and the constructor adds OK and Cancel
 * buttons. After an OK result the caller reads the four properties, which read the text boxes on
 * each call rather than holding copies.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace ZenroZo.PipeTools.辅助设计
{
    /// <summary>
    /// 数据迁移的目标 SDE 库：服务器、实例、用户和密码（SdeServer、SdeInstance、SdeUser、SdePwd），确定时返回 OK。
    /// </summary>
    public class SetMoveBase : XtraForm
    {
        private TextEdit textEdit_Server;
        private TextEdit textEdit_Instance;
        private TextEdit textEdit_User;
        private TextEdit textEdit_Pwd;

        public string SdeServer { get { return textEdit_Server.Text.Trim(); } }
        public string SdeInstance { get { return textEdit_Instance.Text.Trim(); } }
        public string SdeUser { get { return textEdit_User.Text.Trim(); } }
        /// <summary>
        /// Unlike the other three values, the password is not trimmed, so leading or trailing
        /// spaces stay part of it.
        /// </summary>
        public string SdePwd { get { return textEdit_Pwd.Text; } }

        public SetMoveBase()
        {
            textEdit_Server = AddRow("服务器", 0);
            textEdit_Instance = AddRow("实例", 1);
            textEdit_User = AddRow("用户名", 2);
            textEdit_Pwd = AddRow("密码", 3);
            textEdit_Pwd.Properties.PasswordChar = '*';
            SimpleButton ok = new SimpleButton();
            ok.Text = "确定(&O)";
            ok.Location = new System.Drawing.Point(30, 136);
            ok.Size = new System.Drawing.Size(75, 25);
            // OK has no DialogResult of its own, so a click closes the dialog only once ok_Click
            // sets one after its check.
            ok.Click += new EventHandler(ok_Click);
            SimpleButton cancel = new SimpleButton();
            cancel.Text = "取消(&C)";
            cancel.DialogResult = DialogResult.Cancel;
            cancel.Location = new System.Drawing.Point(125, 136);
            cancel.Size = new System.Drawing.Size(75, 25);
            this.Controls.Add(ok);
            this.Controls.Add(cancel);
            this.CancelButton = cancel;
            this.ClientSize = new System.Drawing.Size(230, 172);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "数据迁移目标库";
        }

        private TextEdit AddRow(string caption, int row)
        {
            LabelControl label = new LabelControl();
            label.Text = caption;
            // Rows are 30 pixels apart, and each label sits 3 pixels below its box so the text
            // lines up: row 2 puts the label at y 75 and the box at y 72.
            label.Location = new System.Drawing.Point(12, 15 + row * 30);
            TextEdit edit = new TextEdit();
            edit.Location = new System.Drawing.Point(70, 12 + row * 30);
            edit.Size = new System.Drawing.Size(145, 21);
            this.Controls.Add(label);
            this.Controls.Add(edit);
            return edit;
        }

        private void ok_Click(object sender, EventArgs e)
        {
            // Only server and user are required; an empty instance or password is accepted.
            if (SdeServer == "" || SdeUser == "")
            {
                XtraMessageBox.Show("服务器和用户名不能为空！", "提示");
                return;
            }
            // Setting DialogResult on a modal form closes it and returns OK to the caller.
            this.DialogResult = DialogResult.OK;
        }
    }
}
