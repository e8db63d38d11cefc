/*
 * Imports pipe point and line features from Access personal geodatabase files into an ArcSDE
 * workspace, matching each incoming feature to its current SDE counterpart and then inserting,
 * updating or deleting it, optionally archiving the replaced version to an H_-prefixed class.
 * Callers set options through the setters and then call DoInspect, which loads database
 * configuration and runs CheckStructAndImp per file, and once more against a second workspace when
 * SdeCount is 2. CheckStructAndImp pairs classes, verifies the update area, reads features and
 * hands them to HandlePointData and then HandleLineData inside one edit operation. Errors
 * accumulate in m_InspectResultList and are published through events and a log file.
 */
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using ComStructEnumLib;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using autocad = Autodesk.AutoCAD.Interop;
using autocadconst = Autodesk.AutoCAD.Interop.Common;
using PelvaLix;
using Elredex.Framework.Win;
using ZenroZo.Utility;
using ZenroZo.FrameWork;
using AlsaRel;
using ESRI.ArcGIS.ADF;
using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using esrisystem = ESRI.ArcGIS.esriSystem;
using esrigeometry = ESRI.ArcGIS.Geometry;
using esrigeodatabase = ESRI.ArcGIS.Geodatabase;
using esricontrols = ESRI.ArcGIS.Controls;
using esridatasourcesGDB = ESRI.ArcGIS.DataSourcesGDB;
using esridisplay = ESRI.ArcGIS.Display;
using esricartography = ESRI.ArcGIS.Carto;
using esrisystemUI = ESRI.ArcGIS.SystemUI;
using Elredex.GIS.Desktop.Utility;
using esrifield = ESRI.ArcGIS.Geodatabase;
using Elredex.Pipe.BaseBusiness;
using Microsoft.Win32;


namespace Elredex.Pipe.BusinessModules
{
    /// <summary>
    /// Holds all state of an import run in fields and is driven by DoInspect after the setters have
    /// been called. m_InspectResultList is filled across every file and both passes, and DoInspect
    /// does not clear it, so a second run on the same instance carries earlier results into the new
    /// table and log.
    /// </summary>
    public class NewDataInspectGX : PelvaLix.DataInspectI, PelvaLix.DataInspectSetI
    {
        #region 成员变量
        /// <summary>
        /// Recreated and initialised with the current file path by GetGxGroupList for every source
        /// file.
        /// </summary>
        private MDBAccessC m_MdbAccess;
        private esricontrols.AxMapControl m_axMapCtl;

        /// <summary>
        /// Set at the start of DoInspect; CompleteDataImp subtracts it from the current time to
        /// report the elapsed time.
        /// </summary>
        private DateTime m_stime;

        /// <summary>
        /// Source .mdb paths given by SetCadPaths. DoInspect reads Length directly, so this must be
        /// set before DoInspect; the array is walked once, and a second time when the SdeCount
        /// setting is 2.
        /// </summary>
        private string[] m_MdbPathsBySet;

        /// <summary>
        /// Rows of the layerlist table for m_DatabaseID. CheckStructAndImp looks up each point
        /// class here by LayerFullName, and a class with no row makes pLayerRows[0] throw, which
        /// fails that file.
        /// </summary>
        private DataTable m_LayerListDT;
        /// <summary>
        /// Filled from SUBDATABASELIST.DATACLASS_POSTFIX by LoadConfigInfo.
        /// </summary>
        private string m_SdeLayerLastName = "";

        /// <summary>
        /// Key that scopes the layerlist, SUBDATABASELIST and Check_ValueSet queries and is written
        /// to version_time; set by SetImpDatabaseID.
        /// </summary>
        private string m_DatabaseID = "";

        //版本号管理
        private string m_NowStr;
        /// <summary>
        /// Project ID written into the version_time row; set by SetProjcetId.
        /// </summary>
        private string m_pid;
        /// <summary>
        /// Name fragment, taken from the UpdateAreaName configuration row, that GetGxGroupList uses
        /// to pick the update area class among non-line classes, compared upper-cased with
        /// Contains.
        /// </summary>
        private string m_UpdateAreaName = "";

        /// <summary>
        /// Edit interface of m_WorkSpace, opened per file in CheckStructAndImp. One edit operation
        /// covers every group of that file, so a failure in any group rolls the whole file back.
        /// </summary>
        private IWorkspaceEdit pWSE;

        /// <summary>
        /// Created by LoadConfigInfo and used by GetGxGroupList to open each source file, so
        /// LoadConfigInfo has to run before any file is read.
        /// </summary>
        private IWorkspaceFactory m_MdbWkspFact;
        /// <summary>
        /// When true, SetMapCtl connects through GetSDE2FeatureWorkspace instead of using
        /// Global.SdeFeatureWorkspace, so SetHisCon must be called before SetMapCtl to take effect.
        /// </summary>
        private bool HisCon;
        private bool NeedDataInspect;
        /// <summary>
        /// Decides whether DoInspect writes the results file through LogResult.
        /// </summary>
        private bool NeedErrorLog;
        private bool NeedJointData;
        /// <summary>
        /// When true, each SDE feature that is replaced or deleted is first copied into the
        /// matching H_ class by HandleHistory; when false the old state is not kept.
        /// </summary>
        private bool NeedOldData2History;
        private bool m_IsExsit = false;
        /// <summary>
        /// Update area geometry. IsUpdateExtentExist first reads it from SDE and then replaces it
        /// with the source range; range and state imports use it as the spatial filter.
        /// </summary>
        private esrigeometry.IGeometry m_sdeTKMAP_Shp;
        /// <summary>
        /// Layer filter from SetImpsdelayer. GetGxGroupList tests it with Contains, so this is a
        /// substring test: a value holding ABLINE admits a class named ABLINE, and also any class
        /// whose name is a substring of the value.
        /// </summary>
        private string m_Impsdelayer = "";
        /// <summary>
        /// Import kind from SetImpKind. It chooses how source features are matched (by OID in 唯一标识
        /// for StateUpdate, by codes otherwise), whether an update area is required, and whether
        /// unmatched SDE features are deleted (RangeUpdate).
        /// </summary>
        ImpKind mImpkind;
        // 配置信息
        private double m_JointBufferValue = 0.06;
        /// <summary>
        /// Field and value that DoJoin uses to select joint candidate points; JoinField and
        /// JoinFieldValue configuration rows can override both.
        /// </summary>
        private string m_JointField = "PointCode";
        private string m_JointFieldValue = "0000";
        /// <summary>
        /// Field names that DoJoin reads from point and line features: the point code, the start
        /// and end point codes of a line, and the depth and height at each end.
        /// </summary>
        private string m_Exp_No = "Exp_No";
        private string m_S_Point = "S_Point";
        private string m_E_Point = "E_Point";
        private string m_S_Deep = "S_Deep";
        private string m_E_Deep = "E_Deep";
        private string m_S_H = "S_H";
        private string m_E_H = "E_H";

        private Dictionary<string, List<string>> m_HistoryExp_No = new Dictionary<string, List<string>>();
        /// <summary>
        /// Per-pipe-kind statistics shown by frmInsetInfo after each successful file. Entries are
        /// added only for RangeUpdate and StateUpdate, which also reset the list per file, so the
        /// dialog appears only for those kinds.
        /// </summary>
        private List<UpdateInfo> m_UpdateInfoList = new List<UpdateInfo>();
        /// <summary>
        /// Every problem found across all files and both passes. CompleteDataImp marks duplicates
        /// Invalid, and LogResult skips those.
        /// </summary>
        private List<InspectResultItem> m_InspectResultList = new List<InspectResultItem>();
        private bool m_Bool = false;
        /// <summary>
        /// Tells the finally block in CheckStructAndImp whether to commit the edit session; each
        /// failure path sets it to false before returning.
        /// </summary>
        private bool m_IsRightData;

        /// <summary>
        /// Path of the file being processed, copied into the CadFileName of every result recorded
        /// for it.
        /// </summary>
        private string mdbfilePath;
        /// <summary>
        /// Update area class found in the current source file. It is reset to null at the start of
        /// each GetGxGroupList call, so one file's area is not used for the next.
        /// </summary>
        private IFeatureClass m_UpdateAreaClass = null;
        /// <summary>
        /// All rows of PIPE_CHECK_IMPORTFIELDS. HandlePointData and HandleLineData filter them by
        /// LAYERNAME 管点 and 管线 to choose the fields that Check compares.
        /// </summary>
        private List<CheckField> m_pCheckFields = new List<CheckField>();

        /// <summary>
        /// Workspace edited by CheckStructAndImp. SetMapCtl sets it, and the second pass of
        /// DoInspect replaces it with the second workspace without restoring it.
        /// </summary>
        private IFeatureWorkspace m_WorkSpace;
        /// <summary>
        /// Last feature read from the source update area, passed to frmInsetInfo together with the
        /// statistics.
        /// </summary>
        IFeature m_UpdateFeature;
        #endregion

        #region 初始化
        /// <summary>
        /// Chooses the target workspace. GetSDE2FeatureWorkspace returns null when it cannot
        /// connect, which leaves m_WorkSpace null for the later CheckStructAndImp calls.
        /// </summary>
        public void SetMapCtl(esricontrols.AxMapControl axMapCtl)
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

