/*
 * Checks whether the configured ArcSDE geodatabase and Oracle databases can be reached, using
 * connection settings from a machine-wide registry key. The parameterless ConnectToSDE gets a
 * version prefix from the sysvalueset table through DbUtil, so DbUtil must already reach that
 * database. It then opens an SDE workspace through the five-argument overload. ConnectToOrcl opens
 * an attribute database and a security database, and hands the first to DbUtil only when both are
 * open. Failures are shown in a message box and reported as false.
 */
using ZenroZo.FrameWork;
using ZenroZo.Utility;
using Elredex.Framework;
using Elredex.Framework.Modules;
using Microsoft.Win32;
using System;
using System.Linq;
using System.Data.OracleClient;
using System.Windows.Forms;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.Geodatabase;
using System.Data;

namespace Elredex.Pipe.BaseBusiness
{
    public class ConnValidationHandler
    {
        /// <summary>
        /// Callers see success as a normal return and failure as the exception thrown by Open; no
        /// workspace is handed back.
        /// </summary>
        public static void ConnectToSDE(string server, string user, string instance, string pwd, string sdeVersion)
        {
            IPropertySet propertySet = new PropertySetClass();
            propertySet.SetProperty("SERVER", server);
            propertySet.SetProperty("USER", user);
            propertySet.SetProperty("INSTANCE", instance);
            propertySet.SetProperty("PASSWORD", pwd);
            // Callers pass a prefix followed by "DEFAULT", so a prefix of "SDE." gives the version
            // name "SDE.DEFAULT".
            propertySet.SetProperty("VERSION", sdeVersion);

            IWorkspaceFactory sdeWorkspaceFactory = new SdeWorkspaceFactoryClass();
            // The second argument 0 gives Open no parent window handle.
            IWorkspace sdeWorkspace = sdeWorkspaceFactory.Open(propertySet, 0);
        }


        /// <summary>
        /// When the settings key does not exist, no connection is tried and the method still
        /// returns true; false comes only from a failed workspace open.
        /// </summary>
        public static bool ConnectToSDE()
        {
            bool Result = true;

            string strSql = "select mvalue from sysvalueset where keyname='SDEDefault'";
            // This value is the prefix that has "DEFAULT" appended when the version name is built
            // below.
            string sdedefault = DbUtil.GetInstance.ExecuteScalar(strSql).ToString();

            // The key is opened read-only under HKEY_LOCAL_MACHINE.
            RegistryKey settingKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\DCIGX\\SysSetting", false);
            if (settingKey != null)
            {
                string SERVERNAME = settingKey.GetValue("SDESERVER").ToString();
                string Instance = settingKey.GetValue("SDEInstance").ToString();
                string SDEUSER = settingKey.GetValue("SDEUSER").ToString();
                string SDEPWD = settingKey.GetValue("SDEPWD").ToString();
                try
                {
                    ConnectToSDE(SERVERNAME, SDEUSER, Instance, SDEPWD, sdedefault + "DEFAULT");
                }
                catch (Exception)
                {
                    // The message says the SDE database connection failed and asks the user to set
                    // the connection again.
                    MessageBoxUtils.ShowInfoMessageOK("SDE库连接失败，请重新设置连接");
                    return false;
                }
            }

            return Result;
        }

        /// <summary>
        /// Returns true only when both Oracle connections open; a missing key, a failed open or any
        /// exception gives false.
        /// </summary>
        public static bool ConnectToOrcl()
        {
            RegistryKey SysOpenDCIGX = Registry.LocalMachine.OpenSubKey("SOFTWARE\\DCIGX\\SysSetting", false);
            if (SysOpenDCIGX != null)
            {
                try
                {
                    ///读取SDE连接参数
                    string SERVERNAME = SysOpenDCIGX.GetValue("SDESERVER").ToString();
                    string Instance = SysOpenDCIGX.GetValue("SDEInstance").ToString();
                    string SDEUSER = SysOpenDCIGX.GetValue("SDEUSER").ToString();
                    string SDEPWD = SysOpenDCIGX.GetValue("SDEPWD").ToString();

                    // string.Concat turns a missing registry value into an empty string, so a
                    // missing entry shows up as an Oracle open failure rather than a
                    // null-reference exception.
                    string DBData = string.Concat(SysOpenDCIGX.GetValue("DBname"));
                    string DBUser = string.Concat(SysOpenDCIGX.GetValue("DBUser"));
                    string DBPWD = string.Concat(SysOpenDCIGX.GetValue("DBPWD"));
                    OracleConnection conn = new OracleConnection();
                    // With DBUser "u", DBData "orcl" and DBPWD "p", this builds "user id=u;data
                    // source = orcl;password=p".
                    conn.ConnectionString = "user id=" + DBUser + ";data source = " + DBData + ";password=" + DBPWD + "";

                    conn.Open();


                    string SecurityDB = string.Concat(SysOpenDCIGX.GetValue("SecurityDB"));
                    string SecurityUser = string.Concat(SysOpenDCIGX.GetValue("SecuriryUser"));
                    string SecurityPWD = string.Concat(SysOpenDCIGX.GetValue("securityPWD"));
                    OracleConnection conn_User = new OracleConnection();
                    conn_User.ConnectionString = "user id=" + SecurityUser + ";data source = " + SecurityDB + ";password=" + SecurityPWD + "";
                    // The security connection only takes part in the state check below; only conn
                    // is passed on to DbUtil.
                    conn_User.Open();

                    // If either connection is not Open, this branch is skipped and the method
                    // falls through to return false.
                    if ( conn.State == ConnectionState.Open && conn_User.State == ConnectionState.Open)
                    {
                        DbUtil.GetInstance.SetOraCon(conn);
                        return true;
                    }
                }
                catch (Exception error)
                {
                    // The Oracle error text is appended to the message so the user sees the cause.
                    MessageBoxUtils.ShowInfoMessageOK("Oracle连接失败," + error.Message);
                    return false;
                }
            }
            return false;
        }
    }
}
