/*
 * Changes a user's password. The dialog checks the old password against the User object in memory
 * and checks that both new entries match. It then writes the new password and a modified time to
 * SECURITY_USER with a parameterised Oracle update on the shared DbUtil connection. Only when the
 * update reports a changed row is the in-memory UserPWD replaced and the dialog closed with OK.
 */
using System;
using System.Windows.Forms;
using ZenroZo.Security;
using ZenroZo.Utility;
using AlsaRel.PublicModul;

namespace AlsaRel
{
    /// <summary>
    /// 用户管理: opened by Manger.ChangeUserPWD for the user logged in in ShowModul.ChPWD mode, where
    /// it changes that user's password in SECURITY_USER.
    /// </summary>
    internal class FormUserManage : DevExpress.XtraEditors.XtraForm
    {
        private readonly User m_CurUser;
        private readonly User m_EditUser;
        private readonly ShowModul m_Modul;
        internal readonly TextBox txtOldPWD = new TextBox();
        internal readonly TextBox txtNewPWD = new TextBox();
        internal readonly TextBox txtConfirmPWD = new TextBox();
        private readonly Button btnOK = new Button();
        private readonly Button btnCancel = new Button();

        /// <param name="curUser">the user logged in</param>
        /// <param name="editUser">the user to manage; null for the user logged in</param>
        public FormUserManage(User curUser, User editUser, ShowModul modul)
        {
            m_CurUser = curUser;
            // With no edit user the logged-in user is edited; in both cases the checks and the
            // update work on m_EditUser.
            m_EditUser = editUser ?? curUser;
            m_Modul = modul;
            Text = "修改密码";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(260, 130);
            string[] labels = { "原密码:", "新密码:", "确认密码:" };
            TextBox[] boxes = { txtOldPWD, txtNewPWD, txtConfirmPWD };
            // Labels and boxes are paired by index and stacked 28 pixels apart, so the third label
            // sits at 13 + 2 × 28 = 69.
            for (int i = 0; i < 3; i++)
            {
                Controls.Add(new Label { Text = labels[i], Location = new System.Drawing.Point(10, 13 + i * 28), AutoSize = true });
                boxes[i].PasswordChar = '*';
                boxes[i].SetBounds(80, 10 + i * 28, 165, 21);
                Controls.Add(boxes[i]);
            }
            btnOK.Text = "确定";
            btnOK.SetBounds(90, 98, 70, 24);
            btnOK.Click += btnOK_Click;
            btnCancel.Text = "取消";
            btnCancel.SetBounds(175, 98, 70, 24);
            // Only Cancel closes through DialogResult. btnOK has none, so Enter runs btnOK_Click,
            // and the form closes only when that code sets the result.
            btnCancel.DialogResult = DialogResult.Cancel;
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Only ChPWD mode does anything here; in any other mode OK is inert.
            if (m_Modul != ShowModul.ChPWD) return;
            // A null stored password counts as empty, so a user without one passes this check with
            // an empty box.
            if (txtOldPWD.Text != (m_EditUser.UserPWD ?? ""))
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("原密码不正确！", "提示");
                return;
            }
            if (txtNewPWD.Text != txtConfirmPWD.Text)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("两次输入的新密码不一致！", "提示");
                return;
            }
            System.Data.OracleClient.OracleCommand cmd = new System.Data.OracleClient.OracleCommand(
                "update SECURITY_USER set USER_PWD = :pwd, USER_MODIFYTIME = :mtime where USER_ID = :id", DbUtil.GetInstance.Connection);
            cmd.Parameters.Add(new System.Data.OracleClient.OracleParameter("pwd", txtNewPWD.Text));
            cmd.Parameters.Add(new System.Data.OracleClient.OracleParameter("mtime", ManageModul.GetSysCurrTime()));
            cmd.Parameters.Add(new System.Data.OracleClient.OracleParameter("id", m_EditUser.UserID));
            // When no row has that USER_ID the count is 0; nothing is shown, UserPWD keeps its
            // value and the dialog stays open.
            if (cmd.ExecuteNonQuery() > 0)
            {
                m_EditUser.UserPWD = txtNewPWD.Text;
                DevExpress.XtraEditors.XtraMessageBox.Show("密码修改成功！", "提示");
                DialogResult = DialogResult.OK;
            }
        }
    }
}
