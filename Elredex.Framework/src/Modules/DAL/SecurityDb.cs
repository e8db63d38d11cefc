// Tables of the security database (connection string "Elredex.Framework.Modules.Security", Oracle)
// that Elredex.Framework.Modules reads and writes; columns are all the calls need:
//   SYS_ADMIN           (ACCOUNT, SCOPE)                                AdminProxy
//   SYS_PERSON          (ID, ACCOUNT, STATE)                            OrgProxy   (STATE > 0: disabled)
//   SECURITY_USER       (USER_NAME = ACCOUNT, USER_PWD)                 both: the password, which 012's 修改密码 changes
//   SYS_SYSTEM          (ID, XMLDOC)                                    OrgProxy   (XMLDOC: the system's ribbon XML text)
//   SYS_PERSON_FUNCTION (PERSONID, SYSTEMID, FUNCTIONID)                OrgProxy   (FUNCTIONID = a ribbon node's 编号)
//   SYS_LOG             (USERNAME, SYSTEMID, FUNCTIONID, LOGTYPE, OPERATIONDESC, COMPUNAME, IPADDRESS, LOGTIME)  LogDao
using System.Configuration;
using System.Data;
using System.Data.OracleClient;

namespace Elredex.Framework.Modules.DAL
{
    /// <summary>Parameterised commands on the security database.</summary>
    internal static class SecurityDb
    {
        public const string ConnectionName = "Elredex.Framework.Modules.Security";

        private static OracleCommand CreateCommand(OracleConnection conn, string sql, OracleParameter[] parameters)
        {
            OracleCommand cmd = new OracleCommand(sql, conn);
            foreach (OracleParameter p in parameters)
            {
                cmd.Parameters.Add(p);
            }
            return cmd;
        }

        private static OracleConnection Open()
        {
            OracleConnection conn = new OracleConnection(ConfigurationManager.ConnectionStrings[ConnectionName].ConnectionString);
            conn.Open();
            return conn;
        }

        public static object ExecuteScalar(string sql, params OracleParameter[] parameters)
        {
            using (OracleConnection conn = Open())
            using (OracleCommand cmd = CreateCommand(conn, sql, parameters))
            {
                return cmd.ExecuteScalar();
            }
        }

        public static int ExecuteNonQuery(string sql, params OracleParameter[] parameters)
        {
            using (OracleConnection conn = Open())
            using (OracleCommand cmd = CreateCommand(conn, sql, parameters))
            {
                return cmd.ExecuteNonQuery();
            }
        }

        public static DataTable Query(string sql, params OracleParameter[] parameters)
        {
            using (OracleConnection conn = Open())
            using (OracleCommand cmd = CreateCommand(conn, sql, parameters))
            using (IDataReader reader = cmd.ExecuteReader())
            {
                DataTable table = new DataTable();
                table.Load(reader);
                return table;
            }
        }
    }
}
