/*
 * Imports pipeline feature data from personal geodatabase files into the SDE geodatabase, one file
 * at a time, and reports what it rejected. A caller fills the settings through the Set methods,
 * attaches handlers to the progress events and CompleteDataInspect, then calls DoInspect.
 * DoInspect loads configuration and runs CheckStructAndImp for each file inside that file's own
 * edit session, and it repeats the run against a second SDE connection when SdeCount is 2. SDE
 * rows are versioned by start and end time text: the end time 99999999999999 marks the current
 * row, and retiring a row writes the run's version string into its end time. In WwImport and
 * MiddleImport each file must carry one update-range polygon matching a range already in SDE, and
 * DoHistory retires old data inside it before new rows go in. Findings pile up in
 * m_InspectResultList across files and passes, and any finding for a file keeps that file's edits
 * from being committed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using PelvaLix;
using ZenroZo.Security;
using ZenroZo.Utility;
using ZenroZo.FrameWork;
using AlsaRel;
using ComStructEnumLib;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.ADF;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.esriSystem;
namespace Elredex.Pipe.BusinessModules
{
    public partial class DataInspectGX : DataInspectI, DataInspectSetI
    {
        #region 变量

        /// <summary>
        /// Filled from SUBDATABASELIST.DATACLASS_POSTFIX by LoadConfigInfo for the current database
        /// ID.
        /// </summary>
        private string m_SdeLayerLastName = ""; //sde图层名称后缀
        private string m_DatabaseID = "";       //数据库ID
        /// <summary>
        /// Text that GetDatasetFromMDB looks for, case-insensitively, in the name of a non-line
        /// class to pick the update-range class; set from the UpdateAreaName key of Check_ValueSet.
        /// </summary>
        private string m_UpdateAreaName = "";   //TKMAP图形名

        /// <summary>
        /// Replaced by GetDatasetFromMDB for every file, so IsExsit reads point numbers from the
        /// file being imported at that moment.
        /// </summary>
        private MDBAccessC m_MdbAccess;
        private ESRI.ArcGIS.Controls.AxMapControl m_axMapCtl;
        /// <summary>
        /// Set to true by IsExsit when a point number repeats inside the file or clashes with SDE;
        /// CheckStructAndImp abandons the file while it is true.
        /// </summary>
        private bool m_IsExsit = false;   //数据库里是否存在相同的物探点号
        /// <summary>
        /// Names of the layers allowed for import; empty admits every layer listed in layerlist. It
        /// is tested with string.Contains, so it is a substring match, not a list lookup.
        /// </summary>
        private string m_Impsdelayer = "";

        /// <summary>
        /// Taken at the start of DoInspect; CompleteDataImp reports the time elapsed since then.
        /// </summary>
        private DateTime m_stime;          //操作开始时间

        /// <summary>
        /// Radius of the buffer drawn around an edge point in DoJoin. With 0.06, a partner point
        /// 0.05 away falls inside and pairs up, while one 0.07 away does not.
        /// </summary>
        private double m_JointBufferValue = 0.06;//接边容差
        /// <summary>
        /// DoJoin starts only from current points whose m_JointField equals m_JointFieldValue; both
        /// defaults can be overridden by Check_ValueSet.
        /// </summary>
        private string m_JointField = "PointCode"; //接边字段名
        private string m_JointFieldValue = "0000"; //接边字段属性值

        //挖空处理需要的变量
        private string m_Exp_No = "Exp_No";
        /// <summary>
        /// Field names for point number, start and end point numbers, depths and heights.
        /// getFieldName replaces the defaults per layer and the values stay shared, so isExist's
        /// callers, DoJoin and IsExsit read whatever the last matching layer set.
        /// </summary>
        private string m_S_Point = "S_Point";
        private string m_E_Point = "E_Point";
        private string m_S_Deep = "S_Deep";
        private string m_E_Deep = "E_Deep";
        private string m_S_H = "S_H";
        private string m_E_H = "E_H";
        /// <summary>
        /// Maps a layer name to the point numbers of current rows that TKMAP_Difference retired
        /// inside the range; IsExsit drops these from the SDE numbers so a resubmitted point is not
        /// reported as a duplicate.
        /// </summary>
        private Dictionary<string, List<string>> m_HistoryExp_No = new Dictionary<string, List<string>>();


        /// <summary>
        /// Set by SetCadPaths; DoInspect walks it in order, and walks it twice when SdeCount is 2.
        /// </summary>
        private string[] m_MdbPathsBySet;//要打开的Gdb或Mdb数据路径集
        /// <summary>
        /// Rows of layerlist for m_DatabaseID. A class takes part only if its uppercased name has a
        /// row with that LayerFullName; the row's Type (L, P or A) and isMeet decide how the class
        /// is handled.
        /// </summary>
        private DataTable m_LayerListDT;//图层列表
        /// <summary>
        /// Version string from SetVersionTimeStr. It becomes the start time of new rows, the end
        /// time of retired rows, the log file name and the time in the version_time row.
        /// </summary>
        private string m_NowStr;
        private string m_pid = ""; //工程ID
        /// <summary>
        /// Edit interface of m_WorkSpace. CheckStructAndImp starts and ends it once per file, so
        /// every write, including DoHistory's retirements and DoJoin's merges, belongs to that
        /// session.
        /// </summary>
        private IWorkspaceEdit pWSE;
        /// <summary>
        /// Created by LoadConfigInfo and used by GetDatasetFromMDB to open each file, so
        /// LoadConfigInfo must run before any file is listed.
        /// </summary>
        private IWorkspaceFactory m_MdbWkspFact;
        /// <summary>
        /// Per-layer counts and lengths shown in the update dialog; it is filled, and renewed per
        /// file, only in WwImport and MiddleImport.
        /// </summary>
        private List<UpdateInfo> m_UpdateInfoList = new List<UpdateInfo>();
        /// <summary>
        /// Every finding of the run, across all files and both passes; CompleteDataImp turns it
        /// into the result table and LogResult writes it to disk.
        /// </summary>
        private List<InspectResultItem> m_InspectResultList = new List<InspectResultItem>();

        /// <summary>
        /// Turns true once any file commits; DoInspect then records the run in version_time.
        /// </summary>
        private bool m_Bool = false;

        /// <summary>
        /// Read by SetMapCtl to choose between Global.SdeFeatureWorkspace and the second
        /// connection, so SetHisCon must be called before SetMapCtl.
        /// </summary>
        private bool HisCon = false;  //是否连接历史库

        private bool NeedDataInspect;
        /// <summary>
        /// Flags from the Set methods: NeedErrorLog gates LogResult, NeedJointData gates edge
        /// joining in NormalImport, and NeedOldData2History makes retirement keep rows with an end
        /// time instead of deleting them.
        /// </summary>
        private bool NeedErrorLog;
        private bool NeedJointData;
        private bool NeedOldData2History;
        #endregion

        #region 方法

        /// <summary>
        /// Stores the map control and picks the workspace that CheckStructAndImp will edit through
        /// pWSE.
        /// </summary>
        public void SetMapCtl(ESRI.ArcGIS.Controls.AxMapControl axMapCtl)
        {
            m_axMapCtl = axMapCtl;
            if (!HisCon)
            {
                m_WorkSpace = Global.SdeFeatureWorkspace;
            }
            else
            {
                m_WorkSpace = GetSDE2FeatureWorkspace();
            }
        }

        /// <summary>
        /// Update-range polygon of the current file as stored in SDE, found by DoHistory. The
        /// spatial filter in CheckStructAndImp, IsOut and both TKMAP_Difference overloads read it,
        /// so DoHistory must have run for the file first; otherwise the previous file's polygon is
        /// still here.
        /// </summary>
        IGeometry m_sdeTKMAP_Shp;


        /// <summary>
        /// Import mode from SetImpKind: WwImport and MiddleImport work inside an update range,
        /// NormalImport imports whole files and may join edges.
        /// </summary>
        ImpKind mImpkind;
        /// <summary>
        /// Reset to true at the start of each file; any rejected feature clears it, and only a true
        /// value lets the file commit.
        /// </summary>
        bool m_IsRightData = true;
        /// <summary>
        /// Runs the whole import. When LoadConfigInfo fails nothing else happens, not even the
        /// completion event. The events are raised without null checks, so the caller must attach
        /// handlers to all of them first.
        /// </summary>
        public void DoInspect()
        {
            m_stime = System.DateTime.Now;
            if (LoadConfigInfo())
            {
                int i;

                for (i = 0; i < m_MdbPathsBySet.Length; i++)
                {
                    this.ChangeWholeProgressValue(m_MdbPathsBySet.Length, i + 1);
                    // CheckStructAndImp and GetDatasetFromMDB read mdbfilePath rather than a
                    // parameter, so it must be set before each call.
                    mdbfilePath = m_MdbPathsBySet[i];
                    // The dialog opens only for a committed file, and only when statistics were
                    // collected for it.
                    if (CheckStructAndImp(i + 1))
                    {
                        if (m_UpdateInfoList.Count > 0)
                        {
                            // The dialog gets the per-layer statistics and m_UpdateFeature, which
                            // DoHistory set to the file's range feature.
                            frmInsetInfo updateinfofrm = new frmInsetInfo(m_UpdateInfoList, m_UpdateFeature);
                            updateinfofrm.Owner = Global.SysMainFrm;
                            updateinfofrm.ShowDialog();
                        }
                    }
                }
                // SdeCount comes from the application settings, and a missing key throws here.
                // With the value 2 every file is imported again into the second SDE connection.
                int SdeCount = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["SdeCount"].ToString());
                if (SdeCount == 2)
                {
                    this.ChangeTitleMsg("开始对备份数据库开始更新");
                    this.ChangeStateMsg("开始对备份数据库开始更新");
                    // m_WorkSpace now points at the second database, so pWSE in CheckStructAndImp
                    // edits it during this pass.
                    m_WorkSpace = GetSDE2FeatureWorkspace();

                    // Global.SdeFeatureWorkspace is swapped as well because CheckStructAndImp,
                    // DoHistory and DoJointCheck open their classes through it; both must refer to
                    // the second database while the pass runs.
                    IFeatureWorkspace pFea = Global.SdeFeatureWorkspace;
                    Global.SdeFeatureWorkspace = m_WorkSpace as IFeatureWorkspace;

                    for (i = 0; i < m_MdbPathsBySet.Length; i++)
                    {
                        this.ChangeWholeProgressValue(m_MdbPathsBySet.Length, i + 1);
                        mdbfilePath = m_MdbPathsBySet[i];
                        if (CheckStructAndImp(i + 1))
                        {
                            if (m_UpdateInfoList.Count > 0)
                            {
                                frmInsetInfo updateinfofrm = new frmInsetInfo(m_UpdateInfoList, m_UpdateFeature);
                                updateinfofrm.Owner = Global.SysMainFrm;
                                updateinfofrm.ShowDialog();
                            }
                        }
                    }
                    // Restores the primary workspace for the rest of the program; m_WorkSpace
                    // keeps referring to the second connection afterwards.
                    Global.SdeFeatureWorkspace = pFea;
                }



                // Must run before LogResult because it marks repeated findings as Invalid, and
                // LogResult skips those.
                CompleteDataImp(true);

                if (NeedErrorLog)
                {
                    this.ChangeTitleMsg("生成入库日志......");
                    LogResult(m_NowStr);
                }

                ChangeProgressValue(6, 6);

                if (m_Bool)
                {
                    Manger.AddLogInfo("进行管线数据入库");
                    // One version_time row is written per run, however many files committed; every
                    // value passes through EscapeSql because the statement is built as text.
                    string sqlstr = "insert into version_time (time,p_id,databaseid,history,username,USERCOMPUTER,ip) values('"
                            + EscapeSql(m_NowStr) + "','" + EscapeSql(m_pid) + "','" + EscapeSql(m_DatabaseID) + "','否','" + EscapeSql(Global.CurUser.UserName) + "','','')";
                    DbUtil.GetInstance.ExecuteSql(sqlstr);
                }
            }

        }

        public void OutputResult(string SavePath)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void ReleaseCadObject(bool isCloseApp)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #region DataInspect成员

        public event ChangeStateMsgEventHandler ChangeStateMsg;

        public event ChangeProgressEventHandler ChangeProgressValue;

        public event ChangeStateMsgEventHandler ChangeTitleMsg;

        public event ChangeProgressEventHandler ChangeWholeProgressValue;




        public event CompleteDataInspectEventHandler CompleteDataInspect;

        /// <summary>
        /// Builds the result table from m_InspectResultList, dropping repeats, and hands it to
        /// CompleteDataInspect; computetime adds the elapsed-time message first.
        /// </summary>
        private void CompleteDataImp(bool computetime)
        {
            if (computetime)
            {
                TimeSpan ts1 = DateTime.Now - m_stime;
                ChangeStateMsg("监理并入库完成，共耗时：" + ts1.Hours.ToString() + "时" + ts1.Minutes.ToString() + "分" + ts1.Seconds.ToString() + "秒");
            }

            DataTable resultDataTable = new DataTable();
            DataColumn dataColumn1 = new DataColumn("Cadfilename", typeof(String));
            DataColumn dataColumn2 = new DataColumn("SdeLayer", typeof(String));
            DataColumn dataColumn3 = new DataColumn("LayerType", typeof(String));
            DataColumn dataColumn4 = new DataColumn("Errortype", typeof(String));
            DataColumn dataColumn5 = new DataColumn("Casslayer", typeof(String));
            DataColumn dataColumn6 = new DataColumn("EntHandle", typeof(String));
            DataColumn dataColumn7 = new DataColumn("Describe", typeof(String));
            DataColumn dataColumn8 = new DataColumn("LinkCad", typeof(String));
            DataColumn dataColumn9 = new DataColumn("Geometry", typeof(object));
            resultDataTable.Columns.Add(dataColumn1);
            resultDataTable.Columns.Add(dataColumn2);
            resultDataTable.Columns.Add(dataColumn3);
            resultDataTable.Columns.Add(dataColumn4);
            resultDataTable.Columns.Add(dataColumn5);
            resultDataTable.Columns.Add(dataColumn6);
            resultDataTable.Columns.Add(dataColumn7);
            resultDataTable.Columns.Add(dataColumn8);
            resultDataTable.Columns.Add(dataColumn9);
            for (int i = 0; i < m_InspectResultList.Count; i++)
            {
                string cadfilename = m_InspectResultList[i].CadFileName;
                string errortype = m_InspectResultList[i].mResultKind.ToString();
                string casslayer = m_InspectResultList[i].CadLayerName;
                string enthandle = m_InspectResultList[i].KeyID;
                string describe = m_InspectResultList[i].describe;
                string sdelayer = m_InspectResultList[i].SdeLayerName;
                if (sdelayer == null) sdelayer = "";
                if (casslayer == null) casslayer = "";

                // A finding repeats an earlier row when file, error kind and key all match; layer
                // and description are not compared. For example, two zero-length findings for key
                // J1/J2 from the same file yield one row, and the second item is marked Invalid.
                bool isRepeat = false;
                for (int j = 0; j < resultDataTable.Rows.Count; j++)
                {
                    string cadfilename1 = resultDataTable.Rows[j]["Cadfilename"].ToString();
                    string errortype1 = resultDataTable.Rows[j]["Errortype"].ToString();
                    string casslayer1 = resultDataTable.Rows[j]["Casslayer"].ToString();
                    string enthandle1 = resultDataTable.Rows[j]["EntHandle"].ToString();
                    string describe1 = resultDataTable.Rows[j]["Describe"].ToString();
                    string sdelayer1 = resultDataTable.Rows[j]["SdeLayer"].ToString();
                    if (sdelayer1 == null) sdelayer1 = "";
                    if (casslayer1 == null) casslayer1 = "";

                    if (cadfilename == cadfilename1 && errortype == errortype1 && enthandle == enthandle1)
                    {
                        m_InspectResultList[i].Invalid = true;
                        isRepeat = true;
                        break;
                    }
                }
                if (isRepeat) continue;

                DataRow dataRow = resultDataTable.NewRow();
                dataRow["Cadfilename"] = m_InspectResultList[i].CadFileName;
                dataRow["SdeLayer"] = m_InspectResultList[i].SdeLayerName;
                dataRow["LayerType"] = m_InspectResultList[i].LayerType;
                dataRow["Errortype"] = m_InspectResultList[i].mResultKind.ToString();
                dataRow["Casslayer"] = m_InspectResultList[i].CadLayerName;
                dataRow["EntHandle"] = m_InspectResultList[i].KeyID;
                dataRow["Describe"] = m_InspectResultList[i].describe;
                dataRow["LinkCad"] = m_InspectResultList[i].CadFileName;
                dataRow["Geometry"] = m_InspectResultList[i].mGeometry;
                resultDataTable.Rows.Add(dataRow);
            }
            // Raised without a null check; the table holds one row per distinct finding, with the
            // geometry object in the last column.
            CompleteDataInspect(resultDataTable);
        }

        public void flashZooto(object pGeometry, string SdeLayerName, string CadFileName, string EntHandle)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #region DataInspectSet 成员


        public void SetCadPaths(string[] files)
        {
            m_MdbPathsBySet = files;
        }

        public void SetDataInspect(bool need)
        {
            NeedDataInspect = need;
        }

        public void SetJointData(bool need)
        {
            NeedJointData = need;
        }

        public void SetNeedUseIndex(bool need)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void SetErrorLog(bool need)
        {
            NeedErrorLog = need;
        }

        public void SetOldData2History(bool need)
        {
            NeedOldData2History = need;
        }

        public void SetCad2Database(bool need)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void SetVersionTimeStr(string VersionTimeStr)
        {
            m_NowStr = VersionTimeStr;
        }

        public void SetProjcetId(string pid)
        {
            m_pid = pid;
        }

        public void SetDescribe(string str)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void SetCadImpLayers(string[] ImpLayers)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void SetImpsdelayer(string Impsdelayer)
        {
            m_Impsdelayer = Impsdelayer;
        }

        public void SetImpKind(ImpKind kind)
        {
            mImpkind = kind;
        }

        public void SetImpDatabaseID(string DatabaseID)
        {
            m_DatabaseID = DatabaseID;
        }

        public void SetHisCon(bool need)
        {
            HisCon = need;
        }

        public void SetMapCtl()
        {
            throw new Exception("The method or operation is not implemented.");
        }


        public void ImpCadFile2DB()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void DeleteJZEntitys()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion

        #endregion

        #region 私有方法

        /// <summary>
        /// Doubles each single quote so a value can sit inside a quoted SQL literal: a'b is written
        /// as 'a''b' in the statement. null becomes an empty string.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Loads the settings for m_DatabaseID. Any exception, including a JointBufferValue that is
        /// not a number, makes it return false, and DoInspect then stops.
        /// </summary>
        private bool LoadConfigInfo()
        {
            try
            {
                // The factory is kept in m_MdbWkspFact and later opens every submitted file.
                m_MdbWkspFact = new AccessWorkspaceFactoryClass();
                ChangeStateMsg("读取配置信息");
                this.m_LayerListDT = DbUtil.GetInstance.GetDBTable("select * from layerlist where DATABASEID ='" + EscapeSql(this.m_DatabaseID) + "'");
                ChangeProgressValue(3, 1);
                m_SdeLayerLastName = DbUtil.GetInstance.ExecuteScalar("SELECT DATACLASS_POSTFIX FROM SUBDATABASELIST where DatabaseID ='" + EscapeSql(m_DatabaseID) + "'").ToString();
                ChangeProgressValue(3, 2);
                DataTable dt = DbUtil.GetInstance.GetDBTable(" select * from Check_ValueSet where databaseid='" + EscapeSql(m_DatabaseID) + "'");
                // Known keys override the defaults only when MVALUE is not empty, unknown keys are
                // ignored, and when a key appears twice the later row wins.
                if (dt != null && dt.Rows.Count > 0)
                {
                    object value = null;
                    foreach (DataRow dr in dt.Rows)
                    {
                        value = new object();
                        if (dr["KEYNAME"].ToString() == "JoinField")
                        {
                            value = dr["MVALUE"];
                            if (value != null && value.ToString() != "")
                            {
                                this.m_JointField = Convert.ToString(value);
                            }
                        }
                        else if (dr["KEYNAME"].ToString() == "JoinFieldValue")
                        {
                            value = dr["MVALUE"];
                            if (value != null && value.ToString() != "")
                            {
                                this.m_JointFieldValue = Convert.ToString(value);
                            }
                        }
                        else if (dr["KEYNAME"].ToString() == "JointBufferValue")
                        {
                            value = dr["MVALUE"];
                            if (value != null && value.ToString() != "")
                            {
                                this.m_JointBufferValue = Convert.ToDouble(value);
                            }
                        }
                        else if (dr["KEYNAME"].ToString() == "UpdateAreaName")
                        {
                            value = dr["MVALUE"];
                            if (value != null && value.ToString() != "")
                            {
                                this.m_UpdateAreaName = Convert.ToString(value);
                            }
                        }
                        else
                        {
                        }
                    }
                }
                ChangeProgressValue(3, 3);
                return true;
            }
            catch
            {
                return false;
            }
        }


        /// <summary>
        /// Path of the file being imported. DoInspect sets it before each CheckStructAndImp, and
        /// every finding copies it.
        /// </summary>
        string mdbfilePath = "";

        /// <summary>
        /// 检查入库数据结构和拓扑规则是否符合，符合则入库
        /// </summary>
        private bool CheckStructAndImp(int number)
        {
            // Per-file flow: list the file's classes, start editing, retire old data first in
            // range modes, then copy each feature into SDE, and commit only if no feature was
            // rejected. It returns true only on commit; number only feeds the title messages.
            m_IsRightData = true;
            try
            {
                // In range modes element 0 is the update-range class, followed by line classes and
                // then the other classes; null means the range class was missing and has already
                // been reported.
                ArrayList LayerList = this.GetDatasetFromMDB(mdbfilePath);
                ISpatialFilter pSpatial = new SpatialFilterClass();
                string chiLayerName = "";
                string engLayerName = "";
                string isMeet = "";
                string type = "";
                string startPoint = "";
                string endPoint = "";
                string expNo = "";
                IDataset pDataset;
                // Start index of the layer loop: in range modes it becomes 1 so the range class at
                // index 0 is skipped.
                int hisCon = 0;
                bool update = false;
                string updateValue = "";
                UpdateInfo updateInfo = new UpdateInfo();

                if (LayerList == null) return false;
                pWSE = (IWorkspaceEdit)this.m_WorkSpace;
                // StartEditing(true) turns on undo and redo, and one edit operation covers the
                // whole file, so StopEditing(false) anywhere below discards everything done for
                // this file, DoHistory's retirements included.
                pWSE.StartEditing(true);
                pWSE.StartEditOperation();
                if (mImpkind == ImpKind.WwImport || mImpkind == ImpKind.MiddleImport)//外网导入和动态更新先指定历史库，导到历史库，并生成sde更新库的更新范围
                {
                    // DoHistory must come first: it sets m_sdeTKMAP_Shp for the filter below and
                    // for IsOut, and it retires old rows so that their end time no longer matches
                    // isExist's current-row test.
                    if (!DoHistory(LayerList))
                    {
                        pWSE.StopEditing(false);
                        return false;
                    }
                }
                if (m_IsExsit)
                {
                    pWSE.StopEditing(false);
                    return false;
                }

                if (mImpkind == ImpKind.WwImport)
                {
                    hisCon = 1;
                    m_UpdateInfoList = new List<UpdateInfo>();

                    // WwImport reads only the file features that intersect the SDE range polygon.
                    pSpatial.SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;
                    pSpatial.Geometry = m_sdeTKMAP_Shp;
                }
                else if (mImpkind == ImpKind.MiddleImport)
                {
                    hisCon = 1;
                    m_UpdateInfoList = new List<UpdateInfo>();

                    pSpatial.SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;
                    pSpatial.Geometry = m_sdeTKMAP_Shp;
                    // MiddleImport also restricts the read to features whose 更新状态 is 修改 or 新增.
                    pSpatial.WhereClause = "更新状态='修改' or 更新状态='新增'";
                }
                for (int n = hisCon; n < LayerList.Count; n++)
                {
                    this.ChangeTitleMsg("总共" + this.m_MdbPathsBySet.Length.ToString() + "幅图,现在正在处理第" + number + "幅...,数据入库");
                    IFeatureClass pFeatureClassMdb = LayerList[n] as IFeatureClass;
                    pDataset = pFeatureClassMdb as IDataset;
                    engLayerName = pDataset.BrowseName.ToUpper().Trim();
                    DataRow[] drs = m_LayerListDT.Select("LayerFullName='" + engLayerName + "'");
                    // m_Impsdelayer is matched as a substring: with JS_P,JS_L the class JS_P
                    // passes, and so would any name that appears inside that text.
                    if ((m_Impsdelayer == "" || m_Impsdelayer.Contains(engLayerName)) && drs.Length > 0)//是layerlist表里的有效图层
                    {
                        chiLayerName = Chi2EngConversion.GetInstance.GetChiLayerName(engLayerName);
                        IFeatureClass pFeatureClassThis = Global.SdeFeatureWorkspace.OpenFeatureClass(engLayerName);
                        // History class named with the H_ prefix; it must exist in SDE, because a
                        // failed open throws and the outer catch rolls the file back.
                        IFeatureClass pFeatureClassHis = Global.SdeFeatureWorkspace.OpenFeatureClass("H_" + engLayerName);  //准备做历史的图层类
                        this.ChangeStateMsg("开始入库更新..." + System.IO.Path.GetFileName(mdbfilePath) + ",共" + LayerList.Count + "个SDE图层，现在第" + (n + 1) + "个图层 " + chiLayerName);
                        isMeet = drs[0]["isMeet"].ToString().ToUpper();
                        type = drs[0]["Type"].ToString();

                        // Sets the shared field-name members for this layer: m_Exp_No for points,
                        // and the six start and end names for lines with isMeet TRUE. Other line
                        // layers keep the names left by an earlier layer.
                        getFieldName(type, isMeet, drs);//获得物探点号字段名
                        int mdbCount = 0;

                        int pFeatCountmdb = pFeatureClassMdb.FeatureCount(null);
                        // Insert(true) opens buffered insert cursors; rows wait in the buffer
                        // until Flush, which is why flushes happen every 500 counted rows and
                        // again at the end of the layer.
                        IFeatureCursor pInsertCursorSde = pFeatureClassThis.Insert(true);
                        IFeatureCursor pInsertCursorHis = pFeatureClassHis.Insert(true);
                        IFeatureCursor pFeatureCursor = pFeatureClassMdb.Search(pSpatial, false);
                        IFeature pFeatureMdb = pFeatureCursor.NextFeature();
                        // One UpdateInfo is created per layer, and only if the search returns a
                        // feature. update records that the layer had data; it gates the statistics
                        // and the edge join after the loop.
                        if (pFeatureMdb != null)
                        {
                            if (mImpkind == ImpKind.WwImport || mImpkind == ImpKind.MiddleImport)
                            {
                                updateInfo = new UpdateInfo();
                                updateInfo.UpdateLength = new Dictionary<string, double>();
                                updateInfo.UpdateNum = new Dictionary<string, int>();
                            }
                            update = true;
                        }
                        for (; pFeatureMdb != null; pFeatureMdb = pFeatureCursor.NextFeature())
                        {
                            try
                            {
                                // The keys only label findings: lines use start/end numbers and
                                // points their point number, and type A features get none.
                                if (type == "L")
                                {
                                    startPoint = (pFeatureMdb.get_Value(pFeatureMdb.Fields.FindField(this.m_S_Point))).ToString();
                                    endPoint = (pFeatureMdb.get_Value(pFeatureMdb.Fields.FindField(this.m_E_Point))).ToString();
                                }
                                else if (type == "P")
                                {
                                    expNo = (pFeatureMdb.get_Value(pFeatureMdb.Fields.FindField(this.m_Exp_No))).ToString();
                                }


                                // Each rejection below records a finding, clears m_IsRightData and
                                // moves on to the next feature, so one pass reports every problem
                                // of the file while nothing is committed.
                                if (pFeatureMdb.Shape == null)
                                {
                                    InspectResultItem mResultItem = new InspectResultItem();
                                    mResultItem.mResultKind = InspectResultKind.没有形状;
                                    mResultItem.CadFileName = mdbfilePath;
                                    mResultItem.SdeLayerName = chiLayerName;
                                    mResultItem.describe = "该实体没有形状，请检查！";
                                    if (type == "L")
                                    {
                                        mResultItem.KeyID = startPoint + "/" + endPoint;
                                        mResultItem.LayerType = "线";
                                    }
                                    else if (type == "P")
                                    {
                                        mResultItem.KeyID = expNo;
                                        mResultItem.LayerType = "点";
                                    }
                                    m_InspectResultList.Add(mResultItem);
                                    m_IsRightData = false;
                                    continue;
                                }
                                else if (type == "L" && (pFeatureMdb.Shape as IPolyline).Length == 0)
                                {
                                    InspectResultItem mResultItem = new InspectResultItem();
                                    mResultItem.mResultKind = InspectResultKind.管线长度为0;
                                    mResultItem.CadFileName = mdbfilePath;
                                    mResultItem.SdeLayerName = chiLayerName;
                                    mResultItem.describe = "该管线的长度为0！";
                                    mResultItem.KeyID = startPoint + "/" + endPoint;
                                    mResultItem.LayerType = "线";
                                    m_InspectResultList.Add(mResultItem);
                                    m_IsRightData = false;
                                    continue;
                                }
                                else if (mImpkind == ImpKind.WwImport && !IsOut(pFeatureMdb.Shape))
                                {
                                    InspectResultItem mResultItem = new InspectResultItem();
                                    mResultItem.mResultKind = InspectResultKind.不在更新范围;
                                    mResultItem.CadFileName = mdbfilePath;
                                    mResultItem.SdeLayerName = chiLayerName;
                                    mResultItem.describe = "该实体不在更新范围内，无法入库！";
                                    if (type == "L")
                                    {
                                        mResultItem.KeyID = startPoint + "/" + endPoint;
                                        mResultItem.LayerType = "线";
                                    }
                                    else if (type == "P")
                                    {
                                        mResultItem.KeyID = expNo;
                                        mResultItem.LayerType = "点";
                                    }
                                    m_InspectResultList.Add(mResultItem);
                                    m_IsRightData = false;
                                    continue;
                                }
                                // Statistics are keyed by the 更新状态 text. For example, two lines of
                                // length 3.5 and 2.0 marked 新增 give UpdateNum[新增] = 2 and
                                // UpdateLength[新增] = 5.5. PipeKind and PipeType are rewritten for
                                // each feature with the same layer values.
                                if (mImpkind == ImpKind.WwImport || mImpkind == ImpKind.MiddleImport)
                                {
                                    updateInfo.PipeKind = Chi2EngConversion.GetInstance.GetPipeKindCustomInfo(engLayerName, "PipeKind");

                                    updateInfo.PipeType = type;
                                    updateValue = (pFeatureMdb.get_Value(pFeatureMdb.Fields.FindField("更新状态"))).ToString();
                                    if (updateInfo.UpdateNum.ContainsKey(updateValue))
                                    {
                                        updateInfo.UpdateNum[updateValue] += 1;
                                    }
                                    else
                                    {
                                        updateInfo.UpdateNum.Add(updateValue, 1);
                                    }
                                    if (type == "L")
                                    {
                                        if (updateInfo.UpdateLength.ContainsKey(updateValue))
                                        {
                                            updateInfo.UpdateLength[updateValue] += (pFeatureMdb.Shape as IPolyline).Length;
                                        }
                                        else
                                        {
                                            updateInfo.UpdateLength.Add(updateValue, (pFeatureMdb.Shape as IPolyline).Length);
                                        }
                                    }
                                }
                                // A match is a current SDE row with the same start and end point
                                // numbers for lines, or point number for points. Only the first
                                // matching row is used, and type "A" matches none.
                                IFeature pfeature = isExist(pFeatureMdb, pFeatureClassThis, type);
                                // Both buffers are created for every feature; the history buffer
                                // is filled only for a changed row and the SDE buffer only for a
                                // new one.
                                IFeatureBuffer pBufferHis = pFeatureClassHis.CreateFeatureBuffer();
                                IFeatureBuffer pBufferThis = pFeatureClassThis.CreateFeatureBuffer();
                                // Starts as true so that a new feature is not treated as a changed
                                // one in the shape and insert steps below. For a matched row
                                // isEdit replaces it, and true then means an identical current row
                                // exists.
                                bool isedit = true;

                                if (pfeature == null) //该图元属于新增
                                {
                                    // Progress counts only new and changed rows; an unchanged row
                                    // leaves mdbCount as it is.
                                    mdbCount++;
                                    this.ChangeProgressValue(pFeatCountmdb, mdbCount);
                                    this.ChangeStateMsg("开始入库更新..." + System.IO.Path.GetFileName(mdbfilePath) + ",共" + LayerList.Count + "个SDE图层，现在第" + (n + 1) + "个图层 " + chiLayerName + "   " + mdbCount);
                                    #region 新增部件
                                    // Fields are matched by name, and the target field must exist,
                                    // be editable and not be SHAPE. FGUID gets a fresh GUID
                                    // instead of the file's value, and values that are COM
                                    // objects, whose ToString is System.__ComObject, are skipped.
                                    for (int i = 0; i < pFeatureMdb.Fields.FieldCount; i++)   //mdb字段列表
                                    {
                                        int index = pBufferThis.Fields.FindField(pFeatureMdb.Fields.get_Field(i).Name);
                                        if (index != -1)
                                        {
                                            if (pBufferThis.Fields.get_Field(index).Editable && pBufferThis.Fields.get_Field(index).Name != "SHAPE")
                                            {
                                                if (pFeatureMdb.Fields.get_Field(i).Name == "FGUID")
                                                {
                                                    string fGuid = Guid.NewGuid().ToString();
                                                    pBufferThis.set_Value(index, fGuid);
                                                }
                                                else
                                                {
                                                    if ((pFeatureMdb.get_Value(i)).ToString() != "System.__ComObject")
                                                        pBufferThis.set_Value(index, pFeatureMdb.get_Value(i));
                                                }
                                            }
                                        }
                                    }
                                    // New rows start at this version and carry the open end time
                                    // that every current-row query looks for. If either time field
                                    // is missing, FindField gives -1, set_Value throws, and the
                                    // feature is reported as not importable.
                                    pBufferThis.set_Value(pBufferThis.Fields.FindField(ComClass.p_starttime), m_NowStr);
                                    pBufferThis.set_Value(pBufferThis.Fields.FindField(ComClass.p_endtime), "99999999999999");
                                    #endregion
                                }
                                else//该图元在库中已存在
                                {
                                    isedit = isEdit(pFeatureMdb, pFeatureClassThis);
                                    if (!isedit)
                                    {
                                        mdbCount++;
                                        this.ChangeProgressValue(pFeatCountmdb, mdbCount);
                                        this.ChangeStateMsg("开始入库更新..." + System.IO.Path.GetFileName(mdbfilePath) + ",共" + LayerList.Count + "个SDE图层，现在第" + (n + 1) + "个图层 " + chiLayerName + "   " + mdbCount);
                                        // A changed row is handled in two steps: first the current
                                        // SDE row is copied into the H_ history buffer, then that
                                        // same SDE row is overwritten in place with the file's
                                        // values.
                                        for (int i = 0; i < pfeature.Fields.FieldCount; i++)   //原库字段值拷贝到历史
                                        {
                                            int index = pBufferHis.Fields.FindField(pfeature.Fields.get_Field(i).Name);
                                            if (index != -1)
                                            {
                                                if (pBufferHis.Fields.get_Field(index).Editable && pBufferHis.Fields.get_Field(index).Name != "SHAPE")
                                                {
                                                    if (pfeature.Fields.get_Field(i).Name == "FGUID")
                                                    {
                                                        string fGuid = Guid.NewGuid().ToString();
                                                        pBufferHis.set_Value(index, fGuid);
                                                    }
                                                    else
                                                    {
                                                        if ((pfeature.get_Value(i)).ToString() != "System.__ComObject")
                                                            pBufferHis.set_Value(index, pfeature.get_Value(i));
                                                    }
                                                }
                                            }
                                        }

                                        // The history copy covers the span from the old start time
                                        // to this version: its end time becomes m_NowStr, and its
                                        // start time is taken from the current row.
                                        int tiInt = pBufferHis.Fields.FindField(ComClass.p_endtime);
                                        if (tiInt != -1)
                                        {
                                            pBufferHis.set_Value(tiInt, m_NowStr);
                                        }
                                        tiInt = pBufferHis.Fields.FindField(ComClass.p_starttime);
                                        if (tiInt != -1)
                                        {
                                            pBufferHis.set_Value(tiInt, pfeature.get_Value(pfeature.Fields.FindField(ComClass.p_starttime)));
                                        }

                                        for (int i = 0; i < pFeatureMdb.Fields.FieldCount; i++)   //mdb字段列表
                                        {
                                            int index = pfeature.Fields.FindField(pFeatureMdb.Fields.get_Field(i).Name);
                                            if (index != -1)
                                            {
                                                if (pfeature.Fields.get_Field(index).Editable && pfeature.Fields.get_Field(index).Name != "SHAPE")
                                                {
                                                    if (pFeatureMdb.Fields.get_Field(i).Name == "FGUID")
                                                    {
                                                        string fGuid = Guid.NewGuid().ToString();
                                                        pfeature.set_Value(index, fGuid);
                                                    }
                                                    else
                                                    {
                                                        if ((pFeatureMdb.get_Value(i)).ToString() != "System.__ComObject")
                                                            pfeature.set_Value(index, pFeatureMdb.get_Value(i));
                                                    }
                                                }
                                            }
                                        }

                                        // The overwritten current row is reopened from this
                                        // version onward with the open end time.
                                        tiInt = pfeature.Fields.FindField(ComClass.p_endtime);
                                        if (tiInt != -1)
                                        {
                                            pfeature.set_Value(tiInt, "99999999999999");
                                        }
                                        tiInt = pfeature.Fields.FindField(ComClass.p_starttime);
                                        if (tiInt != -1)
                                        {
                                            pfeature.set_Value(tiInt, m_NowStr);
                                        }
                                    }
                                }

                                #region 拷贝shape
                                // The annotation is copied as a whole. isExist never matches type
                                // A, so an annotation always takes the new-row path and lands in
                                // pBufferThis.
                                if (type == "A")  //处理注记比例尺
                                {
                                    IAnnotationFeature pAnnotationMdb = pFeatureMdb as IAnnotationFeature;
                                    IAnnotationFeature pAnnotationThis = pBufferThis as IAnnotationFeature;
                                    pAnnotationThis.Annotation = pAnnotationMdb.Annotation;
                                }
                                else  //处理图形
                                {
                                    // Polygons are simplified before their shape is copied, so the
                                    // geometry written to SDE has been through Simplify.
                                    if (pFeatureMdb.Shape is IPolygon)
                                    {
                                        (pFeatureMdb.Shape as IPolygon4).SimplifyEx(false, false, true);
                                        (pFeatureMdb.Shape as ITopologicalOperator2).IsKnownSimple = false;
                                        (pFeatureMdb.Shape as ITopologicalOperator2).Simplify();
                                    }

                                    // For a changed row the old shape goes to history and the new
                                    // shape is stored on the current row right away; an unchanged
                                    // row keeps its shape and nothing is stored.
                                    if (pfeature != null)
                                    {
                                        if (!isedit)
                                        {
                                            pBufferHis.Shape = pfeature.ShapeCopy;
                                            pfeature.Shape = pFeatureMdb.ShapeCopy;
                                            pfeature.Store();
                                        }
                                    }
                                    else
                                    {
                                        pBufferThis.Shape = pFeatureMdb.ShapeCopy;
                                    }
                                }
                                #endregion

                                #region 增加部件到sde中，进入回滚日志
                                if (mImpkind == ImpKind.MiddleImport && updateValue.Trim() == "删除")
                                {
                                }
                                else
                                {
                                    if (pfeature != null)
                                    {
                                        if (!isedit)
                                        {
                                            pInsertCursorHis.InsertFeature(pBufferHis);
                                        }
                                    }
                                    else
                                    {
                                        // New rows go through the buffered SDE cursor; changed
                                        // rows only add their history copy, since the current row
                                        // was already stored above.
                                        pInsertCursorSde.InsertFeature(pBufferThis);
                                    }
                                }

                                // mdbCount grows only for new and changed rows, so the cursor that
                                // just received such a row is flushed at counts 500, 1000 and so
                                // on; for an unchanged row this branch does nothing.
                                if (mdbCount % 500 == 0)   //savemode改为连续方式，每次只动态更新和插入500个图元时做一次flush
                                {
                                    if (pfeature != null)
                                    {
                                        if (!isedit)
                                        {
                                            pInsertCursorHis.Flush();
                                        }
                                    }
                                    else
                                    {
                                        pInsertCursorSde.Flush();
                                    }
                                }
                                #endregion

                            }
                            catch (Exception e)
                            {
                                // Any failure on one feature, such as a COM error from set_Value
                                // or Store, is recorded and blocks the commit, but the loop goes
                                // on with the next feature.
                                InspectResultItem mResultItem = new InspectResultItem();
                                mResultItem.mResultKind = InspectResultKind.数据无法入库;
                                mResultItem.CadFileName = mdbfilePath;
                                mResultItem.SdeLayerName = chiLayerName;
                                mResultItem.describe = "数据无法入库" + e.Message;

                                if (type == "L")
                                {
                                    mResultItem.KeyID = startPoint + "/" + endPoint;
                                    mResultItem.LayerType = "线";
                                }
                                else if (type == "P")
                                {
                                    mResultItem.KeyID = expNo;
                                    mResultItem.LayerType = "点";
                                }
                                m_InspectResultList.Add(mResultItem);
                                m_IsRightData = false;
                            }
                        }
                        #region 做排队处理
                        // Flush is needed before release, or buffered new rows would be lost.
                        if (pInsertCursorSde != null)
                        {
                            pInsertCursorSde.Flush();
                            ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pInsertCursorSde);
                        }

                        if (pFeatureCursor != null)
                        {
                            ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pFeatureCursor);
                        }

                        if (pInsertCursorHis != null)
                        {
                            pInsertCursorHis.Flush();
                            ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pInsertCursorHis);
                        }

                        pInsertCursorSde = null;
                        pInsertCursorHis = null;
                        pFeatureCursor = null;
                        #endregion

                        // Statistics are added once for each layer that had features.
                        if ((mImpkind == ImpKind.WwImport || mImpkind == ImpKind.MiddleImport) && update)
                        {
                            m_UpdateInfoList.Add(updateInfo);
                        }
                        // Edge joining runs only in NormalImport, only for layers that had data,
                        // and only when joining is on and the layer's isMeet is TRUE. It edits SDE
                        // in the same session, so it is committed or discarded together with the
                        // file.
                        if (mImpkind == ImpKind.NormalImport && update && NeedJointData)   //做接边
                        {
                            if (isMeet.ToUpper() == "TRUE")
                            {
                                this.ChangeTitleMsg("总共" + this.m_MdbPathsBySet.Length.ToString() + "幅图,现在正在处理第" + number + "幅...,图层接边");
                                DoJointCheck(pFeatureClassThis, type); //线和点同时接边
                            }
                        }
                        update = false;
                    }
                }
                try
                {
                    // Commit only when no feature was rejected; otherwise every edit of this file
                    // is discarded and false is returned.
                    if (m_IsRightData)
                    {
                        this.ChangeTitleMsg("提交数据...");
                        pWSE.StopEditOperation();
                        pWSE.StopEditing(true);
                        m_Bool = true;
                    }
                    else
                    {
                        pWSE.StopEditing(false);
                        return false;
                    }
                }
                catch (Exception e)
                {
                    // A failing save also discards the edits and is reported with the file path.
                    pWSE.StopEditing(false);
                    InspectResultItem mResultItem1 = new InspectResultItem();
                    mResultItem1.mResultKind = InspectResultKind.数据无法入库;
                    mResultItem1.CadFileName = mdbfilePath;
                    mResultItem1.describe = mdbfilePath + "数据提交失败，" + e.Message + "本次入库失败！";
                    m_InspectResultList.Add(mResultItem1);
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                // Exceptions from opening SDE classes, DoHistory or the retirement steps land
                // here, and the file's edits are discarded.
                pWSE.StopEditing(false);
                InspectResultItem mResultItem2 = new InspectResultItem();
                mResultItem2.mResultKind = InspectResultKind.数据无法入库;
                mResultItem2.CadFileName = mdbfilePath;
                mResultItem2.describe = mdbfilePath + "数据提交失败，" + ex.Message + "本次入库失败！";
                m_InspectResultList.Add(mResultItem2);
                return false;
            }

        }

        /// <summary>
        /// 判断数据库是否已经存在要入库的要素（起点终点物探点号相同）
        /// </summary>
        /// <param name="pFeaturemdb"></param>
        /// <param name="pFeatureClasssde"></param>
        /// <returns></returns>
        private IFeature isExist(IFeature pFeaturemdb, IFeatureClass pFeatureClasssde, string type)
        {
            // Looks up the current SDE row that the incoming feature would replace. Lines are
            // keyed by the fixed field names 起点点号 and 终点点号, points by 管点编号, not by the per-layer
            // names from getFieldName.
            string start;
            string end;
            string whereParam = "";
            if (type == "L")
            {
                start = (pFeaturemdb.get_Value(pFeaturemdb.Fields.FindField("起点点号"))).ToString();
                end = (pFeaturemdb.get_Value(pFeaturemdb.Fields.FindField("终点点号"))).ToString();
                whereParam = "起点点号='" + EscapeSql(start) + "' and 终点点号='" + EscapeSql(end) + "'";
            }
            else if (type == "P")
            {
                string guanDian = (pFeaturemdb.get_Value(pFeaturemdb.Fields.FindField("管点编号"))).ToString();
                whereParam = "管点编号='" + EscapeSql(guanDian) + "'";
            }
            // Types other than L and P, annotation A among them, never match, so such features are
            // always inserted as new rows.
            if (whereParam == "") return null;
            // Only rows with the open end time count, so rows that DoHistory retired earlier in
            // the same session are not found.
            whereParam = whereParam + " and " + ComClass.p_endtime + "='99999999999999'";
            IQueryFilter pQueryFilter = new QueryFilterClass();
            pQueryFilter.WhereClause = whereParam;
            // A non-recycling cursor (false) hands out independent feature objects, so the
            // returned row stays usable after the cursor is released; CheckStructAndImp later
            // edits and stores it.
            IFeatureCursor pFeatureCursor = pFeatureClasssde.Search(pQueryFilter, false);
            IFeature pFeature = pFeatureCursor.NextFeature();
            ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pFeatureCursor);
            return pFeature;
        }

        /// <summary>
        /// Checks whether SDE already holds a row equal to the incoming feature on every compared
        /// attribute, by building one where clause that tests them all at once.
        /// </summary>
        private bool isEdit(IFeature pFeaturemdb, IFeatureClass pFeatureClasssde)
        {
            bool returnBool = false;
            string whereParam = "";
            string fieldStr = "";
            string fieldValue = "";
            for (int i = 0; i < pFeaturemdb.Fields.FieldCount; i++)
            {
                // Geometry, object ID and non-editable fields are left out of the comparison, as
                // are 入库时间 and 更新时间.
                if (pFeaturemdb.Fields.get_Field(i).Type != esriFieldType.esriFieldTypeGeometry && pFeaturemdb.Fields.get_Field(i).Type != esriFieldType.esriFieldTypeOID && pFeaturemdb.Fields.get_Field(i).Editable)
                {
                    fieldStr = pFeaturemdb.Fields.get_Field(i).Name.ToString().Trim();
                    if (fieldStr != "入库时间" && fieldStr != "更新时间")
                    {
                        fieldValue = (pFeaturemdb.get_Value(pFeaturemdb.Fields.FindField(fieldStr))).ToString();
                        // Empty values are compared with is null, dates with to_date and the
                        // pattern 'yyyy-MM-dd  HH24:MI:SS', and everything else as a quoted
                        // string. For example, fields A = 1 and B empty give A='1' and B is null
                        // and .
                        if (pFeaturemdb.Fields.get_Field(i).Type != esriFieldType.esriFieldTypeDate)
                        {
                            if (fieldValue != "") whereParam = whereParam + fieldStr + "='" + EscapeSql(fieldValue) + "' and ";
                            else whereParam = whereParam + fieldStr + " is null and ";
                        }
                        else
                        {
                            whereParam = whereParam + fieldStr + " = to_date('" + EscapeSql(fieldValue) + "','yyyy-MM-dd  HH24:MI:SS') and ";
                        }

                    }
                }
            }
            // Cuts the last four characters, and  of the final " and ", leaving a trailing space.
            // With no qualifying field the string is empty and Remove throws; every compared name
            // must also exist in the SDE class or the query fails. In both cases the caller
            // records the feature as not importable.
            whereParam = whereParam.Remove(whereParam.Length - 4, 4);
            IQueryFilter pQueryFilter = new QueryFilterClass();
            pQueryFilter.WhereClause = whereParam;
            IFeatureCursor pFeatureCursor = pFeatureClasssde.Search(pQueryFilter, false);
            IFeature pFeature = pFeatureCursor.NextFeature();
            ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pFeatureCursor);
            if (pFeature != null)
            {
                // The SDE row found is never the same object as the incoming row, so a row that
                // the where clause matched on every compared attribute counts as unchanged.
                if (pFeature.Equals(pFeaturemdb) == false)
                {
                    returnBool = true;
                }
            }
            return returnBool;
        }

        /// <summary>
        /// Checks the file's update range against SDE and retires the old data inside it before the
        /// import adds new rows.
        /// </summary>
        private bool DoHistory(ArrayList LayerList)
        {
            IFeature pFeature;
            IFeatureClass pFeatClass, pSdeFeatClass;
            IDataset pDataset;
            int i = 0;
            IFeatureCursor pFeatureCursor, pFeatCur;
            IGeometry pg = null;
            string tableName;
            string engLayerName;
            string type;
            string s = "";
            string s1 = "";

            // Element 0 of LayerList is the range class, as GetDatasetFromMDB orders it. The loop
            // counts its features and keeps the shape and project number of the last one.
            pFeatClass = LayerList[0] as IFeatureClass;
            pFeatureCursor = pFeatClass.Search(null, false);
            pFeature = pFeatureCursor.NextFeature();
            pDataset = pFeatClass as IDataset;
            while (pFeature != null)
            {
                // The project-number field name is resolved per table through
                // GetS2UserDataFieldName; its value identifies the matching range row in SDE.
                tableName = pDataset.BrowseName.ToUpper().Replace(ComClass.SdeSeverPre, "");
                s = Chi2EngConversion.GetInstance.GetS2UserDataFieldName("工程编号", tableName);
                s1 = pFeature.get_Value(pFeature.Fields.FindField(s)).ToString();

                pg = pFeature.Shape;
                // The range feature is kept for the update dialog that DoInspect opens after a
                // commit.
                m_UpdateFeature = pFeature;
                i++;
                pFeature = pFeatureCursor.NextFeature();
            }
            if (pFeatureCursor != null) ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pFeatureCursor);

            // Exactly one range feature is accepted; none or several ends the file with a finding.
            if (i > 1)
            {
                InspectResultItem mResultItem = new InspectResultItem();
                mResultItem.mResultKind = InspectResultKind.更新范围错误;
                mResultItem.CadFileName = mdbfilePath;
                mResultItem.describe = mdbfilePath + "存在多个更新范围，本次入库失败！";
                m_InspectResultList.Add(mResultItem);
                return false;
            }
            else if (i == 0)
            {
                InspectResultItem mResultItem = new InspectResultItem();
                mResultItem.mResultKind = InspectResultKind.更新范围错误;
                mResultItem.CadFileName = mdbfilePath;
                mResultItem.describe = mdbfilePath + "提交的数据不存在更新范围，本次入库失败！";
                m_InspectResultList.Add(mResultItem);
                return false;
            }
            else
            {
                // The SDE class with the same name holds the stored ranges; the current row with
                // the same project number supplies m_sdeTKMAP_Shp.
                pSdeFeatClass = Global.SdeFeatureWorkspace.OpenFeatureClass(pDataset.BrowseName.ToUpper().Replace(ComClass.SdeSeverPre, ""));
                IFeature pfeature;
                IQueryFilter pQuery = new QueryFilterClass();
                pQuery.WhereClause = s + "='" + EscapeSql(s1.Trim()) + "' and " + ComClass.p_endtime + "='99999999999999'";
                pFeatCur = pSdeFeatClass.Search(pQuery, false);
                pfeature = pFeatCur.NextFeature();
                if (pfeature != null)
                {
                    m_sdeTKMAP_Shp = pfeature.Shape;
                }
                else
                {
                    InspectResultItem mResultItem = new InspectResultItem();
                    mResultItem.mResultKind = InspectResultKind.更新范围错误;
                    mResultItem.CadFileName = mdbfilePath;
                    mResultItem.describe = mdbfilePath + "SDE库里不存在该更新范围，请与管理员联系，本次入库失败！";
                    m_InspectResultList.Add(mResultItem);
                    return false;
                }
                // The submitted polygon must match the stored one within the tolerances that
                // TKMAPBD applies.
                bool isJiaobian = TKMAPBD(pg, m_sdeTKMAP_Shp);
                if (!isJiaobian)
                {
                    InspectResultItem mResultItem = new InspectResultItem();
                    mResultItem.mResultKind = InspectResultKind.更新范围错误;
                    mResultItem.CadFileName = mdbfilePath;
                    mResultItem.describe = mdbfilePath + "该更新范围与SDE库里的更新范围不一致，请与管理员联系，本次入库失败！";
                    m_InspectResultList.Add(mResultItem);
                    return false;
                }
                else
                {
                    // Starts at 1 to skip the range class; each imported layer has its old rows
                    // retired here before CheckStructAndImp inserts the new ones.
                    for (int n = 1; n < LayerList.Count; n++)
                    {

                        this.ChangeTitleMsg("总共" + LayerList.Count + "层,现在"
                            + "正在处理第" + n + "层...,数据挖空处理");
                        pFeatClass = LayerList[n] as IFeatureClass;
                        pDataset = pFeatClass as IDataset;
                        engLayerName = pDataset.BrowseName.ToUpper().Replace(ComClass.SdeSeverPre, "");
                        DataRow[] drs = m_LayerListDT.Select("LayerFullName='" + engLayerName + "'");
                        // The same layer test as in CheckStructAndImp: only the layers that are
                        // imported have their old data retired.
                        if ((m_Impsdelayer == "" || m_Impsdelayer.Contains(engLayerName))
                            && drs.Length > 0)//是layerlist表里的有效图层
                        {
                            type = drs[0]["Type"].ToString();
                            pSdeFeatClass = Global.SdeFeatureWorkspace.OpenFeatureClass(engLayerName);
                            // WwImport retires rows by their position inside the range;
                            // MiddleImport retires them by the FGUID values the file carries.
                            if (mImpkind == ImpKind.WwImport)
                                TKMAP_Difference(pg, pSdeFeatClass, engLayerName, type);
                            else
                                TKMAP_Difference(pSdeFeatClass, pFeatClass);
                        }
                    }
                   return true;
                }
            }
            
        }

        /// <summary>
        /// 差集从图中删除(外网动态更新挖空处理后台服务)
        /// </summary>
        /// <param name="TKMAP_Shp">图幅几何形状</param>
        /// <param name="pFeatureClass">图层类</param>
        /// <param name="SdeLayerName">入库提交的arcgis图层名称</param>
        /// <param name="type">图层类型</param>
        private void TKMAP_Difference(IGeometry TKMAP_Shp, IFeatureClass pFeatureClass, string SdeLayerName, string type)
        {
            // Retires current rows of one SDE layer inside the range. Rows of any type lying fully
            // inside are retired, and point numbers are collected; line layers are searched again
            // with intersects, so lines crossing the range edge are retired too. Retirement
            // happens only when NeedOldData2History is true.
            List<string> listTemp;
            string expFieldName;
            int indexst;
            ISpatialFilter pSpatialFilter;
           
            IFeature pFeature =null;
            ISelectionSet pSel;
            IEnumIDs pIDs;
            int id;
            try
            {
                listTemp = new List<string>();
                pSpatialFilter = new SpatialFilterClass();
                pFeature = null;
                if (mImpkind == ImpKind.WwImport)
                {
                    pSpatialFilter.Geometry = TKMAP_Shp;
                    pSpatialFilter.SpatialRel = esriSpatialRelEnum.esriSpatialRelContains;
                    pSpatialFilter.WhereClause = ComClass.p_endtime + "='99999999999999'";
                    try
                    {
                        // A snapshot selection fixes the object IDs before any row is edited, so
                        // retiring rows does not disturb the walk over the IDs.
                        pSel = pFeatureClass.Select(pSpatialFilter, esriSelectionType.esriSelectionTypeSnapshot,
                            esriSelectionOption.esriSelectionOptionNormal, null);
                        pIDs = pSel.IDs;
                        id = pIDs.Next();
                        while (id != -1)
                        {
                            pFeature = pFeatureClass.GetFeature(id);
                            if (type == "P")
                            {
                                expFieldName = Chi2EngConversion.GetInstance.GetS2UserDataFieldName("物探点号", SdeLayerName);
                                indexst = pFeature.Fields.FindField(expFieldName);
                                if (indexst != -1)
                                {
                                    // Numbers are read through the layer's own 物探点号 field name and
                                    // feed m_HistoryExp_No below.
                                    listTemp.Add(pFeature.get_Value(indexst).ToString());
                                }
                            }
                            if (NeedOldData2History)
                            {
                                DeleteFeatToHistoryDB(pFeature);
                            }
                            id = pIDs.Next();
                        }
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                }

                if (type == "P" && listTemp.Count > 0)
                {
                    // m_HistoryExp_No is never cleared: a later file of the run replaces the
                    // layer's numbers.
                    m_HistoryExp_No[SdeLayerName] = listTemp;
                }

                if (type == "L")
                {
                    if (mImpkind == ImpKind.WwImport)
                    {
                        this.ChangeStateMsg("处理接边边界的数据...");
                        // The same filter is reused with intersects instead of contains, which
                        // also picks up lines that cross the range edge.
                        pSpatialFilter.Geometry = TKMAP_Shp;
                        pSpatialFilter.SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;
                        pSpatialFilter.WhereClause = ComClass.p_endtime + "='99999999999999'";
                        ISelectionSet pSelline = pFeatureClass.Select(pSpatialFilter, esriSelectionType.esriSelectionTypeSnapshot,
                            esriSelectionOption.esriSelectionOptionNormal, null);
                        IEnumIDs pIDsline = pSelline.IDs;
                        int id1 = pIDsline.Next();
                        while (id1 != -1)
                        {
                            pFeature = pFeatureClass.GetFeature(id1);
                            if (NeedOldData2History)
                            {
                                DeleteFeatToHistoryDB(pFeature);
                            }
                            id1 = pIDsline.Next();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The message is shown first and the exception is then passed on, because the
                // caller has no dialog of its own here.
                XtraMessageBox.Show(ex.Message);
                // Rethrown so that CheckStructAndImp rolls the file back instead of importing
                // beside the old data.
                throw;
            }
        }



        /// <summary>
        /// MiddleImport retirement: FGUID values in the file are used as SDE object IDs, and rows
        /// they name or fail to name are retired through DeleteFeatToHistoryDB.
        /// </summary>
        private void TKMAP_Difference(IFeatureClass pFeatureClass, IFeatureClass mdbFeatureClass)
        {
            try
            {
                IFeature pFeature;
                int id;
                IQueryFilter pQuery = new QueryFilterClass();
                // First pass: each row marked 修改 retires the SDE row whose object ID equals its
                // FGUID. FGUID must convert to Int32, otherwise the exception is rethrown and the
                // file is rolled back.
                pQuery.WhereClause = "更新状态='修改'";
                IFeatureCursor pFeatCur = mdbFeatureClass.Search(pQuery, false);
                IFeature pFeat = pFeatCur.NextFeature();
                while (pFeat != null)
                {
                    if ((pFeat.get_Value(pFeat.Fields.FindField("FGUID"))).ToString().Trim() != "")
                    {
                        id = Convert.ToInt32(pFeat.get_Value(pFeat.Fields.FindField("FGUID")));
                        pFeature = pFeatureClass.GetFeature(id);
                        DeleteFeatToHistoryDB(pFeature);
                    }
                    pFeat = pFeatCur.NextFeature();
                }
                if (pFeatCur != null) ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pFeatCur);
                // Second pass: every non-empty FGUID in the file is collected, whatever its state.
                List<int> idList = new List<int>();

                IFeatureCursor pFeatCur1 = mdbFeatureClass.Search(null, false);
                IFeature pFeat1 = pFeatCur1.NextFeature();
                while (pFeat1 != null)
                {
                    if ((pFeat1.get_Value(pFeat1.Fields.FindField("FGUID"))).ToString().Trim() != "")
                    {
                        idList.Add(Convert.ToInt32(pFeat1.get_Value(pFeat1.Fields.FindField("FGUID"))));
                    }
                    pFeat1 = pFeatCur1.NextFeature();
                }
                if (pFeatCur1 != null) ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pFeatCur1);

                List<int> ids = new List<int>();
                // Third pass: current SDE rows intersecting the range that the file does not name
                // are retired. For example, with object IDs 10, 11 and 12 in the range and FGUID
                // values 10 and 12 in the file, only 11 is retired.
                ISpatialFilter ipSpatia = new SpatialFilterClass();
                ipSpatia.Geometry = m_sdeTKMAP_Shp;
                ipSpatia.WhereClause = ComClass.p_endtime + "='99999999999999'";
                ipSpatia.SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;
                ISelectionSet pSel = pFeatureClass.Select(ipSpatia, esriSelectionType.esriSelectionTypeSnapshot,
                    esriSelectionOption.esriSelectionOptionNormal, null);
                IEnumIDs pIDs = pSel.IDs;
                int ids1 = pIDs.Next();
                while (ids1 != -1)
                {
                    ids.Add(ids1);
                    ids1 = pIDs.Next();
                }

                // Rows retired in the first pass also appear in idList, so they are not retired a
                // second time.
                foreach (int _id in idList)
                {
                    int _idd = _id;
                    if (ids.Contains(_idd)) ids.Remove(_idd);
                }

                foreach (int _ids in ids)
                {
                    int _id = _ids;
                    pFeature = pFeatureClass.GetFeature(_id);
                    // DeleteFeatToHistoryDB deletes the row outright when NeedOldData2History is
                    // off.
                    DeleteFeatToHistoryDB(pFeature);
                }
            }
            catch (Exception)
            {
                throw;
            }


        }

        /// <summary>
        /// Compares the submitted range polygon with the stored one by area, vertex count and
        /// vertex positions.
        /// </summary>
        private bool TKMAPBD(IGeometry mPolygon, IGeometry sPolygon)//多边形比对
        {
            try
            {
                bool returnvalue = false;
                IPointCollection TKPoly = mPolygon as IPointCollection;
                IPointCollection sTKPoly = sPolygon as IPointCollection;
                IPoint rf = new PointClass();
                IPoint st = new PointClass();
                IArea mt = mPolygon as IArea;
                IArea sdet = sPolygon as IArea;
                // An early false needs both an area difference of 1 or more and a different vertex
                // count; otherwise the vertex test decides. For example, areas 100.0 and 100.6
                // always reach the vertex test, whatever their counts.
                if (Math.Abs(mt.Area - sdet.Area) >= 1 && TKPoly.PointCount != sTKPoly.PointCount)
                {
                    return false;
                }
                // Every vertex of the submitted polygon needs some stored vertex within 0.1 in
                // both X and Y, so (10.05, 20.00) matches (10.00, 20.08). Only this direction is
                // tested; extra stored vertices fail the polygon only through the early test
                // above.
                for (int i = 0; i < TKPoly.PointCount; i++)
                {
                    rf = TKPoly.get_Point(i);
                    for (int j = 0; j < sTKPoly.PointCount; j++)
                    {
                        st = sTKPoly.get_Point(j);
                        if (Math.Abs(rf.X - st.X) <= 0.1 && Math.Abs(rf.Y - st.Y) <= 0.1)
                        {
                            returnvalue = true;
                        }
                    }
                    if (!returnvalue)
                    {
                        return false;
                    }
                    returnvalue = false;
                }
                return true;
            }
            catch
            {
                // Any exception, for example a geometry that is not a point collection, counts as
                // a mismatch.
                return false;
            }

        }




        /// <summary>
        /// 判断入库数据元素是否包含在输出范围内
        /// </summary>
        /// <param name="featureshape">入库数据元素</param>
        /// <returns></returns>
        private bool IsOut(IGeometry featureshape)
        {
            // Assigns the feature's spatial reference to the shared m_sdeTKMAP_Shp object on every
            // call, without projecting it, before the relation test.
            IPolygon polyon = m_sdeTKMAP_Shp as ESRI.ArcGIS.Geometry.IPolygon;
            polyon.SpatialReference = featureshape.SpatialReference;
            IRelationalOperator pRelationalOperator = (IRelationalOperator)polyon;
            // Returns false only when the shapes share no point; touching the range counts as
            // being inside it.
            if (pRelationalOperator.Disjoint(featureshape))
            {
                return false;
            }
            else
                return true;
        }






        /// <summary>
        /// Opens the file as a personal geodatabase and returns its feature classes in the order
        /// the import depends on: the range class first in range modes, then line classes, then all
        /// other classes.
        /// </summary>
        private ArrayList GetDatasetFromMDB(string strMdb)
        {
            // Replaced for every file so that IsExsit reads from the file currently being
            // imported.
            m_MdbAccess = new MDBAccessC();
            m_MdbAccess.initMdb(strMdb, "");
            ArrayList pList = new ArrayList();
            ArrayList f = new ArrayList();//线的
            ArrayList p = new ArrayList();//点的
            IFeatureClass pFeatureClass=null;//更新范围图层
            try
            {
                IPropertySet propset = new PropertySetClass();
                propset.SetProperty("DATABASE", strMdb);
                IWorkspaceName WorkspaceName = new WorkspaceNameClass();
                WorkspaceName.WorkspaceFactoryProgID = "esriDataSourcesGDB.AccessWorkspaceFactory";
                WorkspaceName.ConnectionProperties = propset;

                // Opened through m_MdbWkspFact, created in LoadConfigInfo.
                IWorkspace pWorkspace = m_MdbWkspFact.Open(propset, 0);
                IEnumDataset enumDataset = pWorkspace.get_Datasets(esriDatasetType.esriDTAny);
                enumDataset.Reset();
                IDataset pDataset = enumDataset.Next();
                IFeatureClass pLayerClass;
                while (pDataset != null)
                {
                    if (pDataset.Type == esriDatasetType.esriDTFeatureClass)
                    {
                        pLayerClass = pDataset as IFeatureClass;
                        // Classes are sorted only by shape type: polylines go to the line list,
                        // and any other class becomes the range class when its name contains
                        // m_UpdateAreaName, or else joins the other list. When several names
                        // match, the last one seen is the range class.
                        if (pLayerClass.ShapeType == esriGeometryType.esriGeometryPolyline)
                        {
                            f.Add(pLayerClass);
                        }
                        else
                        {
                            if (pDataset.BrowseName.ToUpper().Contains(m_UpdateAreaName.ToUpper()))
                            {
                                pFeatureClass = pLayerClass;
                            }
                            else
                            {
                                p.Add(pLayerClass);
                            }
                        }
                    }
                    // Classes inside feature datasets are sorted the same way, except that names
                    // containing MAPNO are skipped.
                    if (pDataset.Type == esriDatasetType.esriDTFeatureDataset)
                    {
                        IFeatureClassContainer pFeatureClassContainer = pDataset as IFeatureClassContainer;
                        for (int i = 0; i < pFeatureClassContainer.ClassCount; i++)
                        {
                            pLayerClass = pFeatureClassContainer.get_Class(i);
                            IDataset pDset = pLayerClass as IDataset;
                            if (pDset.BrowseName.ToUpper().Contains("MAPNO"))//去掉记录表
                            {
                                continue;
                            }
                            if (pLayerClass.ShapeType == esriGeometryType.esriGeometryPolyline)
                            {
                                f.Add(pLayerClass);
                            }
                            else
                            {
                                if (pDset.BrowseName.ToUpper().Contains(m_UpdateAreaName.ToUpper()))
                                {
                                    pFeatureClass = pLayerClass;
                                }
                                else
                                {
                                    p.Add(pLayerClass);
                                }
                            }
                        }
                    }
                    pDataset = enumDataset.Next();
                }
                // Range modes cannot go on without a range class: a finding is added, and null
                // tells CheckStructAndImp to stop before any editing starts.
                if ((mImpkind == ImpKind.MiddleImport || mImpkind == ImpKind.WwImport) && pFeatureClass == null)
                {

                    InspectResultItem mResultItem = new InspectResultItem();
                    mResultItem.mResultKind = InspectResultKind.更新范围错误;
                    mResultItem.CadFileName = mdbfilePath;
                    mResultItem.describe = mdbfilePath + "没有更新范围数据，不能进行动态更新，请与管理员联系，本次入库失败！";
                    m_InspectResultList.Add(mResultItem);
                    return null;
                }
                // The range class must sit at index 0 because DoHistory reads element 0 and
                // CheckStructAndImp starts its loop at 1.
                if (mImpkind == ImpKind.MiddleImport || mImpkind == ImpKind.WwImport)
                {
                    pList.Add(pFeatureClass);
                }
                for (int i = 0; i < f.Count; i++)
                {
                    pList.Add(f[i]);
                }
                for (int i = 0; i < p.Count; i++)
                {
                    pList.Add(p[i]);
                }
            }
            catch (Exception ex)
            {
                // After an exception the message is shown and the classes collected so far are
                // returned, possibly none, so the caller goes on with a partial list rather than
                // null.
                XtraMessageBox.Show(ex.Message);
            }
            return pList;
        }

        /// <summary>
        /// 重复检查
        /// </summary>
        /// <param name="LayerList"></param>
        private void CFDCheck(ArrayList LayerList)
        {
            //将导入数据的物探点号提出来，添加在Dictionary里面。
            //检查数据库中物探点号除去历史数据中的物探点号（有修改的点）的物探点号与Dictionary里面是否存，
            //如果存在且不在历史物化表中，则提示重复！
            IFeatureClass pFeatureClass;
            // Runs IsExsit for every point layer with ismeet TRUE in layerlist, using
            // ComClass.SdeDefault plus the class name as the SDE table. Its layer test is the
            // reverse of the import's: with m_Impsdelayer set, only layers not named in it are
            // checked.
            string engLayerName = "";
            string type = "";
            IDataset pDataset;
            for (int i = 0; i < LayerList.Count; i++)
            {
                this.ChangeTitleMsg("总共" + LayerList.Count + "层图,现在正在处理第"
              + i + "层的数据做重复数据检查");
                pFeatureClass = LayerList[i] as IFeatureClass;
                pDataset = pFeatureClass as IDataset;
                engLayerName = pDataset.BrowseName.ToUpper().Replace(ComClass.SdeSeverPre, "");
                DataRow[] drs = m_LayerListDT.Select("LayerFullName='" + engLayerName + "' and ismeet='TRUE'");
                if ((m_Impsdelayer == "" || !m_Impsdelayer.Contains(engLayerName))
                    && drs.Length > 0)//是layerlist表里的有效图层
                {
                    type = drs[0]["Type"].ToString();
                    if (type == "P")
                        IsExsit(ComClass.SdeDefault + engLayerName, engLayerName);
                }
            }

        }



        /// <summary>
        /// 检查是否存在重复的物探点号
        /// </summary>
        /// <param name="sdeLayer">sde图层</param>
        /// <param name="mdbLayer">mdb图层</param>
        /// <returns></returns>
        private bool IsExsit(string sdeLayer, string mdbLayer)
        {
            // Resolves the point-number field for this layer into the shared m_Exp_No, which
            // getFieldName and DoJoin also use.
            m_Exp_No = Chi2EngConversion.GetInstance.GetS2UserDataFieldName("物探点号", mdbLayer);
            // Only current SDE rows are read, through a plain SQL query rather than a feature
            // cursor.
            string sdeLayer_sql = "select " + m_Exp_No + " from " + sdeLayer + " where " + ComClass.p_endtime + "='99999999999999'";
            ArrayList sdeLayerValue = DbUtil.GetInstance.GetFieldValue(m_Exp_No, sdeLayer_sql);
            List<string> exportnumList = new List<string>();
            if (m_HistoryExp_No.ContainsKey(mdbLayer))
            {
                exportnumList = m_HistoryExp_No[mdbLayer];
            }

            // Without retired numbers for this layer the method returns at once, and no duplicate
            // check is made.
            if (exportnumList.Count == 0) return true;
            // Numbers retired by TKMAP_Difference are taken out of the SDE list, one occurrence
            // each, so resubmitting a retired point does not count as a clash.
            foreach (string sExpCode in exportnumList)
            {
                if (sdeLayerValue.Contains(sExpCode))
                {
                    sdeLayerValue.Remove(sExpCode);
                }
            }
            string chiLayerName = Chi2EngConversion.GetInstance.GetLayerCustomInfo(mdbLayer, "LAYERENGNAME");

            ArrayList tempList = new ArrayList();
            DataTable dataSheet = m_MdbAccess.Get_Data("select " + m_Exp_No + " from " + mdbLayer);

            // First pass flags numbers that repeat inside the file, with one finding for each
            // extra occurrence.
            foreach (DataRow dr in dataSheet.Rows)
            {
                if (!tempList.Contains(dr[0].ToString()))
                {
                    tempList.Add(dr[0].ToString());
                }
                else
                {
                    InspectResultItem mResultItem = new InspectResultItem();
                    mResultItem.mResultKind = InspectResultKind.物探点号重复;
                    mResultItem.CadFileName = mdbfilePath;
                    mResultItem.SdeLayerName = chiLayerName;
                    mResultItem.describe = "提交的数据库中存在重复的管点编号！";
                    mResultItem.KeyID = dr[0].ToString();
                    mResultItem.LayerType = "点";
                    m_InspectResultList.Add(mResultItem);
                    m_IsExsit = true;
                }
            }

            // Second pass flags each distinct file number still present in SDE. For example, with
            // retired {A1}, SDE {A1, A2} and file {A1, A2, A2}, the second A2 repeats in the file
            // and A2 also clashes with SDE, while A1 passes.
            for (int i = 0; i < tempList.Count; i++)
            {
                if (sdeLayerValue.Contains(tempList[i]))
                {
                    InspectResultItem mResultItem = new InspectResultItem();
                    mResultItem.mResultKind = InspectResultKind.物探点号重复;
                    mResultItem.CadFileName = mdbfilePath;
                    mResultItem.SdeLayerName = chiLayerName;
                    mResultItem.describe = tempList[i].ToString() + "与SDE库的管点编号重复！";
                    mResultItem.KeyID = tempList[i].ToString();
                    mResultItem.LayerType = "点";
                    m_InspectResultList.Add(mResultItem);
                    m_IsExsit = true;
                }
            }
            // The return value is always true; the outcome is carried by m_IsExsit and the
            // findings.
            return true;
        }

        private IFeatureWorkspace GetSDE2FeatureWorkspace()
        {
            // Opens the second SDE connection from settings kept in the registry under
            // HKEY_LOCAL_MACHINE.
            IFeatureWorkspace returnFeaWk;

            string sdeServer = "";
            string sdeInstance = "";
            string sdePsw = "";
            string sdeUser = "";

            IPropertySet propset = new PropertySetClass();
            IWorkspaceFactory sdeWorkspaceFactory = new SdeWorkspaceFactoryClass();
            // The key is opened writable. Only the workspace open is guarded, so a missing key or
            // value throws in the reads below instead of returning null.
            Microsoft.Win32.RegistryKey fileName = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\\DCIGX\\SysSetting", true);

            sdeServer = fileName.GetValue("SDESERVER2").ToString();
            sdeInstance = fileName.GetValue("SDEInstance2").ToString();
            sdePsw = fileName.GetValue("SDEPWD2").ToString();
            sdeUser = fileName.GetValue("SDEUSER2").ToString();

            propset.SetProperty("SERVER", sdeServer);  //服务器
            propset.SetProperty("USER", sdeUser);  //用户
            propset.SetProperty("INSTANCE", sdeInstance);  //实例
            propset.SetProperty("PASSWORD", sdePsw);  //密码
            // Connects to the DEFAULT version, prefixed with ComClass.SdeDefault.
            propset.SetProperty("VERSION", ComClass.SdeDefault + "DEFAULT");

            try
            {
                IWorkspace pWorkspace = sdeWorkspaceFactory.Open(propset, 0);
                returnFeaWk = pWorkspace as IFeatureWorkspace;
            }
            catch (Exception ex)
            {
                // On failure the user sees the message and null is returned; SetMapCtl and
                // DoInspect then hold a null workspace.
                XtraMessageBox.Show("均载库连接失败," + ex.Message);
                return null;
            }

            return returnFeaWk;
        }

        /// <summary>
        /// 获得物探点号字段名
        /// </summary>
        /// <param name="type"></param>
        /// <param name="isMeet"></param>
        /// <param name="drs"></param>
        private void getFieldName(string type, string isMeet, DataRow[] drs)
        {
            // Field names come from GetS2UserDataFieldName, keyed by the layer's LAYERENGNAME and
            // the database ID.
            if (type == "P")
            {
                m_Exp_No = Chi2EngConversion.GetInstance.GetS2UserDataFieldName("物探点号", drs[0]["LAYERENGNAME"].ToString(), m_DatabaseID);
            }
            else if (type == "L" && isMeet == "TRUE")
            {
                m_S_Point = Chi2EngConversion.GetInstance.GetS2UserDataFieldName("起点点号", drs[0]["LAYERENGNAME"].ToString(), m_DatabaseID);
                m_E_Point = Chi2EngConversion.GetInstance.GetS2UserDataFieldName("终点点号", drs[0]["LAYERENGNAME"].ToString(), m_DatabaseID);
                m_S_Deep = Chi2EngConversion.GetInstance.GetS2UserDataFieldName("起点埋深", drs[0]["LAYERENGNAME"].ToString(), m_DatabaseID);
                m_E_Deep = Chi2EngConversion.GetInstance.GetS2UserDataFieldName("终点埋深", drs[0]["LAYERENGNAME"].ToString(), m_DatabaseID);
                m_S_H = Chi2EngConversion.GetInstance.GetS2UserDataFieldName("起点高程", drs[0]["LAYERENGNAME"].ToString(), m_DatabaseID);
                m_E_H = Chi2EngConversion.GetInstance.GetS2UserDataFieldName("终点高程", drs[0]["LAYERENGNAME"].ToString(), m_DatabaseID);
            }
        }

        /// <summary>
        /// Writes one line per finding not marked Invalid to ImpDataLog under the startup folder,
        /// named after timeStr. It does nothing when there are no findings. The folder must already
        /// exist, because StreamWriter does not create it.
        /// </summary>
        public void LogResult(string timeStr)
        {
            if (m_InspectResultList.Count == 0) return;
            StreamWriter sw = new StreamWriter(Application.StartupPath + "\\ImpDataLog\\" + timeStr + ".txt");
            for (int i = 0; i < m_InspectResultList.Count; i++)
            {
                InspectResultItem item = m_InspectResultList[i];
                if (!item.Invalid)
                    sw.WriteLine(item.CadFileName + ", " + item.SdeLayerName + ", " + item.KeyID + ", " + item.describe);
            }
            sw.Close();
            sw.Dispose();
        }

        /// <summary>
        /// Finds a feature class by name, ignoring case: first among top-level classes by Name or
        /// BrowseName, then inside each feature dataset by AliasName or Name. Returns null when
        /// nothing matches.
        /// </summary>
        public static IFeatureClass GetFeatureClassFromWorkSpace(string feaClsName, IWorkspace wsp)
        {
            IFeatureClass pFeatureClass = null;
            try
            {
                IEnumDataset enumDataset = wsp.get_Datasets(esriDatasetType.esriDTFeatureClass);
                IDataset pDataset = enumDataset.Next();
                while (pDataset != null)
                {
                    if (pDataset.Name.ToUpper() == feaClsName.ToUpper() || pDataset.BrowseName.ToUpper() == feaClsName.ToUpper())
                    {
                        pFeatureClass = pDataset as IFeatureClass;
                        break;
                    }
                    pDataset = enumDataset.Next();
                }
                if (pFeatureClass == null)
                {
                    enumDataset = wsp.get_Datasets(esriDatasetType.esriDTFeatureDataset);
                    IFeatureDataset pFeatureDataset = enumDataset.Next() as IFeatureDataset;
                    while (pFeatureDataset != null)
                    {
                        pFeatureClass = GetFeatureClassFromFeatureDataSet(feaClsName, pFeatureDataset);
                        if (pFeatureClass != null)
                        {
                            break;
                        }
                        pFeatureDataset = enumDataset.Next() as IFeatureDataset;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return pFeatureClass;
        }

        public static IFeatureClass GetFeatureClassFromFeatureDataSet(string feaClsName, IFeatureDataset pFeatureDataset)
        {
            if (pFeatureDataset != null)
            {
                IFeatureClassContainer pFeatureClassContainer = pFeatureDataset as IFeatureClassContainer;

                IEnumFeatureClass pEnumFeatureClass = pFeatureClassContainer.Classes;
                IFeatureClass pFeatureclass = pEnumFeatureClass.Next();
                while (pFeatureclass != null)
                {
                    if (pFeatureclass.AliasName.ToUpper() == feaClsName.ToUpper()
                        || (pFeatureclass as IDataset).Name.ToUpper() == feaClsName.ToUpper())
                    {
                        return pFeatureclass;
                    }
                    pFeatureclass = pEnumFeatureClass.Next();
                }
            }
            return null;
        }

        /// <summary>
        /// Joins edges for a point layer together with its line layer, whose name is the point
        /// class name with ComClass.PointLayerLag replaced by ComClass.LineLayerLag. Line layers
        /// and the other modes do nothing.
        /// </summary>
        private void DoJointCheck(IFeatureClass pFeatureClass, string type)
        {
            if (mImpkind == ImpKind.NormalImport)
            {
                if (type == "P")
                {
                    IDataset pDt = pFeatureClass as IDataset;
                    IFeatureClass pFeatClassLine = Global.SdeFeatureWorkspace.OpenFeatureClass(pDt.BrowseName.Replace(ComClass.PointLayerLag, ComClass.LineLayerLag));//获得与该图层相关的线图层
                    DoJoin(pFeatureClass, pFeatClassLine);
                }
            }
        }






        /// <summary>
        /// 处理接边数据源
        /// </summary>
        /// <param name="pFeatureClassP">传入的原库的物探点（更新库的原始物探点）</param>
        /// <param name="pFeatureClassL">传入的原库的物探线</param>
        private void DoJoin(IFeatureClass pFeatureClassP, IFeatureClass pFeatureClassL)//线和点同时接边
        {
            // Merges pipes cut at a sheet edge. Each edge point is paired with the one other
            // current point near it, the two lines ending at that pair are replaced by one new
            // line, and the paired points and old lines are deleted at the end, all inside the
            // file's edit session.
            try
            {
                // Collects the features to delete, keyed by point number or by start plus end
                // number; a point already paired is skipped later through this map. Dictionary.Add
                // throws on a repeated key, and the catch then ends the method before any
                // deletion.
                Dictionary<string, IFeature> pDictionary = new Dictionary<string, IFeature>();
                IFeature pFeature;
                IFeature pFeatureNew;
                IFeature pFeatureNew1 = null;
                IFeature _pFeatureNew = null;

                IPoint pFromPoint = new PointClass(), pToPoint = new PointClass(), newFromPoint = new PointClass();
                ITopologicalOperator pGeometry;
                IGeometry pGeoms;

                IEnumIDs iDs;
                IPolyline _pFLine = new PolylineClass();

                int bufferOID = 0;

                bool isToFrom = false;

                string pipeAttriBufferPIonName = "";
                string l1JointValue = "";
                string l2JointValue = "";
                string ExN_O = "";
                string e_point = "";
                string pipeAttriJoinS_S = "";
                string s_hValue = "";
                string h_Value = "";
                string s_point = "";
                string pointValue = "";


                IQueryFilter pFilterAttri = new QueryFilterClass();
                ISpatialFilter _pSpatial = new SpatialFilterClass();
                // Starting points are current points whose joint field equals the joint value;
                // with the defaults that is PointCode='0000'.
                string[] fromToNo = new string[] { ComClass.p_endtime, "='99999999999999'  and ", m_JointField, "='", m_JointFieldValue, "'" };
                _pSpatial.WhereClause = string.Concat(fromToNo);
                ISelectionSet pSelSet1 = pFeatureClassP.Select(_pSpatial, esriSelectionType.esriSelectionTypeSnapshot,
                    esriSelectionOption.esriSelectionOptionNormal, null);
                IEnumIDs pIds1 = pSelSet1.IDs;
                int bOID = pIds1.Next();

                while (bOID != -1)
                {
                    pFeature = pFeatureClassP.GetFeature(bOID);
                    // m_Exp_No and the line field names are the ones getFieldName set last; since
                    // line classes come before points in LayerList, the line names belong to the
                    // most recent line layer with isMeet TRUE.
                    s_point = (pFeature.get_Value(pFeature.Fields.FindField(m_Exp_No))).ToString();
                    if (!pDictionary.ContainsKey(s_point))
                    {
                        pGeometry = pFeature.Shape as ITopologicalOperator;
                        // Buffer of radius m_JointBufferValue around the point; exactly two
                        // current points, this one and its partner, must fall inside it.
                        pGeoms = pGeometry.Buffer(this.m_JointBufferValue);

                        _pSpatial.Geometry = pGeoms;
                        _pSpatial.WhereClause = ComClass.p_endtime + "='99999999999999'";
                        _pSpatial.SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;


                        pSelSet1 = pFeatureClassP.Select(_pSpatial, esriSelectionType.esriSelectionTypeSnapshot,
                            esriSelectionOption.esriSelectionOptionNormal, null);
                        if (pSelSet1.Count != 2)//容差内没有成对的接边点
                        {
                            bOID = pIds1.Next();
                            continue;
                        }

                        // The point that is not the starting one gives pipeAttriBufferPIonName,
                        // and both points are queued for deletion.
                        iDs = pSelSet1.IDs;
                        bufferOID = iDs.Next();
                        while (bufferOID != -1)
                        {
                            pFeatureNew = pFeatureClassP.GetFeature(bufferOID);
                            pointValue = (pFeatureNew.get_Value(pFeatureNew.Fields.FindField(m_Exp_No))).ToString();
                            if (pFeatureNew.OID != pFeature.OID)
                            {
                                pipeAttriBufferPIonName = pointValue;
                            }
                            pDictionary.Add(pointValue, pFeatureNew);
                            bufferOID = iDs.Next();
                        }

                        // Selects current lines that start or end at either point of the pair.
                        pFilterAttri.WhereClause = ComClass.p_endtime + "='99999999999999' and (" + m_S_Point + "='" + EscapeSql(s_point) + "' or "
                            + m_E_Point + "='" + EscapeSql(s_point) + "' or "
                            + m_S_Point + "='" + EscapeSql(pipeAttriBufferPIonName) + "' or "
                            + m_E_Point + "='" + EscapeSql(pipeAttriBufferPIonName) + "')";
                        ISelectionSet pSelSetL = pFeatureClassL.Select(pFilterAttri, esriSelectionType.esriSelectionTypeSnapshot,
                            esriSelectionOption.esriSelectionOptionNormal, null);
                        iDs = pSelSetL.IDs;
                        bufferOID = iDs.Next();
                        // The first line found goes to pFeatureNew1 and the last other one to
                        // _pFeatureNew; with fewer than two lines the pair is skipped.
                        while (bufferOID != -1)
                        {
                            if (pFeatureNew1 == null)
                            {
                                pFeatureNew1 = pFeatureClassL.GetFeature(bufferOID);
                            }
                            else
                            {
                                _pFeatureNew = pFeatureClassL.GetFeature(bufferOID);
                            }
                            bufferOID = iDs.Next();
                        }

                        if (pFeatureNew1 == null || _pFeatureNew == null)
                        {
                            pFeatureNew1 = null;
                            _pFeatureNew = null;
                            bOID = pIds1.Next();
                            continue;
                        }

                        //适应于1个点对2条线问题
                        l1JointValue = (pFeatureNew1.get_Value(pFeatureNew1.Fields.FindField(m_S_Point))).ToString();
                        l2JointValue = (pFeatureNew1.get_Value(pFeatureNew1.Fields.FindField(m_E_Point))).ToString();

                        pDictionary.Add(l1JointValue + l2JointValue, pFeatureNew1);
                        if (l1JointValue == s_point || l1JointValue == pipeAttriBufferPIonName)
                        {
                            pToPoint = (pFeatureNew1.Shape as IPolyline).ToPoint;
                        }
                        else
                        {
                            pFromPoint = (pFeatureNew1.Shape as IPolyline).FromPoint;
                            isToFrom = true;
                        }

                        ExN_O = (_pFeatureNew.get_Value(_pFeatureNew.Fields.FindField(m_S_Point))).ToString();
                        e_point = (_pFeatureNew.get_Value(_pFeatureNew.Fields.FindField(m_E_Point))).ToString();
                        pDictionary.Add(ExN_O + e_point, _pFeatureNew);
                        // For the second line the far end and its depth and height are chosen the
                        // same way. Example: line A runs A0 to P1 and line B runs P2 to B9. A does
                        // not start at the pair, so isToFrom is true; B starts at P2, so B's end
                        // is taken. The new line runs from A's FromPoint to B's ToPoint, numbered
                        // A0 to B9, with B's end depth and height.
                        if (ExN_O == s_point || ExN_O == pipeAttriBufferPIonName)//终点匹配好后，起点接回来，反之一样。
                        {
                            s_hValue = _pFeatureNew.get_Value(_pFeatureNew.Fields.FindField(m_E_Deep)).ToString();
                            h_Value = _pFeatureNew.get_Value(_pFeatureNew.Fields.FindField(m_E_H)).ToString();
                            newFromPoint = (_pFeatureNew.Shape as IPolyline).ToPoint;
                            pipeAttriJoinS_S = e_point;
                        }
                        else
                        {
                            s_hValue = _pFeatureNew.get_Value(_pFeatureNew.Fields.FindField(m_S_Deep)).ToString();
                            h_Value = _pFeatureNew.get_Value(_pFeatureNew.Fields.FindField(m_S_H)).ToString();
                            newFromPoint = (_pFeatureNew.Shape as IPolyline).FromPoint;
                            pipeAttriJoinS_S = ExN_O;
                        }
                        if (isToFrom)
                        {
                            pToPoint = newFromPoint;
                            l2JointValue = pipeAttriJoinS_S;
                        }
                        else
                        {
                            pFromPoint = newFromPoint;
                            l1JointValue = pipeAttriJoinS_S;
                        }

                        if (l1JointValue == l2JointValue)  //接边后首尾点号相同，不生成新线，保留原始数据
                        {
                            pDictionary.Remove(l1JointValue + s_point);
                            pDictionary.Remove(l1JointValue + pipeAttriBufferPIonName);
                            pDictionary.Remove(s_point);
                            pDictionary.Remove(pipeAttriBufferPIonName);
                            pDictionary.Remove(s_point + l1JointValue);
                            pDictionary.Remove(pipeAttriBufferPIonName + l1JointValue);
                            bOID = pIds1.Next();
                            continue;
                        }

                        // The new line copies the first line's fields by index, which works
                        // because both come from the same class. It then gets the joined numbers,
                        // the far end's depth and height on the joined side, and a two-point
                        // shape.
                        pFeature = pFeatureClassL.CreateFeature();
                        for (int i = 0; i < pFeatureNew1.Fields.FieldCount; i++)
                        {
                            if (pFeature.Fields.get_Field(i).Editable && pFeature.Fields.get_Field(i).AliasName != "SHAPE")
                                pFeature.set_Value(i, pFeatureNew1.get_Value(i));
                        }
                        pFeature.set_Value(pFeature.Fields.FindField(m_S_Point), l1JointValue);
                        pFeature.set_Value(pFeature.Fields.FindField(m_E_Point), l2JointValue);
                        if (isToFrom)
                        {
                            pFeature.set_Value(pFeature.Fields.FindField(m_E_Deep), s_hValue);
                            pFeature.set_Value(pFeature.Fields.FindField(m_E_H), h_Value);
                        }
                        else
                        {
                            pFeature.set_Value(pFeature.Fields.FindField(m_S_Deep), s_hValue);
                            pFeature.set_Value(pFeature.Fields.FindField(m_S_H), h_Value);
                        }
                        _pFLine.FromPoint = pFromPoint;
                        _pFLine.ToPoint = pToPoint;
                        pFeature.Shape = _pFLine;
                        pFeature.Store();
                    }
                    pFeatureNew1 = null;
                    _pFeatureNew = null;
                    isToFrom = false;
                    bOID = pIds1.Next();
                }
                // The queued points and lines are deleted only after every pair has been handled.
                foreach (KeyValuePair<string, IFeature> kvp in pDictionary)
                {
                    kvp.Value.Delete();
                }
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message);
            }



        }

        /// <summary>
        /// With history on, the feature is retired by setting its end time to this version.
        /// Otherwise it is deleted outright. Errors are shown and rethrown.
        /// </summary>
        private void DeleteFeatToHistoryDB(IFeature feat)
        {
            if (feat != null)
            {
                try
                {
                    if (NeedOldData2History)
                    {
                        // A feature without the end-time field gives -1 from FindField, and
                        // set_Value then throws; the error is shown and rethrown.
                        feat.set_Value(feat.Fields.FindField(ComClass.p_endtime), m_NowStr);
                        feat.Store();
                    }
                    else feat.Delete();
                }
                catch (Exception ex)
                {
                    XtraMessageBox.Show(ex.Message, "ssss");
                    throw;
                }
            }
        }

        /// <summary>
        /// Copies a feature into a history class by field index, so both classes need the same
        /// field order. It stamps the copy's end time with this version and then deletes the
        /// original.
        /// </summary>
        private void DeleteFeatToHistoryDB(IFeature feat, bool Isdel, IFeatureClass pFeatClassHis)
        {
            if (feat != null)
            {
                IFeatureCursor pInsertCursor = pFeatClassHis.Insert(true);
                IFeatureBuffer pBuffer = pFeatClassHis.CreateFeatureBuffer();
                for (int i = 0; i < feat.Fields.FieldCount; i++)
                {
                    if (pBuffer.Fields.get_Field(i).Editable && pBuffer.Fields.get_Field(i).AliasName != "SHAPE" && pBuffer.Fields.get_Field(i).AliasName.ToUpper() != ComClass.p_endtime)
                    {
                        pBuffer.set_Value(i, feat.get_Value(i));
                    }
                }
                // The end-time index is taken from the source feature's fields, which again relies
                // on both classes having the same field order.
                pBuffer.set_Value(feat.Fields.FindField(ComClass.p_endtime), m_NowStr);
                pBuffer.Shape = feat.Shape;
                pInsertCursor.InsertFeature(pBuffer);
                feat.Delete();
            }
        }

        #endregion

        #endregion
    }
}