        public void SetMapCtl()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// 读取配置信息
        /// </summary>
        private bool LoadConfigInfo()
        {
            // Every query below depends on m_DatabaseID. The catch swallows any exception from
            // them, or from converting a configuration value, and returns false; DoInspect then
            // processes no file.
            try
            {
                // The Access factory must exist before GetGxGroupList opens the source files.
                m_MdbWkspFact = new AccessWorkspaceFactoryClass();
                ChangeStateMsg("读取配置信息");
                // EscapeSql doubles single quotes, so an ID containing a quote still forms one
                // string literal.
                m_LayerListDT = DbUtil.GetInstance.GetDBTable("select * from layerlist where DATABASEID ='" + EscapeSql(m_DatabaseID) + "'");
                // Progress is raised with 3 and the step number, 1 to 3, after each of the three
                // loading steps.
                ChangeProgressValue(3, 1);
                m_SdeLayerLastName = DbUtil.GetInstance.ExecuteScalar("SELECT DATACLASS_POSTFIX FROM SUBDATABASELIST where DatabaseID ='" + EscapeSql(m_DatabaseID) + "'").ToString();
                ChangeProgressValue(3, 2);
                DataTable pValueSetDT = DbUtil.GetInstance.GetDBTable(" select * from Check_ValueSet where databaseid='" + EscapeSql(m_DatabaseID) + "'");
                // Configuration rows are matched by KEYNAME, and unknown keys are ignored. A null
                // or empty MVALUE keeps the default; a database NULL arrives as DBNull, whose
                // ToString is empty, so it keeps the default too. Example: KEYNAME
                // JointBufferValue with MVALUE 0.1 sets m_JointBufferValue to 0.1, while a
                // non-numeric value throws and makes the method return false.
                if (pValueSetDT != null && pValueSetDT.Rows.Count > 0)
                {
                    object objValue = null;
                    foreach (DataRow pRow in pValueSetDT.Rows)
                    {
                        if (pRow["KEYNAME"].ToString() == "JoinField")
                        {
                            objValue = pRow["MVALUE"];
                            if (objValue != null && objValue.ToString() != "")
                                m_JointField = System.Convert.ToString(objValue);
                        }
                        else if (pRow["KEYNAME"].ToString() == "JoinFieldValue")
                        {
                            objValue = pRow["MVALUE"];
                            if (objValue != null && objValue.ToString() != "")
                                m_JointFieldValue = System.Convert.ToString(objValue);
                        }
                        else if (pRow["KEYNAME"].ToString() == "JointBufferValue")
                        {
                            objValue = pRow["MVALUE"];
                            if (objValue != null && objValue.ToString() != "")
                                m_JointBufferValue = System.Convert.ToDouble(objValue);
                        }
                        else if (pRow["KEYNAME"].ToString() == "UpdateAreaName")
                        {
                            objValue = pRow["MVALUE"];
                            if (objValue != null && objValue.ToString() != "")
                                m_UpdateAreaName = System.Convert.ToString(objValue);
                        }
                    }
                }
                // Loaded without a database filter; the handlers later narrow the list by
                // LAYERNAME.
                m_pCheckFields = OracleHelper.GetList<CheckField>("select * from PIPE_CHECK_IMPORTFIELDS", DbUtil.GetInstance.ConnectionString);
                ChangeProgressValue(3, 3);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Quotes a value for use inside a single-quoted SQL literal by doubling each quote, e.g.
        /// a'b becomes a''b; null becomes an empty string.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }
        #endregion

        #region 功能
        /// <summary>
        /// 数据入库
        /// </summary>
        public void DoInspect()
        {
            // Recorded before configuration loads, so the reported time covers the whole run.
            m_stime = System.DateTime.Now;
            // Without configuration nothing else runs: no file is imported, no result table is
            // raised and no log is written.
            if (LoadConfigInfo())
            {
                // Files are processed in array order. A failed file leaves its error in
                // m_InspectResultList and the loop moves on, because each file has its own edit
                // session.
                for (int k = 0; k < m_MdbPathsBySet.Length; k++)
                {
                    ChangeWholeProgressValue(m_MdbPathsBySet.Length, k + 1);
                    mdbfilePath = m_MdbPathsBySet[k];
                    if (CheckStructAndImp(k + 1))
                    {
                        if (m_UpdateInfoList.Count > 0)
                        {
                            // Shown modally, so the next file waits until the user closes the
                            // statistics dialog.
                            frmInsetInfo FrmInsetInfo = new frmInsetInfo(m_UpdateInfoList, m_UpdateFeature);
                            FrmInsetInfo.Owner = Global.SysMainFrm;
                            FrmInsetInfo.ShowDialog();
                        }
                    }
                }

                // The SdeCount setting must exist and be an integer; otherwise this line throws
                // out of DoInspect after the first pass has already committed its files.
                int sdecount = System.Convert.ToInt32(ConfigurationManager.AppSettings["SdeCount"].ToString());
                // The second pass replays every file against the second workspace.
                // Global.SdeFeatureWorkspace is swapped as well, because GetGxGroupList and
                // IsUpdateExtentExist open the target and history classes from it. Errors from
                // this pass join the same list, and CompleteDataImp collapses those that repeat
                // first-pass errors.
                if (sdecount == 2)
                {
                    ChangeTitleMsg("开始对备份数据库开始更新");
                    ChangeStateMsg("开始对备份数据库开始更新");
                    m_WorkSpace = GetSDE2FeatureWorkspace();

                    IFeatureWorkspace pOldWorkspace = Global.SdeFeatureWorkspace;
                    Global.SdeFeatureWorkspace = m_WorkSpace;

                    for (int k = 0; k < m_MdbPathsBySet.Length; k++)
                    {
                        ChangeWholeProgressValue(m_MdbPathsBySet.Length, k + 1);
                        mdbfilePath = m_MdbPathsBySet[k];
                        if (CheckStructAndImp(k + 1))
                        {
                            if (m_UpdateInfoList.Count > 0)
                            {
                                frmInsetInfo FrmInsetInfo = new frmInsetInfo(m_UpdateInfoList, m_UpdateFeature);
                                FrmInsetInfo.Owner = Global.SysMainFrm;
                                FrmInsetInfo.ShowDialog();
                            }
                        }
                    }
                    // Restores the global workspace; m_WorkSpace keeps pointing at the second
                    // workspace.
                    Global.SdeFeatureWorkspace = pOldWorkspace;

                }
                // Runs after both passes, so the table covers every file. It also marks duplicate
                // results Invalid, which LogResult relies on, hence this order.
                CompleteDataImp(true);
                if (NeedErrorLog)
                {
                    ChangeTitleMsg("生成入库日志......");
                    this.LogResult(m_NowStr);
                }
                // Final progress step, raised whether or not a log was written.
                ChangeProgressValue(6, 6);
                if (m_Bool)
                {
                    Manger.AddLogInfo("进行管线数据入库");
                    // Records the run's version time, project and database, with history set to 否;
                    // each value goes through EscapeSql.
                    string strSql = "insert into version_time (time,p_id,databaseid,history,username,USERCOMPUTER,ip) values('" + EscapeSql(m_NowStr) + "','" + EscapeSql(m_pid) + "','" + EscapeSql(m_DatabaseID) + "','否','" + EscapeSql(Global.CurUser.UserName) + "','','')";
                    DbUtil.GetInstance.ExecuteSql(strSql);
                }
            }
        }

        /// <summary>
        /// 对一幅图的数据进行检查并入库
        /// </summary>
        private bool CheckStructAndImp(int number)
        {
            // Start as valid. Each failure path below sets this to false before returning, because
            // the outer finally commits whenever it is still true.
            m_IsRightData = true;
            try
            {
                // The inner catch rolls back and records the exception. The outer finally also
                // runs on the early returns and commits only when m_IsRightData is true.
                try
                {
                    // pSpatialFilter selects source features and pUpdateSpatialFilter selects
                    // target SDE features. For import kinds other than RangeUpdate and
                    // StateUpdate, neither filter gets a geometry or where clause here.
                    ISpatialFilter pSpatialFilter = new SpatialFilterClass();
                    ISpatialFilter pUpdateSpatialFilter = new SpatialFilterClass();
                    string strChiLayerName = "";
                    string strLayerName = "";
                    // Null means a range or state import found no update area. The edit session
                    // has not started yet, so nothing needs rolling back.
                    List<GXGroupCass> pGxGroupList = GetGxGroupList(mdbfilePath);
                    if (pGxGroupList == null)
                    {
                        m_IsRightData = false;
                        return false;
                    }
                    pWSE = m_WorkSpace as IWorkspaceEdit;
                    // Undo/redo is enabled, and a single edit operation wraps all groups of this
                    // file.
                    pWSE.StartEditing(true);
                    pWSE.StartEditOperation();
                    // Needs m_UpdateAreaClass, which GetGxGroupList has just set, and fills
                    // m_sdeTKMAP_Shp for the filters below.
                    if (mImpkind == ImpKind.RangeUpdate || mImpkind == ImpKind.StateUpdate)
                    {
                        if (!IsUpdateExtentExist())
                        {
                            // Stops editing without saving, which discards the edit operation
                            // started above.
                            pWSE.StopEditing(false);
                            m_IsRightData = false;
                            return false;
                        }
                    }
                    if (mImpkind == ImpKind.RangeUpdate)
                    {
                        // Range import: every source and target feature that intersects the update
                        // area takes part, so SDE features inside the area with no source
                        // counterpart can later be deleted.
                        m_UpdateInfoList = new List<UpdateInfo>();
                        pSpatialFilter.SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;
                        pSpatialFilter.Geometry = m_sdeTKMAP_Shp;
                        pUpdateSpatialFilter.SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;
                        pUpdateSpatialFilter.Geometry = m_sdeTKMAP_Shp;
                    }
                    else if (mImpkind == ImpKind.StateUpdate)
                    {
                        // State import: source features are limited to those whose 更新状态 is 修改, 新增
                        // or 删除. Targets are filtered only by area, so changed source features
                        // still find their SDE counterparts.
                        m_UpdateInfoList = new List<UpdateInfo>();
                        pSpatialFilter.SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;
                        pSpatialFilter.Geometry = m_sdeTKMAP_Shp;
                        pSpatialFilter.WhereClause = "更新状态='修改' or 更新状态='新增' or 更新状态='删除' ";
                        pUpdateSpatialFilter.SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;
                        pUpdateSpatialFilter.Geometry = m_sdeTKMAP_Shp;
                    }
                    ChangeTitleMsg("总共" + m_MdbPathsBySet.Length.ToString() + "幅图,现在正在处理第" + number + "幅...,数据入库");
                    foreach (GXGroupCass pGxGroupClass in pGxGroupList)
                    {
                        UpdateInfo pPointUpdateInfo = default(UpdateInfo);
                        UpdateInfo pLineUpdateInfo = default(UpdateInfo);
                        // All four feature lists of the group are loaded before any edit is made.
                        GXDataClass pGxDataClass = GetGxDataClassbyGroup(pGxGroupClass, pSpatialFilter, pUpdateSpatialFilter);
                        string strIsMeet = string.Empty;
                        if (pGxGroupClass.PointFeatureClass != null)
                        {
                            strLayerName = (pGxGroupClass.PointFeatureClass as IDataset).BrowseName.ToUpper().Trim();
                            strChiLayerName = Chi2EngConversion.GetInstance.GetChiLayerName(strLayerName);
                            // The class must have a layerlist row. An empty match makes
                            // pLayerRows[0] throw, and the catch reports that as an import error
                            // for the whole file.
                            DataRow[] pLayerRows = m_LayerListDT.Select("LayerFullName='" + strLayerName + "'");
                            strIsMeet = pLayerRows[0]["isMeet"].ToString().ToUpper();
                            // Statistics entries are created only for range and state imports. The
                            // line entry takes the point layer's pipe kind and exists only when
                            // the group also has a line class.
                            if (mImpkind == ImpKind.StateUpdate || mImpkind == ImpKind.RangeUpdate)
                            {
                                pPointUpdateInfo = default(UpdateInfo);
                                // These dictionaries are shared by reference with the list entry,
                                // so counts that StaticUpdateInfo adds later show up in
                                // m_UpdateInfoList.
                                pPointUpdateInfo.UpdateLength = new Dictionary<string, double>();
                                pPointUpdateInfo.UpdateNum = new Dictionary<string, int>();
                                pPointUpdateInfo.PipeKind = Chi2EngConversion.GetInstance.GetPipeKindCustomInfo(strLayerName, "PipeKind");
                                pPointUpdateInfo.PipeType = "P";
                                m_UpdateInfoList.Add(pPointUpdateInfo);
                                if (pGxGroupClass.LineFeatureClass != null)
                                {
                                    pLineUpdateInfo = default(UpdateInfo);
                                    pLineUpdateInfo.UpdateLength = new Dictionary<string, double>();
                                    pLineUpdateInfo.UpdateNum = new Dictionary<string, int>();
                                    pLineUpdateInfo.PipeKind = Chi2EngConversion.GetInstance.GetPipeKindCustomInfo(strLayerName, "PipeKind");
                                    pLineUpdateInfo.PipeType = "L";
                                    m_UpdateInfoList.Add(pLineUpdateInfo);
                                }
                            }
                        }
                        // Points go first. When a point moves, HandleRelationGeometry updates the
                        // connected lines and removes them from both line lists; HandleLineData
                        // receives those same list objects next, so those lines are not handled
                        // twice.
                        if (!HandlePointData(pGxGroupClass, pGxDataClass.PointDataList, pGxDataClass.UpdatePointDataList, pGxDataClass.LineDataList, pGxDataClass.UpdateLineDataList, pPointUpdateInfo, pLineUpdateInfo))
                        {
                            pWSE.AbortEditOperation();
                            pWSE.StopEditing(false);
                            m_IsRightData = false;
                            return false;
                        }
                        // A false result from either handler rolls back the whole file, including
                        // groups already handled.
                        if (!HandleLineData(pGxGroupClass, pGxDataClass.LineDataList, pGxDataClass.UpdateLineDataList, pLineUpdateInfo))
                        {
                            pWSE.AbortEditOperation();
                            pWSE.StopEditing(false);
                            m_IsRightData = false;
                            return false;
                        }
                    }
                    m_IsRightData = true;
                }
                catch (Exception ex)
                {
                    // Rolls back and records an ImpError result that carries the exception
                    // message.
                    pWSE.AbortEditOperation();
                    pWSE.StopEditing(false);
                    m_IsRightData = false;
                    InspectResultItem pInspectResultClass = new InspectResultItem();
                    pInspectResultClass.mResultKind = InspectResultKind.ImpError;
                    pInspectResultClass.CadFileName = mdbfilePath;
                    pInspectResultClass.describe = mdbfilePath + "数据提交失败，" + ex.Message + "本次入库失败！";
                    m_InspectResultList.Add(pInspectResultClass);
                    return false;
                }
            }
            finally
            {
                // Commits the edit operation and saves the session when the file succeeded.
                if (m_IsRightData)
                {
                    pWSE.StopEditOperation();
                    pWSE.StopEditing(true);
                }
            }
            return true;
        }

        #region 删除管线
        public void flashZooto(object pGeometry, string SdeLayerName, string CadFileName, string EntHandle)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void DeleteJZEntitys()
        {
            throw new Exception("The method or operation is not implemented.");
        }
        #endregion
        #region 入库导入
        public void ImpCadFile2DB()
        {
            throw new Exception("The method or operation is not implemented.");
        }
        #endregion
        #region 关闭释放资源

        /// <summary>
        /// 输出结果
        /// </summary>
        /// <param name="SavePath">结果保存路径</param>
        public void OutputResult(string SavePath)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void ReleaseCadObject(bool isCloseApp)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Builds the result table for the CompleteDataInspect event. It drops repeated results and
        /// flags them Invalid, so LogResult skips them as well.
        /// </summary>
        private void CompleteDataImp(bool computetime)
        {
            // Uses the Hours, Minutes and Seconds components, e.g. 1 h 2 min 3 s shows as 1时2分3秒.
            // Hours runs 0 to 23, so whole days are not shown.
            if (computetime)
            {
                TimeSpan timetemp;
                timetemp = System.DateTime.Now - m_stime;
                ChangeStateMsg("监理并入库完成，共耗时：" + timetemp.Hours.ToString() + "时" + timetemp.Minutes.ToString() + "分" + timetemp.Seconds.ToString() + "秒");
            }

            //统计结果
            //创建数据表
            DataTable dtTemp = new DataTable();
            DataColumn f0 = new DataColumn("Cadfilename", typeof(System.String));
            DataColumn f1 = new DataColumn("SdeLayer", typeof(System.String));
            DataColumn f2 = new DataColumn("LayerType", typeof(System.String));
            DataColumn f3 = new DataColumn("Errortype", typeof(System.String));
            DataColumn f4 = new DataColumn("Casslayer", typeof(System.String));
            DataColumn f5 = new DataColumn("EntHandle", typeof(System.String));
            DataColumn f6 = new DataColumn("Describe", typeof(System.String));
            DataColumn f7 = new DataColumn("LinkCad", typeof(System.String));
            DataColumn f8 = new DataColumn("Geometry", typeof(System.Object));

            dtTemp.Columns.Add(f0);
            dtTemp.Columns.Add(f1);
            dtTemp.Columns.Add(f2);
            dtTemp.Columns.Add(f3);
            dtTemp.Columns.Add(f4);
            dtTemp.Columns.Add(f5);
            dtTemp.Columns.Add(f6);
            dtTemp.Columns.Add(f7);
            dtTemp.Columns.Add(f8);
            //遍历检查结果列表
            //过滤去掉重复项

            for (int i = 0; i < m_InspectResultList.Count; i++)
            {
                string strCadFileName = m_InspectResultList[i].CadFileName;
                string errType = m_InspectResultList[i].mResultKind.ToString();
                string strCassLayer = m_InspectResultList[i].CadLayerName;
                string EnthandleTemp = m_InspectResultList[i].KeyID;
                string strDescribe = m_InspectResultList[i].describe;
                string sdelayername = m_InspectResultList[i].SdeLayerName;
                if (sdelayername == null)
                    sdelayername = "";
                if (strCassLayer == null)
                    strCassLayer = "";
                bool isRepeat = false;
                for (int j = 0; j < dtTemp.Rows.Count; j++)
                {
                    string s0 = dtTemp.Rows[j]["Cadfilename"].ToString();
                    string s1 = dtTemp.Rows[j]["Errortype"].ToString();
                    string s2 = dtTemp.Rows[j]["Casslayer"].ToString();
                    string s3 = dtTemp.Rows[j]["EntHandle"].ToString();
                    string s4 = dtTemp.Rows[j]["Describe"].ToString();
                    string sdelayername1 = dtTemp.Rows[j]["SdeLayer"].ToString();
                    if (sdelayername1 == null)
                        sdelayername1 = "";
                    if (s2 == null)
                        s2 = "";
                    if (strCadFileName == s0 && errType == s1 && EnthandleTemp == s3)
                    {
                        m_InspectResultList[i].Invalid = true;
                        isRepeat = true;
                        break;
                    }
                }
                if (isRepeat)
                    continue;
                //添加一行
                DataRow TermRow = dtTemp.NewRow();
                TermRow["Cadfilename"] = m_InspectResultList[i].CadFileName;
                TermRow["SdeLayer"] = m_InspectResultList[i].SdeLayerName;
                TermRow["LayerType"] = m_InspectResultList[i].LayerType;
                TermRow["Errortype"] = m_InspectResultList[i].mResultKind.ToString();
                TermRow["Casslayer"] = m_InspectResultList[i].CadLayerName;
                TermRow["EntHandle"] = m_InspectResultList[i].KeyID;
                TermRow["Describe"] = m_InspectResultList[i].describe;
                TermRow["LinkCad"] = m_InspectResultList[i].CadFileName;

                TermRow["Geometry"] = m_InspectResultList[i].mGeometry;
                dtTemp.Rows.Add(TermRow);

            }

            // Raised even when the table is empty; a handler must be attached, or this call
            // throws.
            CompleteDataInspect(dtTemp);
        }
        #endregion

        #region 事件源
        #region 相关事件申明
        ///<summary>
        ///更新状态提示
        ///</summary>
        public event ChangeStateMsgEventHandler ChangeStateMsg;

        /// <summary>
        /// 进度条更新状态事件
        /// </summary>
        public event ChangeProgressEventHandler ChangeProgressValue;

        /// <summary>
        /// 标题状态提示
        /// </summary>
        public event ChangeStateMsgEventHandler ChangeTitleMsg;
        /// <summary>
        /// 整体进度条更新状态事件
        /// </summary>
        public event ChangeProgressEventHandler ChangeWholeProgressValue;
        /// <summary>
        /// 检查完毕事件
        /// </summary>
        public event CompleteDataInspectEventHandler CompleteDataInspect;
        #endregion

        #endregion

        #endregion


        #region 属性
        /// <summary>
        /// Keeps the array itself, so later changes to it by the caller are seen by DoInspect.
        /// </summary>
        public void SetCadPaths(string[] files)
        {
            m_MdbPathsBySet = files;
        }
        #endregion

        #region 服务器连接
        /// <summary>
        /// Opens the second SDE workspace from connection values stored in the registry under
        /// HKEY_LOCAL_MACHINE, against the version ComClass.SdeDefault + DEFAULT.
        /// </summary>
        private IFeatureWorkspace GetSDE2FeatureWorkspace()
        {
            IFeatureWorkspace pWS;
            string SERVER = "", INSTANCE = "", PASSWORD = "", USER = "";
            esrisystem.IPropertySet setProperty = new esrisystem.PropertySetClass();
            IWorkspaceFactory pWorkspaceFactory = new SdeWorkspaceFactoryClass();
            // The key is opened for writing. If the key or any of the four values is missing, a
            // NullReferenceException is thrown here, outside the try.
            RegistryKey regkey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\\DCIGX\\SysSetting", true);
            SERVER = regkey.GetValue("SDESERVER2").ToString();
            INSTANCE = regkey.GetValue("SDEInstance2").ToString();
            PASSWORD = regkey.GetValue("SDEPWD2").ToString();
            USER = regkey.GetValue("SDEUSER2").ToString();
            setProperty.SetProperty("SERVER", SERVER);
            setProperty.SetProperty("USER", USER);
            setProperty.SetProperty("INSTANCE", INSTANCE);
            setProperty.SetProperty("PASSWORD", PASSWORD);
            setProperty.SetProperty("VERSION", ComClass.SdeDefault + "DEFAULT");
            try
            {
                // A connection failure is shown in a message box, and null is returned to the
                // caller.
                IWorkspace workspace = pWorkspaceFactory.Open(setProperty, 0);
                pWS = (IFeatureWorkspace)workspace;
            }
            catch (Exception ex)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("均载库连接失败," + ex.Message);
                return null;
            }
            return pWS;
        }

        #endregion
        #region 外观设置接口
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

        /// <summary>
        /// Version string stamped as the start time on new and changed features and as the end time
        /// on history copies. It also names the log file and fills the version_time row, so set it
        /// before DoInspect.
        /// </summary>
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
        #endregion
        #region 结果输出
        /// <summary>
        /// 输出日志
        /// </summary>
        /// <param name="timeStr">版本时间</param>
        public void LogResult(string timeStr)
        {
            // When there are no results, no file is created.
            if (this.m_InspectResultList.Count == 0)
                return;
            // The log folder is ImpDataLog under the application's startup directory.
            if (!Directory.Exists(Application.StartupPath + "\\ImpDataLog\\"))
            {
                Directory.CreateDirectory(Application.StartupPath + "\\ImpDataLog\\");
            }
            // timeStr becomes the file name, so it must be valid in a file name; an existing log
            // with the same name is overwritten.
            StreamWriter sw = new StreamWriter(Application.StartupPath + "\\ImpDataLog\\" + timeStr + ".txt");
            for (int i = 0; i < m_InspectResultList.Count; i++)
            {
                InspectResultItem pInspectResultClass = m_InspectResultList[i];
                // Items flagged Invalid by CompleteDataImp are skipped, so this should run after
                // CompleteDataImp.
                if (!pInspectResultClass.Invalid)
                    sw.WriteLine(pInspectResultClass.CadFileName + ", " + pInspectResultClass.SdeLayerName + ", " + pInspectResultClass.KeyID + ", " + pInspectResultClass.describe);
            }
            sw.Close();
            sw.Dispose();
            return;
        }
        public void SetCadImpLayers(string[] ImpLayers)
        {
            throw new Exception("The method or operation is not implemented.");
        }
        /// <summary>
        /// Kept as given; GetGxGroupList tests class names against it with Contains.
        /// </summary>
        public void SetImpsdelayer(string Impsdelayer)
        {
            m_Impsdelayer = Impsdelayer;
        }
        #endregion

        #region 更新范围
        /// <summary>
        /// Checks that the source file holds exactly one update area feature and that SDE has a
        /// matching current area with the same project number. On success, the source area becomes
        /// m_sdeTKMAP_Shp. Each failure records an Other result naming mdbfilePath and returns
        /// false.
        /// </summary>
        private bool IsUpdateExtentExist()
        {
            int iCount = 0;
            IGeometry pUpdateGeometry = null;
            string strLayerName;
            string strExpNoField = "";
            string strExpNo = "";
            // Scans all features. The project number, the geometry and m_UpdateFeature end up
            // taken from the last one, and iCount decides below whether exactly one existed.
            IFeatureCursor pFeatureCursor = m_UpdateAreaClass.Search(null, false);
            IFeature pFeature = pFeatureCursor.NextFeature();
            IDataset pDataset = m_UpdateAreaClass as IDataset;
            while (pFeature != null)
            {
                // The SDE name is the source name upper-cased with ComClass.SdeSeverPre removed;
                // the same name opens the SDE class below.
                strLayerName = pDataset.BrowseName.ToUpper().Replace(ComClass.SdeSeverPre, "");
                // Resolves the physical name of the 工程编号 field for this layer.
                strExpNoField = Chi2EngConversion.GetInstance.GetS2UserDataFieldName("工程编号", strLayerName);
                strExpNo = pFeature.get_Value(pFeature.Fields.FindField(strExpNoField)).ToString();
                pUpdateGeometry = pFeature.Shape;
                m_UpdateFeature = pFeature;
                iCount++;
                pFeature = pFeatureCursor.NextFeature();
            }
            if (pFeatureCursor != null)
            {
                ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pFeatureCursor);
            }
            InspectResultItem pInspectResultClass;
            // Both more than one area and no area at all are rejected.
            if (iCount > 1)
            {
                pInspectResultClass = new InspectResultItem();
                pInspectResultClass.mResultKind = InspectResultKind.Other;
                pInspectResultClass.CadFileName = mdbfilePath;
                pInspectResultClass.describe = mdbfilePath + "存在多个更新范围，本次入库失败！";
                m_InspectResultList.Add(pInspectResultClass);
                return false;
            }
            else if (iCount == 0)
            {
                pInspectResultClass = new InspectResultItem();
                pInspectResultClass.mResultKind = InspectResultKind.Other;
                pInspectResultClass.CadFileName = mdbfilePath;
                pInspectResultClass.describe = mdbfilePath + "提交的数据不存在更新范围，本次入库失败！";
                m_InspectResultList.Add(pInspectResultClass);
                return false;
            }
            else
            {
                // Opened from Global.SdeFeatureWorkspace, which DoInspect swaps during its second
                // pass.
                IFeatureClass pSdeUpdateAreaClass = Global.SdeFeatureWorkspace.OpenFeatureClass(pDataset.BrowseName.ToUpper().Replace(ComClass.SdeSeverPre, ""));
                IQueryFilter pQueryFilter = new QueryFilterClass();
                // Looks up only the current version, whose end time is 99999999999999, with the
                // same trimmed project number; the first match is used.
                pQueryFilter.WhereClause = strExpNoField + "='" + EscapeSql(strExpNo.Trim()) + "' and " + ComClass.p_endtime + "='99999999999999'";
                pFeatureCursor = pSdeUpdateAreaClass.Search(pQueryFilter, false);
                IFeature pSdeFeature = pFeatureCursor.NextFeature();
                if (pSdeFeature != null)
                {
                    m_sdeTKMAP_Shp = pSdeFeature.Shape;
                }
                else
                {
                    pInspectResultClass = new InspectResultItem();
                    pInspectResultClass.mResultKind = InspectResultKind.Other;
                    pInspectResultClass.CadFileName = mdbfilePath;
                    pInspectResultClass.describe = mdbfilePath + "SDE库里不存在该更新范围，请与管理员联系，本次入库失败！";
                    m_InspectResultList.Add(pInspectResultClass);
                    return false;
                }
                // Accepted when GeometryHelper finds the two shapes equal, or when IsContained
                // holds with the SDE shape first and the source shape second.
                if (!ISTKEqual(pUpdateGeometry, m_sdeTKMAP_Shp))
                {
                    pInspectResultClass = new InspectResultItem();
                    pInspectResultClass.mResultKind = InspectResultKind.Other;
                    pInspectResultClass.CadFileName = mdbfilePath;
                    pInspectResultClass.describe = mdbfilePath + "该更新范围与SDE库里的更新范围不一致，请与管理员联系，本次入库失败！";
                    m_InspectResultList.Add(pInspectResultClass);
                    return false;
                }
                else
                {
                    // The source area, not the SDE one, becomes the filter geometry for this file.
                    m_sdeTKMAP_Shp = pUpdateGeometry;
                    return true;
                }
            }
        }

