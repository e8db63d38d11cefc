///信息管理者子系统专门用于进行权限控制

using System;
using System.Collections;
using System.Data;
using System.Linq;
using ZenroZo.Utility;
using ZenroZo.Security;
using ZenroZo.FrameWork;
using System.Drawing;
using DevExpress.XtraEditors;
using DevExpress.Utils;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.IO;
using System.Runtime.Serialization.Json;
using System.Xml.Linq;
namespace AlsaRel
{
    /// <summary>
    /// Static data-access helpers for the permission system. They build SQL text by concatenation,
    /// run it through DbUtil.GetInstance, and turn rows of the user, role, right, link,
    /// region-point and log tables into Role, User and Right objects, lists of id strings or raw
    /// tables. Queries on SECURITY_RIGHT are mostly scoped to Global.PipeDataBaseId, while
    /// link-table queries are not. Grant methods call their matching existence check first, and
    /// region-right deletion clears dependent rows before the right itself. GetRightsByType(string)
    /// feeds the recursive getNode, and the web methods call checkuser, then getUserRight, against
    /// addresses read from system settings.
    /// </summary>
    public class ManageModul
    {
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSql(string value)
        {
            // Doubles each single quote so a string value stays inside the quotes it is placed
            // between in the SQL text, e.g. a'b becomes a''b. Null is returned as null, which
            // string concatenation then writes as empty text. Only the string parameters in this
            // class pass through here; integer parameters are concatenated directly.
            return value == null ? null : value.Replace("'", "''");
        }

        #region 角色用户权限管理
        /// <summary>
        /// 外管专业函数 注意此方法需要由外界开启工作空间编辑
        /// </summary>
        /// <param name="userid"> 用户编号</param>
        /// <param name="bInclude"> 是否包含该用户</param>
        /// <returns></returns>
        public static ArrayList GetRolesByUser(int userid, Boolean bInclude)
        {

            // bInclude selects an IN or a NOT IN subquery over the user's role links, so the two
            // calls split all roles into the user's roles and the rest, each ordered by ROLE_ID.
            string strSql = "";
            ArrayList Roles = new ArrayList();

            //外管专业
            if( bInclude )
                strSql = " select * from  SECURITY_ROLE where ROLE_ID in"
                       + " ( select role_id from SECURITY_USER_ROLE where user_id =  " + userid + ")"
                       + " order by ROLE_ID";
            else
                strSql = " select * from  SECURITY_ROLE where ROLE_ID not in"
                       + " ( select role_id from SECURITY_USER_ROLE where user_id =  " + userid + ")"
                       + " order by ROLE_ID";
            DataTable tabRole = DbUtil.GetInstance.GetDBTable(strSql);
            // A query with no rows yields an empty ArrayList rather than null, so callers can
            // iterate the result without a null check.
            if (tabRole.Rows.Count > 0)
            {
                foreach (DataRow re in tabRole.Rows)
                {
                    Role role = new Role();
                    // Because the query uses select *, each column is looked up before it is read.
                    // A missing column, or a DBNull ROLE_ID, leaves the Role's default value. Name
                    // and description are read with ToString, so DBNull becomes an empty string.
                    if (tabRole.Columns.IndexOf("ROLE_ID") >= 0)
                    {
                        if (re["ROLE_ID"] != DBNull.Value)
                            role.RoleID = System.Convert.ToInt32(re["ROLE_ID"]);
                    }
                    if (tabRole.Columns.IndexOf("ROLE_NAME") >= 0)
                        role.RoleName = re["ROLE_NAME"].ToString();
                    if (tabRole.Columns.IndexOf("ROLE_DESCRIPTION") >= 0)
                        role.RoleDesc = re["ROLE_DESCRIPTION"].ToString();
                    Roles.Add(role);
                }
            }
            return Roles;
        }

        /// <summary>
        /// True as soon as any link row matches; duplicate link rows still give true.
        /// </summary>
        public static bool IsUserInRole(int UserID, int RoleID)
        {
            string strSql = " select * from  SECURITY_USER_ROLE where USER_ID = " + UserID + " and ROLE_ID = "
                            + RoleID;
            DataTable tabRole = DbUtil.GetInstance.GetDBTable(strSql);
            if (tabRole.Rows.Count > 0)
                return true;
            return false;
        }

        /// <summary>
        /// 增加用户到角色 注意此方法需要由外界开启工作空间编辑
        /// </summary>
        /// <param name="UserID"></param>
        /// <param name="RoleID"></param>
        /// <returns></returns>
        public static bool AddUserToRole(int UserID, int RoleID)
        {
            // The membership check runs first, so a second call for the same pair inserts nothing.
            // False therefore means either that the link already existed or that the insert
            // affected no row, and the return value does not tell these apart.
            if (!IsUserInRole(UserID, RoleID))
            {
                string strSql = " insert into SECURITY_USER_ROLE (USER_ID,ROLE_ID) values (";
                strSql += UserID + "," + RoleID + ")";
                //外管专业
                if (DbUtil.GetInstance.ExecuteSql(strSql) > 0)
                    return true;
            }
            return false;
        }
        /// <summary>
        /// 删除角色的所有用户 注意此方法需要由外界开启工作空间编辑
        /// </summary>
        /// <param name="roleID"></param>
        /// <returns></returns>
        public static bool RemoveUsersInRole(int roleID)
        {
            // Returns false whenever no link rows matched, so a role that had no users also
            // reports false.
            string strSql = "delete from SECURITY_USER_ROLE where ROLE_ID = " + roleID;
            //外管专业
            if (DbUtil.GetInstance.ExecuteSql(strSql) > 0)
                return true;
            return false;
        }
        /// <summary>
        /// 从用户角色中删除用户 注意此方法需要由外界开启工作空间编辑
        /// </summary>
        /// <param name="userID"></param>
        /// <returns></returns>
        public static bool RemoveUserFromRoles(int userID)
        {
            // Clears every role link of the user; the role rows themselves are untouched. False
            // also results when the user had no links.
            string strSql = "delete from SECURITY_USER_ROLE where USER_ID = " + userID;
            //外管专业
            if (DbUtil.GetInstance.ExecuteSql(strSql) > 0)
                return true;
            return false;
        }
        /// <summary>
        /// 将指定用户从指定角色中删除 注意此方法需要由外界开启工作空间编辑
        /// </summary>
        /// <param name="userID"></param>
        /// <param name="RoleID"></param>
        /// <returns></returns>
        public static bool RemoveUserFromRole(int userID, int RoleID)
        {
            // Removes only this one user-role pair; false when that pair did not exist.
            string strSql = "delete from SECURITY_USER_ROLE where USER_ID = " + userID + " and ROLE_ID = " + RoleID;
            //外管专业
            if (DbUtil.GetInstance.ExecuteSql(strSql) > 0)
                return true;
            return false;
        }
        /// <summary>
        /// 外管专业函数 注意此方法需要由外界开启工作空间编辑
        /// </summary>
        /// <param name="RoleID"></param>
        /// <returns></returns>
        public static ArrayList GetUsersByRole(int RoleID,bool bInclude)
        {
            // Mirror of GetRolesByUser from the other side of the link table: bInclude picks the
            // members of the role or all other users, ordered by USER_ID.
            string strSql = "";
            ArrayList _Users = new ArrayList();

            //外管专业
            if( bInclude )
                strSql = " select * from SECURITY_USER where  USER_ID in"
                        + " ( select user_id from SECURITY_USER_ROLE where role_id = " + RoleID + ")"
                        + " order by USER_ID";
            else
                strSql = " select * from SECURITY_USER where  USER_ID not in"
                        + " ( select user_id from SECURITY_USER_ROLE where role_id = " + RoleID + ")"
                        + " order by USER_ID";
            DataTable tabUser = DbUtil.GetInstance.GetDBTable(strSql);
            if (tabUser.Rows.Count > 0)
            {
                foreach (DataRow dr in tabUser.Rows)
                {
                    // Fields are copied column by column under the same presence guard. The time
                    // columns are kept as their ToString text, not parsed as dates, so their
                    // format follows how the stored value converts to a string.
                    ZenroZo.Security.User user = new ZenroZo.Security.User();
                    if (tabUser.Columns.IndexOf("USER_ID") >= 0)
                    {
                        if (dr["USER_ID"] != DBNull.Value)
                            user.UserID = System.Convert.ToInt32(dr["USER_ID"]);
                    }
                    if (tabUser.Columns.IndexOf("USER_NAME") >= 0)
                        user.UserName = dr["USER_NAME"].ToString();
                    if (tabUser.Columns.IndexOf("USER_PWD") >= 0)
                        user.UserPWD = dr["USER_PWD"].ToString();
                    if (tabUser.Columns.IndexOf("USER_CREATETIME") >= 0)
                        user.UserCreateTime = dr["USER_CREATETIME"].ToString();
                    if (tabUser.Columns.IndexOf("USER_LASTLOGINTIME") >= 0)
                        user.UserLastLoginTime = dr["USER_LASTLOGINTIME"].ToString();
                    if (tabUser.Columns.IndexOf("USER_MODIFYTIME") >= 0)
                        user.UserModifyTime = dr["USER_MODIFYTIME"].ToString();
                    if (tabUser.Columns.IndexOf("USER_DEPARTMENT") >= 0)
                        user.UserDepartment = dr["USER_DEPARTMENT"].ToString();
                    if (tabUser.Columns.IndexOf("USER_DESCRIPTION") >= 0)
                        user.UserDescription = dr["USER_DESCRIPTION"].ToString();
                    if (tabUser.Columns.IndexOf("USER_ENABLEFLAG") >= 0)
                        user.UserEnableFlag = System.Convert.ToInt32(dr["USER_ENABLEFLAG"]);
                    _Users.Add(user);
                }
            }
            return _Users;
        }

