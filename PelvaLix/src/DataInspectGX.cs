/*
 * Imports pipeline results from Access personal geodatabases into an ArcGIS SDE workspace whose
 * rows are versioned by start and end time fields, the end time 99999999999999 marking a current
 * row. DoInspect reads configuration, then runs CheckStructAndImp per file in one edit session
 * that commits only when the file passed its checks, repeating all files on a second SDE workspace
 * when SdeCount is 2. For update imports DoHistory first checks the file's update-area frame
 * against SDE and retires the current features it covers. Problems gather in one shared list that
 * CompleteDataImp de-duplicates and LogResult writes out.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.IO;

using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Carto;

using DevExpress.XtraEditors;

using ZenroZo.FrameWork;
using ZenroZo.Utility;
using AlsaRel;

using ComStructEnumLib;

/// <summary>
/// 该类实现数据入库检查接口，处理管线成果数据入库
/// </summary>
namespace PelvaLix
{
    public partial class DataInspectGX : DataInspectI, DataInspectSetI
    {
        /// <summary>
        /// Filled in LoadConfigInfo from the DATACLASS_POSTFIX column of SUBDATABASELIST for the
        /// current database ID.
        /// </summary>
        private string m_SdeLayerLastName = "";
        /// <summary>
        /// Read only by SetMapCtl: false picks the global SDE workspace for m_WorkSpace, true picks
        /// the one from GetSDE2FeatureWorkspace.
        /// </summary>
        private bool HisCon;
        private bool NeedDataInspect;
        /// <summary>
        /// When true, DoInspect calls LogResult after the result table is built, writing one text
        /// file named by the version time.
        /// </summary>
        private bool NeedErrorLog;
        /// <summary>
        /// Together with FirstTimeImp and an isMeet value of TRUE for the layer, this makes
        /// CheckStructAndImp run DoJointCheck on the layer just written.
        /// </summary>
        private bool NeedJointData;
        /// <summary>
        /// Decides how DeleteFeatToHistoryDB retires a feature: true closes its end time at the
        /// version time and keeps the row, false deletes the row.
        /// </summary>
        private bool NeedOldData2History;
        /// <summary>
        /// Selects the import path. ConsumerUpdate and YSUpdate run DoHistory, restrict features to
        /// the update area and collect UpdateInfo statistics; FirstTimeImp is the only kind that
        /// can trigger the joint step.
        /// </summary>
        private ImpKind mImpkind;
        /// <summary>
        /// Key for the layerlist, SUBDATABASELIST and Check_ValueSet queries, for per-database
        /// field-name lookups in getFieldName, and for the version_time row; it has to be set
        /// before DoInspect.
        /// </summary>
        private string m_DatabaseID = "";
        /// <summary>
        /// Overridden by the UpdateAreaName key of Check_ValueSet; an empty MVALUE leaves the empty
        /// default.
        /// </summary>
        private string m_UpdateAreaName = "";
        /// <summary>
        /// Set by IsExsit when a duplicate point number is found; CheckStructAndImp then rolls the
        /// file back and returns false right after any history step.
        /// </summary>
        private bool m_IsExsit = false;
        /// <summary>
        /// Layer filter. Empty means every layer listed in layerlist is taken; otherwise a layer is
        /// taken only when its upper-case name occurs as a substring, e.g. "GX_P,GX_L" admits
        /// "GX_P".
        /// </summary>
        private string m_Impsdelayer = "";
        /// <summary>
        /// Buffer distance, in the point layer's coordinate units, drawn around each edge point in
        /// DoJoin to find its twin; the JointBufferValue key replaces the default.
        /// </summary>
        private double m_JointBufferValue = 0.06;
        /// <summary>
        /// DoJoin starts only from current points whose value in this field equals
        /// m_JointFieldValue; both can be replaced by the JoinField and JoinFieldValue keys.
        /// </summary>
        private string m_JointField = "PointCode";
        private string m_JointFieldValue = "0000";
        /// <summary>
        /// The point-number and line-endpoint field names below are defaults; getFieldName replaces
        /// them per layer before that layer's features are read.
        /// </summary>
        private string m_Exp_No = "Exp_No";
        private string m_S_Point = "S_Point";
        private string m_E_Point = "E_Point";
        private string m_S_Deep = "S_Deep";
        private string m_E_Deep = "E_Deep";
        private string m_S_H = "S_H";
        private string m_E_H = "E_H";
        /// <summary>
        /// Per layer name, the point numbers that TKMAP_Difference retired from SDE in this run;
        /// IsExsit removes them from the SDE list so the resubmitted numbers are not reported as
        /// duplicates.
        /// </summary>
        private Dictionary<string, List<string>> m_HistoryExp_No = new Dictionary<string, List<string>>();

        /// <summary>
        /// Statistics per written layer for update imports, re-created at the start of each update
        /// file and shown by DoInspect in frmInsetInfo after a successful commit.
        /// </summary>
        private List<UpdateInfo> m_UpdateInfoList = new List<UpdateInfo>();

        public DataInspectGX()
        {

        }

        /// <summary>
        /// Queried by IsExsit to read the point numbers stored in the submitted file.
        /// </summary>
        MDBAccessC m_MdbAccess;
        private AxMapControl m_axMapCtl;
        /// <summary>
        /// Workspace whose edit session wraps one file's import; chosen in SetMapCtl and replaced
        /// by the second SDE workspace during DoInspect's second pass.
        /// </summary>
        IFeatureWorkspace m_WorkSpace;
        DateTime m_stime;
        string[] m_MdbPathsBySet;
        /// <summary>
        /// Rows of layerlist for the current database, looked up by LayerFullName to get the layer
        /// Type (P, L or A), isMeet and LAYERENGNAME.
        /// </summary>
        DataTable m_LayerListDT;
        /// <summary>
        /// Shared by every file and both passes; problems are only ever appended, and
        /// CompleteDataImp marks repeats as Invalid so LogResult skips them.
        /// </summary>
        List<InspectResultItem> m_InspectResultList = new List<InspectResultItem>();
        /// <summary>
        /// Version time string written into start and end time fields and used as the log file
        /// name.
        /// </summary>
        string m_NowStr;
        string m_pid;
        /// <summary>
        /// Set once any file commits; only then are the management log entry and the version_time
        /// row written.
        /// </summary>
        bool m_Bool = false;
        /// <summary>
        /// Edit interface of m_WorkSpace for the file being imported; every exit path of
        /// CheckStructAndImp after editing starts ends with StopEditing.
        /// </summary>
        private IWorkspaceEdit pWSE;
        private IWorkspaceFactory m_MdbWkspFact;
        /// <summary>
        /// 通过主框架传递axMapControl控件
        /// </summary>
        /// <param name="axMapCtl">主框架地图空间</param>
        public void SetMapCtl(AxMapControl axMapCtl)
        {
            this.m_axMapCtl = axMapCtl;
            // HisCon is read here, so SetHisCon must be called before this method for the
            // workspace choice to take effect.
            if (!HisCon)
            {
                m_WorkSpace = Global.SdeFeatureWorkspace;
            }
            else
            {
                m_WorkSpace = this.GetSDE2FeatureWorkspace();
            }
        }

        /// <summary>
        /// 做建设单位数据入库
        /// </summary>
        public void DoInspect()
        {
            // Start time for the elapsed-time message that CompleteDataImp raises.
            m_stime = System.DateTime.Now;
            // A failed configuration read stops the run before any file is opened.
            if (!LoadConfigInfo()) { return; }
            #region 第一次入库
            // First pass, against m_WorkSpace. The overall progress event gets total and 1-based
            // position, e.g. three files give (3,1), (3,2), (3,3).
            for (int i = 0; i < m_MdbPathsBySet.Length; i++)
            {
                ChangeWholeProgressValue(m_MdbPathsBySet.Length, i + 1);
                // CheckStructAndImp and its helpers read the file path from this field, so it must
                // be set before each call.
                mdbfilePath = m_MdbPathsBySet[i];
                if (this.CheckStructAndImp(i + 1))
                {
                    // For FirstTimeImp the list is never refilled, so the dialog only reflects
                    // statistics gathered by an update import; m_UpdateFeature is the frame
                    // feature DoHistory last read.
                    if (m_UpdateInfoList.Count > 0)
                    {
                        frmInsetInfo frm = new frmInsetInfo(m_UpdateInfoList, m_UpdateFeature);
                        frm.Owner = Global.SysMainFrm;
                        frm.ShowDialog();
                    }
                }
            }
            #endregion
            int m_SdeCount = 2;
            // The SdeCount setting has to be present and numeric; when it equals 2 every file is
            // imported again into the second SDE workspace.
            if (Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["SdeCount"].ToString()) == m_SdeCount)
            {
                ChangeTitleMsg("开始对备份数据库开始更新");
                ChangeStateMsg("开始对备份数据库开始更新");
                // Global.SdeFeatureWorkspace is swapped because CheckStructAndImp, DoHistory,
                // TKMAP_Difference and DoJointCheck open feature classes through it; the original
                // is put back once the pass ends.
                m_WorkSpace = this.GetSDE2FeatureWorkspace();
                IFeatureWorkspace pWorkSpaceTemp = Global.SdeFeatureWorkspace;
                Global.SdeFeatureWorkspace = m_WorkSpace;
                for (int i = 0; i < m_MdbPathsBySet.Length; i++)
                {
                    ChangeWholeProgressValue(m_MdbPathsBySet.Length, i + 1);
                    mdbfilePath = m_MdbPathsBySet[i];
                    // Problems from this pass land in the same result list as the first pass;
                    // CompleteDataImp collapses repeats with the same file, kind and key.
                    if (this.CheckStructAndImp(i + 1))
                    {
                        if (m_UpdateInfoList.Count > 0)
                        {
                            frmInsetInfo frm = new frmInsetInfo(m_UpdateInfoList, m_UpdateFeature);
                            frm.Owner = Global.SysMainFrm;
                            frm.ShowDialog();
                        }
                    }
                }
                Global.SdeFeatureWorkspace = pWorkSpaceTemp;
            }
            // Builds the grid table from all collected problems and reports the total time taken.
            CompleteDataImp(true);

            if (NeedErrorLog)
            {
                ChangeTitleMsg("生成入库日志......");
                LogResult(m_NowStr);
            }
            // Sets the step progress to its end value of six of six.
            ChangeProgressValue(6, 6);
            if (m_Bool)
            {
                // 写管线管理日志
                AlsaRel.Manger.AddLogInfo("进行管线数据入库");

                // 写管线版本记录时间记录表
                string sqltext = "insert into version_time (time,p_id,databaseid,history,username,USERCOMPUTER,ip) values('" + EscapeSql(m_NowStr) + "','" + EscapeSql(m_pid) + "','" + EscapeSql(m_DatabaseID) + "','否','" + EscapeSql(Global.CurUser.UserName) + "','','')";
                // Records this import in version_time with history set to '否' and empty computer
                // and ip columns; values are passed through EscapeSql so quotes in them cannot end
                // the literal.
                DbUtil.GetInstance.ExecuteSql(sqltext);
            }
        }

        /// <summary>
        /// 处理cad数据结果后进行数据输出
        /// </summary>
        /// <param name="SavePath">输出文件的位置</param>
        public void OutputResult(string SavePath) { throw new Exception("The method or operation is not implemented."); }
        /// <summary>
        /// 当完成cad坐标输出或者完成入库，释放已打开的cad文件
        /// </summary>
        public void ReleaseCadObject(bool isCloseApp) { throw new Exception("The method or operation is not implemented."); }


        #region 附加操作：生成结果集GridControl可以使用的Table
        private void CompleteDataImp(bool computetime)
        {
            // Elapsed time is shown as hours, minutes and seconds of the TimeSpan, e.g. 3725
            // seconds reads 1时2分5秒.
            if (computetime)
            {
                TimeSpan ts = System.DateTime.Now - m_stime;
                ChangeStateMsg("监理并入库完成，共耗时：" + ts.Hours.ToString() + "时" + ts.Minutes.ToString() + "分" + ts.Seconds.ToString() + "秒");
            }
            // Columns consumed by the result grid; LinkCad repeats the file name and Geometry
            // holds the raw geometry object for locating the item.
            DataTable dt = new DataTable();
            DataColumn dc = new DataColumn("Cadfilename", typeof(string));
            DataColumn dc0 = new DataColumn("SdeLayer", typeof(string));
            DataColumn dc1 = new DataColumn("LayerType", typeof(string));
            DataColumn dc2 = new DataColumn("Errortype", typeof(string));
            DataColumn dc3 = new DataColumn("Casslayer", typeof(string));
            DataColumn dc4 = new DataColumn("EntHandle", typeof(string));
            DataColumn dc5 = new DataColumn("Describe", typeof(string));
            DataColumn dc6 = new DataColumn("LinkCad", typeof(string));
            DataColumn dc7 = new DataColumn("Geometry", typeof(object));
            dt.Columns.Add(dc);
            dt.Columns.Add(dc0);
            dt.Columns.Add(dc1);
            dt.Columns.Add(dc2);
            dt.Columns.Add(dc3);
            dt.Columns.Add(dc4);
            dt.Columns.Add(dc5);
            dt.Columns.Add(dc6);
            dt.Columns.Add(dc7);

            // Each item is compared with rows already added; a match on file name, result kind and
            // key ID marks the item Invalid and skips it. Layer and description are not compared,
            // so the same shape error reported in both passes keeps only its first row.
            for (int i = 0; i < m_InspectResultList.Count; i++)
            {
                string cadName = m_InspectResultList[i].CadFileName;
                string resultType = m_InspectResultList[i].mResultKind.ToString();
                string layerName = m_InspectResultList[i].CadLayerName;
                string handle = m_InspectResultList[i].KeyID;
                string descr = m_InspectResultList[i].describe;
                string sdelayname = m_InspectResultList[i].SdeLayerName;
                if (sdelayname == null) sdelayname = "";
                if (layerName == null) layerName = "";
                bool isRepeat = false;
                for (int j = 0; j < dt.Rows.Count; j++)
                {
                    if (dt.Rows[j]["SdeLayer"].ToString() == null) dt.Rows[j]["SdeLayer"] = "";
                    string sde = dt.Rows[j]["SdeLayer"].ToString();
                    string mdb_1 = dt.Rows[j]["Cadfilename"].ToString();
                    string ss = dt.Rows[j]["Errortype"].ToString();
                    string ss1 = dt.Rows[j]["Casslayer"].ToString();
                    string ss2 = dt.Rows[j]["EntHandle"].ToString();
                    string ss3 = dt.Rows[j]["Describe"].ToString();

                    // Only the first matching earlier row is needed, hence the break.
                    if (cadName == mdb_1 && resultType == ss && handle == ss2)
                    {
                        m_InspectResultList[i].Invalid = true;
                        isRepeat = true;
                        break;
                    }
                }
                if (isRepeat) continue;
                DataRow dr = dt.NewRow();
                dr["Cadfilename"] = m_InspectResultList[i].CadFileName;
                dr["SdeLayer"] = m_InspectResultList[i].SdeLayerName;
                dr["LayerType"] = m_InspectResultList[i].LayerType;
                dr["Errortype"] = m_InspectResultList[i].mResultKind.ToString();
                dr["Casslayer"] = m_InspectResultList[i].CadLayerName;
                dr["EntHandle"] = m_InspectResultList[i].KeyID;
                dr["Describe"] = m_InspectResultList[i].describe;
                dr["LinkCad"] = m_InspectResultList[i].CadFileName;
                dr["Geometry"] = m_InspectResultList[i].mGeometry;
                dt.Rows.Add(dr);
            }
            // Hands the finished table to the host through the CompleteDataInspect event, which
            // must have a handler.
            CompleteDataInspect(dt);
        }
        #endregion
        #region DataInspectI 成员
        string mdbfilePath;
        private IFeature m_UpdateFeature;

        /// <summary>
        /// 闪烁缩放到指定要素，方便检查实体的位置
        /// </summary>
        /// <param name="pGeometry">要素的几何</param>
        /// <param name="SdeLayerName">要素对应的Sde图层</param>
        /// <param name="CadFileName">要素对应的Cad文件</param>
        /// <param name="EntHandle">要素对应的Cad句柄号</param>
        public void flashZooto(object pGeometry, string SdeLayerName, string CadFileName, string EntHandle) { throw new Exception("The method or operation is not implemented."); }
        /// <summary>
        /// 用于进行南方测绘数据入系统，删除驾照下面的所有实体
        /// </summary>
        public void DeleteJZEntitys() { throw new Exception("The method or operation is not implemented."); }
        /// <summary>
        /// Cad文件入库
        /// </summary>
        public void ImpCadFile2DB() { throw new Exception("The method or operation is not implemented."); }
        #endregion
        #region DataInspectSetI 成员

        public event ChangeStateMsgEventHandler ChangeStateMsg;
        public event ChangeProgressEventHandler ChangeProgressValue;
        public event ChangeStateMsgEventHandler ChangeTitleMsg;
        public event ChangeProgressEventHandler ChangeWholeProgressValue;
        public event CompleteDataInspectEventHandler CompleteDataInspect;

        /// <summary>
        /// 传入多个cad文件路径（数组）用来进行入库检查
        /// </summary>
        /// <param name="files"></param>
        public void SetCadPaths(string[] files)
        {
            m_MdbPathsBySet=files;
        }
        /// <summary>
        /// 传入的设置检查的Bool值
        /// </summary>
        /// <param name="need"></param>
        public void SetDataInspect(bool need)
        {
            NeedDataInspect = need;
        }
        /// <summary>
        /// 传入的设置进行Cad数据装接的Bool值
        /// </summary>
        /// <param name="need"></param>
        public void SetJointData(bool need)
        {
            NeedJointData = need;
        }
        /// <summary>
        /// 传入的设置是否需要Sde数据库进行检索，（实体及字段）
        /// </summary>
        /// <param name="need"></param>
        public void SetNeedUseIndex(bool need) { throw new Exception("The method or operation is not implemented."); }
        /// <summary>
        /// 传入的设置是否生成入库检查日志
        /// </summary>
        /// <param name="need"></param>
        public void SetErrorLog(bool need)
        {
            NeedErrorLog = need;
        }
        /// <summary>
        /// 传入的设置是否将已有的老数据保存到历史数据库中
        /// </summary>
        /// <param name="need"></param>
        public void SetOldData2History(bool need)
        {
            NeedOldData2History = need;
        }
        /// <summary>
        /// 传入的设置是否进行Cad入库
        /// </summary>
        /// <param name="need"></param>
        public void SetCad2Database(bool need) { throw new Exception("The method or operation is not implemented."); }
        /// <summary>
        /// 传入要使用的版本时间
        /// </summary>
        /// <param name="VersionTimeStr"></param>
        public void SetVersionTimeStr(string VersionTimeStr)
        {
            this.m_NowStr = VersionTimeStr;
        }
        public void SetProjcetId(string pid)
        {
            this.m_pid = pid;
        }

        /// <summary>
        /// 传入的设置操作的标记说明
        /// </summary>
        /// <param name="str"></param>
        public void SetDescribe(string str) { throw new Exception("The method or operation is not implemented."); }
        /// <summary>
        /// 传入的设置检查或者入库的cad层（数组）
        /// </summary>
        /// <param name="ImpLayers"></param>
        public void SetCadImpLayers(string[] ImpLayers) { throw new Exception("The method or operation is not implemented."); }

        public void SetImpsdelayer(string Impsdelayer) { this.m_Impsdelayer = Impsdelayer; }
        /// <summary>
        /// 进行数据裁切操作的类型传入
        /// </summary>
        /// <param name="kind"></param>
        public void SetImpKind(ImpKind kind) { this.mImpkind = kind; }
        /// <summary>
        /// 数据的入库ID
        /// </summary>
        /// <param name="DatabaseID"></param>
        public void SetImpDatabaseID(string DatabaseID) 
        {

            this.m_DatabaseID = DatabaseID;   
        }
        /// <summary>
        /// 设置是否连接历史数据库
        /// </summary>
        /// <param name="need"></param>
        public void SetHisCon(bool need)
        {
            this.HisCon = need;
        }

        #endregion

        #region  DataInspectI 成员
        public void SetMapCtl()
        {
            throw new Exception("The method or operation is not implemented.");
        }
        #endregion

        #region 私有方法
        //读取配置文件中关于数据入库的两个参数
        private bool LoadConfigInfo()
        {
            try
            {
                // Factory for opening the Access files; created on each configuration load.
                m_MdbWkspFact = new AccessWorkspaceFactoryClass();

                ChangeStateMsg("读取配置信息");
                // Progress for configuration is reported as three steps out of three.
                m_LayerListDT = DbUtil.GetInstance.GetDBTable("select * from layerlist where DATABASEID ='" + EscapeSql(m_DatabaseID) + "'");
                ChangeProgressValue(3, 1);
                // Any exception while reading the three tables ends in the catch below, which
                // returns false and makes DoInspect stop.
                m_SdeLayerLastName = DbUtil.GetInstance.ExecuteScalar("SELECT DATACLASS_POSTFIX FROM SUBDATABASELIST where DatabaseID ='" + EscapeSql(m_DatabaseID) + "'").ToString();
                ChangeProgressValue(3, 2);
                DataTable dt = DbUtil.GetInstance.GetDBTable(" select * from Check_ValueSet where databaseid='" + EscapeSql(m_DatabaseID) + "'");
                // Check_ValueSet rows override defaults by KEYNAME; unknown keys are ignored and
                // an empty MVALUE keeps the default. A JointBufferValue row with MVALUE "0.1" sets
                // the buffer to 0.1, while a non-numeric value throws and fails the whole load.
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
                                m_JointField = Convert.ToString(value);
                            }
                        }
                        else if (dr["KEYNAME"].ToString() == "JoinFieldValue")
                        {
                            value = dr["MVALUE"];
                            if (value != null && value.ToString() != "")
                            {
                                m_JointFieldValue = Convert.ToString(value);
                            }
                        }
                        else if (dr["KEYNAME"].ToString() == "JointBufferValue")
                        {
                            value = dr["MVALUE"];
                            if (value != null && value.ToString() != "")
                            {
                                m_JointBufferValue = Convert.ToDouble(value);
                            }
                        }
                        else if (dr["KEYNAME"].ToString() == "UpdateAreaName")
                        {
                            value = dr["MVALUE"];
                            if (value != null && value.ToString() != "")
                            {
                                m_UpdateAreaName = Convert.ToString(value);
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

        private bool m_IsRightData;
        //处理cad文件，进行数据入库
        private bool CheckStructAndImp(int number)
        {
            // Reset per file; any flagged feature sets it false so the file is rolled back at the
            // end, while the remaining features are still checked and reported.
            m_IsRightData = true;
            ArrayList LayerList = null;
            IFeatureClass fcmdb;
            IFeatureClass fcsde;
            IFeatureClass fcsdeHis;
            ISpatialFilter spatial;
            string fcmdbName = "";
            string fcmdbType = "";
            string fcsdeIsMeet = "";
            string sdeshowname = "";
            string S_Point = "";
            string E_Point = "";
            string pointvalue = "";
            string UpdateState = "";
            IFeatureBuffer buffer;
            IFeatureBuffer bufferHis;
            IFeature fetRight;
            IDataset ds;
            int j;
            int i_value = 0;
            bool isneedUpdate = false;
            UpdateInfo updateInfotmp = new UpdateInfo();
            //开始处理
            try
            {
                // For update kinds the first class in the list is treated as the update-area frame
                // layer by DoHistory and is skipped by the import loop below.
                LayerList = GetDatasetFromMDB(mdbfilePath);
                spatial = new SpatialFilterClass();
                fcmdbName = "";
                fcmdbType = "";
                fcsdeIsMeet = "";
                sdeshowname = "";
                S_Point = "";
                E_Point = "";
                // A null list returns before editing starts, so nothing needs rolling back.
                if (LayerList == null) { return false; }
                pWSE = m_WorkSpace as IWorkspaceEdit;
                // One edit session with undo and a single edit operation holds every change of the
                // file, including retirements made by DoHistory, so StopEditing(false) discards
                // them all together.
                pWSE.StartEditing(true);
                pWSE.StartEditOperation();
                if (mImpkind == ImpKind.ConsumerUpdate || mImpkind == ImpKind.YSUpdate)
                {//第一次入库工作已在建设单位做好，这些工作不做
                    // DoHistory fills m_sdeTKMAP_Shp and retires the features it covers; a failed
                    // check rolls back whatever it already changed.
                    if (!DoHistory(LayerList)) { pWSE.StopEditing(false); return false; }
                }
                if (m_IsExsit) { pWSE.StopEditing(false); return false; }
                // ConsumerUpdate reads only submitted features intersecting the SDE frame;
                // YSUpdate also limits them to status 修改 or 新增. Both start at index 1. Other kinds
                // leave the filter without geometry or clause, so every feature is read, starting
                // at index 0.
                if (mImpkind == ImpKind.ConsumerUpdate)
                {
                    i_value = 1;
                    m_UpdateInfoList = new List<UpdateInfo>();
                    spatial.SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;//相交

                    spatial.Geometry = m_sdeTKMAP_Shp;
                }
                else if (mImpkind == ImpKind.YSUpdate)
                {
                    i_value = 1;
                    m_UpdateInfoList = new List<UpdateInfo>();
                    spatial.SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;//相交
                    spatial.Geometry = m_sdeTKMAP_Shp;
                    spatial.WhereClause = "更新状态='修改' or 更新状态='新增'";
                }
                j = i_value;
                for (; j < LayerList.Count; j++)
                {

                    ChangeTitleMsg("总共" + m_MdbPathsBySet.Length + "幅图,现在正在处理第" + number + "幅...,数据入库");
                    fcmdb = LayerList[j] as IFeatureClass;
                    ds = fcmdb as IDataset;
                    // Upper-case trimmed browse name must equal LayerFullName in layerlist,
                    // otherwise the class is skipped entirely.
                    fcmdbName = ds.BrowseName.ToUpper().Trim();
                    DataRow[] drs = m_LayerListDT.Select("LayerFullName='" + fcmdbName + "'");
                    if ((m_Impsdelayer == "" || m_Impsdelayer.Contains(fcmdbName)) && drs.Length > 0)
                    {
                        sdeshowname = Chi2EngConversion.GetInstance.GetChiLayerName(fcmdbName);
                        // The current and H_ history classes are opened through the global
                        // workspace; if either is missing the exception reaches the outer catch
                        // and the file is rolled back.
                        fcsde = Global.SdeFeatureWorkspace.OpenFeatureClass(fcmdbName);
                        fcsdeHis = Global.SdeFeatureWorkspace.OpenFeatureClass("H_" + fcmdbName);
                        ChangeStateMsg("开始入库更新..." + Path.GetFileName(mdbfilePath) + ",共" + LayerList.Count + "个SDE图层，现在第" + (j + 1) + "个图层 " + sdeshowname);
                        fcsdeIsMeet = drs[0]["isMeet"].ToString().ToUpper();
                        fcmdbType = drs[0]["Type"].ToString();

                        // Resolves this layer's point-number and endpoint field names into the
                        // shared fields, which the loop below and DoJoin read.
                        getFieldName(fcmdbType, fcsdeIsMeet, drs);
                        int writtenCount = 0;
                        // Total feature count used only as the progress maximum.
                        int NumberCount = fcmdb.FeatureCount(null);
                        // Buffered insert cursors; rows stay in memory until Flush, which happens
                        // every 500 written rows and once after the layer.
                        IFeatureCursor insertfetCursor = fcsde.Insert(true);
                        IFeatureCursor insertfetCursorHis = fcsdeHis.Insert(true);

                        //寻找匹配要素
                        IFeatureCursor fetCursor = fcmdb.Search(spatial, false);
                        IFeature fetForModify = fetCursor.NextFeature();
                        // A layer with at least one feature gets a fresh UpdateInfo for update
                        // kinds, and isneedUpdate marks it for statistics and the joint step.
                        if (fetForModify != null)
                        {
                            if (mImpkind == ImpKind.YSUpdate || mImpkind == ImpKind.ConsumerUpdate)
                            {
                                updateInfotmp = new UpdateInfo();
                                updateInfotmp.UpdateLength = new Dictionary<string, double>();
                                updateInfotmp.UpdateNum = new Dictionary<string, int>();
                            }
                            isneedUpdate = true;
                        }
                        for (; fetForModify != null; fetForModify = fetCursor.NextFeature())
                        {
                            try
                            {

                                // Key values feed the KeyID of any problem item; for annotation
                                // layers neither is read, so earlier values carry over.
                                if (fcmdbType == "L")
                                {

                                    S_Point = fetForModify.get_Value(fetForModify.Fields.FindField(m_S_Point)).ToString();
                                    E_Point = fetForModify.get_Value(fetForModify.Fields.FindField(m_E_Point)).ToString();
                                }
                                else if (fcmdbType == "P")
                                {
                                    pointvalue = fetForModify.get_Value(fetForModify.Fields.FindField(m_Exp_No)).ToString();
                                }

                                // A feature without shape is reported and skipped; the file will
                                // not commit.
                                if (fetForModify.Shape == null)
                                {
                                    InspectResultItem itemzj = new InspectResultItem();
                                    itemzj.mResultKind = InspectResultKind.形状为空;
                                    itemzj.CadFileName = mdbfilePath;
                                    itemzj.SdeLayerName = sdeshowname;
                                    itemzj.describe = "该实体没有形状，请检查！";
                                    if (fcmdbType == "L")
                                    {
                                        itemzj.KeyID = S_Point + "/" + E_Point;
                                        itemzj.LayerType = "线";
                                    }
                                    else if (fcmdbType == "P")
                                    {
                                        itemzj.KeyID = pointvalue;
                                        itemzj.LayerType = "点";
                                    }
                                    m_InspectResultList.Add(itemzj);
                                    m_IsRightData = false;
                                    continue;
                                }
                                // Zero-length pipes are reported and skipped the same way.
                                if (fcmdbType == "L" && (fetForModify.Shape as IPolyline).Length == 0)//去除管线长度为0
                                {
                                    InspectResultItem itemzj = new InspectResultItem();
                                    itemzj.mResultKind = InspectResultKind.长度为0;
                                    itemzj.CadFileName = mdbfilePath;
                                    itemzj.SdeLayerName = sdeshowname;
                                    itemzj.describe = "该管线的长度为0！";
                                    itemzj.KeyID = S_Point + "/" + E_Point;
                                    itemzj.LayerType = "线";
                                    m_InspectResultList.Add(itemzj);
                                    m_IsRightData = false;
                                    continue;
                                }
                                if (mImpkind == ImpKind.ConsumerUpdate)
                                {
                                    // IsOut returns false only when the shape is disjoint from the
                                    // update area, so a feature touching or crossing the frame is
                                    // kept.
                                    if (!IsOut(fetForModify.Shape))
                                    {
                                        InspectResultItem itemzj = new InspectResultItem();
                                        itemzj.mResultKind = InspectResultKind.在更新范围外;
                                        itemzj.CadFileName = mdbfilePath;
                                        itemzj.SdeLayerName = sdeshowname;
                                        itemzj.describe = "该实体不在更新范围内，无法入库！";
                                        if (fcmdbType == "L")
                                        {
                                            itemzj.KeyID = S_Point + "/" + E_Point;
                                            itemzj.LayerType = "线";
                                        }
                                        else if (fcmdbType == "P")
                                        {
                                            itemzj.KeyID = pointvalue;
                                            itemzj.LayerType = "点";
                                        }
                                        m_InspectResultList.Add(itemzj);
                                        m_IsRightData = false;
                                        continue;
                                    }
                                }

                                #region 更新图层对应的信息的统计
                                // Statistics are counted before writing, so features later found
                                // unchanged are included. Two 新增 lines of 12.5 and 7.5 give
                                // UpdateNum["新增"] = 2 and UpdateLength["新增"] = 20.0.
                                if (mImpkind == ImpKind.YSUpdate || mImpkind == ImpKind.ConsumerUpdate)
                                {
                                    updateInfotmp.PipeKind = Chi2EngConversion.GetInstance.GetPipeKindCustomInfo(fcmdbName, "PipeKind");
                                    updateInfotmp.PipeType = fcmdbType;
                                    UpdateState = fetForModify.get_Value(fetForModify.Fields.FindField("更新状态")).ToString();
                                    if (updateInfotmp.UpdateNum.ContainsKey(UpdateState))
                                    {
                                        Dictionary<string, int> tmpUpdateNum = updateInfotmp.UpdateNum;
                                        tmpUpdateNum[UpdateState]++;
                                    }
                                    else
                                    {
                                        updateInfotmp.UpdateNum.Add(UpdateState, 1);
                                    }
                                    if (fcmdbType == "L")
                                    {
                                        if (updateInfotmp.UpdateLength.ContainsKey(UpdateState))
                                        {
                                            Dictionary<string, double> tmpUpdateLength = updateInfotmp.UpdateLength;
                                            tmpUpdateLength[UpdateState] += (fetForModify.Shape as IPolyline).Length;
                                        }
                                        else
                                        {
                                            updateInfotmp.UpdateLength.Add(UpdateState, (fetForModify.Shape as IPolyline).Length);
                                        }
                                    }
                                }
                                #endregion
                                // Finds the current SDE row with the same start and end point
                                // numbers (lines) or point number (points); for other layer types
                                // it returns null and the feature is always inserted.
                                fetRight = isExist(fetForModify, fcsde, fcmdbType);
                                bufferHis = fcsdeHis.CreateFeatureBuffer();
                                buffer = fcsde.CreateFeatureBuffer();
                                // Stays true on the insert path; on the update path it becomes
                                // false when an identical row already exists.
                                bool isneedmodify = true;
                                #region 没有要修改的实体就插入
                                if (fetRight == null)
                                {
                                    // writtenCount counts only rows actually written and drives
                                    // both progress and the periodic flush.
                                    writtenCount++;
                                    ChangeProgressValue(NumberCount, writtenCount);
                                    ChangeStateMsg("开始入库更新..." + Path.GetFileName(mdbfilePath) +
                                        ",共" + LayerList.Count + "个SDE图层，现在第" + (j + 1) + "个图层 " + sdeshowname + "   " + writtenCount);
                                    // Attributes are copied by field name; fields absent from SDE,
                                    // non-editable fields and SHAPE are skipped, FGUID gets a new
                                    // GUID string, and values whose text is System.__ComObject are
                                    // not copied.
                                    for (i_value = 0; i_value < fetForModify.Fields.FieldCount; i_value++)
                                    {
                                        int index = buffer.Fields.FindField(fetForModify.Fields.get_Field(i_value).Name);
                                        if (index == -1) continue;

                                        if (buffer.Fields.get_Field(index).Editable && buffer.Fields.get_Field(index).Name != "SHAPE")
                                        {
                                            if (fetForModify.Fields.get_Field(i_value).Name == "FGUID")
                                            {
                                                string guidvalue = System.Guid.NewGuid().ToString();
                                                buffer.set_Value(index, guidvalue);
                                            }
                                            else if (fetForModify.get_Value(i_value).ToString() != "System.__ComObject")
                                                buffer.set_Value(index, fetForModify.get_Value(i_value));
                                        }
                                    }
                                    // The new row starts at the version time and is marked current
                                    // with the open end time; if either field is missing FindField
                                    // gives -1 and set_Value throws into the per-feature catch.
                                    buffer.set_Value(buffer.Fields.FindField(ComClass.p_starttime), m_NowStr);
                                    buffer.set_Value(buffer.Fields.FindField(ComClass.p_endtime), "99999999999999");
                                }
                                #endregion
                                else
                                {
                                    // isEdit reports whether a row with exactly the submitted
                                    // attribute values exists; if so nothing is written for this
                                    // feature.
                                    isneedmodify = !isEdit(fetForModify, fcsde);
                                    if (isneedmodify)
                                    {
                                        writtenCount++;
                                        ChangeProgressValue(NumberCount, writtenCount);
                                        ChangeStateMsg("开始入库更新..." + Path.GetFileName(mdbfilePath) +
                                            ",共" + LayerList.Count + "个SDE图层，现在第" + (j + 1) + "个图层 " + sdeshowname + "   " + writtenCount);
                                        // The current SDE row's attributes go into the history
                                        // buffer before the row itself is overwritten below, so
                                        // the history row keeps the old values.
                                        for (i_value = 0; i_value < fetRight.Fields.FieldCount; i_value++)
                                        {
                                            int index = bufferHis.Fields.FindField(fetRight.Fields.get_Field(i_value).Name);
                                            if (index == -1) continue;
                                            if (bufferHis.Fields.get_Field(index).Editable && bufferHis.Fields.get_Field(index).Name != "SHAPE")
                                            {
                                                if (fetRight.Fields.get_Field(i_value).Name == "FGUID")
                                                {
                                                    string guidvalue = System.Guid.NewGuid().ToString();
                                                    bufferHis.set_Value(index, guidvalue);
                                                }
                                                else if (fetRight.get_Value(i_value).ToString() != "System.__ComObject")
                                                    bufferHis.set_Value(index, fetRight.get_Value(i_value));
                                            }
                                        }
                                        // The history row ends at the version time and keeps the
                                        // old start time, covering the period the old values were
                                        // current.
                                        i_value = bufferHis.Fields.FindField(ComClass.p_endtime);
                                        if (i_value != -1)
                                        {
                                            bufferHis.set_Value(i_value, m_NowStr);
                                        }
                                        i_value = bufferHis.Fields.FindField(ComClass.p_starttime);
                                        if (i_value != -1)
                                        {
                                            bufferHis.set_Value(i_value, fetRight.get_Value(fetRight.Fields.FindField(ComClass.p_starttime)));
                                        }

                                        // The submitted values overwrite the current row in place,
                                        // after which its end time is reopened and its start time
                                        // set to the version time.
                                        for (i_value = 0; i_value < fetForModify.Fields.FieldCount; i_value++)
                                        {
                                            int index = fetRight.Fields.FindField(fetForModify.Fields.get_Field(i_value).Name);
                                            if (index == -1) continue;
                                            if (fetRight.Fields.get_Field(index).Editable && fetRight.Fields.get_Field(index).Name != "SHAPE")
                                            {
                                                if (fetForModify.Fields.get_Field(i_value).Name == "FGUID")
                                                {
                                                    string guidvalue = System.Guid.NewGuid().ToString();
                                                    fetRight.set_Value(index, guidvalue);
                                                }
                                                else if (fetForModify.get_Value(i_value).ToString() != "System.__ComObject")
                                                    fetRight.set_Value(index, fetForModify.get_Value(i_value));
                                            }
                                        }
                                        i_value = fetRight.Fields.FindField(ComClass.p_endtime);
                                        if (i_value != -1)
                                        {
                                            fetRight.set_Value(i_value, "99999999999999");
                                        }
                                        i_value = fetRight.Fields.FindField(ComClass.p_starttime);
                                        if (i_value != -1)
                                        {
                                            fetRight.set_Value(i_value, m_NowStr);
                                        }
                                    }

                                }
                                // Annotation features take only the annotation from the submitted
                                // feature; no shape is assigned to the buffer.
                                if (fcmdbType == "A")
                                {
                                    IAnnotationFeature pAnnoFeatureCad = fetForModify as IAnnotationFeature;
                                    IAnnotationFeature pAnnoFeatureSde = buffer as IAnnotationFeature;
                                    pAnnoFeatureSde.Annotation = pAnnoFeatureCad.Annotation;

                                }
                                else
                                {
                                    // Polygons are simplified before their shape is copied so the
                                    // stored geometry is topologically simple.
                                    if (fetForModify.Shape is IPolygon)
                                    {
                                        (fetForModify.Shape as IPolygon4).SimplifyEx(false, false, true);
                                        (fetForModify.Shape as ITopologicalOperator2).IsKnownSimple = false;
                                        (fetForModify.Shape as ITopologicalOperator2).Simplify();
                                    }
                                    
                                    if (fetRight != null)
                                    {
                                        if (isneedmodify)
                                        {
                                            // The history buffer takes the old geometry before the
                                            // current row gets the new one and is stored.
                                            bufferHis.Shape = fetRight.ShapeCopy;
                                            fetRight.Shape = fetForModify.ShapeCopy;
                                            fetRight.Store();
                                        }
                                    }
                                    else
                                    {
                                        buffer.Shape = fetForModify.ShapeCopy;
                                    }
                                }
                                // Under YSUpdate a feature whose status is 删除 gets no insert into
                                // either the current or the history class.
                                if (mImpkind == ImpKind.YSUpdate && UpdateState.Trim() == "删除")
                                {
                                    //更新状态为删除的实体不入库
                                }
                                else
                                {
                                    if (fetRight != null)
                                    {
                                        if (isneedmodify)
                                        {
                                            insertfetCursorHis.InsertFeature(bufferHis);
                                        }
                                    }
                                    else
                                    {
                                        insertfetCursor.InsertFeature(buffer);
                                    }
                                }
                                // Flushing every 500 counted rows bounds the buffered memory. writtenCount
                                // only counts rows that were written.
                                if (writtenCount % 500 == 0)
                                {
                                    // When the count stays at a multiple of 500 because later
                                    // features were unchanged, those features reach here with
                                    // fetRight set and isneedmodify false, so no extra flush
                                    // happens.
                                    if (fetRight != null)
                                    {
                                        if (isneedmodify)
                                        {
                                            insertfetCursorHis.Flush();
                                        }
                                    }
                                    else
                                    {
                                        insertfetCursor.Flush();
                                    }
                                }
                            }
                            catch (System.Exception ee)
                            {
                                {
                                    // Any failure on one feature is reported with the exception
                                    // message as 不可定位, blocks the commit, and the loop moves on to
                                    // the next feature.
                                    InspectResultItem itemzj = new InspectResultItem();
                                    itemzj.mResultKind = InspectResultKind.不可定位;
                                    itemzj.CadFileName = mdbfilePath;
                                    itemzj.SdeLayerName = sdeshowname;
                                    itemzj.describe = "数据无法入库" + ee.Message;

                                    if (fcmdbType == "L")
                                    {
                                        itemzj.KeyID = S_Point + "/" + E_Point;
                                        itemzj.LayerType = "线";
                                    }
                                    else if (fcmdbType == "P")
                                    {
                                        itemzj.KeyID = pointvalue;
                                        itemzj.LayerType = "点";
                                    }
                                    m_InspectResultList.Add(itemzj);
                                    m_IsRightData = false;
                                }
                            }
                        }

                        // Final flush of the insert cursors. COM cursors are released explicitly to
                        // free the database handles.
                        if (insertfetCursor != null)
                        {
                            insertfetCursor.Flush();
                            ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(insertfetCursor);
                        }
                        if (fetCursor != null)
                        {
                            ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(fetCursor);
                        }
                        if (insertfetCursorHis != null)
                        {
                            insertfetCursorHis.Flush();
                            ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(insertfetCursorHis);
                        }

                        // Statistics are kept only for layers that had at least one feature read.
                        if ((mImpkind == ImpKind.YSUpdate || mImpkind == ImpKind.ConsumerUpdate) && isneedUpdate)
                        {
                            m_UpdateInfoList.Add(updateInfotmp);
                        }
                        // Joining runs only on first-time imports of layers marked isMeet TRUE
                        // that had features.
                        if (mImpkind == ImpKind.FirstTimeImp && isneedUpdate && NeedJointData && fcsdeIsMeet == "TRUE")
                        {
                            ChangeTitleMsg("总共" + m_MdbPathsBySet.Length + "幅图,现在正在处理第" + number + "幅...,图层接边");
                            DoJointCheck(fcsde, fcmdbType);
                        }
                        // Reset so the next layer starts without the previous layer's flag.
                        isneedUpdate = false;
                    }
                }

                try
                {
                    // Commit happens only when every feature of the file passed; otherwise the
                    // whole file, including history retirements, is discarded and false is
                    // returned.
                    if (m_IsRightData)
                    {
                        ChangeTitleMsg("提交数据...");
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
                catch (System.Exception epp)
                {
                    // A failing commit rolls back, records the failure for the file and returns
                    // false.
                    pWSE.StopEditing(false);
                    InspectResultItem itemzj = new InspectResultItem();
                    itemzj.mResultKind = InspectResultKind.不可定位;
                    itemzj.CadFileName = mdbfilePath;
                    itemzj.describe = mdbfilePath + "数据提交失败，" + epp.Message + "本次入库失败！";
                    m_InspectResultList.Add(itemzj);

                    return false;
                }
                

                return true;
            }
            catch (System.Exception ee)
            {
                // Exceptions outside the per-feature handling, such as a missing class or an error
                // rethrown by DoHistory, roll the file back and record one failure item.
                pWSE.StopEditing(false);
                InspectResultItem itemzj = new InspectResultItem();
                itemzj.mResultKind = InspectResultKind.不可定位;
                itemzj.CadFileName = mdbfilePath;
                itemzj.describe = mdbfilePath + "数据提交失败，" + ee.Message + "本次入库失败！";
                m_InspectResultList.Add(itemzj);
                return false;
            }
        }


        /// <summary>
        /// sde中是否存在该实体
        /// </summary>
        /// <param name="pFeaturemdb">mdb中的要素</param>
        /// <param name="pFeatureClasssde">Sde中的Feature</param>
        /// <param name="type">实体类型</param>
        /// <returns></returns>
        private IFeature isExist(IFeature pFeaturemdb, IFeatureClass pFeatureClasssde, string type)
        {
            string S_Point;
            string E_Point;
            string pointValue;
            string whereClause = "";
            // The lookup uses the fixed Chinese field names rather than the per-layer names from
            // getFieldName.
            if (type == "L")//线存在的查询条件
            {
                S_Point = pFeaturemdb.get_Value(pFeaturemdb.Fields.FindField("起点点号")).ToString();
                E_Point = pFeaturemdb.get_Value(pFeaturemdb.Fields.FindField("终点点号")).ToString();
                whereClause = "起点点号='" + EscapeSql(S_Point) + "' and 终点点号='" + EscapeSql(E_Point) + "'";
            }
            else if (type == "P")//点存在的查询条件
            {
                pointValue = pFeaturemdb.get_Value(pFeaturemdb.Fields.FindField("管点编号")).ToString();
                whereClause = "管点编号='" + EscapeSql(pointValue) + "'";
            }
            // An empty clause means a layer type other than L or P; null tells the caller to
            // insert.
            if (whereClause == "") return null;
            // Only current rows can match, so rows already closed into history are never updated
            // again.
            whereClause = whereClause + " and " + ComClass.p_endtime + "='99999999999999'";

            IQueryFilter queryFilter = new QueryFilterClass();
            queryFilter.WhereClause = whereClause;
            IFeatureCursor fetCursor = pFeatureClasssde.Search(queryFilter, false);
            // Only the first matching row is returned; other current rows with the same key are
            // left as they are.
            IFeature fet = fetCursor.NextFeature();

            ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(fetCursor);
            return fet;
        }

        /// <summary>
        /// sde中是否存在该属性
        /// </summary>
        /// <param name="pFeaturemdb">mdb中的要素</param>
        /// <param name="pFeatureClasssde">Sde中的Feature</param>
        /// <returns></returns>
        private bool isEdit(IFeature pFeaturemdb, IFeatureClass pFeatureClasssde)
        {
            bool sameFeatureExists = false;
            string whereClause = "";
            string paraname = "";
            string paravalue = "";
            // Builds an AND of equality tests on every editable field that is not OID or geometry,
            // skipping 入库时间 and 更新时间. Empty text becomes "is null" and dates go through to_date;
            // fields A="x", B="" give "A='x' and B is null".
            for (int j = 0; j < pFeaturemdb.Fields.FieldCount; j++)
            {
                if (pFeaturemdb.Fields.get_Field(j).Type != esriFieldType.esriFieldTypeOID && pFeaturemdb.Fields.get_Field(j).Type != esriFieldType.esriFieldTypeGeometry
                   && pFeaturemdb.Fields.get_Field(j).Editable)
                {
                    paraname = pFeaturemdb.Fields.get_Field(j).Name.ToString().Trim();
                    if (paraname == "入库时间" || paraname == "更新时间") continue;
                    paravalue = pFeaturemdb.get_Value(pFeaturemdb.Fields.FindField(paraname)).ToString();

                    if (pFeaturemdb.Fields.get_Field(j).Type != esriFieldType.esriFieldTypeDate)
                    {
                        if (paravalue != "")
                        {
                            whereClause = whereClause + paraname + "='" + EscapeSql(paravalue) + "' and ";
                        }
                        else
                        {
                            whereClause = whereClause + paraname + " is null and ";
                        }
                    }
                    else
                    {//时间类型
                        whereClause = whereClause + paraname + " = to_date('" + EscapeSql(paravalue) + "','yyyy-MM-dd  HH24:MI:SS') and ";
                    }
                }
            }
            // Removes the trailing "and " left by the loop; if no field qualified the string is
            // empty and Remove throws, which the caller's per-feature catch records.
            whereClause = whereClause.Remove(whereClause.Length - 4, 4);

            IQueryFilter queryFilter = new QueryFilterClass();
            queryFilter.WhereClause = whereClause;
            // The search is not limited to current rows or to the key fields, so any row of the
            // class with the same values counts as already present.
            IFeatureCursor fetCursor = pFeatureClasssde.Search(queryFilter, false);
            IFeature fet = fetCursor.NextFeature();
            ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(fetCursor);
            if (fet != null)
            {
                sameFeatureExists = true;
            }

            return sameFeatureExists;
        }


        //处理历史数据的更新
        private bool DoHistory(ArrayList LayerList)
        {
            IFeature fet;
            IFeatureClass fcsde;
            IFeatureClass sdeFClass;
            IDataset sdeset;
            int count = 0;
            IFeatureCursor fetCursor;
            IGeometry sdeTKMAP_Shp = null;
            string fcsdeName;
            string TK_NumberSDE = "";
            string TK_Number = "";
            //处理成果数据前，先进行图框检查
            //进行唯一性检查，而且是和sde确定的图框信息进行比对
            fcsde = LayerList[0] as IFeatureClass;
            // All features of the frame layer are scanned; the count must end at exactly one, and
            // the last feature read supplies the project number, shape and m_UpdateFeature.
            fetCursor = fcsde.Search(null, false);
            fet = fetCursor.NextFeature();
            sdeset = fcsde as IDataset;
            while (fet != null)
            {
                // The server prefix is stripped so the name matches the SDE class and the 工程编号
                // field-name lookup.
                fcsdeName = sdeset.BrowseName.ToUpper().Replace(ComClass.SdeSeverPre, "");
                TK_NumberSDE = Chi2EngConversion.GetInstance.GetS2UserDataFieldName("工程编号", fcsdeName);
                TK_Number = fet.get_Value(fet.Fields.FindField(TK_NumberSDE)).ToString();
                sdeTKMAP_Shp = fet.Shape;
                m_UpdateFeature = fet;
                count++;
                fet = fetCursor.NextFeature();
            }
            if (fetCursor != null)
            {
                ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(fetCursor);
            }
            // More than one frame or none fails the file before anything is retired.
            if (count > 1)
            {
                InspectResultItem itemzi = new InspectResultItem();
                itemzi.mResultKind = InspectResultKind.更新范围;
                itemzi.CadFileName = mdbfilePath;
                itemzi.describe = mdbfilePath + "存在多个更新范围，本次入库失败！";
                m_InspectResultList.Add(itemzi);
                return false;
            }
            else if (count == 0)
            {
                InspectResultItem itemzi = new InspectResultItem();
                itemzi.mResultKind = InspectResultKind.更新范围;
                itemzi.CadFileName = mdbfilePath;
                itemzi.describe = mdbfilePath + "提交的数据不存在更新范围，本次入库失败！";
                m_InspectResultList.Add(itemzi);
                return false;
            }
            else
            {
                sdeFClass = Global.SdeFeatureWorkspace.OpenFeatureClass(sdeset.BrowseName.ToUpper().Replace(ComClass.SdeSeverPre, ""));
                //通过查询SDE库里的更新范围，确定本次提交的MDB文件对应的范围是否存在
                IFeature fetsde;
                IQueryFilter sdequery = new QueryFilterClass();
                // The SDE frame must be current and carry the same trimmed project number as the
                // submitted one.
                sdequery.WhereClause = TK_NumberSDE + "='" + EscapeSql(TK_Number.Trim()) + "' and " + ComClass.p_endtime + "='99999999999999'";
                fetCursor = sdeFClass.Search(sdequery, false);
                fetsde = fetCursor.NextFeature();
                if (fetsde != null)
                {
                    // Stored for the whole file: it becomes the spatial filter in
                    // CheckStructAndImp and is used by IsOut and by the FGUID-based
                    // TKMAP_Difference.
                    m_sdeTKMAP_Shp = fetsde.Shape;
                }
                else
                {
                    InspectResultItem itemzi = new InspectResultItem();
                    itemzi.mResultKind = InspectResultKind.更新范围;
                    itemzi.CadFileName = mdbfilePath;
                    itemzi.describe = mdbfilePath + "SDE库里不存在该更新范围，请与管理员联系，本次入库失败！";
                    m_InspectResultList.Add(itemzi);
                    return false;
                }
                //比较提交MDB中的范围与Sde库中的范围是否一致
                if (!TKMAPBD(sdeTKMAP_Shp, m_sdeTKMAP_Shp))
                {
                    InspectResultItem itemzi = new InspectResultItem();
                    itemzi.mResultKind = InspectResultKind.更新范围;
                    itemzi.CadFileName = mdbfilePath;
                    itemzi.describe = mdbfilePath + "该更新范围与SDE库里的更新范围不一致，请与管理员联系，本次入库失败！";
                    m_InspectResultList.Add(itemzi);
                    return false;
                }
                else
                {//进行数据处理，从范围内的数据挖空处理
                    // Data layers start at index 1 and are filtered by layerlist and m_Impsdelayer
                    // exactly as in the import loop.
                    for (int i = 1; i < LayerList.Count; i++)
                    {
                        ChangeTitleMsg("总共" + LayerList.Count + "层,现在正在处理第" + i + "层...,数据挖空处理");
                        fcsde = LayerList[i] as IFeatureClass;
                        sdeset = fcsde as IDataset;
                        fcsdeName = sdeset.BrowseName.ToUpper().Replace(ComClass.SdeSeverPre, "");
                        DataRow[] drs = m_LayerListDT.Select("LayerFullName='" + fcsdeName + "'");
                        if ((m_Impsdelayer == "" || m_Impsdelayer.Contains(fcsdeName)) && drs.Length > 0)
                        {
                            String type = drs[0]["Type"].ToString();
                            sdeFClass = Global.SdeFeatureWorkspace.OpenFeatureClass(fcsdeName);
                            // ConsumerUpdate retires current SDE features by location within the
                            // frame; YSUpdate retires features by FGUID so unchanged ones stay.
                            if (mImpkind == ImpKind.ConsumerUpdate) TKMAP_Difference(sdeTKMAP_Shp, sdeFClass, fcsdeName, type);
                            else TKMAP_Difference(sdeFClass, fcsde);
                        }
                    }
                    return true;
                }
            }
        }


        /// <summary>
        /// 处理建设单位提交的数据，将更新范围内的原有数据移入历史
        /// </summary>
        /// <param name="TKMAP_Shp">图幅范围</param>
        /// <param name="pFeatureClass">sde要素类</param>
        /// <param name="SdeLayerName">图层名</param>
        /// <param name="type">图层类型</param>
        private void TKMAP_Difference(IGeometry TKMAP_Shp, IFeatureClass pFeatureClass, string SdeLayerName, string type)
        {
            try
            {
                List<string> list = new List<string>();
                string S_Point;
                int pointNo;
                ISpatialFilter queryfilter = new SpatialFilterClass();
                IFeature fet = null;

                // Contains selects only current features lying entirely inside the frame; for
                // point layers their 物探点号 values are collected before retirement.
                if (mImpkind == ImpKind.ConsumerUpdate)
                {
                    queryfilter.Geometry = TKMAP_Shp;
                    queryfilter.SpatialRel = esriSpatialRelEnum.esriSpatialRelContains;
                    queryfilter.WhereClause = ComClass.p_endtime + "='99999999999999'";

                    try
                    {
                        ISelectionSet selecionset = pFeatureClass.Select(queryfilter, esriSelectionType.esriSelectionTypeSnapshot, esriSelectionOption.esriSelectionOptionNormal, null);
                        IEnumIDs ids = selecionset.IDs;
                        int oid = ids.Next();
                        while (oid != -1)
                        {
                            fet = pFeatureClass.GetFeature(oid);
                            if (type == "P")
                            {
                                S_Point = Chi2EngConversion.GetInstance.GetS2UserDataFieldName("物探点号", SdeLayerName);
                                pointNo = fet.Fields.FindField(S_Point);
                                if (pointNo != -1)
                                {
                                    list.Add(fet.get_Value(pointNo).ToString());
                                }
                            }
                            DeleteFeatToHistoryDB(fet);
                            oid = ids.Next();
                        }
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                }

                // The list is stored even when empty, which makes IsExsit skip its duplicate check
                // for that layer.
                if (type == "P")
                {
                    // The latest retired numbers replace any earlier entry for the same layer.
                    m_HistoryExp_No[SdeLayerName] = list;
                }

                //对于线要素的处理：空间图幅检查+修改
                if (type == "L")
                {
                    // Lines crossing the frame boundary are retired too; those already inside were
                    // retired above and, once closed or deleted, no longer match the current-row
                    // clause.
                    if (mImpkind == ImpKind.ConsumerUpdate)
                    {
                        ChangeStateMsg("处理接边边界的数据...");
                        queryfilter.Geometry = TKMAP_Shp;
                        queryfilter.SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;
                        queryfilter.WhereClause = ComClass.p_endtime + "='99999999999999'";
                        ISelectionSet selecionset = pFeatureClass.Select(queryfilter, esriSelectionType.esriSelectionTypeSnapshot, esriSelectionOption.esriSelectionOptionNormal, null);
                        IEnumIDs ids = selecionset.IDs;
                        int oid = ids.Next();
                        while (oid != -1)
                        {
                            fet = pFeatureClass.GetFeature(oid);
                            DeleteFeatToHistoryDB(fet);
                            oid = ids.Next();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is shown and rethrown, which reaches CheckStructAndImp's outer catch
                // and rolls the file back.
                XtraMessageBox.Show(ex.Message);
                throw;
            }
        }

        /// <summary>
        /// 对于非业主提交的数据，处理图幅变化情况
        /// </summary>
        /// <param name="pFeatureClass"></param>
        /// <param name="mdbFeatureClass"></param>
        private void TKMAP_Difference(IFeatureClass pFeatureClass, IFeatureClass mdbFeatureClass)
        {
            try
            {
                //将mdb中.更新状态：修改的要素类型从SDE中直接删掉
                IFeature fet;
                int fetFGuid;
                IQueryFilter mdbquery = new QueryFilterClass();
                // Features marked 修改 carry the SDE ObjectID of the feature they replace in FGUID,
                // e.g. FGUID "1532" retires SDE feature 1532; a non-numeric value throws and is
                // rethrown.
                mdbquery.WhereClause = "更新状态='修改'";
                IFeatureCursor mdbfetCursor = mdbFeatureClass.Search(mdbquery, false);
                IFeature mdbfet = mdbfetCursor.NextFeature();
                while (mdbfet != null)
                {
                    if (mdbfet.get_Value(mdbfet.Fields.FindField("FGUID")).ToString().Trim() != "")
                    {
                        fetFGuid = Convert.ToInt32(mdbfet.get_Value(mdbfet.Fields.FindField("FGUID")));
                        fet = pFeatureClass.GetFeature(fetFGuid);
                        DeleteFeatToHistoryDB(fet);
                    }
                    mdbfet = mdbfetCursor.NextFeature();
                }
                if (mdbfetCursor != null) ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(mdbfetCursor);
                //求mdbsde库中交集FGUID
                List<int> mdbFGUID = new List<int>();
                // Collects the ObjectIDs referenced by every submitted feature that has a
                // non-empty FGUID.
                IFeatureCursor mdbFGUIDfetCursor = mdbFeatureClass.Search(null, false);
                IFeature mdbFGUIDfet = mdbFGUIDfetCursor.NextFeature();
                while (mdbFGUIDfet != null)
                {
                    if (mdbFGUIDfet.get_Value(mdbFGUIDfet.Fields.FindField("FGUID")).ToString().Trim() != "")
                    {
                        mdbFGUID.Add(Convert.ToInt32(mdbFGUIDfet.get_Value(mdbFGUIDfet.Fields.FindField("FGUID"))));
                    }
                    mdbFGUIDfet = mdbFGUIDfetCursor.NextFeature();
                }
                if (mdbFGUIDfetCursor != null) ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(mdbFGUIDfetCursor);

                //当前图层中，在图幅的Oid集合
                List<int> TKMAPOid = new List<int>();

                // Current SDE features intersecting the frame taken from the SDE frame layer in
                // DoHistory.
                ISpatialFilter spatialFilter = new SpatialFilterClass();
                spatialFilter.Geometry = this.m_sdeTKMAP_Shp;
                spatialFilter.WhereClause = ComClass.p_endtime + "='99999999999999'";
                spatialFilter.SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;
                ISelectionSet selecionset = pFeatureClass.Select(spatialFilter, esriSelectionType.esriSelectionTypeSnapshot, esriSelectionOption.esriSelectionOptionNormal, null);
                IEnumIDs ids = selecionset.IDs;
                int oid = ids.Next();
                while (oid != -1)
                {
                    TKMAPOid.Add(oid);
                    oid = ids.Next();
                }
                //求差集
                foreach (int it in mdbFGUID)
                {
                    if (TKMAPOid.Contains(it))
                        TKMAPOid.Remove(it);
                }
                foreach (int it in TKMAPOid)
                {
                    int SdeOid = it;
                    fet = pFeatureClass.GetFeature(SdeOid);
                    DeleteFeatToHistoryDB(fet);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

#region 矢量缓冲，判断分析图幅和上次提交的图幅范围是否一致

        //判断两个面要素的范围是否一致
        private bool TKMAPBD(IGeometry mPolygon, IGeometry sPolygon)
        {
            //将图幅面变成点
            try
            {
                bool result = false;
                IPointCollection mpoint = mPolygon as IPointCollection;
                IPointCollection spoint = sPolygon as IPointCollection;
                IPoint mp = new PointClass();
                IPoint sp = new PointClass();

                IArea ma = mPolygon as IArea;
                IArea sa = sPolygon as IArea;
                // Returns false early only when the areas differ by at least 1 and the vertex
                // counts also differ.
                if (Math.Abs(ma.Area - sa.Area) >= 1 && mpoint.PointCount != spoint.PointCount)
                { return false; }

                // Every vertex of mPolygon needs some vertex of sPolygon within 0.1 in both X and
                // Y, regardless of order; e.g. (100.05, 200.0) matches (100.0, 200.08). Matching
                // runs only from mPolygon's vertices.
                for (int i = 0; i < mpoint.PointCount; i++)
                {
                    mp = mpoint.get_Point(i);
                    for (int j = 0; j < spoint.PointCount; j++)
                    {
                        sp = spoint.get_Point(j);
                        if (Math.Abs(mp.X - sp.X) <= 0.1 && Math.Abs(mp.Y - sp.Y) <= 0.1)
                        {
                            result = true;
                        }
                    }
                    if (!result)
                    { return false; }
                    else
                    {
                        result = false;
                    }
                }
                return true;
            }
            catch
            {
                // Any exception, such as a geometry that is not a polygon so a cast yields null,
                // counts as a mismatch.
                return false;
            }
        }

#endregion
        /// <summary>
        /// 判断实体是否在更新范围内
        /// </summary>
        /// <param name="featureshape"></param>
        /// <returns></returns>
        private bool IsOut(IGeometry featureshape)
        {
            IPolygon geoPolygon = this.m_sdeTKMAP_Shp as IPolygon;
            // The frame polygon is given the feature's spatial reference before the test; this
            // changes the shared m_sdeTKMAP_Shp itself.
            geoPolygon.SpatialReference = featureshape.SpatialReference;
            IRelationalOperator op = (IRelationalOperator)geoPolygon;
            // Disjoint means no contact at all, so this returns true for shapes inside, crossing
            // or touching the frame.
            if (op.Disjoint(featureshape))
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 查询管点编号重复
        /// </summary>
        /// <param name="LayerList"></param>
        private void CFDCheck(ArrayList LayerList)
        {
            IFeatureClass fcsde;
            string fcsdeName = "";
            string fcsdeType = "";
            IDataset sdeset;
            // For each layer listed with ismeet TRUE and type P, IsExsit checks point-number
            // duplicates against the SDE class named with the SdeDefault prefix.
            for (int i = 0; i < LayerList.Count; i++)
            {
                ChangeTitleMsg("总共" + LayerList.Count + "层图,现在正在处理第" + i + "层的数据做重复数据检查");
                fcsde = LayerList[i] as IFeatureClass;
                sdeset = fcsde as IDataset;
                fcsdeName = sdeset.BrowseName.ToUpper().Replace(ComClass.SdeSeverPre, "");
                DataRow[] drs = m_LayerListDT.Select("LayerFullName='" + fcsdeName + "' and ismeet='TRUE'");
                if ((m_Impsdelayer == "" || !m_Impsdelayer.Contains(fcsdeName)) && drs.Length > 0)
                {
                    fcsdeType = drs[0]["Type"].ToString();
                    if (fcsdeType == "P") IsExsit(ComClass.SdeDefault + fcsdeName, fcsdeName);
                }
            }
        }


        private bool IsExsit(string sdeLayer, string mdbLayer)
        {
            #region 管点重复处理
            // Overwrites the shared m_Exp_No with this layer's 物探点号 field name.
            m_Exp_No = Chi2EngConversion.GetInstance.GetS2UserDataFieldName("物探点号", mdbLayer);
            // Current point numbers already in SDE for this layer.
            string sql = "select " + m_Exp_No + " from " + sdeLayer + " where " + ComClass.p_endtime + "='99999999999999'";
            ArrayList fetForinsert = DbUtil.GetInstance.GetFieldValue(m_Exp_No, sql);

            #region 历史物探点号处理
            List<string> l = new List<string>();
            if (m_HistoryExp_No.ContainsKey(mdbLayer))
            {
                l = m_HistoryExp_No[mdbLayer];
            }
            // With no retired numbers recorded for the layer the check ends here and reports
            // nothing.
            if (l.Count == 0) return true;
            else
            {
                // Numbers retired in this run are dropped from the SDE list, since the submitted
                // file may legitimately bring them back.
                foreach (string it in l)
                {
                    if (fetForinsert.Contains(it))
                    {
                        fetForinsert.Remove(it);
                    }
                }
            }
            #endregion
            //获取图层的中文信息
            string layerName = Chi2EngConversion.GetInstance.GetLayerCustomInfo(mdbLayer, "LAYERENGNAME");
            ArrayList PointiList = new ArrayList();
            DataTable dtpoint = m_MdbAccess.Get_Data("select " + m_Exp_No + " from " + mdbLayer);
            // Duplicates inside the submitted file: the second and later occurrences are reported,
            // e.g. "P1","P2","P1" gives one item for P1.
            foreach (DataRow dr in dtpoint.Rows)
            {
                if (!PointiList.Contains(dr[0].ToString()))
                {
                    PointiList.Add(dr[0].ToString());
                }
                else
                {
                    InspectResultItem zJItem = new InspectResultItem();
                    zJItem.mResultKind = InspectResultKind.管点编号重复;
                    zJItem.CadFileName = mdbfilePath;
                    zJItem.SdeLayerName = layerName;
                    zJItem.describe = "提交的数据库中存在重复的管点编号！";
                    zJItem.KeyID = dr[0].ToString();
                    zJItem.LayerType = "点";
                    m_InspectResultList.Add(zJItem);
                    m_IsExsit = true;
                }
            }

            // Each distinct submitted number still current in SDE is reported, and either kind of
            // duplicate sets m_IsExsit.
            for (int i = 0; i < PointiList.Count; i++)
            {
                if (fetForinsert.Contains(PointiList[i]))
                {
                    InspectResultItem zJItem = new InspectResultItem();
                    zJItem.mResultKind = InspectResultKind.管点编号重复;
                    zJItem.CadFileName = mdbfilePath;
                    zJItem.SdeLayerName = layerName;
                    zJItem.describe = PointiList[i].ToString() + "与SDE库的管点编号重复！";
                    zJItem.KeyID = PointiList[i].ToString();
                    zJItem.LayerType = "点";
                    m_InspectResultList.Add(zJItem);
                    m_IsExsit = true;
                }
            }

            #endregion
            // The outcome is signalled through m_IsExsit and the result list; the return value is
            // always true.
            return true;
        }

        #region 常用的通用方法

        /// <summary>
        /// 获取字段名称
        /// </summary>
        /// <param name="type">P或L</param>
        /// <param name="isMeet">是否要装接</param>
        /// <param name="drs"></param>
        private void getFieldName(string type, string isMeet, DataRow[] drs)
        {
            // Layers that are neither P nor L with isMeet TRUE keep the names left by the previous
            // layer or the defaults.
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
                m_S_H = Chi2EngConversion.GetInstance.GetS2UserDataFieldName("起点高程", drs[0]["LAYERENGNAME"].ToString(), m_DatabaseID); ;
                m_E_H = Chi2EngConversion.GetInstance.GetS2UserDataFieldName("终点高程", drs[0]["LAYERENGNAME"].ToString(), m_DatabaseID); ;
            }
            
        }

        /// <summary>
        /// 日志
        /// </summary>
        /// <param name="timeStr">时间</param>
        public void LogResult(string timeStr)
        {
            // No problems means no log file at all.
            if (m_InspectResultList.Count == 0) return;
            // The ImpDataLog folder must exist under the startup path; a file with the same
            // version time name is overwritten.
            StreamWriter derDateTi = new StreamWriter(Application.StartupPath + "\\ImpDataLog\\" + timeStr + ".txt");
            for (int i = 0; i < m_InspectResultList.Count; i++)
            {
                InspectResultItem item = m_InspectResultList[i];
                // Items marked Invalid by CompleteDataImp are skipped, so this must run after
                // CompleteDataImp, as DoInspect does.
                if (!item.Invalid) derDateTi.WriteLine(item.CadFileName + ", " + item.SdeLayerName + ", " + item.KeyID + ", " + item.describe);
            }
            derDateTi.Close();
            derDateTi.Dispose();
        }

        /// <summary>
        /// 根据工作空间得到对应的要素类
        /// </summary>
        /// <param name="feaClsName">图层名</param>
        /// <param name="wsp">工作空间</param>
        /// <returns></returns>
        public static IFeatureClass GetFeatureClassFromWorkSpace(String feaClsName, IWorkspace wsp)
        {
            IFeatureClass featureclass = null;
            try
            {
                // Standalone feature classes are searched first, matching Name or BrowseName
                // case-insensitively; feature datasets are searched only when none matched.
                IEnumDataset pEnumDataSet = wsp.get_Datasets(esriDatasetType.esriDTFeatureClass);
                IDataset pdt = pEnumDataSet.Next();
                while (pdt != null)
                {
                    if (pdt.Name.ToUpper() == feaClsName.ToUpper() || pdt.BrowseName.ToUpper() == feaClsName.ToUpper())
                    {
                        featureclass = pdt as IFeatureClass;
                        break;
                    }
                    pdt = pEnumDataSet.Next();
                }
                if (featureclass == null)
                {
                    pEnumDataSet = wsp.get_Datasets(esriDatasetType.esriDTFeatureDataset);
                    IFeatureDataset featureDataSet = pEnumDataSet.Next() as IFeatureDataset;
                    while (featureDataSet != null)
                    {
                        featureclass = GetFeatureClassFromFeatureDataSet(feaClsName, featureDataSet);
                        if (featureclass != null)
                        {
                            break;
                        }
                        featureDataSet = pEnumDataSet.Next() as IFeatureDataset;
                    }
                }

            }
            catch (System.Exception ex)
            {
                throw ex;
            }

            return featureclass;
        }

        /// <summary>
        /// 根据特征数据集得到对应的图层
        /// </summary>
        /// <param name="feaClsName">图层名</param>
        /// <param name="pFeatureDataset">对应的数据集</param>
        /// <returns></returns>
        public static IFeatureClass GetFeatureClassFromFeatureDataSet(String feaClsName, IFeatureDataset pFeatureDataset)
        {
            // Matches a class by alias or dataset name, ignoring case; returns null when the
            // dataset is null or nothing matches.
            if (pFeatureDataset != null)
            {
                IFeatureClassContainer pFeatclassContainer;
                pFeatclassContainer = pFeatureDataset as IFeatureClassContainer;
                IEnumFeatureClass pEnumFeatureClass = pFeatclassContainer.Classes;
                IFeatureClass featureClass = pEnumFeatureClass.Next();
                //循环判断，寻找匹配的要素类
                while (featureClass != null)
                {
                    if (featureClass.AliasName.ToUpper() == feaClsName.ToUpper() || (featureClass as IDataset).Name.ToUpper() == feaClsName.ToUpper())
                    {
                        return featureClass;
                    }
                    featureClass = pEnumFeatureClass.Next();
                }
            }
            return null;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value">字符串值</param>
        /// <returns></returns>
        private static string EscapeSql(string value)
        {
            // Doubles single quotes so a value stays inside its SQL literal, e.g. A'1 becomes
            // A''1; null becomes an empty string.
            return value == null ? "" : value.Replace("'", "''");
        }

        #endregion
        /// <summary>
        /// 控制点和线装接
        /// </summary>
        private void DoJointCheck(IFeatureClass pFeatureClass, string type)
        {


            //第一次入库装接(注意修改和新增)
            if (mImpkind == ImpKind.FirstTimeImp)
            {
                // Only point layers start a join; the line class name is derived from the point
                // class name by replacing PointLayerLag with LineLayerLag.
                if (type == "P")
                {
                    IDataset ds = pFeatureClass as IDataset;
                    IFeatureClass pFeatClassL = Global.SdeFeatureWorkspace.OpenFeatureClass(ds.BrowseName.Replace(ComClass.PointLayerLag, ComClass.LineLayerLag));
                    DoJoin(pFeatureClass, pFeatClassL);
                }

            }
            else if (mImpkind == ImpKind.TFUpdate)
            {
            }
        }
        private void DoJoin(IFeatureClass pFeatureClassP, IFeatureClass pFeatureClassL)
        {
            try
            {
                // Collects every point and line to delete after joining, keyed by point number or
                // by start plus end point number; an entry is removed again when its join is
                // abandoned.
                Dictionary<string, IFeature> ptonewfet = new Dictionary<string, IFeature>();
                IFeature fetPo;
                IFeature fetL1 = null;
                IFeature fetL2 = null;
                IGeometry geop;
                ITopologicalOperator geopp;
                IEnumIDs ids;
                IPolyline polyline = new PolylineClass();
                int ol = 0;
                bool isfromPoint = false;
                IPoint from = new PointClass();
                IPoint to = new PointClass();
                IPoint temp = new PointClass();
                String S_Point1;
                String E_Point1;
                String S_Point2;
                String E_Point2;
                String ptonewE_Point;
                String anotherPoint = "";
                String E_D_Field;
                String E_H_Field;

                IQueryFilter queryfilterL = new QueryFilterClass();
                ISpatialFilter spatialFilterP = new SpatialFilterClass();
                // Starting points are current points whose join field holds the configured join
                // value.
                spatialFilterP.WhereClause = ComClass.p_endtime + "='99999999999999'  and " + m_JointField + "='" + EscapeSql(m_JointFieldValue) + "'";
                ISelectionSet selecionset = pFeatureClassP.Select(spatialFilterP, esriSelectionType.esriSelectionTypeSnapshot, esriSelectionOption.esriSelectionOptionNormal, null);
                IEnumIDs ids2 = selecionset.IDs;
                int oid = ids2.Next();
                while (oid != -1)
                {
                    fetPo = pFeatureClassP.GetFeature(oid);
                    String flagField = fetPo.get_Value(fetPo.Fields.FindField(m_Exp_No)).ToString();
                    // A point already recorded as the twin of an earlier point is not processed
                    // again.
                    if (!ptonewfet.ContainsKey(flagField))
                    {
                        geopp = fetPo.Shape as ITopologicalOperator;
                        // The buffer finds the matching point across the edge; anything other than
                        // exactly two current points in it, the start point and its twin, skips
                        // this point.
                        geop = geopp.Buffer(m_JointBufferValue);
                        spatialFilterP.Geometry = geop;
                        spatialFilterP.WhereClause = ComClass.p_endtime + "='99999999999999'";
                        spatialFilterP.SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;
                        selecionset = pFeatureClassP.Select(spatialFilterP, esriSelectionType.esriSelectionTypeSnapshot, esriSelectionOption.esriSelectionOptionNormal, null);
                        if (selecionset.Count != 2)
                        {
                            oid = ids2.Next();
                            continue;
                        }
                        ids = selecionset.IDs;
                        ol = ids.Next();
                        while (ol != -1)
                        {
                            IFeature fetd = pFeatureClassP.GetFeature(ol);
                            String tempS = fetd.get_Value(fetd.Fields.FindField(m_Exp_No)).ToString();
                            if (fetd.OID != fetPo.OID)
                            {
                                anotherPoint = tempS;
                            }
                            // A key already present makes Add throw, which ends the whole join in
                            // the catch below with nothing deleted.
                            ptonewfet.Add(tempS, fetd);
                            ol = ids.Next();
                        }


                        // Current lines attached by start or end number to either of the two
                        // points.
                        queryfilterL.WhereClause = ComClass.p_endtime + "='99999999999999' and (" + m_S_Point + "='" + EscapeSql(flagField) + "' or " + m_E_Point + "='" + EscapeSql(flagField) + "' or " + m_S_Point + "='" + EscapeSql(anotherPoint) + "' or " + m_E_Point + "='" + EscapeSql(anotherPoint) + "')";
                        selecionset = pFeatureClassL.Select(queryfilterL, esriSelectionType.esriSelectionTypeSnapshot, esriSelectionOption.esriSelectionOptionNormal, null);

                        ids = selecionset.IDs;
                        ol = ids.Next();
                        while (ol != -1)
                        {
                            // The first line found becomes fetL1 and the last one fetL2; fewer
                            // than two lines abandons the join and removes the two points from the
                            // delete list.
                            if (fetL1 == null)
                            {
                                fetL1 = pFeatureClassL.GetFeature(ol);
                            }
                            else
                            {
                                fetL2 = pFeatureClassL.GetFeature(ol);
                            }
                            ol = ids.Next();
                        }
                        if (fetL1 == null || fetL2 == null)
                        {
                            ptonewfet.Remove(flagField);
                            ptonewfet.Remove(anotherPoint);
                            fetL1 = null;
                            fetL2 = null;
                            oid = ids2.Next();
                            continue;
                        }

                        S_Point1 = fetL1.get_Value(fetL1.Fields.FindField(m_S_Point)).ToString();
                        E_Point1 = fetL1.get_Value(fetL1.Fields.FindField(m_E_Point)).ToString();
                        ptonewfet.Add(S_Point1 + E_Point1, fetL1);
                        // The end of fetL1 away from the pair becomes one end of the merged line.
                        // Example: fetL1 runs A to X1 and fetL2 runs X2 to B, so from is A's end
                        // and isfromPoint is true.
                        if (S_Point1 == flagField || S_Point1 == anotherPoint)
                        {
                            to = (fetL1.Shape as IPolyline).ToPoint;
                        }
                        else
                        {
                            from = (fetL1.Shape as IPolyline).FromPoint;
                            isfromPoint = true;
                        }

                        S_Point2 = fetL2.get_Value(fetL2.Fields.FindField(m_S_Point)).ToString();
                        E_Point2 = fetL2.get_Value(fetL2.Fields.FindField(m_E_Point)).ToString();
                        ptonewfet.Add(S_Point2 + E_Point2, fetL2);
                        // From fetL2 the far end's point, number, depth and elevation are taken;
                        // for X2 to B these are B's end point, B, and the end depth and elevation
                        // fields.
                        if (S_Point2 == flagField || S_Point2 == anotherPoint)
                        {
                            E_D_Field = fetL2.get_Value(fetL2.Fields.FindField(m_E_Deep)).ToString();
                            E_H_Field = fetL2.get_Value(fetL2.Fields.FindField(m_E_H)).ToString();
                            temp = (fetL2.Shape as IPolyline).ToPoint;
                            ptonewE_Point = E_Point2;
                        }
                        else
                        {
                            E_D_Field = fetL2.get_Value(fetL2.Fields.FindField(m_S_Deep)).ToString();
                            E_H_Field = fetL2.get_Value(fetL2.Fields.FindField(m_S_H)).ToString();
                            temp = (fetL2.Shape as IPolyline).FromPoint;
                            ptonewE_Point = S_Point2;
                        }

                        // Continuing the example, to becomes B's point and E_Point1 becomes B,
                        // giving a merged line A to B.
                        if (isfromPoint)
                        {
                            to = temp;
                            E_Point1 = ptonewE_Point;
                        }
                        else
                        {
                            from = temp;
                            S_Point1 = ptonewE_Point;
                        }
                        // When both far ends carry the same number no line is created and the
                        // related entries are removed from the delete list.
                        if (S_Point1 == E_Point1)
                        {
                            ptonewfet.Remove(S_Point1 + flagField);
                            ptonewfet.Remove(S_Point1 + anotherPoint);
                            ptonewfet.Remove(flagField);
                            ptonewfet.Remove(anotherPoint);
                            ptonewfet.Remove(flagField + S_Point1);
                            ptonewfet.Remove(anotherPoint + S_Point1);
                        }
                        else
                        {

                            IFeature fetnew;
                            // The new line copies fetL1's attributes by field index, then takes
                            // the merged point numbers and the far end's depth and elevation from
                            // fetL2.
                            fetnew = pFeatureClassL.CreateFeature();

                            #region sde中获得的对应属性信息按对应的属性信息写入

                            for (int jj = 0; jj < fetL1.Fields.FieldCount; jj++)
                            {
                                //值赋给buffer
                                if (fetnew.Fields.get_Field(jj).Editable && fetnew.Fields.get_Field(jj).AliasName != "SHAPE")
                                    fetnew.set_Value(jj, fetL1.get_Value(jj));
                            }
                            fetnew.set_Value(fetnew.Fields.FindField(m_S_Point), S_Point1);
                            fetnew.set_Value(fetnew.Fields.FindField(m_E_Point), E_Point1);
                            if (isfromPoint)
                            {
                                fetnew.set_Value(fetnew.Fields.FindField(m_E_Deep), E_D_Field);
                                fetnew.set_Value(fetnew.Fields.FindField(m_E_H), E_H_Field);
                            }
                            else
                            {
                                fetnew.set_Value(fetnew.Fields.FindField(m_S_Deep), E_D_Field);
                                fetnew.set_Value(fetnew.Fields.FindField(m_S_H), E_H_Field);
                            }
                            polyline.FromPoint = from;
                            polyline.ToPoint = to;
                            fetnew.Shape = polyline;
                            fetnew.Store();

                            #endregion
                        }
                    }
                    else
                    {
                    }
                    // Cleared so the next starting point searches its own lines.
                    fetL1 = null;
                    fetL2 = null;
                    isfromPoint = false;
                    oid = ids2.Next();
                }
                // Deletes both points and both original lines of every successful join.
                foreach (KeyValuePair<string, IFeature> item in ptonewfet)
                {
                    item.Value.Delete();
                }
            }
            catch (Exception ee)
            {
                // Errors are only shown, not rethrown, so CheckStructAndImp can still commit the
                // file.
                XtraMessageBox.Show(ee.Message);
            }
        }


        /// <summary>
        /// With history enabled the feature stays in place and its end time is closed at the
        /// version time. Otherwise it is deleted. Errors are shown and rethrown, so the file's
        /// import stops and its edits are rolled back.
        /// </summary>
        private void DeleteFeatToHistoryDB(IFeature feat)
        {

            if (feat != null)
            {
                try
                {
                    if (NeedOldData2History)
                    {
                        // Closing the end time drops the feature from every query that filters on
                        // the open end time 99999999999999.
                        feat.set_Value(feat.Fields.FindField(ComClass.p_endtime), m_NowStr);
                        feat.Store();
                    }
                    else feat.Delete();

                }
                catch (System.Exception ee)
                {
                    XtraMessageBox.Show(ee.Message, "ssss");
                    throw;
                }
            }
        }

        private void DeleteFeatToHistoryDB(IFeature feat,bool Isdel,IFeatureClass pFeatClassHis)
        {

            if (feat != null)
            {
                // Copies the feature into the given history class by field index, assuming both
                // classes share field order, and skips the end-time field by alias.
                IFeatureCursor featCursor = pFeatClassHis.Insert(true);
                IFeatureBuffer featBuff = pFeatClassHis.CreateFeatureBuffer();
                for (int jj = 0; jj < feat.Fields.FieldCount; jj++)
                {
                    if (featBuff.Fields.get_Field(jj).Editable && featBuff.Fields.get_Field(jj).AliasName != "SHAPE" 
                        && featBuff.Fields.get_Field(jj).AliasName.ToUpper() != ComClass.p_endtime)
                    {
                        featBuff.set_Value(jj,feat.get_Value(jj));
                    }
                }
                // The history row ends at the version time and takes the original shape before the
                // original row is deleted.
                featBuff.set_Value(feat.Fields.FindField(ComClass.p_endtime), m_NowStr);
                featBuff.Shape = feat.Shape;
                featCursor.InsertFeature(featBuff);
                feat.Delete();
            }
        }
        #endregion
    }
}