        /// <summary>
        /// Returns true when GeometryHelper.AreEqual holds for the two shapes, or when IsContained
        /// holds with the target shape first and the source shape second.
        /// </summary>
        private bool ISTKEqual(IGeometry pSourGeoemtry, IGeometry pTarGeometry)
        {
            if (GeometryHelper.AreEqual(pSourGeoemtry, pTarGeometry) || GeometryHelper.IsContained(pTarGeometry, pSourGeoemtry))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Returns true when the shape is not disjoint from the update area, that is when it
        /// touches or overlaps it, and false when the two are wholly apart. It assigns the shape's
        /// spatial reference to the shared update area polygon, which changes m_sdeTKMAP_Shp for
        /// later users.
        /// </summary>
        private bool IsOut(IGeometry featureshape)
        {
            IPolygon pPolygon = m_sdeTKMAP_Shp as IPolygon;
            pPolygon.SpatialReference = featureshape.SpatialReference;
            IRelationalOperator pRelationalOperator = (IRelationalOperator)pPolygon;
            if (pRelationalOperator.Disjoint(featureshape))
                return false;
            else
                return true;
        }
        #endregion

        #region 接头处理
        /// <summary>
        /// Acts only for the Initial import kind with point classes. It opens the line class whose
        /// name is the point class name with ComClass.PointLayerLag replaced by
        /// ComClass.LineLayerLag, taken from Global.SdeFeatureWorkspace, and merges joints with
        /// DoJoin.
        /// </summary>
        private void DoJointCheck(esrigeodatabase.IFeatureClass pFeatureClass, string type)
        {
            if (mImpkind == ImpKind.Initial)
            {
                if (type == "P")
                {
                    IDataset pDataset = pFeatureClass as IDataset;
                    IFeatureClass pFeatureClassL = Global.SdeFeatureWorkspace.OpenFeatureClass(pDataset.BrowseName.Replace(ComClass.PointLayerLag, ComClass.LineLayerLag));
                    DoJoin(pFeatureClass, pFeatureClassL);
                }
            }
            else if (mImpkind == ImpKind.Increment)
            {
            }
        }

        private void DoJointCheck(List<PointDataClass> pPointDataList, List<LineDataClass> pLineDataList)
        {
            foreach (PointDataClass pPointData in pPointDataList)
            {
                IPoint pPoint = pPointData.Feature.ShapeCopy as IPoint;
                // 获取相应的连线
                List<LineDataClass> pJointLineDatas = pLineDataList.Where(f => f.QDDH == pPointData.GDBH).ToList();
                foreach (LineDataClass pLineDataClass in pJointLineDatas)
                {
                    IPolyline pPolyline = pLineDataClass.Feature.Shape as IPolyline;
                    if (GeometryHelper.GetDistanceByTwoPoint(pPoint, pPolyline.FromPoint) <= m_JointBufferValue)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Merges a pair of current points that lie within m_JointBufferValue of each other, one
        /// flagged by m_JointField = m_JointFieldValue. The two lines ending at the pair are
        /// replaced by one new line between their far ends, and the points and lines are deleted
        /// after the scan. Example: points A and B, line L1 from P to A and L2 from B to Q; with L1
        /// found first, this gives a new line P to Q that takes L2's E_Deep and E_H.
        /// </summary>
        private void DoJoin(esrigeodatabase.IFeatureClass pFeatureClassP, esrigeodatabase.IFeatureClass pFeatureClassL)
        {
            try
            {
                Dictionary<string, IFeature> DeleteFeatureList = new Dictionary<string, IFeature>();
                IFeature pTarEntity1, pTarEntity2, pTarEntity3;
                pTarEntity2 = null;
                pTarEntity3 = null;

                IFeature pFeature;
                IGeometry pPolygon;
                ITopologicalOperator pTopo;
                IEnumIDs pPIDs;
                IPolyline plTemp = new PolylineClass();
                int iTempRow = 0;
                bool isPolyLineFrom = false;
                IPoint pPtFromTemp = new PointClass();
                IPoint pPtToTemp = new PointClass();
                IPoint pPtToPoint = new PointClass();
                string strPFrom, strPTo, T_strLFrom1, T_strLTo1, T_strLFrom2, T_strLTo2, ToTemp, SrcPointCode, TarPointCode, strPointCode;
                strPFrom = "";
                strPTo = "";
                T_strLFrom1 = "";
                T_strLTo1 = "";
                T_strLFrom2 = "";
                T_strLTo2 = "";
                ToTemp = "";
                SrcPointCode = "";
                TarPointCode = "";
                IQueryFilter pQueryFilter;
                pQueryFilter = new QueryFilterClass();
                ISpatialFilter pSFilter_Point;
                pSFilter_Point = new SpatialFilterClass();
                // First selection: current points (end time 99999999999999) flagged as joint
                // candidates. Its ID enumerator drives the outer loop even though pSelectsetPoint
                // is reused below.
                pSFilter_Point.WhereClause = ComClass.p_endtime + "='99999999999999'  and " + m_JointField + "='" + EscapeSql(m_JointFieldValue) + "'";
                ISelectionSet pSelectsetPoint;
                pSelectsetPoint = pFeatureClassP.Select(pSFilter_Point, esriSelectionType.esriSelectionTypeSnapshot, esriSelectionOption.esriSelectionOptionNormal, null);
                IEnumIDs pID;
                pID = pSelectsetPoint.IDs;
                int iPointID;
                iPointID = pID.Next();
                while (iPointID != -1)
                {
                    pTarEntity1 = pFeatureClassP.GetFeature(iPointID);

                    TarPointCode = pTarEntity1.get_Value(pTarEntity1.Fields.FindField(m_Exp_No)).ToString();
                    // A point already queued for deletion as part of an earlier pair is not
                    // processed again. Keys are point codes for points and start plus end codes
                    // for lines.
                    if (!DeleteFeatureList.ContainsKey(TarPointCode))
                    {

                        pTopo = pTarEntity1.Shape as ESRI.ArcGIS.Geometry.ITopologicalOperator;

                        // Buffers the candidate. Exactly two current points must fall inside the
                        // buffer, the candidate and one neighbour; any other count skips the
                        // candidate.
                        pPolygon = pTopo.Buffer(m_JointBufferValue);

                        pSFilter_Point.Geometry = pPolygon;
                        pSFilter_Point.WhereClause = ComClass.p_endtime + "='99999999999999'";
                        pSFilter_Point.SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;

                        pSelectsetPoint = pFeatureClassP.Select(pSFilter_Point, esriSelectionType.esriSelectionTypeSnapshot, esriSelectionOption.esriSelectionOptionNormal, null);

                        if (pSelectsetPoint.Count != 2)
                        {
                            iPointID = pID.Next();
                            continue;
                        }

                        // Both points are queued by code, and the neighbour's code becomes
                        // SrcPointCode. Dictionary.Add throws on a code that is already queued,
                        // and the catch then ends the whole merge.
                        pPIDs = pSelectsetPoint.IDs;
                        iTempRow = pPIDs.Next();


                        while (iTempRow != -1)
                        {
                            pFeature = pFeatureClassP.GetFeature(iTempRow);

                            strPointCode = pFeature.get_Value(pFeature.Fields.FindField(m_Exp_No)).ToString();
                            if (pFeature.OID != pTarEntity1.OID)
                            {
                                SrcPointCode = strPointCode;
                            }
                            DeleteFeatureList.Add(strPointCode, pFeature);

                            iTempRow = pPIDs.Next();
                        }

                        // Selects current lines that touch either point by start or end code. The
                        // first becomes pTarEntity2 and the last pTarEntity3, so when there are
                        // more than two lines the middle ones are ignored.
                        pQueryFilter.WhereClause = ComClass.p_endtime + "='99999999999999' and (" + m_S_Point + "='" + EscapeSql(TarPointCode) + "' or " + m_E_Point + "='" + EscapeSql(TarPointCode) + "' or " + m_S_Point + "='" + EscapeSql(SrcPointCode) + "' or " + m_E_Point + "='" + EscapeSql(SrcPointCode) + "')";
                        pSelectsetPoint = pFeatureClassL.Select(pQueryFilter, esriSelectionType.esriSelectionTypeSnapshot, esriSelectionOption.esriSelectionOptionNormal, null);
                        pPIDs = pSelectsetPoint.IDs;
                        iTempRow = pPIDs.Next();
                        while (iTempRow != -1)
                        {
                            if (pTarEntity2 == null)
                            {
                                pTarEntity2 = pFeatureClassL.GetFeature(iTempRow);
                            }
                            else
                            {
                                pTarEntity3 = pFeatureClassL.GetFeature(iTempRow);
                            }
                            iTempRow = pPIDs.Next();

                        }

                        // With fewer than two lines, the pair's points are dequeued and the
                        // candidate is skipped.
                        if (pTarEntity2 == null || pTarEntity3 == null)
                        {
                            pTarEntity2 = null;
                            pTarEntity3 = null;
                            DeleteFeatureList.Remove(TarPointCode);
                            DeleteFeatureList.Remove(SrcPointCode);
                            iPointID = pID.Next();
                            continue;
                        }
                        strPFrom = pTarEntity2.get_Value(pTarEntity2.Fields.FindField(m_S_Point)).ToString();
                        strPTo = pTarEntity2.get_Value(pTarEntity2.Fields.FindField(m_E_Point)).ToString();
                        DeleteFeatureList.Add(strPFrom + strPTo, pTarEntity2);

                        // For the first line, the end away from the pair is kept: its ToPoint when
                        // the line starts at the pair, otherwise its FromPoint, with
                        // isPolyLineFrom recording which.
                        if ((strPFrom == TarPointCode) || (strPFrom == SrcPointCode))
                        {
                            pPtToTemp = ((IPolyline)(pTarEntity2.Shape)).ToPoint;
                        }
                        else
                        {
                            pPtFromTemp = ((IPolyline)(pTarEntity2.Shape)).FromPoint;
                            isPolyLineFrom = true;
                        }

                        T_strLFrom1 = pTarEntity3.get_Value(pTarEntity3.Fields.FindField(m_S_Point)).ToString();
                        T_strLTo1 = pTarEntity3.get_Value(pTarEntity3.Fields.FindField(m_E_Point)).ToString();
                        DeleteFeatureList.Add(T_strLFrom1 + T_strLTo1, pTarEntity3);


                        // For the second line, the far end is found the same way. Its depth and
                        // height are read from that end (E_ fields for the ToPoint, S_ fields for
                        // the FromPoint), and its code goes to ToTemp.
                        if ((T_strLFrom1 == TarPointCode) || (T_strLFrom1 == SrcPointCode))
                        {
                            T_strLFrom2 = pTarEntity3.get_Value(pTarEntity3.Fields.FindField(m_E_Deep)).ToString();
                            T_strLTo2 = pTarEntity3.get_Value(pTarEntity3.Fields.FindField(m_E_H)).ToString();
                            pPtToPoint = ((IPolyline)(pTarEntity3.Shape)).ToPoint;
                            ToTemp = T_strLTo1;
                        }
                        else
                        {
                            T_strLFrom2 = pTarEntity3.get_Value(pTarEntity3.Fields.FindField(m_S_Deep)).ToString();
                            T_strLTo2 = pTarEntity3.get_Value(pTarEntity3.Fields.FindField(m_S_H)).ToString();
                            pPtToPoint = ((IPolyline)(pTarEntity3.Shape)).FromPoint;
                            ToTemp = T_strLFrom1;
                        }

                        // The second line's far end fills whichever end of the new line the first
                        // line did not supply.
                        if (isPolyLineFrom)
                        {
                            pPtToTemp = pPtToPoint;
                            strPTo = ToTemp;
                        }
                        else
                        {
                            pPtFromTemp = pPtToPoint;
                            strPFrom = ToTemp;
                        }


                        // Both far ends have the same code, e.g. both lines run from P to the
                        // pair. No line is built, and the pair's points and both lines are
                        // dequeued under either key order.
                        if (strPFrom == strPTo)
                        {
                            DeleteFeatureList.Remove(strPFrom + TarPointCode);

                            DeleteFeatureList.Remove(strPFrom + SrcPointCode);

                            DeleteFeatureList.Remove(TarPointCode);

                            DeleteFeatureList.Remove(SrcPointCode);

                            DeleteFeatureList.Remove(TarPointCode + strPFrom);

                            DeleteFeatureList.Remove(SrcPointCode + strPFrom);

                            iPointID = pID.Next();
                            continue;

                        }

                        // 新建斜线
                        IFeature pNewRow = pFeatureClassL.CreateFeature();
                        // The new line copies every editable non-SHAPE field of the first line by
                        // index. It then gets the combined end codes and the second line's depth
                        // and height on the end that line supplied.
                        for (int i = 0; i < pTarEntity2.Fields.FieldCount; i++)
                        {
                            if (pNewRow.Fields.get_Field(i).Editable == true && pNewRow.Fields.get_Field(i).AliasName != "SHAPE")
                                pNewRow.set_Value(i, pTarEntity2.get_Value(i));
                        }
                        pNewRow.set_Value(pNewRow.Fields.FindField(m_S_Point), strPFrom);
                        pNewRow.set_Value(pNewRow.Fields.FindField(m_E_Point), strPTo);
                        if (isPolyLineFrom == true)
                        {
                            pNewRow.set_Value(pNewRow.Fields.FindField(m_E_Deep), T_strLFrom2);
                            pNewRow.set_Value(pNewRow.Fields.FindField(m_E_H), T_strLTo2);
                        }
                        else
                        {
                            pNewRow.set_Value(pNewRow.Fields.FindField(m_S_Deep), T_strLFrom2);
                            pNewRow.set_Value(pNewRow.Fields.FindField(m_S_H), T_strLTo2);
                        }
                        // The geometry is a two-point line between the two kept far ends.
                        plTemp.FromPoint = pPtFromTemp;
                        plTemp.ToPoint = pPtToTemp;

                        pNewRow.Shape = plTemp;
                        pNewRow.Store();

                    }
                    else
                    {

                    }

                    pTarEntity2 = null;
                    pTarEntity3 = null;
                    isPolyLineFrom = false;

                    iPointID = pID.Next();
                }
                // Deletion happens after the scan, so the queries within the scan still find the
                // original points and lines.
                foreach (KeyValuePair<string, IFeature> pFeatu in DeleteFeatureList)
                {
                    pFeatu.Value.Delete();
                }
            }
            catch (Exception er)
            {
                // Any error is shown and swallowed; edits already made stay in the caller's edit
                // session.
                XtraMessageBox.Show(er.Message);
            }
        }
        #endregion

        #region 历史数据
        /// <summary>
        /// With NeedOldData2History, the feature is retired in place by setting its end time to
        /// m_NowStr; otherwise it is deleted. Errors are shown and then rethrown.
        /// </summary>
        private void DeleteFeatToHistoryDB(esrigeodatabase.IFeature feat)
        {
            if (feat != null)
            {
                try
                {
                    if (NeedOldData2History)
                    {
                        feat.set_Value(feat.Fields.FindField(ComClass.p_endtime), m_NowStr);
                        feat.Store();
                    }
                    else
                        feat.Delete();
                }
                catch (Exception er)
                {
                    XtraMessageBox.Show(er.Message, "ssss");
                    throw;
                }
            }
        }

        /// <summary>
        /// Copies the feature into pFeatClassHis and deletes it. Fields are copied by index,
        /// skipping SHAPE and the end time field, and the end time index comes from the source
        /// feature, so the history class must have the same field order as the source.
        /// </summary>
        private void DeleteFeatToHistoryDB(esrigeodatabase.IFeature feat, bool Isdel, IFeatureClass pFeatClassHis)
        {
            if (feat != null)
            {
                IFeatureCursor pCursor = pFeatClassHis.Insert(true);
                IFeatureBuffer pFeatBuffer = pFeatClassHis.CreateFeatureBuffer();
                for (int i = 0; i < feat.Fields.FieldCount; i++)
                {
                    if (pFeatBuffer.Fields.get_Field(i).Editable == true && pFeatBuffer.Fields.get_Field(i).AliasName != "SHAPE" && pFeatBuffer.Fields.get_Field(i).AliasName.ToUpper() != ComClass.p_endtime)
                    {
                        pFeatBuffer.set_Value(i, feat.get_Value(i));
                    }
                }
                pFeatBuffer.set_Value(feat.Fields.FindField(ComClass.p_endtime), m_NowStr);
                pFeatBuffer.Shape = feat.Shape;
                pCursor.InsertFeature(pFeatBuffer);

                feat.Delete();
            }
        }
        #endregion

        #region 数据读取
        /// <summary>
        /// Opens one source file and groups its feature classes into GXGroupCass entries, pairing
        /// each source class with its same-named SDE class and H_ history class. Returns null only
        /// when a range or state import lacks an update area; other errors show a message box and
        /// return the groups built so far.
        /// </summary>
        private List<GXGroupCass> GetGxGroupList(string strMdb)
        {
            List<GXGroupCass> pGXGroupList = new List<GXGroupCass>();
            ArrayList alLineClass = new ArrayList();
            ArrayList alPointClass = new ArrayList();

            try
            {
                m_UpdateAreaClass = null;
                m_MdbAccess = new MDBAccessC();
                m_MdbAccess.initMdb(strMdb, "");
                esrisystem.IPropertySet pPropSet = new esrisystem.PropertySetClass();
                pPropSet.SetProperty("DATABASE", strMdb);
                esrigeodatabase.IWorkspaceName pWorkspaceName = new esrigeodatabase.WorkspaceNameClass();
                pWorkspaceName.WorkspaceFactoryProgID = "esriDataSourcesGDB.AccessWorkspaceFactory";
                pWorkspaceName.ConnectionProperties = pPropSet;
                // Opened through m_MdbWkspFact, so LoadConfigInfo must have run first.
                IWorkspace pWorkspace = m_MdbWkspFact.Open(pPropSet, 0);
                IEnumDataset pDatasetChild = pWorkspace.get_Datasets(esriDatasetType.esriDTAny);
                pDatasetChild.Reset();
                IDataset pDatasetChildTemp = pDatasetChild.Next();

                // Classes at the top level and inside feature datasets are sorted alike. Polylines
                // go to the line list; other classes whose name contains m_UpdateAreaName become
                // the update area, with the last one found winning; the rest go to the point list.
                while (pDatasetChildTemp != null)
                {
                    if (pDatasetChildTemp.Type == esriDatasetType.esriDTFeatureClass)
                    {
                        //FeatureClass
                        IFeatureClass pClassTemp = pDatasetChildTemp as IFeatureClass;

                        if (pClassTemp.ShapeType == esrigeometry.esriGeometryType.esriGeometryPolyline)
                        {
                            alLineClass.Add(pClassTemp);
                        }
                        else
                        {
                            if (pDatasetChildTemp.BrowseName.ToUpper().Contains(m_UpdateAreaName.ToUpper()))
                            {
                                m_UpdateAreaClass = pClassTemp;
                            }
                            else
                            {
                                alPointClass.Add(pClassTemp);
                            }
                        }
                    }
                    else if (pDatasetChildTemp.Type == esriDatasetType.esriDTFeatureDataset)
                    {
                        //FeatureDataset
                        IFeatureClassContainer pFeatClassCont = pDatasetChildTemp as IFeatureClassContainer;
                        for (int j = 0; j < pFeatClassCont.ClassCount; j++)
                        {
                            IFeatureClass pClassTemp = pFeatClassCont.get_Class(j);
                            IDataset dt = pClassTemp as IDataset;
                            // Inside feature datasets, classes whose name contains MAPNO are left
                            // out.
                            if (dt.BrowseName.ToUpper().Contains("MAPNO"))
                            {
                                continue;
                            }
                            if (pClassTemp.ShapeType == esrigeometry.esriGeometryType.esriGeometryPolyline)
                            {
                                alLineClass.Add(pClassTemp);
                            }
                            else
                            {
                                if (dt.BrowseName.ToUpper().Contains(m_UpdateAreaName.ToUpper()))
                                {
                                    m_UpdateAreaClass = pClassTemp;
                                }
                                else
                                {
                                    alPointClass.Add(pClassTemp);
                                }
                            }
                        }
                    }
                    pDatasetChildTemp = pDatasetChild.Next();
                }
                if ((mImpkind == ImpKind.RangeUpdate || mImpkind == ImpKind.StateUpdate) && m_UpdateAreaClass == null)
                {
                    InspectResultItem pInspectResultClass = new InspectResultItem();
                    pInspectResultClass.mResultKind = InspectResultKind.Other;
                    pInspectResultClass.CadFileName = mdbfilePath;
                    pInspectResultClass.describe = mdbfilePath + "没有更新范围数据，不能进行动态更新，请与管理员联系，本次入库失败！";
                    m_InspectResultList.Add(pInspectResultClass);
                    return null;
                }

                for (int i = 0; i < alLineClass.Count; i++)
                {
                    // Line classes are handled first. Each admitted one opens its SDE class and H_
                    // class from Global.SdeFeatureWorkspace, and a missing class throws into the
                    // catch below.
                    string SdeLineName = (((IFeatureClass)(alLineClass[i])) as IDataset).BrowseName.ToUpper().Trim();
                    if (m_Impsdelayer == "" || m_Impsdelayer.Contains(SdeLineName))
                    {
                        GXGroupCass pGxGroupClass = new GXGroupCass();
                        pGxGroupClass.LineFeatureClass = alLineClass[i] as IFeatureClass;

                        pGxGroupClass.UpdateLineFeatureClass = Global.SdeFeatureWorkspace.OpenFeatureClass(SdeLineName);
                        pGxGroupClass.HisLineFeatureClass = Global.SdeFeatureWorkspace.OpenFeatureClass("H_" + SdeLineName);
                        // A line layer is paired with the point layer of the same name with LINE
                        // replaced by POINT. The pairing happens when m_Impsdelayer is empty or
                        // that point name appears in it.
                        SdeLineName = SdeLineName.Replace("LINE", "POINT");
                        if (m_Impsdelayer == "" || m_Impsdelayer.Contains(SdeLineName))
                        {
                            for (int j = 0; j < alPointClass.Count; j++)
                            {
                                // Names are compared upper-cased and trimmed, e.g. ABLINE is
                                // paired with ABPOINT.
                                if ((((IFeatureClass)(alPointClass[j])) as IDataset).BrowseName.ToUpper().Trim() == SdeLineName)
                                {
                                    pGxGroupClass.PointFeatureClass = alPointClass[j] as IFeatureClass;

                                    pGxGroupClass.UpdatePointFeatureClass = Global.SdeFeatureWorkspace.OpenFeatureClass(SdeLineName);
                                    pGxGroupClass.HisPointFeatureClass = Global.SdeFeatureWorkspace.OpenFeatureClass("H_" + SdeLineName);
                                    // The matched point class is removed, so the loop below does
                                    // not also make a point-only group for it.
                                    alPointClass.RemoveAt(j);
                                    break;
                                }
                            }
                        }
                        pGXGroupList.Add(pGxGroupClass);
                    }
                }

                // Point classes left unpaired become point-only groups, subject to the same layer
                // filter.
                for (int i = 0; i < alPointClass.Count; i++)
                {

                    string SdePointName = (((IFeatureClass)(alPointClass[i])) as IDataset).BrowseName.ToUpper().Trim();
                    if (m_Impsdelayer == "" || m_Impsdelayer.Contains(SdePointName))
                    {
                        GXGroupCass pGxGroupClass = new GXGroupCass();
                        pGxGroupClass.PointFeatureClass = alPointClass[i] as IFeatureClass;

                        pGxGroupClass.UpdatePointFeatureClass = Global.SdeFeatureWorkspace.OpenFeatureClass(SdePointName);
                        pGxGroupClass.HisPointFeatureClass = Global.SdeFeatureWorkspace.OpenFeatureClass("H_" + SdePointName);
                        pGXGroupList.Add(pGxGroupClass);
                    }
                }
            }
            catch (Exception exc)
            {
                // The partial list returned here is not null, so CheckStructAndImp goes on
                // importing whatever groups were built.
                XtraMessageBox.Show(exc.Message);
            }
            return pGXGroupList;
        }

        /// <summary>
        /// Reads a group into four lists. Source lines and points come through pQueryFilter and
        /// current SDE lines and points through pUpdateQueryFilter; each feature is kept with its
        /// codes (起点点号, 终点点号, 管点编号), its 唯一标识 and its OID.
        /// </summary>
        private GXDataClass GetGxDataClassbyGroup(GXGroupCass pGxGroupClass, IQueryFilter pQueryFilter, IQueryFilter pUpdateQueryFilter)
        {
            IFeatureCursor pFeatureCursor = null;
            IFeature pFeature = null;
            LineDataClass pLineDataClass = null;
            PointDataClass pPointDataClass = null;
            GXDataClass pGxDataClass = new GXDataClass();

            if (pGxGroupClass.LineFeatureClass != null)
            {
                // Non-recycling cursors (false) return a separate feature object per row, so the
                // stored features stay valid after the cursor moves and can later be edited or
                // deleted.
                pFeatureCursor = pGxGroupClass.LineFeatureClass.Search(pQueryFilter, false);
                pFeature = pFeatureCursor.NextFeature();
                while (pFeature != null)
                {
                    pLineDataClass = new LineDataClass();
                    pLineDataClass.QDDH = FeatureHelper.GetFieldValue(pFeature, "起点点号");
                    pLineDataClass.ZDDH = FeatureHelper.GetFieldValue(pFeature, "终点点号");
                    pLineDataClass.FGUID = FeatureHelper.GetFieldValue(pFeature, "唯一标识");
                    pLineDataClass.Feature = pFeature;
                    pLineDataClass.ObjectID = pFeature.OID;
                    pGxDataClass.LineDataList.Add(pLineDataClass);
                    pFeature = pFeatureCursor.NextFeature();
                }
            }

            if (pGxGroupClass.PointFeatureClass != null)
            {
                pFeatureCursor = pGxGroupClass.PointFeatureClass.Search(pQueryFilter, false);
                pFeature = pFeatureCursor.NextFeature();
                while (pFeature != null)
                {
                    pPointDataClass = new PointDataClass();
                    pPointDataClass.GDBH = FeatureHelper.GetFieldValue(pFeature, "管点编号");
                    pPointDataClass.FGUID = FeatureHelper.GetFieldValue(pFeature, "唯一标识");
                    pPointDataClass.Feature = pFeature;
                    pPointDataClass.ObjectID = pFeature.OID;
                    pGxDataClass.PointDataList.Add(pPointDataClass);
                    pFeature = pFeatureCursor.NextFeature();
                }
            }


            if (pGxGroupClass.UpdateLineFeatureClass != null)
            {
                pFeatureCursor = pGxGroupClass.UpdateLineFeatureClass.Search(pUpdateQueryFilter, false);
                pFeature = pFeatureCursor.NextFeature();
                while (pFeature != null)
                {
                    pLineDataClass = new LineDataClass();
                    pLineDataClass.QDDH = FeatureHelper.GetFieldValue(pFeature, "起点点号");
                    pLineDataClass.ZDDH = FeatureHelper.GetFieldValue(pFeature, "终点点号");
                    pLineDataClass.FGUID = FeatureHelper.GetFieldValue(pFeature, "唯一标识");
                    pLineDataClass.Feature = pFeature;
                    pLineDataClass.ObjectID = pFeature.OID;
                    pGxDataClass.UpdateLineDataList.Add(pLineDataClass);
                    pFeature = pFeatureCursor.NextFeature();
                }
            }

            if (pGxGroupClass.UpdatePointFeatureClass != null)
            {

                pFeatureCursor = pGxGroupClass.UpdatePointFeatureClass.Search(pUpdateQueryFilter, false);
                pFeature = pFeatureCursor.NextFeature();
                while (pFeature != null)
                {
                    pPointDataClass = new PointDataClass();
                    pPointDataClass.GDBH = FeatureHelper.GetFieldValue(pFeature, "管点编号");
                    pPointDataClass.FGUID = FeatureHelper.GetFieldValue(pFeature, "唯一标识");
                    pPointDataClass.Feature = pFeature;
                    pPointDataClass.ObjectID = pFeature.OID;
                    pGxDataClass.UpdatePointDataList.Add(pPointDataClass);
                    pFeature = pFeatureCursor.NextFeature();
                }
            }
            ComReleaser.ReleaseCOMObject(pFeatureCursor);
            pFeatureCursor = null;
            return pGxDataClass;
        }
        #endregion

        #region 判断方法
        /// <summary>
        /// A point without geometry is recorded as NoShape with its 管点编号 as KeyID, and
        /// HandlePointData then fails the whole file.
        /// </summary>
        private bool IsPointDataRight(PointDataClass pPointDataClass, string LayerName)
        {
            if (pPointDataClass.Feature.Shape == null || pPointDataClass.Feature.Shape.IsEmpty)
            {
                InspectResultItem pInspectResultClass = new InspectResultItem();
                pInspectResultClass.mResultKind = InspectResultKind.NoShape;
                pInspectResultClass.CadFileName = mdbfilePath;
                pInspectResultClass.SdeLayerName = LayerName;
                pInspectResultClass.describe = "该实体没有形状，请检查！";
                pInspectResultClass.KeyID = pPointDataClass.GDBH;
                pInspectResultClass.LayerType = "点";
                m_InspectResultList.Add(pInspectResultClass);
                return false;
            }
            return true;
        }

        /// <summary>
        /// A line fails when it has no geometry or its length is exactly 0; the KeyID joins the
        /// start and end codes, e.g. J1/J2. The cast to IPolyline holds because GetGxGroupList puts
        /// only polyline classes into the line slot.
        /// </summary>
        private bool IsLineDataRight(LineDataClass pLineDataClass, string LayerName)
        {
            InspectResultItem pInspectResultClass;
            if (pLineDataClass.Feature.Shape == null || pLineDataClass.Feature.Shape.IsEmpty)
            {
                pInspectResultClass = new InspectResultItem();
                pInspectResultClass.mResultKind = InspectResultKind.NoShape;
                pInspectResultClass.CadFileName = mdbfilePath;
                pInspectResultClass.SdeLayerName = LayerName;
                pInspectResultClass.describe = "该实体没有形状，请检查！";
                pInspectResultClass.KeyID = pLineDataClass.QDDH + "/" + pLineDataClass.ZDDH;
                pInspectResultClass.LayerType = "线";
                m_InspectResultList.Add(pInspectResultClass);
                return false;
            }
            else if (((IPolyline)pLineDataClass.Feature.Shape).Length == 0d)
            {
                pInspectResultClass = new InspectResultItem();
                pInspectResultClass.mResultKind = InspectResultKind.ZeroLength;
                pInspectResultClass.CadFileName = mdbfilePath;
                pInspectResultClass.SdeLayerName = LayerName;
                pInspectResultClass.describe = "该管线的长度为0！";
                pInspectResultClass.KeyID = pLineDataClass.QDDH + "/" + pLineDataClass.ZDDH;
                pInspectResultClass.LayerType = "线";
                m_InspectResultList.Add(pInspectResultClass);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Finds the target point with the same 管点编号. When there are duplicates, the first in list
        /// order wins; no match returns null, which HandlePointData treats as a new feature.
        /// </summary>
        private PointDataClass GetPointDataClass(PointDataClass pPointDataClass, List<PointDataClass> pPointDataList)
        {
            List<PointDataClass> pResult = pPointDataList.Where(f => f.GDBH == pPointDataClass.GDBH).ToList();
            if (pResult.Count > 0)
                return pResult[0];
            return null;
        }

        /// <summary>
        /// State imports match by identity. The source 唯一标识 is parsed as an integer and compared
        /// with target OIDs, which is how HandleNewFeature stores a new feature's OID. E.g. 唯一标识
        /// 125 matches the SDE point with OID 125. An empty value returns null, and a non-numeric
        /// one throws from int.Parse.
        /// </summary>
        private PointDataClass GetPointDataClassByGUID(PointDataClass pPointDataClass, List<PointDataClass> pPointDataList)
        {
            if (!string.IsNullOrEmpty(pPointDataClass.FGUID))
            {
                List<PointDataClass> pResult = pPointDataList.Where(f => f.ObjectID == int.Parse(pPointDataClass.FGUID)).ToList();
                if (pResult.Count > 0)
                    return pResult[0];
            }
            return null;
        }

        /// <summary>
        /// Matches by both start and end code, so direction counts: J1 to J2 does not match an SDE
        /// line from J2 to J1.
        /// </summary>
        private LineDataClass GetLineDataClass(LineDataClass pLineDataClass, List<LineDataClass> pLineDataList)
        {
            List<LineDataClass> pResult = pLineDataList.Where(f => f.QDDH == pLineDataClass.QDDH && f.ZDDH == pLineDataClass.ZDDH).ToList();
            if (pResult.Count > 0)
                return pResult[0];
            return null;
        }

        /// <summary>
        /// Same OID lookup as for points, used for lines in state imports.
        /// </summary>
        private LineDataClass GetLineDataClassByGUID(LineDataClass pLineDataClass, List<LineDataClass> pLineDataList)
        {
            if (!string.IsNullOrEmpty(pLineDataClass.FGUID))
            {
                List<LineDataClass> pResult = pLineDataList.Where(f => f.ObjectID == int.Parse(pLineDataClass.FGUID)).ToList();
                if (pResult.Count > 0)
                    return pResult[0];
            }
            return null;
        }

        /// <summary>
        /// Classifies the difference as Equal, Geometry only, Property only, or All when both
        /// differ. ShapeCopy means the comparison works on copies rather than on the features' own
        /// shapes.
        /// </summary>
        private CheckType Check(IFeature pSourFeature, IFeature pTarFeature, List<CheckField> pCheckFields)
        {
            CheckType pCheckType = CheckType.Equal;
            if (!GeometryHelper.AreEqual(pSourFeature.ShapeCopy, pTarFeature.ShapeCopy))
            {
                pCheckType = CheckType.Geometry;
            }
            if (!IsPropertyEqual(pSourFeature, pTarFeature, pCheckFields))
            {
                if (pCheckType == CheckType.Geometry)
                    pCheckType = CheckType.All;
                else
                    pCheckType = CheckType.Property;
            }
            return pCheckType;
        }

        /// <summary>
        /// With configured check fields, only fields present in both features are compared, and the
        /// rest are ignored. Without any, every source field except OID, geometry and names
        /// containing shape. is compared, with the source value as trimmed text against the target
        /// value read by name. The first difference returns false.
        /// </summary>
        private bool IsPropertyEqual(IFeature pSourFeature, IFeature pTarFeature, List<CheckField> pCheckFields)
        {
            IFields pFields = pSourFeature.Fields;
            if (pCheckFields != null && pCheckFields.Count > 0)
            {
                foreach (CheckField pCheckField in pCheckFields)
                {
                    int iSourIndex = pSourFeature.Fields.FindField(pCheckField.FIELDNAME);
                    int iTarIndex = pTarFeature.Fields.FindField(pCheckField.FIELDNAME);
                    if (iSourIndex > -1 && iTarIndex > -1)
                    {
                        if (FeatureHelper.GetFieldValue(pSourFeature, pCheckField.FIELDNAME) != FeatureHelper.GetFieldValue(pTarFeature, pCheckField.FIELDNAME))
                            return false;
                    }
                }
            }
            else
            {
                for (int i = 0; i < pFields.FieldCount; i++)
                {
                    IField pField = pFields.get_Field(i);
                    if (pField.Type != esriFieldType.esriFieldTypeOID && pField.Type != esriFieldType.esriFieldTypeGeometry && !pField.Name.ToLower().Contains("shape."))
                    {
                        if (pSourFeature.get_Value(i).ToString().Trim() != FeatureHelper.GetFieldValue(pTarFeature, pField.Name))
                            return false;
                    }
                }
            }
            return true;
        }
        #endregion

        #region 数据处理
        /// <summary>
        /// Applies one group's source points to SDE. Returns false on the first point without
        /// geometry, which makes CheckStructAndImp roll back the file.
        /// </summary>
        private bool HandlePointData(GXGroupCass pGxGroupClass, List<PointDataClass> pPointDataList, List<PointDataClass> pUpdatePointDataList, List<LineDataClass> pLineDataList, List<LineDataClass> pUpdateLineDataList, UpdateInfo pPointPipeTypeInfo, UpdateInfo pLinePipeTypeInfo)
        {
            if (pGxGroupClass.PointFeatureClass == null)
                return true;
            string strLayerName = (pGxGroupClass.PointFeatureClass as IDataset).BrowseName.ToUpper().Trim();
            string strChiLayerName = Chi2EngConversion.GetInstance.GetChiLayerName(strLayerName);
            List<CheckField> pCheckFields = m_pCheckFields.Where(f => f.LAYERNAME == "管点").ToList();
            foreach (PointDataClass pPointData in pPointDataList)
            {
                if (!IsPointDataRight(pPointData, strChiLayerName))
                    return false;

                // StateUpdate matches by the OID stored in 唯一标识; the other kinds match by 管点编号.
                PointDataClass pUpdatePointData = null;
                if (mImpkind == ImpKind.StateUpdate)
                    pUpdatePointData = GetPointDataClassByGUID(pPointData, pUpdatePointDataList);
                else
                    pUpdatePointData = GetPointDataClass(pPointData, pUpdatePointDataList);
                // 更新状态 is read for every point, whatever the import kind, so the source class
                // needs that field.
                string strUpdateState = pPointData.Feature.get_Value(pPointData.Feature.Fields.FindField("更新状态")).ToString();
                // No counterpart: the point is inserted as a new current feature and counted for
                // range and state imports.
                if (pUpdatePointData == null)
                {
                    HandleNewFeature(pGxGroupClass.UpdatePointFeatureClass, pPointData.Feature);
                    if (mImpkind == ImpKind.StateUpdate || mImpkind == ImpKind.RangeUpdate)
                        StaticUpdateInfo(pPointData.Feature, pPointPipeTypeInfo);
                }
                else
                {
                    // Marked as seen, so HandleRangeDeletePointData keeps it.
                    pUpdatePointData.DataState = DataStateType.Retain;
                    // In a state import, a point marked 删除 removes the SDE point, archiving it
                    // first when history is enabled.
                    if (mImpkind == ImpKind.StateUpdate && strUpdateState == "删除")
                    {
                        HandleDeleteFeature(pGxGroupClass.HisPointFeatureClass, pUpdatePointData.Feature);
                    }
                    else
                    {
                        // Equal features fall through the switch unchanged. Geometry and All
                        // changes also carry the move to connected lines, but only when the group
                        // has source lines.
                        switch (Check(pPointData.Feature, pUpdatePointData.Feature, pCheckFields))
                        {
                            case CheckType.Geometry:
                                HandleGeometry(pGxGroupClass.HisPointFeatureClass, pPointData.Feature, pUpdatePointData.Feature);
                                StaticUpdateInfo(pPointData.Feature, pPointPipeTypeInfo);
                                if (pLineDataList.Count > 0)
                                    HandleRelationGeometry(pGxGroupClass, pPointData, pLineDataList, pUpdateLineDataList, pLinePipeTypeInfo);
                                break;
                            case CheckType.Property:
                                HandleProperty(pGxGroupClass.HisPointFeatureClass, pPointData.Feature, pUpdatePointData.Feature);
                                StaticUpdateInfo(pPointData.Feature, pPointPipeTypeInfo);
                                break;
                            case CheckType.All:
                                HandlePropertyAndGeometry(pGxGroupClass.HisPointFeatureClass, pPointData.Feature, pUpdatePointData.Feature);
                                StaticUpdateInfo(pPointData.Feature, pPointPipeTypeInfo);
                                if (pLineDataList.Count > 0)
                                    HandleRelationGeometry(pGxGroupClass, pPointData, pLineDataList, pUpdateLineDataList, pLinePipeTypeInfo);
                                break;
                        }
                    }
                }
            }
            // After all points are matched, a range import deletes SDE points in the area that no
            // source point matched.
            if (mImpkind == ImpKind.RangeUpdate)
                HandleRangeDeletePointData(pGxGroupClass.HisPointFeatureClass, pUpdatePointDataList);
            return true;
        }

        /// <summary>
        /// Same flow as HandlePointData for lines, matched by start and end code or, in state
        /// imports, by OID. Lines already handled by HandleRelationGeometry are no longer in the
        /// lists.
        /// </summary>
        private bool HandleLineData(GXGroupCass pGxGroupClass, List<LineDataClass> pLineDataList, List<LineDataClass> pUpdateLineDataList, UpdateInfo pLinePipeTypeInfo)
        {
            if (pGxGroupClass.LineFeatureClass != null)
            {
                // The layer name shown in line errors comes from the paired point class, or from
                // the line class when none is paired.
                string strLayerName = ((pGxGroupClass.PointFeatureClass ?? pGxGroupClass.LineFeatureClass) as IDataset).BrowseName.ToUpper().Trim();
                string strChiLayerName = Chi2EngConversion.GetInstance.GetChiLayerName(strLayerName);
                // Lines compare the fields configured for 管线.
                List<CheckField> pCheckFields = m_pCheckFields.Where(f => f.LAYERNAME == "管线").ToList();
                foreach (LineDataClass pLineData in pLineDataList)
                {
                    if (!IsLineDataRight(pLineData, strChiLayerName))
                        return false;

                    LineDataClass pUpdateLineData = null;
                    if (mImpkind == ImpKind.StateUpdate)
                        pUpdateLineData = GetLineDataClassByGUID(pLineData, pUpdateLineDataList);
                    else
                        pUpdateLineData = GetLineDataClass(pLineData, pUpdateLineDataList);
                    string strUpdateState = pLineData.Feature.get_Value(pLineData.Feature.Fields.FindField("更新状态")).ToString();
                    if (pUpdateLineData == null)
                    {
                        HandleNewFeature(pGxGroupClass.UpdateLineFeatureClass, pLineData.Feature);
                        if (mImpkind == ImpKind.StateUpdate || mImpkind == ImpKind.RangeUpdate)
                            StaticUpdateInfo(pLineData.Feature, pLinePipeTypeInfo);
                    }
                    else
                    {
                        pUpdateLineData.DataState = DataStateType.Retain;
                        if (mImpkind == ImpKind.StateUpdate && strUpdateState == "删除")
                        {
                            HandleDeleteFeature(pGxGroupClass.HisLineFeatureClass, pUpdateLineData.Feature);
                        }
                        else
                        {
                            switch (Check(pLineData.Feature, pUpdateLineData.Feature, pCheckFields))
                            {
                                case CheckType.Geometry:
                                    HandleGeometry(pGxGroupClass.HisLineFeatureClass, pLineData.Feature, pUpdateLineData.Feature);
                                    StaticUpdateInfo(pLineData.Feature, pLinePipeTypeInfo);
                                    break;
                                case CheckType.Property:
                                    HandleProperty(pGxGroupClass.HisLineFeatureClass, pLineData.Feature, pUpdateLineData.Feature);
                                    StaticUpdateInfo(pLineData.Feature, pLinePipeTypeInfo);
                                    break;
                                case CheckType.All:
                                    HandlePropertyAndGeometry(pGxGroupClass.HisLineFeatureClass, pLineData.Feature, pUpdateLineData.Feature);
                                    StaticUpdateInfo(pLineData.Feature, pLinePipeTypeInfo);
                                    break;
                            }
                        }
                    }
                }
            }
            // Also runs for point-only groups; their target line list is empty, so nothing is
            // deleted.
            if (mImpkind == ImpKind.RangeUpdate)
                HandleRangeDeleteLineData(pGxGroupClass.HisLineFeatureClass, pUpdateLineDataList);
            return true;
        }

        /// <summary>
        /// Deletes target points in the update area that are not marked Retain. Example: SDE holds
        /// J1, J2 and J3 in the area and the file holds J1 and J2, so only J3 is deleted, archived
        /// first when history is on.
        /// </summary>
        private void HandleRangeDeletePointData(IFeatureClass pHisFeatureClass, List<PointDataClass> pPointDataList)
        {
            List<PointDataClass> pDeleteList = pPointDataList.Where(f => f.DataState != DataStateType.Retain).ToList();
            foreach (PointDataClass pPointData in pDeleteList)
            {
                HandleDeleteFeature(pHisFeatureClass, pPointData.Feature);
            }
        }

        /// <summary>
        /// Line counterpart of HandleRangeDeletePointData. Lines that HandleRelationGeometry
        /// removed from the list are not deleted here.
        /// </summary>
        private void HandleRangeDeleteLineData(IFeatureClass pHisFeatureClass, List<LineDataClass> pLineDataList)
        {
            List<LineDataClass> pDeleteList = pLineDataList.Where(f => f.DataState != DataStateType.Retain).ToList();
            foreach (LineDataClass pLineData in pDeleteList)
            {
                HandleDeleteFeature(pHisFeatureClass, pLineData.Feature);
            }
        }

        /// <summary>
        /// The history copy has to be made before Delete, since it reads the feature's shape and
        /// fields.
        /// </summary>
        private void HandleDeleteFeature(IFeatureClass pHisFeatureClass, IFeature pSourFeature)
        {
            if (NeedOldData2History)
                HandleHistory(pHisFeatureClass, pSourFeature);
            pSourFeature.Delete();
        }

        /// <summary>
        /// Creates and stores the history copy with the same shape and fields. 数据类型 is set to 管线迁改
        /// for state imports and to 测量时态 otherwise, and the end time to m_NowStr.
        /// </summary>
        private void HandleHistory(IFeatureClass pHisFeatureClass, IFeature pSourFeature)
        {
            IFeature pHisFeature = pHisFeatureClass.CreateFeature();
            pHisFeature.Shape = pSourFeature.ShapeCopy;
            FeatureHelper.CopyFields(pSourFeature, pHisFeature);
            if (mImpkind == ImpKind.StateUpdate)
                FeatureHelper.SetFieldValue(pHisFeature, "数据类型", "管线迁改");
            else
                FeatureHelper.SetFieldValue(pHisFeature, "数据类型", "测量时态");
            FeatureHelper.SetFieldValue(pHisFeature, ComClass.p_endtime, m_NowStr);
            pHisFeature.Store();
        }

        /// <summary>
        /// Inserts a copy of the source feature as the current version, with start time m_NowStr
        /// and end time 99999999999999, the value the current-version queries filter on. 唯一标识 is
        /// set to the OID that CreateFeature has already assigned, so a later state import can
        /// match the feature by it.
        /// </summary>
        private void HandleNewFeature(IFeatureClass pFeatureClass, IFeature pSourFeature)
        {
            IFeature pNewFeature = pFeatureClass.CreateFeature();
            pNewFeature.Shape = pSourFeature.ShapeCopy;
            FeatureHelper.CopyFields(pSourFeature, pNewFeature);
            FeatureHelper.SetFieldValue(pNewFeature, ComClass.p_starttime, m_NowStr);
            FeatureHelper.SetFieldValue(pNewFeature, ComClass.p_endtime, "99999999999999");
            FeatureHelper.SetFieldValue(pNewFeature, "唯一标识", pNewFeature.OID);
            pNewFeature.Store();
        }

        /// <summary>
        /// Only the shape and the start time change; attributes, including 唯一标识, stay as they are
        /// in SDE. Archiving happens first, so the history keeps the old shape.
        /// </summary>
        private void HandleGeometry(IFeatureClass pHisFeatureClass, IFeature pSourFeature, IFeature pTarFeature)
        {
            if (NeedOldData2History)
                HandleHistory(pHisFeatureClass, pTarFeature);
            pTarFeature.Shape = pSourFeature.ShapeCopy;
            FeatureHelper.SetFieldValue(pTarFeature, ComClass.p_starttime, m_NowStr);
            pTarFeature.Store();
        }

        /// <summary>
        /// Attributes are copied from the source, then 唯一标识 is set back to the target's own OID
        /// whatever CopyFields wrote, and the start time becomes m_NowStr. The shape is kept.
        /// </summary>
        private void HandleProperty(IFeatureClass pHisFeatureClass, IFeature pSourFeature, IFeature pTarFeature)
        {
            if (NeedOldData2History)
                HandleHistory(pHisFeatureClass, pTarFeature);
            FeatureHelper.CopyFields(pSourFeature, pTarFeature);
            FeatureHelper.SetFieldValue(pTarFeature, "唯一标识", pTarFeature.OID);
            FeatureHelper.SetFieldValue(pTarFeature, ComClass.p_starttime, m_NowStr);
            pTarFeature.Store();
        }

        /// <summary>
        /// Applies both the shape and the attribute update; also used for lines connected to a
        /// moved point.
        /// </summary>
        private void HandlePropertyAndGeometry(IFeatureClass pHisFeatureClass, IFeature pSourFeature, IFeature pTarFeature)
        {
            if (NeedOldData2History)
                HandleHistory(pHisFeatureClass, pTarFeature);
            pTarFeature.Shape = pSourFeature.ShapeCopy;
            FeatureHelper.CopyFields(pSourFeature, pTarFeature);
            FeatureHelper.SetFieldValue(pTarFeature, "唯一标识", pTarFeature.OID);
            FeatureHelper.SetFieldValue(pTarFeature, ComClass.p_starttime, m_NowStr);
            pTarFeature.Store();
        }

        /// <summary>
        /// 管点位置变化后，处理与其相连的管线
        /// </summary>
        private void HandleRelationGeometry(GXGroupCass pGxGroupClass, PointDataClass pPointDataCalss, List<LineDataClass> pLineDataList, List<LineDataClass> pUpdateLineDataList, UpdateInfo pUpdateInfo)
        {
            // Every source line that starts or ends at the moved point is pushed to each SDE line
            // with the same start and end codes, whether or not the line itself changed.
            string strLayerName = (pGxGroupClass.PointFeatureClass as IDataset).BrowseName.ToUpper().Trim();
            string strChiLayerName = Chi2EngConversion.GetInstance.GetChiLayerName(strLayerName);
            List<LineDataClass> pRelationLines = pLineDataList.Where(f => f.QDDH == pPointDataCalss.GDBH || f.ZDDH == pPointDataCalss.GDBH).ToList();
            foreach (LineDataClass pLineDataClass in pRelationLines)
            {
                // An invalid line is recorded and skipped here, but it stays in pLineDataList, so
                // HandleLineData meets it again and fails the file.
                if (!IsLineDataRight(pLineDataClass, strChiLayerName))
                    continue;
                // Matched by codes even in state imports. Matches are applied, counted and removed
                // from pUpdateLineDataList while the loop runs over the separate ToList copy.
                List<LineDataClass> pUpdateLines = pUpdateLineDataList.Where(f => f.QDDH == pLineDataClass.QDDH && f.ZDDH == pLineDataClass.ZDDH).ToList();
                foreach (LineDataClass pUpdateLine in pUpdateLines)
                {
                    HandlePropertyAndGeometry(pGxGroupClass.HisLineFeatureClass, pLineDataClass.Feature, pUpdateLine.Feature);
                    StaticUpdateInfo(pLineDataClass.Feature, pUpdateInfo);
                    pUpdateLineDataList.Remove(pUpdateLine);
                }
                // The source line leaves pLineDataList even when it has no SDE match, so
                // HandleLineData will not insert it as new. Removing it here works because the
                // loop runs over the pRelationLines copy.
                pLineDataList.Remove(pLineDataClass);
            }
        }

        /// <summary>
        /// 统计更新信息
        /// </summary>
        private void StaticUpdateInfo(IFeature pSourFeature, UpdateInfo pUpdateInfo)
        {
            if (pUpdateInfo.UpdateNum == null)
                return;
            // Counts features per 更新状态 value and, for line entries, sums their lengths. Example:
            // two 新增 lines of 10.5 and 4.5 give UpdateNum[新增] = 2 and UpdateLength[新增] = 15.
            string strUpdateState = pSourFeature.get_Value(pSourFeature.Fields.FindField("更新状态")).ToString();
            if (pUpdateInfo.UpdateNum.ContainsKey(strUpdateState))
                pUpdateInfo.UpdateNum[strUpdateState] = pUpdateInfo.UpdateNum[strUpdateState] + 1;
            else
                pUpdateInfo.UpdateNum.Add(strUpdateState, 1);
            // Only line entries (PipeType L) sum lengths, and for those the shape is cast to
            // IPolyline.
            if (pUpdateInfo.PipeType == "L")
            {
                if (pUpdateInfo.UpdateLength.ContainsKey(strUpdateState))
                    pUpdateInfo.UpdateLength[strUpdateState] = pUpdateInfo.UpdateLength[strUpdateState] + ((IPolyline)pSourFeature.Shape).Length;
                else
                    pUpdateInfo.UpdateLength.Add(strUpdateState, ((IPolyline)pSourFeature.Shape).Length);
            }
        }
        #endregion
    }
}