        /// <summary>
        /// Overload without bInclude: returns the raw SECURITY_USER_ROLE rows for the role, one row
        /// per link, with no mapping to User objects.
        /// </summary>
        public static DataTable GetUsersByRole(int RoleID)
        {
            string strsql = " select * from SECURITY_USER_ROLE where role_id = " + RoleID;
            DataTable tab = DbUtil.GetInstance.GetDBTable(strsql);
            return tab;
        }
        /// <summary>
        /// 外管专业函数 注意此方法需要由外界开启工作空间编辑
        /// </summary>
        /// <param name="userid"></param>
        /// <returns></returns>
        public static ArrayList GetRightsByUser(int userid, bool bIncluded)
        {
            // Works on direct user-right links only, not on rights reached through roles. Both
            // branches keep only rights with ENABLE_FLAG = 1 in the current Global.PipeDataBaseId,
            // so bIncluded splits that filtered set into granted and not granted; disabled rights
            // appear in neither list.
            string strSql = "";
            ArrayList alRight = new ArrayList();
            //外管专业
            if (bIncluded)
            {
                strSql = "select * from SECURITY_RIGHT where RIGHT_ID in (" +
                    " select RIGHT_ID from SECURITY_USER_RIGHT where USER_ID = " + userid +
                    ") and ENABLE_FLAG = 1 and databaseid='"+Global.PipeDataBaseId+"' order by RIGHT_ID ";
            }
            else
            {
                strSql = "select * from SECURITY_RIGHT where RIGHT_ID not in (" +
                    " select RIGHT_ID from SECURITY_USER_RIGHT where USER_ID = " + userid +
                    ") and ENABLE_FLAG = 1   and databaseid='" + Global.PipeDataBaseId + "' order by RIGHT_ID ";
            }
            DataTable tabright = DbUtil.GetInstance.GetDBTable(strSql);
            if (tabright.Rows.Count > 0)
            {
                foreach (DataRow re in tabright.Rows)
                {
                    // Right fields are filled with the same guarded pattern as roles: integer
                    // columns only when the column is present and not DBNull, text columns through
                    // ToString.
                    Right right = new Right();
                    if (tabright.Columns.IndexOf("RIGHT_ID") >= 0)
                    {
                        if (re["RIGHT_ID"] != DBNull.Value)
                            right.RightID = System.Convert.ToInt32(re["RIGHT_ID"]);
                    }
                    if (tabright.Columns.IndexOf("RIGHT_NAME") >= 0)
                        right.RightName = re["RIGHT_NAME"].ToString();
                    if (tabright.Columns.IndexOf("RIGHT_DESCRIPTION") >= 0)
                        right.RightDesc = re["RIGHT_DESCRIPTION"].ToString();
                    if (tabright.Columns.IndexOf("LINKOBJECT") >= 0)
                        right.LinkObject = re["LINKOBJECT"].ToString();
                    if (tabright.Columns.IndexOf("RIGHT_TYPE") >= 0)
                    {
                        if (re["RIGHT_TYPE"] != DBNull.Value)
                            right.RightType = System.Convert.ToInt32(re["RIGHT_TYPE"]);
                    }
                    if (tabright.Columns.IndexOf("ENABLE_FLAG") >= 0)
                    {
                        if (re["ENABLE_FLAG"] != DBNull.Value)
                            right.RightEnableFlag = System.Convert.ToInt32(re["ENABLE_FLAG"]);
                    }
                    alRight.Add(right);
                }
            }
            return alRight;
        }
        /// <summary>
        /// 判断指定用户是否有特定的某条权限
        /// </summary>
        /// <param name="userId">用户ID</param>
        /// <param name="rightID">权限ID</param>
        public static Boolean IsUserHasTheRight(int userId, int rightID)
        {
            // Checks only the link table, so the right's enable flag, the link's own ENABLE_FLAG
            // and the database id play no part in the answer.
            string strSql = " select * from SECURITY_USER_RIGHT where USER_ID = " + userId + "  and  RIGHT_ID = " + rightID;
            DataTable tabRight = DbUtil.GetInstance.GetDBTable(strSql);
            if (tabRight.Rows.Count > 0)
                return true;
            return false;
        }
        /// <summary>
        /// 外管专业函数 注意此方法需要由外界开启工作空间编辑
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="rightID"></param>
        /// <param name="enableflag"></param>
        /// <returns></returns>
        public static bool GiveRithtToUser(int userId, int rightID, bool enableflag)
        {
            // The existence check comes first, so a link that is already present is left as it is
            // even if its stored flag differs from enableflag; the call then returns false.
            if (!IsUserHasTheRight(userId, rightID))
            {
                // The bool is stored as 1 or 0 in the link's ENABLE_FLAG column.
                int intenableflag = 1;
                if (!enableflag) intenableflag = 0;
                string strSql = " insert into SECURITY_USER_RIGHT (USER_ID,RIGHT_ID,ENABLE_FLAG) values (";
                strSql += userId + ",";
                strSql += rightID + ",";
                strSql += intenableflag + ")";
                //外管专业
                if (DbUtil.GetInstance.ExecuteSql(strSql) > 0)
                    return true;
            }
            return false;
        }
        /// <summary>
        /// 外管专业函数 注意此方法需要由外界开启工作空间编辑
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="rightID"></param>
        /// <returns></returns>
        public static bool RemoveRigthFromUser(int userId, int rightID)
        {
            
            // Deletes the single user-right pair; false when it was absent.
            string strSql = " delete from SECURITY_USER_RIGHT where USER_ID = " + userId + " and RIGHT_ID = " + rightID;
            //外管专业
            if (DbUtil.GetInstance.ExecuteSql(strSql) > 0)
                return true;
            return false;
        }
        /// <summary>
        /// 外管专业函数 注意此方法需要由外界开启工作空间编辑
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public static bool RemoveUserRights(int userId)
        {
            // Removes every direct right of the user; rights the user gets through roles are
            // untouched.
            string strSql = "delete from SECURITY_USER_RIGHT where USER_ID = " + userId;
            //外管专业
            if (DbUtil.GetInstance.ExecuteSql(strSql) > 0)
                return true;
            return false;
        }
        /// <summary>
        /// 外管专业函数 注意此方法需要由外界开启工作空间编辑
        /// </summary>
        /// <param name="rightID"></param>
        /// <returns></returns>
        public static bool RemoveUsesRight(int rightID)
        {

            // Detaches the right from all users at once; false if no user held it directly.
            string strSql = "delete from SECURITY_USER_RIGHT where RIGHT_ID = " + rightID;
            //外管专业
            if (DbUtil.GetInstance.ExecuteSql(strSql) > 0)
                return true;
            return false;
        }
        /// <summary>
        /// 获取用户的权限，按权限类型
        /// </summary>
        /// <param name="userID"></param>
        /// <param name="righttype"></param>
        /// <returns></returns>
        public static ArrayList GetUserRigthByType(int userID, int righttype)
        {
            ArrayList alRight = new ArrayList();

            // Joins the link table to SECURITY_RIGHT on RIGHT_ID and filters on right type, user
            // and database id. Unlike GetRightsByUser it has no ENABLE_FLAG condition, so disabled
            // rights of that type are returned too.
            string strSql = " select * from SECURITY_USER_RIGHT,SECURITY_RIGHT where SECURITY_RIGHT.RIGHT_TYPE  = " + righttype +
                            " and SECURITY_USER_RIGHT.USER_ID = " + userID + "  and SECURITY_USER_RIGHT.RIGHT_ID = SECURITY_RIGHT.RIGHT_ID and databaseid='" + Global.PipeDataBaseId + "'";
            DataTable tabright = DbUtil.GetInstance.GetDBTable(strSql);
            if (tabright.Rows.Count > 0)
            {
                foreach (DataRow re in tabright.Rows)
                {
                    Right right = new Right();
                    if (tabright.Columns.IndexOf("RIGHT_ID") >= 0)
                    {
                        if (re["RIGHT_ID"] != DBNull.Value)
                            right.RightID = System.Convert.ToInt32(re["RIGHT_ID"]);
                    }
                    if (tabright.Columns.IndexOf("RIGHT_NAME") >= 0)
                        right.RightName = re["RIGHT_NAME"].ToString();
                    if (tabright.Columns.IndexOf("RIGHT_DESCRIPTION") >= 0)
                        right.RightDesc = re["RIGHT_DESCRIPTION"].ToString();
                    if (tabright.Columns.IndexOf("LINKOBJECT") >= 0)
                        right.LinkObject = re["LINKOBJECT"].ToString();
                    if (tabright.Columns.IndexOf("RIGHT_TYPE") >= 0)
                    {
                        if (re["RIGHT_TYPE"] != DBNull.Value)
                            right.RightType = System.Convert.ToInt32(re["RIGHT_TYPE"]);
                    }
                    if (tabright.Columns.IndexOf("ENABLE_FLAG") >= 0)
                    {
                        if (re["ENABLE_FLAG"] != DBNull.Value)
                            right.RightEnableFlag = System.Convert.ToInt32(re["ENABLE_FLAG"]);
                    }
                    alRight.Add(right);
                }
            }
            
            return alRight;
        }
        
