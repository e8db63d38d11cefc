/*
 * Manages role membership. On load the roles are listed and the first is selected, which fires the
 * selection handler and fills the users through FillUsers. Adding opens FormUserList for the
 * picked role and adds each user it returns, and removing deletes the link for each selected user.
 * Both then call FillUsers, so the list is reread rather than patched. The rights button opens
 * FormRightList for the first selected user.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using ZenroZo.Security;

namespace AlsaRel
{
    /// <summary>
    /// 用户角色管理: the roles (SECURITY_ROLE) and the users in the role picked; users are added
    /// through FormUserList (those not yet in the role) and removed from it (SECURITY_USER_ROLE); the rights
    /// of the user picked are set in FormRightList.
    /// </summary>
    internal class FormUserRole : DevExpress.XtraEditors.XtraForm
    {
        private readonly User m_CurUser;
        internal readonly ListBox lstRoles = new ListBox();
        internal readonly ListView lstUsers = new ListView();
        private readonly Button btnAdd = new Button();
        private readonly Button btnRemove = new Button();
        private readonly Button btnRight = new Button();

        public FormUserRole(User user)
        {
            m_CurUser = user;
            Text = "用户角色管理";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(520, 330);
            lstRoles.SetBounds(10, 10, 150, 310);
            // Role objects are listed directly and shown by RoleName, so the handlers can cast
            // SelectedItem back to Role.
            lstRoles.DisplayMember = "RoleName";
            lstRoles.SelectedIndexChanged += lstRoles_SelectedIndexChanged;
            lstUsers.SetBounds(170, 10, 340, 275);
            lstUsers.View = View.Details;
            lstUsers.FullRowSelect = true;
            lstUsers.Columns.Add("编号", 50);
            lstUsers.Columns.Add("用户名", 120);
            lstUsers.Columns.Add("部门", 150);
            btnAdd.Text = "添加用户";
            btnAdd.SetBounds(330, 295, 85, 25);
            btnAdd.Click += btnAdd_Click;
            btnRemove.Text = "移除用户";
            btnRemove.SetBounds(425, 295, 85, 25);
            btnRemove.Click += btnRemove_Click;
            btnRight.Text = "用户权限";
            btnRight.SetBounds(235, 295, 85, 25);
            btnRight.Click += btnRight_Click;
            Controls.AddRange(new Control[] { lstRoles, lstUsers, btnAdd, btnRemove, btnRight });
            Load += FormUserRole_Load;
        }

        private void FormUserRole_Load(object sender, EventArgs e)
        {
            lstRoles.Items.Clear();
            foreach (Role role in ManageModul.GetAllRoleList()) lstRoles.Items.Add(role);
            // Setting SelectedIndex raises SelectedIndexChanged, so the first role's users load
            // without a separate call.
            if (lstRoles.Items.Count > 0) lstRoles.SelectedIndex = 0;
        }

        private void lstRoles_SelectedIndexChanged(object sender, EventArgs e)
        {
            FillUsers();
        }

        private void FillUsers()
        {
            lstUsers.Items.Clear();
            Role role = lstRoles.SelectedItem as Role;
            // With no role picked, the user list stays empty after the Clear above.
            if (role == null) return;
            foreach (User user in ManageModul.GetUsersByRole(role.RoleID, true))
            {
                ListViewItem item = new ListViewItem(user.UserID.ToString());
                item.SubItems.Add(user.UserName);
                item.SubItems.Add(user.UserDepartment);
                // The User is kept in Tag so that removal and the rights dialog can get it back
                // from the selected item.
                item.Tag = user;
                lstUsers.Items.Add(item);
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            Role role = lstRoles.SelectedItem as Role;
            if (role == null) return;
            FormUserList frm = new FormUserList(role);
            // Nothing is added when the dialog is cancelled or returns no list.
            if (frm.ShowDialog() == DialogResult.OK && frm.SelectUserList != null)
                AddUsers(role, frm.SelectUserList);
        }

        private void AddUsers(Role role, ArrayList users)
        {
            // Each user is added with its own call, and the list is refilled once at the end.
            foreach (User user in users) ManageModul.AddUserToRole(user.UserID, role.RoleID);
            FillUsers();
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            Role role = lstRoles.SelectedItem as Role;
            if (role == null) return;
            foreach (ListViewItem item in lstUsers.SelectedItems)
                ManageModul.RemoveUserFromRole(((User)item.Tag).UserID, role.RoleID);
            FillUsers();
        }

        private void btnRight_Click(object sender, EventArgs e)
        {
            // With several users selected, only the first one's rights are opened.
            if (lstUsers.SelectedItems.Count == 0) return;
            new FormRightList((User)lstUsers.SelectedItems[0].Tag).ShowDialog();
        }
    }
}
