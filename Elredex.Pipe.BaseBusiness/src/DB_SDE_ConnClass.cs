/*
 * Opens the application's two data connections in a fixed order and fills shared settings from the
 * database. Conn_DB_SDE first opens the Oracle attribute database from registry values and
 * registers it with DbUtil. The SDE step depends on that connection, because GetSDEPreStr,
 * GetSDEDefault and Getkeyvalue all query the sysvalueset table through DbUtil. That step stores
 * the SDE connection string and loads layer and field names into static ComClass fields. It also
 * sorts pipe layers into group lists and opens the SDE workspace into Global.SdeFeatureWorkspace.
 * Any failure shows a message and returns false.
 */
using Microsoft.Win32;
using System;
using System.Data;
using System.Data.OracleClient;
using System.Linq;
using ZenroZo.FrameWork;
using ZenroZo.Utility;
using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Carto;
using DevExpress.XtraEditors;
using Elredex.Framework;

namespace Elredex.Pipe.BaseBusiness
{
    public class DB_SDE_ConnClass
    {
        #region 各种数据库连接
        /// <summary>
        /// 连接数据库
        /// </summary>
        /// <returns>返回连接信息，成功返回true，失败返回false</returns>
        public static bool Conn_DB_SDE()
        {
            // Each while loop runs at most once: a pass either succeeds and leaves the loop or
            // reaches a return false, so nothing is retried.
            bool boo = false;
            while (boo == false)
            {
                RegistryKey SysOpenDCIGX = Registry.LocalMachine.OpenSubKey("SOFTWARE\\DCIGX\\SysSetting", false);
                if (SysOpenDCIGX != null)
                {
                    try
                    {
                        string DBData = string.Concat(SysOpenDCIGX.GetValue("DBname"));
                        string DBUser = string.Concat(SysOpenDCIGX.GetValue("DBUser"));
                        string DBPWD = string.Concat(SysOpenDCIGX.GetValue("DBPWD"));
                        string oraCon = "user id=" + DBUser + ";data source = " + DBData + ";password=" + DBPWD + "";
                        // 属性数据库连接信息
                        ZenroZo.Utility.DbUtil.GetInstance.ConnectionString = oraCon;
                        OracleConnection conn = new OracleConnection();
                        conn.ConnectionString = oraCon;
                        conn.Open();
                        if (conn.State == ConnectionState.Open)
                        {
                            // From here on, the sysvalueset and pipekind queries in this method
                            // run over this connection.
                            DbUtil.GetInstance.SetOraCon(conn);
                            boo = true;
                        }
                    }
                    catch (Exception error)
                    {
                        DevExpress.XtraEditors.XtraMessageBox.Show("Oracle连接失败," + error.Message);
                        boo = false;
                    }

                }
                // Reached with boo false when the settings key is missing or the open failed; the
                // method ends instead of looping again.
                if (!boo)
                {
                    return false;
                }
            }

            boo = false;
            while (boo == false)
            {
                RegistryKey settingKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\DCIGX\\SysSetting", false);
                if (settingKey != null)
                {
                    try
                    {
                        string SERVERNAME = settingKey.GetValue("SDESERVER").ToString();
                        string Instance = settingKey.GetValue("SDEInstance").ToString();
                        string SDEUSER = settingKey.GetValue("SDEUSER").ToString();
                        string SDEPWD = settingKey.GetValue("SDEPWD").ToString();

                        // The history-server prefix comes from this value; for example "hist"
                        // becomes "HIST." two lines below.
                        string DbSdeCon = settingKey.GetValue("SDEUSER2").ToString();

                        //sde连接信息
                        DbUtil.GetInstance.SDEConnectionString = "user id=" + SDEUSER + ";data source = " + SERVERNAME + ";password=" + SDEPWD + "";

                        ComStructEnumLib.ComClass.SdeHisSeverPre = DbSdeCon.ToUpper() + ".";
                        // This and the next call read sysvalueset through the Oracle connection
                        // opened in the first loop, so the loops cannot be reordered.
                        ComStructEnumLib.ComClass.SdeSeverPre = GetSDEPreStr();
                        ComStructEnumLib.ComClass.SdeDefault = GetSDEDefault();

                        // Each Getkeyvalue call is one scalar query on sysvalueset, with the
                        // result converted to a string.
                        ComStructEnumLib.ComClass.p_starttime = Getkeyvalue("STARTTIME");
                        ComStructEnumLib.ComClass.p_endtime = Getkeyvalue("ENDTIME");
                        ComStructEnumLib.ComClass.RoadLayerName = Getkeyvalue("RoadLayerName");
                        ComStructEnumLib.ComClass.RoadCodeField = Getkeyvalue("RoadCodeField");
                        ComStructEnumLib.ComClass.RoadNameField = Getkeyvalue("RoadNameField");
                        ComStructEnumLib.ComClass.BelongUnitField = Getkeyvalue("BelongUnit");
                        ComStructEnumLib.ComClass.SurveyUnitField = Getkeyvalue("SurveyUnit");
                        // Each pipe layer in the list of its pipe group (pipekind PARENTCODE: JS the JSList, RQ the RQList, ...).
                        foreach (DataRow row in DbUtil.GetInstance.GetDBTable("select LAYERFULLNAME, PARENTCODE from pipekind").Rows)
                        {
                            // GetField(string) finds only public fields, and GetValue(null) reads
                            // a static one; a PARENTCODE with no matching field gives null, and
                            // that row is skipped.
                            System.Reflection.FieldInfo group = typeof(ComStructEnumLib.ComClass).GetField(row["PARENTCODE"] + "List");
                            System.Collections.Generic.List<string> layers = group == null ? null : (System.Collections.Generic.List<string>)group.GetValue(null);
                            // The Contains check keeps each group list free of duplicates, so
                            // repeated rows or a second call add a layer name only once; a field
                            // whose list is null is also skipped.
                            if (layers != null && !layers.Contains(row["LAYERFULLNAME"].ToString()))
                                layers.Add(row["LAYERFULLNAME"].ToString());
                        }


                        // The coordinate type is always set to the independent coordinate system
                        // member, whatever the database holds.
                        ComStructEnumLib.ComClass.XYCoornidateType = ComStructEnumLib.CoornidateType.独立坐标系;

                        IPropertySet propertySet = new PropertySetClass();
                        propertySet.SetProperty("SERVER", SERVERNAME);
                        propertySet.SetProperty("USER", SDEUSER);
                        propertySet.SetProperty("INSTANCE", Instance);
                        propertySet.SetProperty("PASSWORD", SDEPWD);
                        // The version name is the SdeDefault prefix loaded above plus "DEFAULT",
                        // as in ConnValidationHandler.
                        propertySet.SetProperty("VERSION", ComStructEnumLib.ComClass.SdeDefault + "DEFAULT");

                        IWorkspaceFactory sdeWorkspaceFactory = new SdeWorkspaceFactoryClass();
                        IWorkspace sdeWorkspace = sdeWorkspaceFactory.Open(propertySet, 0);
                        if (sdeWorkspace != null)
                        {
                            // The global workspace is assigned only after Open returns a non-null
                            // workspace, cast to IFeatureWorkspace for feature-class access.
                            Global.SdeFeatureWorkspace = (IFeatureWorkspace)sdeWorkspace;

                            boo = true;
                            // This break is the only way out of the second loop with success;
                            // every other outcome reaches return false.
                            break;
                        }
                    }
                    catch (Exception error)
                    {
                        DevExpress.XtraEditors.XtraMessageBox.Show("SDE连接失败," + error.Message);
                        boo = false;
                    }

                }

                if (!boo) return false;
            }

            return true;

        }
        #endregion

        /// <summary>
        /// Reads the SDEPreStr row of sysvalueset through DbUtil, so the Oracle connection must be
        /// set up first.
        /// </summary>
        public static string GetSDEPreStr()
        {
            string strSql = "select mvalue from sysvalueset where keyname='SDEPreStr'";
            string SdeSeverPre = DbUtil.GetInstance.ExecuteScalar(strSql).ToString();
            return SdeSeverPre;
        }
        /// <summary>
        /// Reads the SDEDefault row, the prefix that is joined with "DEFAULT" to name the SDE
        /// version.
        /// </summary>
        public static string GetSDEDefault()
        {
            string strSql = "select mvalue from sysvalueset where keyname='SDEDefault'";
            string sdedefault = DbUtil.GetInstance.ExecuteScalar(strSql).ToString();
            return sdedefault;
        }
        public static string Getkeyvalue(string key)
        {
            // A null key is treated as empty, and each single quote is doubled so the key stays
            // one SQL literal; for example, A'B becomes keyname='A''B'.
            string strSql = "select mvalue from sysvalueset where keyname='" + (key ?? "").Replace("'", "''") + "'";
            string value = DbUtil.GetInstance.ExecuteScalar(strSql).ToString();
            return value;
        }
    }
}