        /// <summary>
        /// 判断是否都没有
        /// </summary>
        /// <param name="userID"></param>
        /// <returns></returns>
        public static bool IsHaveMaxRight(int userID)
        {
            // Returns true exactly when the user has no direct user-right rows, or when the query
            // gives null; any direct right gives false. Rights that come through roles are not
            // looked at.
            string strSql = "select * from SECURITY_USER_RIGHT where user_id=" + userID;
            DataTable dtUserRight = DbUtil.GetInstance.GetDBTable(strSql);
            if (dtUserRight != null && dtUserRight.Rows.Count > 0)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 根据userid获取权限
        /// </summary>
        /// <param name="userid"></param>
        /// <returns></returns>
        public static List<string> GetRightsByUserId(int userid)
        {
            // Merges role-based and direct rights into one list of id strings. The role query uses
            // distinct, and direct ids are added only when not already present, so each id appears
            // once, with role rights first. Example: roles give 3 and 5, direct rights are 5 and
            // 7, and the result is 3, 5, 7. Neither query filters on enable flag or database id.
            List<string> _RightList = new List<string>();
            string strRoleRightSql = "select distinct right_id from security_role_right where ROLE_ID in" +
                "(select ROLE_ID from security_user_role where user_id=" + userid + ")";
            DataTable dtRoleRight = DbUtil.GetInstance.GetDBTable(strRoleRightSql);
            foreach (DataRow dr in dtRoleRight.Rows)
            {
                _RightList.Add(dr[0].ToString());
            }
            string strUserRightSql = "select right_id from security_user_right where user_id='" + userid + "'";
            DataTable dtUserRight = DbUtil.GetInstance.GetDBTable(strUserRightSql);
            foreach (DataRow dr in dtUserRight.Rows)
            {
                if (!_RightList.Contains(dr[0].ToString()))
                {
                    _RightList.Add(dr[0].ToString());
                }
            }
            return _RightList;
        }
        #endregion

        #region 角色权限设置
        /// <summary>
        /// 外管专业函数 注意此方法需要由外界开启工作空间编辑
        /// </summary>
        /// <param name="roleid"></param>
        /// <param name="bIncluded"></param>
        /// <returns></returns>
        public static ArrayList GetRightsByRole(int roleid, Boolean bIncluded)
        {
            // Role counterpart of GetRightsByUser: within the enabled rights of the current
            // database, bIncluded returns those linked to the role, otherwise those not linked.
            string strSql = "";
            ArrayList alRight = new ArrayList();
            if (bIncluded)
            {
                //外管专业
                strSql = "select * from SECURITY_RIGHT where RIGHT_ID in (select RIGHT_ID from SECURITY_ROLE_RIGHT where " +
                    "ROLE_ID = " + roleid + ")  and ENABLE_FLAG = 1  and databaseid='" + Global.PipeDataBaseId + "' order by RIGHT_ID";
            }
            else
            {
                //外管专业
                strSql = "select * from SECURITY_RIGHT where RIGHT_ID not in (select RIGHT_ID from SECURITY_ROLE_RIGHT where " +
                    "ROLE_ID = " + roleid + ") and ENABLE_FLAG = 1  and databaseid='" + Global.PipeDataBaseId + "' order by RIGHT_ID";
            }
            DataTable tabright = DbUtil.GetInstance.GetDBTable(strSql);
            if (tabright.Rows.Count > 0)
            {
                foreach (DataRow re in tabright.Rows)
                {
                    Right right = new Right();
                    if (tabright.Columns.IndexOf("RIGHT_ID") >= 0)
                    {
                        if (re["RIGHT_ID"] != DBNull.Value)
                            right.RightID = System.Convert.ToInt32(re["RIGHT_ID"]);
                    }
                    if (tabright.Columns.IndexOf("RIGHT_NAME") >= 0)
                        right.RightName = re["RIGHT_NAME"].ToString();
                    if (tabright.Columns.IndexOf("RIGHT_DESCRIPTION") >= 0)
                        right.RightDesc = re["RIGHT_DESCRIPTION"].ToString();
                    if (tabright.Columns.IndexOf("LINKOBJECT") >= 0)
                        right.LinkObject = re["LINKOBJECT"].ToString();
                    if (tabright.Columns.IndexOf("RIGHT_TYPE") >= 0)
                    {
                        if (re["RIGHT_TYPE"] != DBNull.Value)
                            right.RightType = System.Convert.ToInt32(re["RIGHT_TYPE"]);
                    }
                    if (tabright.Columns.IndexOf("ENABLE_FLAG") >= 0)
                    {
                        if (re["ENABLE_FLAG"] != DBNull.Value)
                            right.RightEnableFlag = System.Convert.ToInt32(re["ENABLE_FLAG"]);
                    }
                    alRight.Add(right);
                }
            }
            return alRight;
        }
        /// <summary>
        /// 按类型取角色的权限
        /// </summary>
        /// <param name="roleid"></param>
        /// <param name="righttype"></param>
        /// <returns></returns>
        public static ArrayList GetRightsByRole(int roleid, int righttype)
        {

            string strSql = "";
            ArrayList alRight = new ArrayList();

            // Same as the included branch of the bool overload, but also narrowed to one
            // RIGHT_TYPE; only enabled rights of the current database come back, ordered by
            // RIGHT_ID.
            strSql = "select * from SECURITY_RIGHT where RIGHT_ID in (select RIGHT_ID from SECURITY_ROLE_RIGHT where " +
                "ROLE_ID = " + roleid + ") and ENABLE_FLAG = 1 and RIGHT_TYPE  = " + righttype + " and databaseid='" + Global.PipeDataBaseId + "' order by RIGHT_ID ";

            DataTable tabright = DbUtil.GetInstance.GetDBTable(strSql);
            if (tabright.Rows.Count > 0)
            {
                foreach (DataRow re in tabright.Rows)
                {
                    Right right = new Right();
                    if (tabright.Columns.IndexOf("RIGHT_ID") >= 0)
                    {
                        if (re["RIGHT_ID"] != DBNull.Value)
                            right.RightID = System.Convert.ToInt32(re["RIGHT_ID"]);
                    }
                    if (tabright.Columns.IndexOf("RIGHT_NAME") >= 0)
                        right.RightName = re["RIGHT_NAME"].ToString();
                    if (tabright.Columns.IndexOf("RIGHT_DESCRIPTION") >= 0)
                        right.RightDesc = re["RIGHT_DESCRIPTION"].ToString();
                    if (tabright.Columns.IndexOf("LINKOBJECT") >= 0)
                        right.LinkObject = re["LINKOBJECT"].ToString();
                    if (tabright.Columns.IndexOf("RIGHT_TYPE") >= 0)
                    {
                        if (re["RIGHT_TYPE"] != DBNull.Value)
                            right.RightType = System.Convert.ToInt32(re["RIGHT_TYPE"]);
                    }
                    if (tabright.Columns.IndexOf("ENABLE_FLAG") >= 0)
                    {
                        if (re["ENABLE_FLAG"] != DBNull.Value)
                            right.RightEnableFlag = System.Convert.ToInt32(re["ENABLE_FLAG"]);
                    }
                    alRight.Add(right);
                }
            }            

            return alRight;
        }
        /// <summary>
        /// 根据角色ID获取全部权限
        /// </summary>
        /// <param name="roleid"></param>
        /// <returns></returns>
        public static List<string> GetRightsByRole(int roleid)
        {
            // Returns the role's right ids as strings straight from the link table, with no enable
            // or database filter; the list is empty when the role has none.
            List<string> list = new List<string>();

            string strsql = "select right_id from security_role_right where role_id='" + roleid + "'";
            DataTable dt = DbUtil.GetInstance.GetDBTable(strsql);
            if (dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    list.Add(dr[0].ToString());
                }
            }
            return list;
        }
        /// <summary>
        /// 判断指定角色是否有特定的某条权限
        /// </summary>
        /// <param name="roleId">角色ID</param>
        /// <param name="rightID">权限ID</param>
        public static Boolean IsRoleHasTheRight(int roleId, int rightID)
        {
            // Link-table check only; any matching row gives true.
            string strSql = " select * from SECURITY_ROLE_RIGHT where ROLE_ID = " + roleId + " and RIGHT_ID = " + rightID;
            DataTable tabRight = DbUtil.GetInstance.GetDBTable(strSql);
            if (tabRight.Rows.Count > 0)
                return true;
            return false;
        }
        /// <summary>
        /// 外管专业函数 注意此方法需要由外界开启工作空间编辑
        /// </summary>
        /// <param name="roleId"></param>
        /// <param name="rightID"></param>
        /// <param name="enableflag"></param>
        /// <returns></returns>
        public static bool GiveRightToRole(int roleId, int rightID, bool enableflag)
        {
            // Checked first so repeated grants add no duplicate row; an existing link keeps its
            // old ENABLE_FLAG, and the method returns false.
            if (!IsRoleHasTheRight(roleId, rightID))
            {
                int intenableflag = 1;
                if (!enableflag) intenableflag = 0;
                string strSql = " insert into SECURITY_ROLE_RIGHT (ROLE_ID,RIGHT_ID,ENABLE_FLAG) values (";
                strSql += roleId + ",";
                strSql += rightID + ",";
                strSql += intenableflag + ")";
                if (DbUtil.GetInstance.ExecuteSql(strSql) > 0)
                    return true;
            }
            return false;
        }
        /// <summary>
        /// 删除角色的全部权限 注意此方法需要由外界开启工作空间编辑
        /// </summary>
        /// <param name="roleId"></param>
        /// <returns></returns>
        public static bool RemoveRoleRights(int roleId)
        {
            // Strips every right from the role; false when the role had none.
            string strSql = "delete from SECURITY_ROLE_RIGHT where ROLE_ID = " + roleId;
            //外管专业
            if (DbUtil.GetInstance.ExecuteSql(strSql) > 0)
                return true;
            return false;
        }
        /// <summary>
        /// 外管专业函数 注意此方法需要由外界开启工作空间编辑
        /// </summary>
        /// <param name="rightID"></param>
        /// <returns></returns>
        public static bool RemoveRolesRight(int rightID)
        {

            // Detaches the right from all roles; false when no role held it.
            string strSql = "delete from SECURITY_ROLE_RIGHT where RIGHT_ID = " + rightID;
            //外管专业
            if (DbUtil.GetInstance.ExecuteSql(strSql) > 0)
                return true;
            return false;
        }
        /// <summary>
        /// 外管专业函数 注意此方法需要由外界开启工作空间编辑
        /// </summary>
        /// <param name="roleId"></param>
        /// <param name="rightID"></param>
        /// <returns></returns>
        public static bool RemoveRoleRight(int roleId, int rightID)
        {
            // Removes one role-right pair; false when it did not exist.
            string strSql = "delete from SECURITY_ROLE_RIGHT where RIGHT_ID = " + rightID + " and ROLE_ID = " + roleId;
            //外管专业
            if (DbUtil.GetInstance.ExecuteSql(strSql) > 0)
                return true;
            return false;
        }

