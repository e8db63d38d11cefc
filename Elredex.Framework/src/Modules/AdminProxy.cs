// Table: SYS_ADMIN (ACCOUNT, SCOPE) of the security database, password SECURITY_USER.USER_PWD (see DAL/SecurityDb.cs).
using System;
using System.Data.OracleClient;
using Elredex.Framework.Modules.DAL;

namespace Elredex.Framework.Modules
{
    /// <summary>The administrators of the security database.</summary>
    public static class AdminProxy
    {
        /// <summary>The account's administrator scope; null when the account is no administrator.</summary>
        public static string GetAdminScope(string account)
        {
            object scope = SecurityDb.ExecuteScalar("SELECT SCOPE FROM SYS_ADMIN WHERE ACCOUNT = :account",
                new OracleParameter(":account", account));
            return scope == null || scope == DBNull.Value ? null : scope.ToString();
        }

        public static bool LoginInfoValidation(string account, string password, string scope)
        {
            object count = SecurityDb.ExecuteScalar("SELECT COUNT(*) FROM SYS_ADMIN A, SECURITY_USER U WHERE A.ACCOUNT = :account AND U.USER_NAME = A.ACCOUNT AND U.USER_PWD = :password AND A.SCOPE = :scope",
                new OracleParameter(":account", account),
                new OracleParameter(":password", password),
                new OracleParameter(":scope", scope));
            return Convert.ToInt32(count) > 0;
        }
    }
}
