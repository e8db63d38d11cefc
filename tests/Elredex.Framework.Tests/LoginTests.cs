/*
 * Builds a small security database and checks the administrator and organisation-person login
 * checks against it. MakeSecurityDatabase must run first, because the proxies read the accounts
 * and passwords it inserts.
 */
using System;
using System.Data.OracleClient;
using System.IO;
using Elredex.Framework.Modules;
using Xunit;

namespace Elredex.Framework.Tests
{
    public class LoginTests
    {
        // The security tables (024 data/oracle/Security.sql) with one administrator and one person, and their passwords (012_Security.sql).
        private static void MakeSecurityDatabase()
        {
            // The file sits beside the test binaries and is truncated on every run, so each run
            // starts with no tables and the CREATE statements never meet earlier ones.
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SecurityTest.db");
            // An empty file is an empty SQLite database.
            File.WriteAllBytes(file, new byte[0]);
            using (OracleConnection conn = new OracleConnection("data source=SecurityTest;user id=admin;password=admin"))
            {
                conn.Open();
                // The statements run in order, and each INSERT relies on the CREATE before it, so
                // reordering the list breaks the setup.
                foreach (string sql in new[] {
                    "CREATE TABLE SYS_ADMIN (ACCOUNT VARCHAR2(50), SCOPE VARCHAR2(10))",
                    "INSERT INTO SYS_ADMIN VALUES ('admin', '1')",
                    "CREATE TABLE SYS_PERSON (ID VARCHAR2(40), ACCOUNT VARCHAR2(50), STATE NUMBER)",
                    "INSERT INTO SYS_PERSON VALUES ('7', 'zhangsan', 0)",
                    "CREATE TABLE SECURITY_USER (USER_NAME VARCHAR2(50), USER_PWD VARCHAR2(50))",
                    "INSERT INTO SECURITY_USER VALUES ('admin', 'admin')",
                    "INSERT INTO SECURITY_USER VALUES ('zhangsan', '123456')" })
                {
                    new OracleCommand(sql, conn).ExecuteNonQuery();
                }
            }
        }

        // The checks 021 GlobalBusinessHandler.LoginInfoValidation makes: administrator first, then the
        // organisation's persons; a wrong password is refused by both.
        [Fact]
        public void LoginAcceptsTheRightPasswordAndRefusesAWrongOne()
        {
            MakeSecurityDatabase();

            // The administrator row's SCOPE comes back as the scope; the person account has no
            // administrator row, so its lookup gives null.
            Assert.Equal("1", AdminProxy.GetAdminScope("admin"));
            // Only the stored password is accepted for the administrator, with scope "1"; any
            // other password is refused.
            Assert.True(AdminProxy.LoginInfoValidation("admin", "admin", "1"));
            Assert.False(AdminProxy.LoginInfoValidation("admin", "wrong", "1"));
            Assert.Null(AdminProxy.GetAdminScope("zhangsan"));

            // The person account is checked against its own SECURITY_USER row, and a different
            // password fails.
            Assert.True(OrgProxy.LoginInfoValidation("zhangsan", "123456"));
            Assert.False(OrgProxy.LoginInfoValidation("zhangsan", "654321"));
        }
    }
}