        #endregion

        #region 信息查询
        /// <summary>
        /// 获取所有用户
        /// </summary>
        /// <returns> </returns>
        public static ArrayList GetAllUserList()
        {
            // Loads every user ordered by USER_ID, with the same guarded column mapping as
            // GetUsersByRole, including the stored USER_PWD text.
            ArrayList Users = new ArrayList();

            string strSql = " select * from  SECURITY_USER  order by USER_ID";
            DataTable tabright = DbUtil.GetInstance.GetDBTable(strSql);
            if (tabright.Rows.Count > 0)
            {
                foreach (DataRow dr in tabright.Rows)
                {
                    ZenroZo.Security.User user = new ZenroZo.Security.User();
                    if (tabright.Columns.IndexOf("USER_ID") >= 0)
                    {
                        if (dr["USER_ID"] != DBNull.Value)
                            user.UserID = System.Convert.ToInt32(dr["USER_ID"]);
                    }
                    if (tabright.Columns.IndexOf("USER_NAME") >= 0)
                        user.UserName = dr["USER_NAME"].ToString();
                    if (tabright.Columns.IndexOf("USER_PWD") >= 0)
                        user.UserPWD = dr["USER_PWD"].ToString();
                    if (tabright.Columns.IndexOf("USER_CREATETIME") >= 0)
                        user.UserCreateTime = dr["USER_CREATETIME"].ToString();
                    if (tabright.Columns.IndexOf("USER_LASTLOGINTIME") >= 0)
                        user.UserLastLoginTime = dr["USER_LASTLOGINTIME"].ToString();
                    if (tabright.Columns.IndexOf("USER_MODIFYTIME") >= 0)
                        user.UserModifyTime = dr["USER_MODIFYTIME"].ToString();
                    if (tabright.Columns.IndexOf("USER_DEPARTMENT") >= 0)
                        user.UserDepartment = dr["USER_DEPARTMENT"].ToString();
                    if (tabright.Columns.IndexOf("USER_DESCRIPTION") >= 0)
                        user.UserDescription = dr["USER_DESCRIPTION"].ToString();
                    if (tabright.Columns.IndexOf("USER_ENABLEFLAG") >= 0)
                        user.UserEnableFlag = System.Convert.ToInt32(dr["USER_ENABLEFLAG"]);
                    Users.Add(user);
                }
            }
            return Users;
        }
        /// <summary>
        /// 获取所有角色
        /// </summary>
        /// <returns></returns>
        public static ArrayList GetAllRoleList()
        {
            // Every role ordered by ROLE_ID, mapped the same way as in GetRolesByUser.
            ArrayList Roles = new ArrayList();

            string strSql = " select * from  SECURITY_ROLE order by ROLE_ID";//外管专业
            DataTable tabright = DbUtil.GetInstance.GetDBTable(strSql);
            if (tabright.Rows.Count > 0)
            {
                foreach (DataRow dr in tabright.Rows)
                {
                    Role role = new Role();
                    if (tabright.Columns.IndexOf("ROLE_ID") >= 0)
                    {
                        if (dr["ROLE_ID"] != DBNull.Value)
                            role.RoleID = System.Convert.ToInt32(dr["ROLE_ID"]);
                    }
                    if (tabright.Columns.IndexOf("ROLE_NAME") >= 0)
                        role.RoleName = dr["ROLE_NAME"].ToString();
                    if (tabright.Columns.IndexOf("ROLE_DESCRIPTION") >= 0)
                        role.RoleDesc = dr["ROLE_DESCRIPTION"].ToString();
                    Roles.Add(role);
                }
            }
            return Roles;
        }
        /// <summary>
        /// 判断该权限是否只属于一个角色
        /// </summary>
        /// <param name="rightID"></param>
        /// <returns></returns>
        public static bool IsBelongSingleRole(int rightID)
        {
            // False only when two or more roles hold the right, so a right held by exactly one
            // role, or by none, gives true. Example: link rows for roles 2 and 4 give false.
            string str = "select * from SECURITY_ROLE_RIGHT WHERE RIGHT_ID='" + rightID + "'";
            DataTable dt = DbUtil.GetInstance.GetDBTable(str);
            if (dt.Rows.Count > 1)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 检查指定权限是否存在
        /// </summary>
        /// <param name="RightName"></param>
        /// <param name="RightType"></param>
        /// <returns></returns>
        public static bool IsRigthExit(string RightName, int RightType)
        {
            // Matches name and type within the current database regardless of ENABLE_FLAG, so a
            // disabled right still counts as existing. The name passes through EscapeSql.
            string strSql = "select * from SECURITY_RIGHT where  RIGHT_TYPE = " + RightType + " and RIGHT_NAME = '" + EscapeSql(RightName) + "' and databaseid='" + Global.PipeDataBaseId + "'";
            DataTable tab = DbUtil.GetInstance.GetDBTable(strSql);
            if (tab.Rows.Count > 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 设置某条权限的可用性
        /// </summary>
        /// <param name="RightID"></param>
        /// <param name="enableflag"></param>
        /// <returns></returns>
        public static bool EnableRight(int RightID, bool enableflag)
        {
            // Updates only a right of the current database; false when the id does not exist
            // there.
            int flag = 1;
            if (!enableflag) flag = 0;
            string strSql = "update SECURITY_RIGHT set ENABLE_FLAG = " + flag + " where RIGHT_ID = " + RightID +" and databaseid='" + Global.PipeDataBaseId + "'";
            if (DbUtil.GetInstance.ExecuteSql(strSql) > 0)
                return true;
            return false;
        }
        /// <summary>
        /// 禁用或者启用所有的权限
        /// </summary>
        /// <param name="enableflag"></param>
        /// <returns></returns>
        public static bool EnableAllRight(bool enableflag)
        {
            int flag = 1;
            if (!enableflag) flag = 0;
            // Applies one flag to every right of the current database; false only when that
            // database has no rights.
            string strSql = "update SECURITY_RIGHT set ENABLE_FLAG = " + flag + " where databaseid='" + Global.PipeDataBaseId + "'";
            if (DbUtil.GetInstance.ExecuteSql(strSql) > 0)
                return true;
            return false;
        }
        /// <summary>
        /// 获取特殊类型的权限(不含动态创建的权限)
        /// </summary>
        /// <param name="righttype"></param>
        /// <returns></returns>
        public static ArrayList GetRightsByType(int righttype)
        {
            ArrayList alRight = new ArrayList();
            // Unlike the enabled-only queries, this returns the rights of the type whatever their
            // ENABLE_FLAG.
            string strSql = " select * from SECURITY_RIGHT where RIGHT_TYPE = " + righttype + " and databaseid='" + Global.PipeDataBaseId + "' order by RIGHT_ID ";
            DataTable tabright = DbUtil.GetInstance.GetDBTable(strSql);
            if (tabright.Rows.Count > 0)
            {
                foreach (DataRow re in tabright.Rows)
                {
                    Right right = new Right();
                    if (tabright.Columns.IndexOf("RIGHT_ID") >= 0)
                    {
                        if (re["RIGHT_ID"] != DBNull.Value)
                            right.RightID = System.Convert.ToInt32(re["RIGHT_ID"]);
                    }
                    if (tabright.Columns.IndexOf("RIGHT_NAME") >= 0)
                        right.RightName = re["RIGHT_NAME"].ToString();
                    if (tabright.Columns.IndexOf("LINKOBJECT") >= 0)
                        right.LinkObject = re["LINKOBJECT"].ToString();
                    if (tabright.Columns.IndexOf("RIGHT_DESCRIPTION") >= 0)
                        right.RightDesc = re["RIGHT_DESCRIPTION"].ToString();
                    if (tabright.Columns.IndexOf("RIGHT_TYPE") >= 0)
                    {
                        if (re["RIGHT_TYPE"] != DBNull.Value)
                            right.RightType = System.Convert.ToInt32(re["RIGHT_TYPE"]);
                    }
                    if (tabright.Columns.IndexOf("ENABLE_FLAG") >= 0)
                    {
                        if (re["ENABLE_FLAG"] != DBNull.Value)
                            right.RightEnableFlag = System.Convert.ToInt32(re["ENABLE_FLAG"]);
                    }
                    alRight.Add(right);
                }
            }
            return alRight;
        }
        /// <summary>
        /// 判断此权限是否可用
        /// </summary>
        /// <param name="right_name"></param>
        /// <returns></returns>
        public static bool IsEnable(string right_name)
        {
            // count(*) comes back as a scalar and is converted with Convert.ToInt16. Any enabled
            // right with this name in the current database, of any type, gives true.
            string str = "select count(*) from security_right where right_name='" + EscapeSql(right_name) + "' and enable_flag=1 and databaseid='" + Global.PipeDataBaseId + "'";
            object o = DbUtil.GetInstance.ExecuteScalar(str);
            if (System.Convert.ToInt16(o) > 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 根据系统编号获取权限
        /// </summary>
        /// <param name="systemflag"></param>
        /// <returns></returns>
        public static ArrayList GetRightsByType(string systemflag)
        {
            ArrayList list = new ArrayList();
            // Type and flag are compared as quoted strings here. Rows come back in descending
            // RIGHT_ID order and getNode scans them from last to first, so siblings are visited in
            // ascending id order. systemflag serves both as the root parent id and as the
            // exclusion label.
            string str = "select * from security_right where right_type='" + EscapeSql(systemflag) + "' and enable_flag='1' and databaseid='" + Global.PipeDataBaseId + "' order by right_id desc ";
            DataTable dt = DbUtil.GetInstance.GetDBTable(str);
            getNode(systemflag, dt.Rows, systemflag, ref list);
            return list;
        }
        /// <summary>
        /// 根据要求递归 获取权限树
        /// </summary>
        /// <param name="pParentRightId"></param>
        /// <param name="drs"></param>
        /// <param name="outLink"></param>
        /// <param name="retList"></param>
        /// <returns></returns>
        private static void getNode(string pParentRightId, DataRowCollection drs, string outLink, ref ArrayList retList)
        {
            // Appends to retList, depth first, every row whose LINKOBJECT lists pParentRightId as
            // a parent, each followed at once by its own descendants. LINKOBJECT holds parent ids
            // separated by '/', optionally followed by '#' and labels; a row is skipped when any
            // '#'-separated part equals outLink.
            bool outFlag = false;//用于判断#左边不包含 子系统编号(需显示该权限)
            string[] partList = new string[2];
            string link = "";
            // Example with outLink 0: row 10 has link 0, row 11 has link 10, row 12 has link
            // 0/10#5. The call for 0 adds 10; recursion then adds 11, and 12 as a child of 10;
            // back at the top, 12 is added again for parent 0, giving 10, 11, 12, 12. A row naming
            // several reachable parents is appended once per parent, so the list can hold repeats.
            for (int i = drs.Count - 1; i >= 0; i--)
            {
                outFlag = false;
                link = drs[i]["linkobject"].ToString();
                if (link.Contains("#"))
                {
                    // Splitting on '#' puts the parent list first and the labels after it. The
                    // label test also compares the whole parent part, so a link such as 7#x with
                    // outLink 7 is skipped as well.
                    partList =  link.Split('#');//存在#号表示 有显示标签
                    foreach (string part in partList)//循环系统0#1*3,0/1/2,0/1/3这样的格式
                    {
                        if (part == outLink)//存在该标签 跳出 
                        {
                            outFlag = true;
                            break;
                        }
                    }
                    if (outFlag) continue;
                    // Only the text before the first '#' supplies parent ids; the later parts
                    // served only for the label test.
                    partList = partList[0].Split('/');
                }
                else
                {
                    partList = link.Split('/');
                }
                foreach (string parentId in partList)
                {
                    if (parentId == pParentRightId)
                    {
                        // These fields are read without presence or DBNull checks, so the
                        // right_id, RIGHT_TYPE and ENABLE_FLAG columns must hold values that
                        // convert to integers.
                        Right ri = new Right();
                        ri.RightDesc = drs[i]["right_description"].ToString();
                        ri.RightID = System.Convert.ToInt32(drs[i]["right_id"].ToString());
                        ri.RightName = drs[i]["right_name"].ToString();
                        ri.LinkObject = drs[i]["LINKOBJECT"].ToString();
                        ri.RightType = System.Convert.ToInt32(drs[i]["RIGHT_TYPE"]);
                        ri.RightEnableFlag = System.Convert.ToInt32(drs[i]["ENABLE_FLAG"]);
                        retList.Add(ri);
                        // Recurses with the child's id as the new parent over the same row set and
                        // the same outLink, so the depth of recursion equals the length of the
                        // parent chain.
                        getNode(drs[i]["right_id"].ToString(), drs, outLink, ref retList);
                    }
                }
            }
            
        }
        /// <summary>
        /// 根据类型 权限状态查询权限
        /// </summary>
        /// <param name="righttype"></param>
        /// <param name="enableflag"></param>
        /// <returns></returns>
        public static ArrayList GetRightsByTypeAndEnableFlag(int righttype, bool enableflag, bool desc)
        {
            // desc only flips the RIGHT_ID order; both branches filter on the type, the requested
            // flag and the current database.
            int flag = 1;
            if (!enableflag) flag = 0;
            ArrayList alRight = new ArrayList();
            string strSql = "";
            if (desc)
            {
                strSql = " select * from SECURITY_RIGHT where RIGHT_TYPE = " + righttype + "and ENABLE_FLAG = " + flag +" and databaseid='" + Global.PipeDataBaseId + "' order by RIGHT_ID desc";
            }
            else
            {
                //外管专业
                strSql = " select * from SECURITY_RIGHT where RIGHT_TYPE = " + righttype + "and ENABLE_FLAG = " + flag + " and databaseid='" + Global.PipeDataBaseId + "' order by RIGHT_ID ";
            }
            DataTable tabright = DbUtil.GetInstance.GetDBTable(strSql);
            if (tabright.Rows.Count > 0)
            {
                foreach (DataRow re in tabright.Rows)
                {
                    Right right = new Right();
                    if (tabright.Columns.IndexOf("RIGHT_ID") >= 0)
                    {
                        if (re["RIGHT_ID"] != DBNull.Value)
                            right.RightID = System.Convert.ToInt32(re["RIGHT_ID"]);
                    }
                    if (tabright.Columns.IndexOf("RIGHT_NAME") >= 0)
                        right.RightName = re["RIGHT_NAME"].ToString();
                    if (tabright.Columns.IndexOf("RIGHT_DESCRIPTION") >= 0)
                        right.RightDesc = re["RIGHT_DESCRIPTION"].ToString();
                    if (tabright.Columns.IndexOf("LINKOBJECT") >= 0)
                        right.LinkObject = re["LINKOBJECT"].ToString();
                    if (tabright.Columns.IndexOf("RIGHT_TYPE") >= 0)
                    {
                        if (re["RIGHT_TYPE"] != DBNull.Value)
                            right.RightType = System.Convert.ToInt32(re["RIGHT_TYPE"]);
                    }
                    if (tabright.Columns.IndexOf("ENABLE_FLAG") >= 0)
                    {
                        if (re["ENABLE_FLAG"] != DBNull.Value)
                            right.RightEnableFlag = System.Convert.ToInt32(re["ENABLE_FLAG"]);
                    }
                    alRight.Add(right);
                }
            }
            return alRight;
        }
        /// <summary>
        /// 根据状态查询权限
        /// </summary>
        /// <param name="enableflag"></param>
        /// <returns></returns>
        public static ArrayList GetRightByEnableFlag(bool enableflag)
        {
            // Returns rights of every type that carry the given flag in the current database, in
            // ascending RIGHT_ID order.
            int flag = 1;
            if (!enableflag) flag = 0;
            ArrayList alRight = new ArrayList();

            string strSql = " select * from SECURITY_RIGHT where ENABLE_FLAG = " + flag + " and databaseid='" + Global.PipeDataBaseId + "' order by RIGHT_ID";
            DataTable tabright = DbUtil.GetInstance.GetDBTable(strSql);
            if (tabright.Rows.Count > 0)
            {
                foreach (DataRow re in tabright.Rows)
                {
                    Right right = new Right();
                    if (tabright.Columns.IndexOf("RIGHT_ID") >= 0)
                    {
                        if (re["RIGHT_ID"] != DBNull.Value)
                            right.RightID = System.Convert.ToInt32(re["RIGHT_ID"]);
                    }
                    if (tabright.Columns.IndexOf("RIGHT_NAME") >= 0)
                        right.RightName = re["RIGHT_NAME"].ToString();
                    if (tabright.Columns.IndexOf("RIGHT_DESCRIPTION") >= 0)
                        right.RightDesc = re["RIGHT_DESCRIPTION"].ToString();
                    if (tabright.Columns.IndexOf("LINKOBJECT") >= 0)
                        right.LinkObject = re["LINKOBJECT"].ToString();
                    if (tabright.Columns.IndexOf("RIGHT_TYPE") >= 0)
                    {
                        if (re["RIGHT_TYPE"] != DBNull.Value)
                            right.RightType = System.Convert.ToInt32(re["RIGHT_TYPE"]);
                    }
                    if (tabright.Columns.IndexOf("ENABLE_FLAG") >= 0)
                    {
                        if (re["ENABLE_FLAG"] != DBNull.Value)
                            right.RightEnableFlag = System.Convert.ToInt32(re["ENABLE_FLAG"]);
                    }
                    alRight.Add(right);
                }
            }
            return alRight;
        }
        /// <summary>
        /// 根据权限名称和权限类型返回特定的权限
        /// </summary>
        /// <param name="rightName"></param>
        /// <param name="righttype"></param>
        /// <returns></returns>
        public static Right GetRightByNameAndType(string rightName, int righttype)
        {
            // The Right is created up front and returned even when nothing matches, so callers get
            // an object with default field values and never null. When several rows match, each
            // pass overwrites the same object and the last row wins.
            Right right = new Right();

            string strSql = " select * from SECURITY_RIGHT where RIGHT_NAME = '" + EscapeSql(rightName) + "'  and  RIGHT_TYPE = "
                            + righttype + " and databaseid='" + Global.PipeDataBaseId + "'";
            DataTable tabright = DbUtil.GetInstance.GetDBTable(strSql);
            if (tabright.Rows.Count > 0)
            {
                foreach (DataRow re in tabright.Rows)
                {
                    if (tabright.Columns.IndexOf("RIGHT_ID") >= 0)
                    {
                        if (re["RIGHT_ID"] != DBNull.Value)
                            right.RightID = System.Convert.ToInt32(re["RIGHT_ID"]);
                    }
                    if (tabright.Columns.IndexOf("RIGHT_NAME") >= 0)
                        right.RightName = re["RIGHT_NAME"].ToString();
                    if (tabright.Columns.IndexOf("RIGHT_DESCRIPTION") >= 0)
                        right.RightDesc = re["RIGHT_DESCRIPTION"].ToString();
                    if (tabright.Columns.IndexOf("LINKOBJECT") >= 0)
                        right.LinkObject = re["LINKOBJECT"].ToString();
                    if (tabright.Columns.IndexOf("RIGHT_TYPE") >= 0)
                    {
                        if (re["RIGHT_TYPE"] != DBNull.Value)
                            right.RightType = System.Convert.ToInt32(re["RIGHT_TYPE"]);
                    }
                    if (tabright.Columns.IndexOf("ENABLE_FLAG") >= 0)
                    {
                        if (re["ENABLE_FLAG"] != DBNull.Value)
                            right.RightEnableFlag = System.Convert.ToInt32(re["ENABLE_FLAG"]);
                    }
                }
            }
            return right;
        }
        /// <summary>
        /// 返回全部权限
        /// </summary>
        /// <returns></returns>
        public static ArrayList GetAllRights()
        {
            // Only enabled rights of the current database are loaded, ordered by RIGHT_ID.
            ArrayList alRight = new ArrayList();
            string strSql = " select * from SECURITY_RIGHT  where enable_flag=1 and databaseid='" + Global.PipeDataBaseId + "' Order by RIGHT_ID";
            DataTable tabright = DbUtil.GetInstance.GetDBTable(strSql);
            if (tabright.Rows.Count > 0)
            {
                foreach (DataRow re in tabright.Rows)
                {
                    Right right = new Right();
                    if (tabright.Columns.IndexOf("RIGHT_ID") >= 0)
                    {
                        if (re["RIGHT_ID"] != DBNull.Value)
                            right.RightID = System.Convert.ToInt32(re["RIGHT_ID"]);
                    }
                    if (tabright.Columns.IndexOf("RIGHT_NAME") >= 0)
                        right.RightName = re["RIGHT_NAME"].ToString();
                    if (tabright.Columns.IndexOf("RIGHT_DESCRIPTION") >= 0)
                        right.RightDesc = re["RIGHT_DESCRIPTION"].ToString();
                    if (tabright.Columns.IndexOf("LINKOBJECT") >= 0)
                        right.LinkObject = re["LINKOBJECT"].ToString();
                    if (tabright.Columns.IndexOf("RIGHT_TYPE") >= 0)
                    {
                        if (re["RIGHT_TYPE"] != DBNull.Value)
                            right.RightType = System.Convert.ToInt32(re["RIGHT_TYPE"]);
                    }
                    if (tabright.Columns.IndexOf("ENABLE_FLAG") >= 0)
                    {
                        if (re["ENABLE_FLAG"] != DBNull.Value)
                            right.RightEnableFlag = System.Convert.ToInt32(re["ENABLE_FLAG"]);
                    }
                    alRight.Add(right);
                }
            }
            

            return alRight;
        }
        #endregion

        #region 空间权限
        /// <summary>
        /// 创建空间权限
        /// </summary>
        /// <param name="RightName">权限名字</param>
        /// <param name="RightDesc">权限描述</param>
        /// <param name="GeoPolygon">几何形体，当前是多边形，范围类型的权限只认多边形 </param>
        /// <returns></returns>
        public static Right AddRegionRight(string RightName, string RightDesc, ESRI.ArcGIS.Geometry.IGeometry GeoPolygon)
        {
            // The cast happens before the try block, so a geometry that is not a point collection
            // throws to the caller instead of reaching the message box.
            ESRI.ArcGIS.Geometry.IPointCollection mypolygon = (ESRI.ArcGIS.Geometry.IPointCollection)GeoPolygon;
            Right NewRight = new Right();
            NewRight.RightName = RightName;
            NewRight.RightDesc = RightDesc;
            // The new right gets this fixed LINKOBJECT value and the Region right type, is
            // enabled, and belongs to the current database.
            NewRight.LinkObject = "FWQX";
            NewRight.RightType = System.Convert.ToInt32(PublicModul.enumRightType.Region);
            NewRight.RightEnableFlag = 1;
            NewRight.DataBaseId = Global.PipeDataBaseId;
            try
            {
                // Vertices are written only after CreateRight reports success, using
                // NewRight.RightID as it stands after that call. POINTORDER starts at 0, so
                // FindRegionRightByID can rebuild the ring in the same order. If CreateRight
                // returns false, the Right is still returned, with no points stored.
                if (NewRight.CreateRight())
                {
                    for (int i = 0; i < mypolygon.PointCount; i++)
                    {
                        string insertsql = " insert into SECURITY_REGIONRIGHT (RIGHT_ID,POINTORDER,X,Y) values(";
                        insertsql += NewRight.RightID + ",";
                        insertsql += i + ",";
                        insertsql += mypolygon.get_Point(i).X + ",";
                        insertsql += mypolygon.get_Point(i).Y + ")";
                        // Each vertex is a separate statement whose result is not checked. If one
                        // throws, the vertices already inserted stay in the table, and the catch
                        // shows a message and returns null.
                        DbUtil.GetInstance.ExecuteSql(insertsql);
                    }
                }
                return NewRight;
            }
            catch
            {
                XtraMessageBox.Show("范围权限创建失败", "提示信息");
                return null;
            }
        }
        /// <summary>
        /// 删除权限
        /// </summary>
        /// <param name="RightID">权限编码</param>
        /// <returns></returns>
        public static bool DeleteRegionRight(int RightID)
        {
            // Deletes the vertex rows, then the user links, then the role links, and the right
            // last, so no vertex or link row is left pointing at a right that is already gone. Row
            // counts are ignored: true means no statement threw, even if the id matched nothing.
            try
            {
                string strsql = "delete from SECURITY_REGIONRIGHT where RIGHT_ID = " + RightID;
                DbUtil.GetInstance.ExecuteSql(strsql);
                strsql = "delete from SECURITY_USER_RIGHT where RIGHT_ID = " + RightID;
                DbUtil.GetInstance.ExecuteSql(strsql);
                strsql = "delete from SECURITY_ROLE_RIGHT where RIGHT_ID = " + RightID;
                DbUtil.GetInstance.ExecuteSql(strsql);
                strsql = "delete from SECURITY_RIGHT where RIGHT_ID = " + RightID;
                DbUtil.GetInstance.ExecuteSql(strsql);
                return true;
            }
            catch (Exception ex)
            {
                // Any failure is shown to the user and reported as false; statements that already
                // ran stay done.
                XtraMessageBox.Show(ex.Source + ":" + ex.Message, "提示信息");
                return false;
            }
        }
        /// <summary>
        /// 通过权限编码查找范围权限
        /// </summary>
        /// <param name="RightID">权限编码</param>
        /// <returns></returns>
        public static ESRI.ArcGIS.Geometry.IPolygon FindRegionRightByID(int RightID)
        {
            // Starts with an empty polygon, so a null table returns an empty shape, and an id with
            // no vertices also gives an empty polygon. Exceptions show a message box and return
            // null.
            ESRI.ArcGIS.Geometry.IPolygon mypolygon = new ESRI.ArcGIS.Geometry.PolygonClass();
            try
            {
                string strsql = " select * from SECURITY_REGIONRIGHT where RIGHT_ID = " + RightID + " order by pointorder";
                DataTable tab = DbUtil.GetInstance.GetDBTable(strsql);
                if (tab != null)
                {
                    ESRI.ArcGIS.Geometry.IPointCollection mypolygons = new ESRI.ArcGIS.Geometry.PolygonClass();
                    foreach (DataRow dr in tab.Rows)
                    {
                        // Passing Type.Missing for both the before and after positions appends
                        // each point at the end, so the vertices keep their pointorder sequence.
                        object mai = Type.Missing;
                        ESRI.ArcGIS.Geometry.IPoint mypoint = new ESRI.ArcGIS.Geometry.PointClass();
                        mypoint.PutCoords(Convert.ToDouble(dr["X"]), Convert.ToDouble(dr["Y"]));
                        mypolygons.AddPoint(mypoint, ref mai, ref mai);
                    }
                    mypolygon = (ESRI.ArcGIS.Geometry.IPolygon)mypolygons;
                }
                return mypolygon;
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Source + ":" + ex.Message, "提示信息");
                return null;
            }
        }
        /// <summary>
        /// 利用弧上两个点和弯的曲度计算弧
        /// </summary>
        /// <param name="fromPiont"></param>
        /// <param name="toPoint"></param>
        /// <param name="angle"></param>
        /// <returns></returns>
        public static ESRI.ArcGIS.Geometry.ISegment DoRadian(ESRI.ArcGIS.Geometry.IPoint fromPiont, ESRI.ArcGIS.Geometry.IPoint toPoint, int angle)
        {
            // A nonzero angle becomes a circular arc between the two points; zero gives a straight
            // line.
            ESRI.ArcGIS.Geometry.ICircularArc moArc = new ESRI.ArcGIS.Geometry.CircularArcClass();
            ESRI.ArcGIS.Geometry.ISegment retSegment;
            if (angle != 0)
            {
                // The central angle is computed as 4·atan(angle): 1 gives π, a half circle, and 2
                // gives about 4.43 radians. A negative value gives a negative angle with up set to
                // false, so the arc bends to the other side.
                ESRI.ArcGIS.Geometry.IConstructCircularArc pCons = new ESRI.ArcGIS.Geometry.CircularArcClass();
                moArc = (ESRI.ArcGIS.Geometry.ICircularArc)pCons;
                //过指定点的弧线
                double radian2 = 4 * Math.Atan(angle);

                bool up = true;
                if (angle < 0)
                {
                    up = false;
                } 

                // The arc is built in place through pCons, which is the same object as moArc, so
                // moArc is the segment that gets returned.
                pCons.ConstructEndPointsAngle(fromPiont, toPoint, up, radian2);
                retSegment = new ESRI.ArcGIS.Geometry.CircularArcClass();
                retSegment = (ESRI.ArcGIS.Geometry.ISegment)moArc;
            }
            else
            {
                // Zero angle: a straight line from fromPiont to toPoint, which is the only case
                // DoShape requests.
                retSegment = new ESRI.ArcGIS.Geometry.LineClass();
                ESRI.ArcGIS.Geometry.ILine pline = new ESRI.ArcGIS.Geometry.LineClass();
                pline.FromPoint = fromPiont;
                pline.ToPoint = toPoint;
                retSegment = (ESRI.ArcGIS.Geometry.ISegment)pline;
            }
            return retSegment;
        }
        /// <summary>
        /// 生成图形
        /// </summary>
        /// <param name="table">包含X,Y,ANGLE的集合</param>
        /// <returns></returns>
        public static ESRI.ArcGIS.Geometry.IGeometry DoShape(DataTable table)
        {
            // Builds one polygon from a table whose columns at index 2 and 3 hold X and Y. The
            // ANGLE column is not read and every edge is passed angle 0, so all edges are
            // straight. An empty table throws at the first row access.
            ESRI.ArcGIS.Geometry.IGeometryCollection geomtryCollection = new ESRI.ArcGIS.Geometry.PolygonClass();//定义空间关系类对象
            ESRI.ArcGIS.Geometry.ISegmentCollection ringGeom = new ESRI.ArcGIS.Geometry.RingClass();
            ESRI.ArcGIS.Geometry.IPoint point_from = new ESRI.ArcGIS.Geometry.PointClass();
            ESRI.ArcGIS.Geometry.IPoint point_to = new ESRI.ArcGIS.Geometry.PointClass();

            string start_x = table.Rows[0][2].ToString();
            string end_x = table.Rows[table.Rows.Count - 1][2].ToString();

            // First and last vertices are compared as text, and if they differ a copy of the first
            // vertex is appended to close the ring. This adds a row to the caller's table, so a
            // second call with the same table finds it already closed. Example: rows A, B, C
            // become A, B, C, A and yield the edges AB, BC, CA.
            if ((table.Rows[0][2].ToString() != table.Rows[table.Rows.Count - 1][2].ToString())
                || (table.Rows[0][3].ToString() != table.Rows[table.Rows.Count - 1][3].ToString()))
            {
                DataRow closeRow = table.NewRow();
                closeRow[2] = table.Rows[0][2];//end_x,
                closeRow[3] = table.Rows[0][3];//end_y;
                table.Rows.Add(closeRow);
            }
            object missing = Type.Missing;
            // The loop stops one short of the end because each pass joins row i to row i+1.
            for (int i = 0; i < table.Rows.Count - 1; i++)
            {
                point_from.X = Convert.ToDouble(table.Rows[i][2]);
                point_from.Y = Convert.ToDouble(table.Rows[i][3]);
                point_to.X = Convert.ToDouble(table.Rows[i + 1][2]);
                point_to.Y = Convert.ToDouble(table.Rows[i + 1][3]);
                ringGeom.AddSegment(DoRadian(point_from, point_to, 0), ref missing, ref missing);
            }
            geomtryCollection.AddGeometry(ringGeom as ESRI.ArcGIS.Geometry.IGeometry, ref missing, ref missing);
            return geomtryCollection as ESRI.ArcGIS.Geometry.IGeometry;
        }
        /// <summary>
        /// 根据表字段获得唯一值
        /// </summary>
        /// <param name="field"></param>
        /// <returns></returns>
        public static int GetRightID(string field, string tablename)
        {
            // Returns the current maximum of the column, not the next free value, so callers must
            // add one themselves. Field and table names are written into the SQL as given.
            string _sql = "select max(" + field + ") from " + tablename;
            int id = System.Convert.ToInt32(DbUtil.GetInstance.ExecuteScalar(_sql));
            return id;
        }
        /// <summary>
        /// 插入空间表
        /// </summary>
        /// <param name="maxid"></param>
        /// <param name="i"></param>
        /// <param name="pPoint"></param>
        /// <param name="angle"></param>
        public static bool WriteToDB(int maxid, int i, ESRI.ArcGIS.Geometry.IPoint pPoint, int angle)
        {
            // Writes to security_region_right with an ANGLE column, a different table from the
            // SECURITY_REGIONRIGHT rows used by AddRegionRight and FindRegionRightByID. All
            // values, numeric ones included, are sent as quoted literals; true when a row was
            // inserted.
            string _sql = "insert into security_region_right(REGIONRIGHT_ID,POINTORDER,X,Y,ANGLE) values('" +
                            maxid + "','" + i + "','" + pPoint.X + "','" + pPoint.Y + "','" + angle + "')";

            int count = DbUtil.GetInstance.ExecuteSql(_sql);
            if (count > 0)
            {
                return true;
            }
            else
            {
                return false;
            }

        }

        /// <summary>
        /// 获得日志记录ID;
        /// </summary>
        /// <returns>从1开始自动增长;</returns>
        public static int GetLogID()
        {
            // The next log id is the stored maximum plus one, or 1 when the table is empty and MAX
            // yields null or DBNull. Example: a highest LOGID of 41 gives 42.
            int intRetid = 1;
            string strSql = "SELECT MAX(LOGID) FROM SECURITY_LOGGER";

            Object objScalar = DbUtil.GetInstance.ExecuteScalar(strSql);
            if (objScalar != DBNull.Value && objScalar != null)
            {
                intRetid += Convert.ToInt32(objScalar);
            }
            return intRetid;
        }
        /// <summary>
        /// 得到所有的有登陆记录的用户;
        /// </summary>
        /// <returns>返回集合类,存储有记录的用户字符串;</returns>
        public static IList GetLoginUsers()
        {
            // Distinct user names that appear in the log; a null table gives an empty list.
            IList list = new ArrayList();
            string strSql = "SELECT DISTINCT USERLOG FROM SECURITY_LOGGER";
            DataTable tabLoginUsers = DbUtil.GetInstance.GetDBTable(strSql);
            if (tabLoginUsers != null)
            {
                foreach (DataRow dr in tabLoginUsers.Rows)
                {
                    list.Add(dr["USERLOG"].ToString());
                }
            }
            return list;
        }
        /// <summary>
        /// 得到所有登陆过的用户;
        /// </summary>
        /// <returns>返回集合列表;存储登陆过的计算机名称和IP地址;</returns>
        public static IList GetLoginHostNames()
        {
            // Each distinct computer and IP pair becomes one string joined by a colon, in the form
            // name:ip; a null table gives an empty list.
            IList list = new ArrayList();
            string strSql = "SELECT DISTINCT COMPUTERLOG,IPLOG  FROM SECURITY_LOGGER";
            DataTable tabLoginHosts = DbUtil.GetInstance.GetDBTable(strSql);
            if (tabLoginHosts != null)
            {
                foreach (DataRow dr in tabLoginHosts.Rows)
                {
                    list.Add(dr["COMPUTERLOG"].ToString() + ":" + dr["IPLOG"].ToString());
                }
            }
            return list;
        }
        /// <summary>
        /// 按用户名取日志;
        /// </summary>
        /// <param name="UserName">要取日志的用户名;</param>
        /// <returns>返回数据集DATASET(DATABSET内可能没有记录：数据集合类);</returns>
        public static DataSet GetLogInfosByUser(string UserName)
        {
            // Columns are aliased with display captions and sorted newest first. The DataSet
            // created above is replaced by the one DbUtil returns, whose table is named LOGINFO.
            // The user name goes through EscapeSql.
            DataSet dsLogInfos = new DataSet("LOGINFORMARION");
            string strSql = "SELECT LOGID 日志编码,USERLOG 用户,COMPUTERLOG 计算机名,IPLOG IP地址,DATELOG 生成日期,EVENTLOG 事件描述  FROM SECURITY_LOGGER where USERLOG ='" + EscapeSql(UserName) + "' ORDER BY DATELOG DESC";
            dsLogInfos = DbUtil.GetInstance.GetDBDataSet(strSql, "LOGINFO");
            return dsLogInfos;
        }
        /// <summary>
        /// 按计算机和IP取日志;
        /// </summary>
        /// <param name="ComputerLog">计算机名称;</param>
        /// <param name="IP">IP地址;</param>
        /// <returns>返回数据集DATASET(DATABSET内可能没有记录：数据集合类);</returns>
        public static DataSet GetLogInfosByHostName(string ComputerLog, string IP)
        {
            DataSet dsLogInfos = new DataSet();
            // Both the computer name and the IP must match exactly; captions and order are the
            // same as in GetLogInfosByUser.
            string strSql = "SELECT LOGID 日志编码,USERLOG 用户,COMPUTERLOG 计算机名,IPLOG IP地址,DATELOG 生成日期,EVENTLOG 事件描述  FROM SECURITY_LOGGER where COMPUTERLOG ='" + EscapeSql(ComputerLog) + "' and IPLOG = '" + EscapeSql(IP) + "' ORDER BY DATELOG DESC ";
            dsLogInfos = DbUtil.GetInstance.GetDBDataSet(strSql, "LOGINFO");
            return dsLogInfos;
        }
        /// <summary>
        /// 获取所有日志信息;
        /// </summary>
        /// <returns>返回数据集DATASET(DATABSET内可能没有记录：数据集合类);</returns>
        public static DataSet GetLogInfos()
        {
            DataSet dsLogInfos = new DataSet();
            // The whole log table, with the same captions, newest first.
            string strSql = "SELECT LOGID 日志编码,USERLOG 用户,COMPUTERLOG 计算机名,IPLOG IP地址,DATELOG 生成日期,EVENTLOG 事件描述  FROM SECURITY_LOGGER ORDER BY DATELOG DESC ";
            dsLogInfos = DbUtil.GetInstance.GetDBDataSet(strSql, "LOGINFO");
            return dsLogInfos;
        }
        /// <summary>
        /// 根据条件获取日志信息
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public static DataSet GetLogInfos(string sql)
        {
            DataSet dsLogInfos = new DataSet();
            // The caller's SQL runs unchanged, so it decides the columns and the order; only the
            // table name LOGINFO is set here.
            dsLogInfos = DbUtil.GetInstance.GetDBDataSet(sql, "LOGINFO");
            return dsLogInfos;
        }
        /// <summary>
        /// 删除某条日志信息;
        /// </summary>
        /// <param name="LogID">要删除的LogID;</param>
        /// <returns>成功：TRUE；失败：FALSE</returns>
        /// 外管专业函数 注意此方法需要由外界开启工作空间编辑
        public static bool DelLogInfo(int LogID)
        {
            // False when no log row has that id.
            string strSql = "DELETE FROM SECURITY_LOGGER where LOGID = " + LogID;
            if (DbUtil.GetInstance.ExecuteSql(strSql) > 0)
                return true;
            return false;
        }
        /// <summary>
        /// 获得系统当前时间(YYYY-MM-SS HH24:mi:ss)
        /// </summary>
        /// <returns>系统当前时间</returns>
        public static string GetSysCurrTime()
        {
            // The time comes from the database server through sysdate, formatted as year-month-day
            // and 24-hour time, so every client gets the same clock whatever its local setting.
            return DbUtil.GetInstance.ExecuteScalar("select to_char(sysdate,'yyyy-MM-dd HH24:MI:SS') from dual").ToString();
        }
        #endregion

        #region 信息管理员辅助功能
        /// <summary>
        /// 获取当前时间
        /// </summary>
        /// <returns></returns>
        public static DateTime GetSysDateTime()
        {
            // Unlike GetSysCurrTime, this reads the local machine's clock and returns a DateTime,
            // not text.
            DateTime dateTime = DateTime.Now;
            return dateTime; 
        }
        /// <summary>
        /// 获取所有业务模块信息
        /// </summary>
        /// <returns></returns>
        public static DataTable GetAllProgramRight()
        {
            DataTable dt;
            // Loads the whole dataview table. Both branches return the same value, so a null from
            // GetDBTable reaches the caller.
            string sql = "select * from dataview";
            dt = new DataTable();
            dt = ZenroZo.Utility.DbUtil.GetInstance.GetDBTable(sql);
            if (dt != null)
            {
                return dt;
            }
            return dt;
        }
        #endregion

        #region 网络类权限
        /// <summary>
        /// 登陆验证
        /// </summary>
        /// <param name="username"></param>
        /// <param name="psd"></param>
        /// <returns></returns>
        private static XDocument checkuser(string username, string psd)
        {
            //SecurityLogin.CheckUser 参数 username psd
            string httpurl = OperateSysValueSetClass.get_SysValueSet("LoginCheckIP").ToUpper();
            // The base address comes from the LoginCheckIP setting and is upper-cased as a whole.
            // Name and password are URL-escaped, with null treated as empty.
            Uri uri = new Uri(string.Format(httpurl + "/SystemLogin/CheckUser?username={0}&passwd={1}",
                Uri.EscapeDataString(username ?? string.Empty), Uri.EscapeDataString(psd ?? string.Empty)));
            HttpWebRequest wReq = WebRequest.Create(uri) as HttpWebRequest;
            // Network and HTTP errors from GetResponse are not caught here and reach the caller.
            // Only a body that fails to parse as XML becomes a null result, which GetRightsName
            // and GetSystemRights pass on as null.
            using (HttpWebResponse wRes = wReq.GetResponse() as HttpWebResponse)
            {
                StreamReader responseSR = new StreamReader(wRes.GetResponseStream());
                string responseTxt = responseSR.ReadToEnd();
                StringReader sr = new StringReader(responseTxt);
                XDocument doc;
                try
                {
                    doc = XDocument.Load(sr);
                }
                catch
                {
                    return null;
                }
                return doc;
            }           
        }
        /// <summary>
        /// 获取用户权限
        /// </summary>
        /// <param name="type"></param>
        /// <param name="userid"></param>
        /// <param name="orgid"></param>
        /// <returns></returns>
        private static XDocument getUserRight(string type, string userid, string orgid, string isadmin)
        {
            string httpurl = OperateSysValueSetClass.get_SysValueSet("GetRightsIp").ToUpper();
            // Same request pattern as checkuser, with the GetRightsIp setting as the base and four
            // escaped query values.
            Uri uri = new Uri(string.Format(httpurl+"/SecurityRest/GetUserRight?type={0}&userid={1}&orgid={2}&isadmin={3}",
                Uri.EscapeDataString(type ?? string.Empty), Uri.EscapeDataString(userid ?? string.Empty),
                Uri.EscapeDataString(orgid ?? string.Empty), Uri.EscapeDataString(isadmin ?? string.Empty)));
            HttpWebRequest wReq = WebRequest.Create(uri) as HttpWebRequest;
            using(HttpWebResponse wRes = wReq.GetResponse() as HttpWebResponse)
            {
                StreamReader responseSR = new StreamReader(wRes.GetResponseStream());
                string responseTxt = responseSR.ReadToEnd();
                StringReader sr = new StringReader(responseTxt);
                // There is no catch around the parse, so a reply that is not XML throws to the
                // caller instead of returning null.
                XDocument doc = XDocument.Load(sr);
                return doc;
            }
        }
        //------------------用于日志--------------------
        private static string toJson<T>(T t)
        {
            // Serializes any data-contract object to JSON text and decodes the bytes as UTF-8.
            DataContractJsonSerializer js = new DataContractJsonSerializer(typeof(T));
            MemoryStream msObj = new MemoryStream();

            js.WriteObject(msObj, t);

            string str = Encoding.UTF8.GetString(msObj.ToArray());
            msObj.Close();

            return str;
        }
        /// <summary>
        /// 添加日志记录 返回失败原因 成功则为根目录""
        /// </summary>
        /// <param name="loginfo"></param>
        /// <returns></returns>
        public static string WriteLog(LogInfo loginfo)
        {
            // The log entry is turned into JSON and posted to the address read from the
            // LoginCheckIP setting.
            string logObj = toJson<LogInfo>(loginfo);
            string httpurl = OperateSysValueSetClass.get_SysValueSet("LoginCheckIP").ToUpper();
            Uri uri = new Uri(httpurl + "/SystemLog/LogRecord/");
            string retstr = "";
            try
            {
                Encoding myEncoding = Encoding.GetEncoding("GB2312");
                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(uri);
                req.Method = "POST";
                req.ContentType = "application/x-www-form-urlencoded";
                req.AllowAutoRedirect = true;
                // 获取请求数据
                byte[] buffer = System.Text.Encoding.UTF8.GetBytes(logObj);
                // The body is the raw JSON bytes in UTF-8, although the content type says form
                // data. ContentLength is set from the byte count, not the string length, since
                // multi-byte characters take more than one byte.
                req.ContentLength =buffer.Length;
                Stream answer = req.GetRequestStream();
                answer.Write(buffer, 0, buffer.Length);
                answer.Close();
                // 读取返回数据
                HttpWebResponse response = (HttpWebResponse)req.GetResponse();
                Stream resStream = response.GetResponseStream();
                // The reply is decoded as GB2312, unlike the UTF-8 request body.
                StreamReader reader = new StreamReader(resStream, myEncoding);
                retstr = reader.ReadToEnd();
                response.Close();
            }
            catch (Exception)
            {
                // Any exception also yields an empty string, so an empty return cannot tell
                // success from failure; a non-empty return is the service's reply text.
                return string.Empty;
            }
            return retstr == null ? string.Empty : retstr;
        }
        /// <summary>
        /// 获取系统权限ＩＤ
        /// </summary>
        /// <param name="systemname"></param>
        /// <returns></returns>
        public static List<string> GetRightsName(string username, string psd, string systemname)
        {
            string type = "";
            List<string> ret = new List<string>();
            // A null from checkuser means the login reply could not be parsed and is passed on as
            // null. An empty list means the login parsed but no matching rights were found.
            XDocument check = checkuser(username, psd);
            if (check == null)
            {
                return null;
            }
            // Reads res/user/id, plus the id and isadmin of the first res/orgs/org element; a
            // missing element on this path throws NullReferenceException.
            XElement user = check.Element("res").Element("user");
            string userid = user.Element("id").Value;
            XElement orgs = check.Element("res").Element("orgs").Element("org");
            string orgid = orgs.Element("id").Value;
            string isadmin = orgs.Element("isadmin").Value;
            // type is always empty in this call.
            XDocument dc = getUserRight(type, userid, orgid, isadmin);
            var userRight = dc.Element("res").Element("userright").Elements("rights");
            // Only the first rights group with type B is used. Inside it, the right_s child named
            // systemname is the root, and each of that root's right_s children contributes the
            // linkobject attribute of every right_l it holds. Example: a system whose two children
            // hold links a, b and c returns a, b, c.
            var RightSB = userRight.Where(el => el.Attribute("type").Value == "B").FirstOrDefault();
            XElement compareRoot = null;
            if (RightSB == null)
            {
                return ret;
            }
            var RightSon = RightSB.Elements("right_s").Where(el => el.Attribute("name").Value == systemname).FirstOrDefault();
            compareRoot = RightSon;
            if (compareRoot == null)
            {
                return ret;
            }
            var ChildList = compareRoot.Elements("right_s");
            foreach (XElement cd in ChildList)
            {
                var rightLink = cd.Elements("right_l");
                foreach (XElement link in rightLink)
                {
                    //获取权限标签 即可
                    ret.Add(link.Attribute("linkobject").Value);
                }
            }
            return ret;
        }
        /// <summary>
        /// 获取权限集
        /// </summary>
        /// <param name="username"></param>
        /// <param name="psd"></param>
        /// <returns></returns>
        public static List<string> GetSystemRights(string username, string psd)
        {
            // Same login and rights lookup as GetRightsName, but it returns the name attribute of
            // each right_s directly under the B group instead of link labels.
            string type = "";
            List<string> ret = new List<string>();
            XDocument check = checkuser(username, psd);
            if (check == null)
            {
                return null;
            }
            XElement user = check.Element("res").Element("user");
            string userid = user.Element("id").Value;
            XElement orgs = check.Element("res").Element("orgs").Element("org");
            string orgid = orgs.Element("id").Value;
            string isadmin = orgs.Element("isadmin").Value;
            XDocument dc = getUserRight(type, userid, orgid, isadmin);
            var userRight = dc.Element("res").Element("userright").Elements("rights");
            var RightSB = userRight.Where(el => el.Attribute("type").Value == "B").FirstOrDefault();
            if (RightSB == null)
            {
                return ret;
            }
            // One entry per top-level right_s, in document order; repeated names are kept.
            foreach (XElement cd in RightSB.Elements("right_s"))
            {
                XElement compareRoot = cd;
                ret.Add(compareRoot.Attribute("name").Value);
            }
            return ret;
        }
        #endregion

    }
}
