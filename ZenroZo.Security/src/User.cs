namespace ZenroZo.Security
{
    /// <summary>
    /// A row of SECURITY_USER (USER_ID, USER_NAME, USER_PWD, USER_CREATETIME, USER_LASTLOGINTIME,
    /// USER_MODIFYTIME, USER_DEPARTMENT, USER_DESCRIPTION, USER_ENABLEFLAG), as 012 ManageModul
    /// fills it; Global.CurUser holds the user logged in.
    /// </summary>
    public class User
    {
        public int UserID;
        public string UserName;
        public string UserPWD;
        public string UserCreateTime;
        public string UserLastLoginTime;
        public string UserModifyTime;
        public string UserDepartment;
        public string UserDescription;
        public int UserEnableFlag;
    }
}
