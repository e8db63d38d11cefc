using System;
using System.Data.OracleClient;
using System.IO;
using ZenroZo.Utility;

namespace ZenroZo.Utility.Tests
{
    /// <summary>
    /// Gives DbUtil a connection to a fresh database of the Oracle stand-in (an SQLite file, see
    /// App.config) holding the given tables, as the program's login gives it the Oracle one.
    /// </summary>
    internal static class TestDb
    {
        public static void Open(params string[] sql)
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "zz_utility_test.db");
            File.WriteAllBytes(path, new byte[0]);
            OracleConnection con = new OracleConnection("user id=u;password=p;data source=ZZUTILTEST");
            con.Open();
            foreach (string s in sql)
            {
                OracleCommand cmd = new OracleCommand(s, con);
                cmd.ExecuteNonQuery();
            }
            DbUtil.GetInstance.SetOraCon(con);
        }
    }
}
