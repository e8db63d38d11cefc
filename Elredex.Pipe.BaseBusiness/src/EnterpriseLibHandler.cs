/*
 * Writes one database connection into the application's configuration file. The registry overload
 * reads three values, the three-part overload joins them into a connection string, and the
 * one-string overload stores it in two named entries, so every path ends in the same save.
 */
using System;
using System.Configuration;

namespace Elredex.Pipe.BaseBusiness
{
    public class EnterpriseLibHandler
    {
        public static void WriteDatabaseConfig(String connectionStr)
        {
            Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            // Both entries must already exist in the file; only their values are replaced.
            config.ConnectionStrings.ConnectionStrings["eGovConnectionString"].ConnectionString = connectionStr;
            config.ConnectionStrings.ConnectionStrings["Elredex.Framework.Modules.Security"].ConnectionString = connectionStr;
            config.Save(ConfigurationSaveMode.Modified);
            // Drops the cached section so that later reads in this process see the saved values.
            ConfigurationManager.RefreshSection("connectionStrings");
        }

        public static void WriteDatabaseConfig(String uid, String user, String password)
        {
            String connectionStr = "data source =" + uid + ";user id= " + user + ";password=" + password;
            WriteDatabaseConfig(connectionStr);
        }

        public static void WriteDatabaseConfig()
        {
            Microsoft.Win32.RegistryKey reg = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\\DCIGX\\SysSetting", true);
            if (reg != null)
            {
                // A missing value becomes an empty string, not null.
                String uid = string.Concat(reg.GetValue("SecurityDB"));
                String user = string.Concat(reg.GetValue("SecuriryUser"));
                String password = string.Concat(reg.GetValue("securityPWD"));
                WriteDatabaseConfig(uid, user, password);
            }
        }
    }
}
