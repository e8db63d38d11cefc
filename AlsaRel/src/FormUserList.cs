/*
 * Lists the users of a given role, or every user when no role is given, in a checkable list view.
 * It returns the checked users to the caller through `SelectUserList`. The list is filled on load,
 * and each row stores its `User` object in `Tag`. On confirm, the checked rows are gathered and
 * the dialog result is set to OK.
 */
using System;
using System.Windows.Forms;
using System.Collections;

using ZenroZo.Security;

using ZenroZo.Utility;


namespace AlsaRel
{
    internal partial class FormUserList : DevExpress.XtraEditors.XtraForm
    {
        public FormUserList(Role role)
        {
            InitializeComponent();
            m_Role = role;
        }

        /// <summary>
        /// Set on confirm to the `User` objects of the checked rows. If nothing is checked, it
        /// keeps its earlier value, which starts as null.
        /// </summary>
        public ArrayList SelectUserList = null;

        private Role m_Role = null;
        private void FillUserList()
        {
            ArrayList UserList = null;
            UserlistView.Items.Clear();

            // A null role means the list shows all users instead of the members of one role.
            if (m_Role != null)
                UserList = ManageModul.GetUsersByRole(m_Role.RoleID, false);
            else
                UserList = ManageModul.GetAllUserList();

            if (UserList != null)
            {
                ListViewItem newItem;
                foreach (User user in UserList)
                {
                    newItem = new ListViewItem(user.UserID.ToString());
                    newItem.SubItems.Add(user.UserName);
                    newItem.SubItems.Add(user.UserDepartment);
                    newItem.SubItems.Add(user.UserLastLoginTime);
                    newItem.SubItems.Add(user.UserCreateTime);
                    // Status text is added only when the flag is 1 (启用) or 0 (禁用).
                    if (user.UserEnableFlag == 1) newItem.SubItems.Add("启用");
                    if (user.UserEnableFlag == 0) newItem.SubItems.Add("禁用");
                    newItem.SubItems.Add(user.UserDescription);
                    // `Tag` keeps the whole `User` object so that `GetSelectedUsers` can return it
                    // without another lookup.
                    newItem.Tag = user;
                    UserlistView.Items.Add(newItem);
                }
            }
        }

        private void FormUserList_Load(object sender, EventArgs e)
        {
            FillUserList();
        }

        private void simpleButton1_Click(object sender, EventArgs e)
        {
            GetSelectedUsers();

            // Both buttons are set to Cancel in the designer, so OK has to be set here for the
            // caller to tell a confirm from a cancel.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private void GetSelectedUsers()
        {
            if (UserlistView.CheckedItems.Count > 0)
            {
                SelectUserList = new ArrayList();

                for (int i = 0; i < UserlistView.CheckedItems.Count; i++)
                {
                    ListViewItem item = UserlistView.CheckedItems[i];
                    // Only rows whose `Tag` holds a `User` are returned.
                    if (item.Tag is User)
                    {
                        SelectUserList.Add(item.Tag as User);
                    }
                }
            }
        }

        private void simpleButton2_Click(object sender, EventArgs e)
        {
            this.Close();
        }


    }
}
