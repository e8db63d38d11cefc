// Tables of the security database (see DAL/SecurityDb.cs):
//   SYS_PERSON (ID, ACCOUNT, STATE) with SECURITY_USER (USER_NAME, USER_PWD), SYS_SYSTEM (ID, XMLDOC),
//   SYS_PERSON_FUNCTION (PERSONID, SYSTEMID, FUNCTIONID).
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OracleClient;
using System.Xml;
using Elredex.Framework.Modules.DAL;
using Elredex.Framework.Modules.Domain;

namespace Elredex.Framework.Modules
{
    /// <summary>The organisation's persons, systems and rights in the security database.</summary>
    public static class OrgProxy
    {
        /// <summary>
        /// True when at least one SYS_PERSON row with this account joins a SECURITY_USER row of the
        /// same name whose USER_PWD equals the given password; the database does the matching.
        /// </summary>
        public static bool LoginInfoValidation(string account, string password)
        {
            // Account and password go in as bound parameters, never into the SQL text.
            object count = SecurityDb.ExecuteScalar("SELECT COUNT(*) FROM SYS_PERSON P, SECURITY_USER U WHERE P.ACCOUNT = :account AND U.USER_NAME = P.ACCOUNT AND U.USER_PWD = :password",
                new OracleParameter(":account", account),
                new OracleParameter(":password", password));
            // Convert.ToInt32 accepts the count whatever numeric type the provider boxes it as,
            // where a direct cast could throw.
            return Convert.ToInt32(count) > 0;
        }

        /// <summary>The person with this account; null when there is none.</summary>
        public static Person GetPersonInfoByPAccount(string account)
        {
            // Joins person and user on the account name; when several rows match, only the first
            // is used.
            DataTable table = SecurityDb.Query("SELECT P.ID, P.ACCOUNT, U.USER_PWD PASSWORD, P.STATE FROM SYS_PERSON P, SECURITY_USER U WHERE P.ACCOUNT = :account AND U.USER_NAME = P.ACCOUNT",
                new OracleParameter(":account", account));
            if (table.Rows.Count == 0)
                return null;
            DataRow row = table.Rows[0];
            Person person = new Person();
            person.Id = Convert.ToString(row["ID"]);
            person.Account = Convert.ToString(row["ACCOUNT"]);
            person.Password = Convert.ToString(row["PASSWORD"]);
            // A NULL STATE becomes 0.
            person.State = row["STATE"] == DBNull.Value ? 0 : Convert.ToInt32(row["STATE"]);
            return person;
        }

        /// <summary>The system's ribbon document (SYS_SYSTEM.XMLDOC).</summary>
        public static XmlDocument GetSystemXmlDocument(string systemId)
        {
            object xml = SecurityDb.ExecuteScalar("SELECT XMLDOC FROM SYS_SYSTEM WHERE ID = :systemid",
                new OracleParameter(":systemid", systemId));
            XmlDocument document = new XmlDocument();
            // Convert.ToString turns a null or DBNull result into an empty string, which LoadXml
            // rejects with an XmlException, so an absent or empty XMLDOC fails here instead of
            // yielding an empty document.
            document.LoadXml(Convert.ToString(xml));
            return document;
        }

        /// <summary>The functions the person may use in the system.</summary>
        public static IList<FunctionClass> GetFunctionClassListByPersonAndSystem(string personId, string systemId)
        {
            // Each FUNCTIONID row becomes a FunctionClass with only Id set; no matching rows gives
            // an empty list, never null.
            DataTable table = SecurityDb.Query("SELECT FUNCTIONID FROM SYS_PERSON_FUNCTION WHERE PERSONID = :personid AND SYSTEMID = :systemid",
                new OracleParameter(":personid", personId),
                new OracleParameter(":systemid", systemId));
            List<FunctionClass> list = new List<FunctionClass>();
            foreach (DataRow row in table.Rows)
            {
                FunctionClass function = new FunctionClass();
                function.Id = Convert.ToString(row["FUNCTIONID"]);
                list.Add(function);
            }
            return list;
        }
    }
}
