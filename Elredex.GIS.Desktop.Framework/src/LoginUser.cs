/*
 * Describes the logged-in user: credentials, a super-admin flag, and a FunctionCollection of
 * granted permissions that HasPermission searches by permission number. Logout clears
 * FrameworkContext only when this object is the context's current user.
 */
namespace Elredex.GIS.Desktop.Framework
{
    public class LoginUser
    {
        public string Username
        {
            get
            {
                return m_username;
            }
            set
            {
                m_username = value;
            }
        }
        public string Password
        {
            get
            {
                return m_password;
            }
            set
            {
                m_password = value;
            }
        }

        /// <summary>
        /// 是否是超级管理员
        /// </summary>
        public bool IsSuperAdmin
        {
            get
            {
                return m_isSuperAdmin;
            }
            set
            {
                m_isSuperAdmin = value;
            }
        }
        /// <summary>
        /// 权限功能集合
        /// </summary>
        public FunctionCollection PermissionFunctions
        {
            get
            {
                return m_permissionFunctions;
            }
            set
            {
                m_permissionFunctions = value;
            }
        }
        /// <summary>
        /// 是否具有权限
        /// </summary>
        /// <param name="permissionNumber"></param>
        /// <returns></returns>
        public bool HasPermission(string permissionNumber)
        {
            // A super admin passes every check without reading the collection. For anyone else the
            // whole permission tree, nested entries included, is searched, and a null or empty
            // number never matches.
            if (m_isSuperAdmin)
                return true;
            return m_permissionFunctions.FindByPermissionNumber(permissionNumber) != null;
        }
        /// <summary>
        /// 退出登陆
        /// </summary>
        public void Logout()
        {
            // This compares references, so logging out a user object that is not the current one
            // does nothing.
            if (FrameworkContext.Current.LoginUser == this)
                FrameworkContext.Current.Dispose();
        }

        private string m_username;
        private string m_password;
        private bool m_isSuperAdmin = false;
        private FunctionCollection m_permissionFunctions = new FunctionCollection();
    }
}
