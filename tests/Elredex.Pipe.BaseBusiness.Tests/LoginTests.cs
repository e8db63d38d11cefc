using System;
using System.IO;
using System.Linq;
using System.Xml;
using Mono.Data.Sqlite;
using Elredex.Pipe.BaseBusiness;
using Xunit;

namespace Elredex.Pipe.BaseBusiness.Tests
{
    /// <summary>
    /// The login of 024 Program (three start arguments: account, password, system id), the ribbon document by
    /// rights and the log, through the Oracle stand-in on the shipped security tables.
    /// </summary>
    public class LoginTests
    {
        private const string SystemId = "PIPECHECK";

        // Ribbon XML whose nodes carry 编号, with a comment before the root as in the shipped one.
        private const string RibbonXml =
            "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<!-- 主窗体 Ribbon 界面 -->\n" +
            "<主界面 编号=\"ROOT\">" +
            "<工具栏 名称=\"管线检查\" 显示=\"true\" 编号=\"TB1\">" +
            "<工具 名称=\"OpenPipeDatabaseCommand\" 编号=\"F1\" />" +
            "<工具 名称=\"PropertyCheckCommand\" 编号=\"F2\" />" +
            "</工具栏>" +
            "<工具栏 名称=\"帮助\" 显示=\"true\" 编号=\"TB2\"><工具 名称=\"HelpCommand\" 编号=\"F3\" /></工具栏>" +
            "</主界面>";

        private static readonly string DbFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "tests021", "Security.db");

        public LoginTests()
        {
            // A fresh security database for each test: the shipped tables and accounts with their passwords, this system's ribbon and
            // zhangsan's rights (the root, the first page and its first tool).
            Directory.CreateDirectory(Path.GetDirectoryName(DbFile));
            if (File.Exists(DbFile))
                File.Delete(DbFile);
            string data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "Elredex.Pipe.PipeCheck", "data", "oracle");
            using (SqliteConnection conn = new SqliteConnection("Data Source=" + DbFile))
            {
                conn.Open();
                Execute(conn, File.ReadAllText(Path.Combine(data, "Security.sql")));
                // The accounts' passwords (SECURITY_USER), after the table of settings that file adds to.
                Execute(conn, "CREATE TABLE sysvalueset (keyname VARCHAR2(50), mvalue VARCHAR2(255))");
                Execute(conn, File.ReadAllText(Path.Combine(data, "012_Security.sql")));
                Execute(conn, "INSERT INTO SYS_SYSTEM (ID, XMLDOC) VALUES (@p0, @p1)", SystemId, RibbonXml);
                foreach (string f in new[] { "ROOT", "TB1", "F1" })
                    Execute(conn, "INSERT INTO SYS_PERSON_FUNCTION (PERSONID, SYSTEMID, FUNCTIONID) VALUES ('1', @p0, @p1)", SystemId, f);
            }
            // One login per program run: the session starts empty.
            GlobalBusinessHandler.Instance.IsAdministrator = false;
            GlobalBusinessHandler.Instance.CurrentPerson = null;
        }

        private static void Execute(SqliteConnection conn, string sql, params object[] values)
        {
            using (SqliteCommand cmd = new SqliteCommand(sql, conn))
            {
                for (int i = 0; i < values.Length; i++)
                    cmd.Parameters.AddWithValue("@p" + i, values[i]);
                cmd.ExecuteNonQuery();
            }
        }

        private static object Scalar(string sql)
        {
            using (SqliteConnection conn = new SqliteConnection("Data Source=" + DbFile))
            {
                conn.Open();
                using (SqliteCommand cmd = new SqliteCommand(sql, conn))
                    return cmd.ExecuteScalar();
            }
        }

        [Fact]
        public void Login_Person_SignsInAndLogsTheVisit()
        {
            // As 024 Program with three start arguments: the connection strings from the registry, then the login.
            string[] args = { "zhangsan", "123456", SystemId };
            EnterpriseLibHandler.WriteDatabaseConfig();
            bool ok = GlobalBusinessHandler.Instance.LoginInfoValidation(args[0], args[1], args[2]);

            Assert.True(ok);
            Assert.False(GlobalBusinessHandler.Instance.IsAdministrator);
            Assert.Equal("1", GlobalBusinessHandler.Instance.CurrentPerson.Id);
            Assert.Equal(1L, Convert.ToInt64(Scalar(
                "SELECT COUNT(*) FROM SYS_LOG WHERE USERNAME = 'zhangsan' AND SYSTEMID = 'PIPECHECK' AND LOGTYPE = 'SYS-VISTI' AND COMPUNAME <> ''")));
        }

        [Fact]
        public void GetBarDocument_Person_KeepsOnlyPermittedNodes()
        {
            Assert.True(GlobalBusinessHandler.Instance.LoginInfoValidation("zhangsan", "123456", SystemId));

            XmlDocument doc = GlobalBusinessHandler.Instance.GetBarDocument();

            Assert.Equal(new[] { "TB1" }, doc.DocumentElement.ChildNodes.Cast<XmlElement>().Select(e => e.GetAttribute("编号")));
            Assert.Equal(new[] { "OpenPipeDatabaseCommand" },
                GlobalBusinessHandler.Instance.ToolNodeList.Cast<XmlElement>().Select(e => e.GetAttribute("名称")));
        }

        [Fact]
        public void GetBarDocument_Administrator_KeepsWholeDocument()
        {
            Assert.True(GlobalBusinessHandler.Instance.LoginInfoValidation("admin", "admin", SystemId));

            XmlDocument doc = GlobalBusinessHandler.Instance.GetBarDocument();

            Assert.True(GlobalBusinessHandler.Instance.IsAdministrator);
            Assert.Equal(3, GlobalBusinessHandler.Instance.ToolNodeList.Count);
            Assert.Equal(2, doc.DocumentElement.ChildNodes.Count);
        }
    }
}
