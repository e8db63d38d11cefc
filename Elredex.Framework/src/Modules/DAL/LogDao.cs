// Table: SYS_LOG (USERNAME, SYSTEMID, FUNCTIONID, LOGTYPE, OPERATIONDESC, COMPUNAME, IPADDRESS, LOGTIME)
// of the security database (see SecurityDb.cs).
using System;
using System.Data.OracleClient;
using Elredex.Framework.Modules.Domain;

namespace Elredex.Framework.Modules.DAL
{
    /// <summary>The operation log of the security database.</summary>
    public class LogDao
    {
        /// <summary>
        /// Inserts one SYS_LOG row through SecurityDb with bound parameters whose names match the
        /// placeholders; each null string field is sent as DBNull.Value so the column is stored as
        /// NULL, while LogTime, a non-nullable DateTime, is always sent as it stands,
        /// DateTime.MinValue if never set.
        /// </summary>
        public void AddLog(LogEntity log)
        {
            // The (object) cast is what lets ?? choose between a string and DBNull, which have no
            // common type otherwise.
            SecurityDb.ExecuteNonQuery(
                "INSERT INTO SYS_LOG (USERNAME, SYSTEMID, FUNCTIONID, LOGTYPE, OPERATIONDESC, COMPUNAME, IPADDRESS, LOGTIME) " +
                "VALUES (:username, :systemid, :functionid, :logtype, :operationdesc, :compuname, :ipaddress, :logtime)",
                new OracleParameter(":username", (object)log.UserName ?? DBNull.Value),
                new OracleParameter(":systemid", (object)log.SystemID ?? DBNull.Value),
                new OracleParameter(":functionid", (object)log.FunctionID ?? DBNull.Value),
                new OracleParameter(":logtype", (object)log.Type ?? DBNull.Value),
                new OracleParameter(":operationdesc", (object)log.OperationDesc ?? DBNull.Value),
                new OracleParameter(":compuname", (object)log.CompuName ?? DBNull.Value),
                new OracleParameter(":ipaddress", (object)log.IPAddress ?? DBNull.Value),
                new OracleParameter(":logtime", log.LogTime));
        }
    }
}
