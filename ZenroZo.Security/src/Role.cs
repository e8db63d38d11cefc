namespace ZenroZo.Security
{
    /// <summary>
    /// A row of SECURITY_ROLE (ROLE_ID, ROLE_NAME, ROLE_DESCRIPTION), as 012 ManageModul fills it.
    /// </summary>
    public class Role
    {
        public int RoleID;
        public string RoleName { get; set; }
        public string RoleDesc;
    }
}
