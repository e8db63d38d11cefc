/*
 * Imports pipeline survey files into the target geodatabase workspace as a DataInspectI
 * implementation. A caller sets the file paths, database ID, import kind, time stamp and flags,
 * attaches the five events, calls SetHisCon before SetMapCtl, and then calls DoInspect. DoInspect
 * loads per-database settings, then runs CheckStructAndImp once per file. That method opens an
 * edit session, checks the update area for the update kinds, compares each file feature with its
 * stored counterpart and writes new, changed or deleted features, with optional history copies
 * stamped with m_NowStr. Results and per-pipe statistics collect in m_InspectResultList and
 * m_UpdateInfoList, and the finishing steps turn them into a de-duplicated table, an optional log
 * file and a version_time row.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using System.Data;
using System.Configuration;
using System.Linq;
using DevExpress.XtraEditors;
using ESRI.ArcGIS.ADF;
using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Controls;
using ComStructEnumLib;
using ZenroZo.FrameWork;
using ZenroZo.Utility;
using Elredex.GIS.Desktop.Utility;

namespace PelvaLix
{
    public partial class NewDataInspectGX : DataInspectI, DataInspectSetI
    {
        //规范地下管线普查普查文件夹数据的入库代码
        #region "成员变量"
        //管理数据库的对象
        private MDBAccessC m_MdbAccess;
        /// <summary>
        /// LoadConfigInfo fills this with DATACLASS_POSTFIX from the SUBDATABASELIST row of
        /// m_DatabaseID. If that query returns no value, the ToString call throws and the whole
        /// configuration load reports failure.
        /// </summary>
        private string m_SdeLayerLastName = "";//管理库数据的后缀名
        /// <summary>
        /// Set through SetImpDatabaseID, so it must be set before DoInspect. It selects the rows of
        /// layerlist, SUBDATABASELIST and Check_ValueSet, is passed to the field-name lookups in
        /// getFieldName, and is written into the version_time row.
        /// </summary>
        private string m_DatabaseID = "";
        /// <summary>
        /// Holds the MVALUE of the Check_ValueSet key UpdateAreaName when that value is non-empty;
        /// otherwise it stays empty.
        /// </summary>
        private string m_UpdateAreaName = "";
        //判断该文件夹的数据是否入库
        private bool m_IsExsit = false;
        private AxMapControl m_axMapCtl;
        /// <summary>
        /// Target of every edit session that CheckStructAndImp opens. SetMapCtl chooses it, and the
        /// backup pass in DoInspect replaces it with the second workspace. DoInspect restores
        /// Global.SdeFeatureWorkspace afterwards but leaves this field pointing at the second
        /// workspace.
        /// </summary>
        private ESRI.ArcGIS.Geodatabase.IFeatureWorkspace m_WorkSpace;
        //record Check Time
        private DateTime m_stime;
        //数据存放在DRIP的数据库的名字集合
        private string[] m_MdbPathsBySet;
        //层表
        private DataTable m_LayerListDT;
        /// <summary>
        /// 储存文件夹入库的所有数据结果
        /// </summary>
        private List<InspectResultItem> m_InspectResultList = new List<InspectResultItem>();
        //标志时间
        private string m_NowStr;
        //导入的点的类型和历史点号的集合
        private Dictionary<string, List<string>> m_HistoryExp_No = new Dictionary<string,List<string>>();
        /// <summary>
        /// Layer filter from SetImpsdelayer; an empty string means every layer. Otherwise the test
        /// is String.Contains on the whole string, so a layer matches whenever its name occurs
        /// anywhere in it, including inside a longer listed name.
        /// </summary>
        private string m_Impsdelayer = "";
        //加载配置表是否成功
        private bool m_Bool = false;
        /// <summary>
        /// Project id from SetProjcetId, written as p_id in the version_time row.
        /// </summary>
        private string m_pid;
        //编辑工作空间
        private IWorkspaceEdit pWSE;
        /// <summary>
        /// LoadConfigInfo creates this anew on each call, as an Access workspace factory for the
        /// input files.
        /// </summary>
        private IWorkspaceFactory m_MdbWkspFact;
        /// <summary>
        /// IsUpdateExtentExist searches this class with no filter. For ConsumerUpdate and YSUpdate
        /// imports it must therefore hold the current file's update-area class; while it is null
        /// that search throws and CheckStructAndImp records the file as failed.
        /// </summary>
        private ESRI.ArcGIS.Geodatabase.IFeatureClass m_UpdateAreaClass = null;
        //接边缓冲区的值
        private double m_JointBufferValue = 0.06;
        //接边字段名
        private string m_JointField = "PointCode";
        //接边字段的值
        private string m_JointFieldValue = "0000";
        //管点编号
        private string m_Exp_No = "Exp_No";
        //起点点号
        private string m_S_Point = "S_Point";
        //终点点号
        private string m_E_Point = "E_Point";
        //起点埋深
        private string m_S_Deep = "S_Deep";
        //终点埋深
        private string m_E_Deep = "E_Deep";
        //起点高程
        private string m_S_H = "S_H";
        //终点高程
        private string m_E_H = "E_H";
        /// <summary>
        /// Read only by SetMapCtl, so SetHisCon must be called before SetMapCtl to take effect.
        /// </summary>
        private bool HisCon = false;
        private bool NeedDataInspect = false;
        /// <summary>
        /// When true, DoInspect writes LogResult's text file after CompleteDataImp.
        /// </summary>
        private bool NeedErrorLog = false;
        private bool NeedJointData = false;
        /// <summary>
        /// When true, a replaced feature is first copied to a history class (HandleHistory) or
        /// end-dated in place (DeleteFeatToHistoryDB). When false, HandleGeometry, HandleProperty,
        /// HandleDeleteFeature and the FGUID-based TKMAP_Difference overwrite or delete features
        /// without a copy, while the area-based TKMAP_Difference leaves them as they are.
        /// </summary>
        private bool NeedOldData2History = false;
        /// <summary>
        /// Import kind from SetImpKind. ConsumerUpdate and YSUpdate add the update-area check, the
        /// spatial filters and the per-pipe statistics. YSUpdate also deletes features whose 更新状态
        /// is 删除, and FirstTimeImp is the only kind for which DoJointCheck calls DoJoin.
        /// </summary>
        private ImpKind mImpkind;
        /// <summary>
        /// Decides, in CheckStructAndImp's finally block, whether the file's edit session is saved.
        /// </summary>
        private bool m_IsRightData = false;
        /// <summary>
        /// Per-pipe statistics that frmInsetInfo shows after each file. CheckStructAndImp replaces
        /// the list with an empty one at the start of each ConsumerUpdate or YSUpdate file, then
        /// adds one entry per point class and one per line class of each group.
        /// </summary>
        private List<UpdateInfo> m_UpdateInfoList = new List<UpdateInfo>();
        /// <summary>
        /// Last feature read from the update-area class by IsUpdateExtentExist or DoHistory; it is
        /// handed to frmInsetInfo with the statistics.
        /// </summary>
        private IFeature m_UpdateFeature;
        /// <summary>
        /// Path of the file being processed. DoInspect sets it before each CheckStructAndImp call,
        /// and every result item records it as CadFileName.
        /// </summary>
        private string mdbfilePath;
        #endregion
        //设置要维护的数据所在的数据库
        public void SetMapCtl(AxMapControl axMapCtl)
        {
            m_axMapCtl = axMapCtl;
            //界面上设置的要其他数据库的数据
            if (!HisCon) {
                m_WorkSpace = Global.SdeFeatureWorkspace;
            } else {
                m_WorkSpace = GetSDE2FeatureWorkspace();
            }

        }
        //开始进行数据检查操作
        public void DoInspect()
        {
            //获取程序开始的时间
            m_stime = System.DateTime.Now;
            //加载配置表的信息
            if (LoadConfigInfo()) {
                //数据入库
                for (int i = 0; i < m_MdbPathsBySet.Length; i++) {
                    //填入总进度信息
                    ChangeWholeProgressValue(m_MdbPathsBySet.Length, i + 1);

                    // CheckStructAndImp and every result item read this field, so it has to be set
                    // before the call.
                    mdbfilePath = m_MdbPathsBySet[i];
                    if (CheckStructAndImp(i + 1)) {
                        //判断是否存在结果
                        if (m_UpdateInfoList.Count > 0) {
                            // The statistics dialog is modal, so the next file starts only after
                            // the user closes it.
                            frmInsetInfo frmInsetInfo = new frmInsetInfo(m_UpdateInfoList, m_UpdateFeature);
                            frmInsetInfo.Owner = Global.SysMainFrm;
                            frmInsetInfo.ShowDialog();
                        }
                    }
                }
                // The SdeCount app setting must exist and be an integer. A missing key throws from
                // ToString and a non-numeric value throws from Convert.ToInt32; neither is caught
                // in DoInspect, so the finishing steps below do not run.
                int SdeCount = Convert.ToInt32(ConfigurationManager.AppSettings["SdeCount"].ToString());
                // With two databases, every file is imported again into the second workspace with
                // the same m_NowStr stamp. Results of both passes collect in the same
                // m_InspectResultList.
                if (SdeCount == 2) {
                    ChangeTitleMsg("开始对备份数据库开始更新");
                    ChangeStateMsg("开始对备份数据库开始更新");
                    //备份库入库
                    this.m_WorkSpace = GetSDE2FeatureWorkspace(); 
                    IFeatureWorkspace m_SdeFeatureWorkspaceOld = Global.SdeFeatureWorkspace;
                    Global.SdeFeatureWorkspace = this.m_WorkSpace;
                    for (int i = 0; i < m_MdbPathsBySet.Length; i++) {
                        //填入总进度信息
                        ChangeWholeProgressValue(m_MdbPathsBySet.Length, i + 1);

                        mdbfilePath = m_MdbPathsBySet[i];
                        if (CheckStructAndImp(i + 1)) {
                            //判断是否存在结果
                            if (m_UpdateInfoList.Count > 0) {
                                frmInsetInfo frmInsetInfo = new frmInsetInfo(m_UpdateInfoList, m_UpdateFeature);
                                frmInsetInfo.Owner = Global.SysMainFrm;
                                frmInsetInfo.ShowDialog();
                            }
                        }

                    }
                    // Restores the primary workspace for the rest of the application; m_WorkSpace
                    // keeps the second one.
                    Global.SdeFeatureWorkspace = m_SdeFeatureWorkspaceOld;

                }
                //完成时生成完成日志
                CompleteDataImp(true);
                if (NeedErrorLog) {
                    ChangeTitleMsg("生成入库日志......");
                    LogResult(m_NowStr);
                }
                // Sets the step progress to its end value of six.
                ChangeProgressValue(6, 6);
                // The version row is written only when a file's edits were committed, with the history
                // flag 否. Every value passes through SqlValue so that embedded quotes are doubled.
                if (m_Bool) {
                    //version_time赋值
                    AlsaRel.Manger.AddLogInfo("进行管线数据入库");
                    string sql = "insert into version_time (time,p_id,databaseid,history,username,USERCOMPUTER,ip) values('"
                    + SqlValue(m_NowStr) + "','" + SqlValue(m_pid) + "','" + SqlValue(m_DatabaseID) + "','" + "否','" + SqlValue(Global.CurUser.UserName) + "','','')";
                    DbUtil.GetInstance.ExecuteSql(sql);
                }
            }
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlValue(string value)
        {
            // Doubles every single quote so the value can sit inside a quoted SQL literal; for
            // example, a'b becomes a''b. A null value becomes an empty string.
            return value == null ? "" : value.Replace("'", "''");
        }

        public void OutputResult(string SavePath)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void ReleaseCadObject(bool isCloseApp)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        ///  数据入库完成的一些操作
        /// </summary>
        /// <param name="computetime"></param>
        private void CompleteDataImp(bool computetime)
        {
            if (computetime) {
                // Only the hour, minute and second components are shown, so 3725 seconds reads
                // 1时2分5秒 and a run longer than a day loses its days.
                TimeSpan ts = System.DateTime.Now - m_stime;
                ChangeStateMsg("监理并入库完成，共耗时：" + ts.Hours + "时" + ts.Minutes + "分" + ts.Seconds + "秒");
            }
            //将m_InspectResultList转换为datatable
            DataTable dt = new DataTable();
            DataColumn myDataColumn = new DataColumn("Cadfilename", System.Type.GetType("System.String"));
            DataColumn myDataColumn2 = new DataColumn("SdeLayer", System.Type.GetType("System.String"));
            DataColumn myDataColumn3 = new DataColumn("LayerType", System.Type.GetType("System.String"));
            DataColumn myDataColumn4 = new DataColumn("Errortype", System.Type.GetType("System.String"));
            DataColumn myDataColumn5 = new DataColumn("Casslayer", System.Type.GetType("System.String"));
            DataColumn myDataColumn6 = new DataColumn("EntHandle", System.Type.GetType("System.String"));
            DataColumn myDataColumn7 = new DataColumn("Describe", System.Type.GetType("System.String"));
            DataColumn myDataColumn8 = new DataColumn("LinkCad", System.Type.GetType("System.String"));
            DataColumn myDataColumn9 = new DataColumn("Geometry", System.Type.GetType("System.Object"));
            dt.Columns.Add(myDataColumn);
            dt.Columns.Add(myDataColumn2);
            dt.Columns.Add(myDataColumn3);
            dt.Columns.Add(myDataColumn4);
            dt.Columns.Add(myDataColumn5);
            dt.Columns.Add(myDataColumn6);
            dt.Columns.Add(myDataColumn7);
            dt.Columns.Add(myDataColumn8);
            dt.Columns.Add(myDataColumn9);

            for (int i = 0; i < m_InspectResultList.Count; i++) {
                string cadfilename = m_InspectResultList[i].CadFileName;
                string neededInfo = m_InspectResultList[i].mResultKind.ToString();
                string cadlayer = m_InspectResultList[i].CadLayerName;
                string enthandle = m_InspectResultList[i].KeyID;
                string describe = m_InspectResultList[i].describe;
                string LayerBackChiName = m_InspectResultList[i].SdeLayerName;
                if (LayerBackChiName == null)
                    LayerBackChiName = "";
                if (cadlayer == null) cadlayer = "";

                // An item counts as repeated when an earlier row has the same file name, result
                // kind and KeyID; layer, layer name and description are read but not compared. For
                // example, the same 管点编号重复 for KeyID J12 of one file, reported in both database
                // passes, gives one row.
                bool isRepeat = false;
                for (int k = 0; k < dt.Rows.Count; k++) {
                    string dtcadfilename = dt.Rows[k]["Cadfilename"].ToString();
                    string dtneededInfo = dt.Rows[k]["Errortype"].ToString();
                    string dtcadlayer = dt.Rows[k]["Casslayer"].ToString();
                    string dtenthandle = dt.Rows[k]["EntHandle"].ToString();
                    string dtdescribe = dt.Rows[k]["Describe"].ToString();
                    string SdeLayer = dt.Rows[k]["SdeLayer"].ToString();
                    if (SdeLayer == null)
                        SdeLayer = "";
                    if (dtcadlayer == null) dtcadlayer = "";
                    if (cadfilename == dtcadfilename && neededInfo == dtneededInfo
                        && enthandle == dtenthandle)
                    {
                        // Invalid makes LogResult skip the item, so the log and the table each
                        // list a repeat once.
                        m_InspectResultList[i].Invalid = true;
                        isRepeat = true;
                        break;
                    }
                }
                if (isRepeat)
                    continue;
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
            // Hands the de-duplicated table to the subscriber, which must be attached.
            CompleteDataInspect(dt);
        }

        public void flashZooto(object pGeometry, string SdeLayerName, string CadFileName, string EntHandle)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void DeleteJZEntitys()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void ImpCadFile2DB()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        //界面显示加载事件
        public event ChangeStateMsgEventHandler ChangeStateMsg;
        public event ChangeProgressEventHandler ChangeProgressValue;
        public event ChangeStateMsgEventHandler ChangeTitleMsg;
        public event ChangeProgressEventHandler ChangeWholeProgressValue;
        public event CompleteDataInspectEventHandler CompleteDataInspect;

        //获取数据集合
        public void SetCadPaths(string[] files)
        {
            // Each element is a file path; DoInspect processes them in array order, once per
            // database pass.
            this.m_MdbPathsBySet = files;
        }
        //是否进行文件检查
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

        //设置时间
        public void SetVersionTimeStr(string VersionTimeStr)
        {
            // This stamp becomes p_starttime of new and changed features, p_endtime of retired
            // ones, the log file name and the version_time time. It must therefore be set before
            // DoInspect and be usable as a file name.
            this.m_NowStr = VersionTimeStr;
        }

        //获取p_id
        public void SetProjcetId(string pid)
        {
            this.m_pid = pid;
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
            this.m_Impsdelayer = Impsdelayer;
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

        #region "入库操作"

        /// <summary>
        /// 加载配置信息
        /// </summary>
        /// <returns></returns>
        private bool LoadConfigInfo()
        {
            try {
                m_MdbWkspFact = new AccessWorkspaceFactoryClass();
                //获取配置信息
                ChangeStateMsg("读取配置信息");
                //获取layerlist信息
                m_LayerListDT = DbUtil.GetInstance.GetDBTable("select * from layerlist where DATABASEID ='" + SqlValue(this.m_DatabaseID) + "'");
                // Configuration loading reports three steps of three; for example, (3, 1) after
                // layerlist.
                ChangeProgressValue(3, 1);
                //获取库名称信息
                this.m_SdeLayerLastName = DbUtil.GetInstance.ExecuteScalar("SELECT DATACLASS_POSTFIX FROM SUBDATABASELIST where DatabaseID ='" + SqlValue(this.m_DatabaseID) + "'").ToString();
                ChangeProgressValue(3, 2);
                //获取检查表中接边id的值
                DataTable pDataTable = DbUtil.GetInstance.GetDBTable(" select * from Check_ValueSet where databaseid='" + SqlValue(this.m_DatabaseID) + "'");
                if (pDataTable != null && pDataTable.Rows.Count > 0) {
                    object pKeyName = null;
                    foreach (DataRow dr in pDataTable.Rows) {
                        pKeyName = new object();
                        if (dr["KEYNAME"].ToString() == "JoinField") {
                            pKeyName = dr["MVALUE"];
                            if (pKeyName != null && pKeyName.ToString() != "") {
                                m_JointField = Convert.ToString(pKeyName);
                            }
                        } else if (dr["KEYNAME"].ToString() == "JoinFieldValue") {
                            pKeyName = dr["MVALUE"];
                            if (pKeyName != null && pKeyName.ToString() != "") {
                                m_JointFieldValue = Convert.ToString(pKeyName);
                            }
                        } else if (dr["KEYNAME"].ToString() == "JointBufferValue") {
                            pKeyName = dr["MVALUE"];
                            if (pKeyName != null && pKeyName.ToString() != "") {
                                m_JointBufferValue = Convert.ToDouble(pKeyName);
                            }
                        } else if (dr["KEYNAME"].ToString() == "UpdateAreaName") {
                            pKeyName = dr["MVALUE"];
                            if (pKeyName != null && pKeyName.ToString() != "") {
                                m_UpdateAreaName = Convert.ToString(pKeyName);
                            }
                        } else {
                        }
                    }
                }
                ChangeProgressValue(3, 3);
                return true;
            } catch {
                return false;
            }

        }

        /// <summary>
        /// 检查并提交一个数据库的数据
        /// </summary>
        /// <param name="number">当前处理数据编号</param>
        /// <returns></returns>
        private bool CheckStructAndImp(int number)
        {
            // The flag is set only once the file has passed the update-area check, so that the
            // finally block saves the edit session of an accepted file only.
            m_IsRightData = false;
            try {
                try {
                    ISpatialFilter spatialFilter = new SpatialFilterClass();
                    ISpatialFilter pUpdateFilter = new SpatialFilterClass();
                    string strFieldName = "";
                    string LayerBackName = "";
                    // A null group list ends the file before any edit session is opened, so the
                    // finally block has nothing to save.
                    List<GXGroupCass> gxGroupList = GetGxGroupList(mdbfilePath);
                    if (gxGroupList == null)
                        return false;
                    pWSE = m_WorkSpace as IWorkspaceEdit;
                    // Editing starts with undo enabled, and one edit operation wraps all changes
                    // of the file so that they are saved or dropped together.
                    pWSE.StartEditing(true);
                    pWSE.StartEditOperation();
                    // For the two update kinds the file must pass the update-area check, which
                    // also sets m_sdeTKMAP_Shp to the area the filters below use.
                    if (mImpkind == ImpKind.ConsumerUpdate || mImpkind == ImpKind.YSUpdate) {
                        if (!IsUpdateExtentExist()) {
                            pWSE.StopEditing(false);
                            return false;
                        }
                    }
                    m_IsRightData = true;
                    //按更新范围设置过滤条件
                    if (mImpkind == ImpKind.ConsumerUpdate) {
                        m_UpdateInfoList = new List<UpdateInfo>();
                        spatialFilter.SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;
                        spatialFilter.Geometry = m_sdeTKMAP_Shp;

                        pUpdateFilter.SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;
                        pUpdateFilter.Geometry = m_sdeTKMAP_Shp;
                    } else if (mImpkind == ImpKind.YSUpdate) {
                        m_UpdateInfoList = new List<UpdateInfo>();
                        spatialFilter.SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;
                        spatialFilter.Geometry = m_sdeTKMAP_Shp;
                        // YSUpdate narrows only the incoming features, to those marked 修改, 新增 or
                        // 删除; existing features are still read by area alone.
                        spatialFilter.WhereClause = "更新状态='修改' or 更新状态='新增' or 更新状态='删除' ";

                        pUpdateFilter.SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;
                        pUpdateFilter.Geometry = m_sdeTKMAP_Shp;
                    }
                    //更改状态栏
                    ChangeTitleMsg("总共" + this.m_MdbPathsBySet.Length.ToString() + "幅图,现在正在处理第" + number + "幅...,数据入库");
                    // Each group pairs a file's point and line classes with the existing and
                    // history classes they are merged into. Groups are handled one after another
                    // inside the same edit operation.
                    foreach (GXGroupCass GxGroupClass in gxGroupList) {
                        UpdateInfo pPointPipeTypeInfo = new UpdateInfo();
                        UpdateInfo pLinePipeTypeInfo = new UpdateInfo();
                        GXDataClass pGXDataClass = GetGxDataClassbyGroup(GxGroupClass, spatialFilter, pUpdateFilter);
                        string NeedDataRight = string.Empty;
                        if (GxGroupClass.PointFeatureClass != null) {
                            LayerBackName = ((IDataset)GxGroupClass.PointFeatureClass).BrowseName.ToUpper().Trim();
                            strFieldName = Chi2EngConversion.GetInstance.GetChiLayerName(LayerBackName);
                            // The first layerlist row with this LayerFullName must exist; without
                            // one, the index throws and the catch branch fails the file.
                            DataRow[] drs2 = m_LayerListDT.Select("LayerFullName='" + LayerBackName + "'");
                            NeedDataRight = drs2[0]["isMeet"].ToString().ToUpper();
                            // Statistics entries are created only for the update kinds. The line
                            // entry takes its pipe kind from the point layer's name and is added
                            // only when the group has a line class.
                            if (mImpkind == ImpKind.YSUpdate || mImpkind == ImpKind.ConsumerUpdate) {
                                pPointPipeTypeInfo = new UpdateInfo();
                                pPointPipeTypeInfo.UpdateLength = new Dictionary<string, double>();
                                pPointPipeTypeInfo.UpdateNum = new Dictionary<string, int>();
                                pPointPipeTypeInfo.PipeKind = Chi2EngConversion.GetInstance.GetPipeKindCustomInfo(LayerBackName, "PipeKind");
                                pPointPipeTypeInfo.PipeType = "P";
                                m_UpdateInfoList.Add(pPointPipeTypeInfo);
                                if (GxGroupClass.LineFeatureClass != null) {
                                    pLinePipeTypeInfo = new UpdateInfo();
                                    pLinePipeTypeInfo.UpdateLength = new Dictionary<string, double>();
                                    pLinePipeTypeInfo.UpdateNum = new Dictionary<string, int>();
                                    pLinePipeTypeInfo.PipeKind = Chi2EngConversion.GetInstance.GetPipeKindCustomInfo(LayerBackName, "PipeKind");
                                    pLinePipeTypeInfo.PipeType = "L";
                                    m_UpdateInfoList.Add(pLinePipeTypeInfo);
                                }
                            }
                        }

                        // Points come first because HandleRelationGeometry, reached from
                        // HandlePointData, removes the lines it updates from
                        // pGXDataClass.LineDataList, so HandleLineData does not process them
                        // again.
                        if (pGXDataClass.PointDataList.Count > 0) {

                            if (!HandlePointData(GxGroupClass, pGXDataClass.PointDataList, pGXDataClass.UpdatePointDataList, pGXDataClass.LineDataList, pGXDataClass.UpdateLineDataList, pPointPipeTypeInfo, pLinePipeTypeInfo)) {
                                pWSE.StopEditing(false);
                                m_IsRightData = false;
                                return false;
                            }
                        }
                        if (pGXDataClass.LineDataList.Count > 0) {
                            if (!HandleLineData(GxGroupClass, pGXDataClass.LineDataList, pGXDataClass.UpdateLineDataList, pLinePipeTypeInfo)) {
                                pWSE.StopEditing(false);
                                m_IsRightData = false;
                                return false;
                            }
                        }
                    }
                    // Both handlers return false on the first feature with an empty shape or a
                    // zero-length line. That return drops the file's edits, leaves the rest of the
                    // file unprocessed and skips this line.
                    m_IsRightData = true;
                } catch (Exception err) {
                    // Any exception from the steps above ends here, including those rethrown by
                    // the history and hollowing helpers. The session is dropped, and one 不可定位 item
                    // carries the exception message.
                    pWSE.StopEditing(false);
                    m_IsRightData = false;
                    InspectResultItem item = new InspectResultItem();
                    item.mResultKind = InspectResultKind.不可定位;
                    item.CadFileName = this.mdbfilePath;
                    item.describe = this.mdbfilePath + "数据提交失败，" + err.Message + "本次入库失败！";
                    m_InspectResultList.Add(item);
                    return false;
                }
            } finally {
                // Edits are saved only while m_IsRightData is true. A file refused before it passed the
                // update-extent check, a false return of HandlePointData or HandleLineData, and the
                // catch branch leave it false, so nothing of such a file is saved.
                if (m_IsRightData) {
                    // The edit operation is closed before the session is saved with true.
                    pWSE.StopEditOperation();
                    pWSE.StopEditing(true);
                    m_Bool = true;
                }
            }
            // True is also returned for a file with no groups, since its empty session still
            // counts as committed.
            return true;
        }

        /// <summary>
        /// 判断是否存在更新范围
        /// </summary>
        /// <returns></returns>
        private bool IsUpdateExtentExist()
        {
            IFeature pUpdateFeature = null;
            IFeatureClass pTKMap, pSdeTkMapClass;
            IDataset pUpdateDatas;
            int updateAreaCount = 0;
            IFeatureCursor pFeatureCursor;
            IGeometry pGeometry = null;
            string szLayername;
            string pUpdateFieldName = "";
            string pUpdateKeyID = "";

            //获取更新范围 
            pFeatureCursor = m_UpdateAreaClass.Search(null, false);
            pUpdateFeature = pFeatureCursor.NextFeature();
            pUpdateDatas = m_UpdateAreaClass as IDataset;
            while (pUpdateFeature != null) {
                szLayername = pUpdateDatas.BrowseName.ToUpper().Replace(ComClass.SdeSeverPre, "");
                //字段名称
                pUpdateFieldName = Chi2EngConversion.GetInstance.GetS2UserDataFieldName("工程编号", szLayername);
                //字段值
                pUpdateKeyID = pUpdateFeature.get_Value(pUpdateFeature.Fields.FindField(pUpdateFieldName)).ToString();
                pGeometry = pUpdateFeature.Shape;
                m_UpdateFeature = pUpdateFeature;
                updateAreaCount++;
                pUpdateFeature = pFeatureCursor.NextFeature();
            }
            if (pFeatureCursor != null)
                ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pFeatureCursor);

            if (updateAreaCount > 1) {
                InspectResultItem InspectResultItem = new InspectResultItem();
                InspectResultItem.mResultKind = InspectResultKind.更新范围;
                InspectResultItem.CadFileName = this.mdbfilePath;
                InspectResultItem.describe = this.mdbfilePath + "存在多个更新范围，本次入库失败！";
                m_InspectResultList.Add(InspectResultItem);
                return false;
            } else if (updateAreaCount == 0) {
                InspectResultItem InspectResultItem = new InspectResultItem();
                InspectResultItem.mResultKind = InspectResultKind.更新范围;
                InspectResultItem.CadFileName = this.mdbfilePath;
                InspectResultItem.describe = this.mdbfilePath + "提交的数据不存在更新范围，本次入库失败！";
                m_InspectResultList.Add(InspectResultItem);
                return false;
            } else {
                //获取SDE中的更新范围
                pSdeTkMapClass = Global.SdeFeatureWorkspace.OpenFeatureClass(pUpdateDatas.BrowseName.ToUpper().Replace(ComClass.SdeSeverPre, ""));
                IFeature pSdeTkMapFeature;
                IQueryFilter pSdeTkMapQueryFilter = new QueryFilterClass();
                // The stored area is found by its 工程编号 among features whose end time still holds
                // the value HandleNewFeature gives new features. Only the first match is used.
                pSdeTkMapQueryFilter.WhereClause = pUpdateFieldName + "='" + SqlValue(pUpdateKeyID.Trim()) + "' and " + ComClass.p_endtime + "='99999999999999'";
                pFeatureCursor = pSdeTkMapClass.Search(pSdeTkMapQueryFilter, false);
                pSdeTkMapFeature = pFeatureCursor.NextFeature();

                if (pSdeTkMapFeature != null) {
                    m_sdeTKMAP_Shp = pSdeTkMapFeature.Shape;
                } else {
                    InspectResultItem InspectResultItem = new InspectResultItem();
                    InspectResultItem.mResultKind = InspectResultKind.更新范围;
                    InspectResultItem.CadFileName = this.mdbfilePath;
                    InspectResultItem.describe = this.mdbfilePath + "SDE库里不存在该更新范围，请与管理员联系，本次入库失败！";
                    m_InspectResultList.Add(InspectResultItem);
                    return false;
                }
                //判断要提交的数据是否 在更新范围内
                bool flag = ISTKEqual(pGeometry, m_sdeTKMAP_Shp);
                if (!flag) {
                    InspectResultItem InspectResultItem = new InspectResultItem();
                    InspectResultItem.mResultKind = InspectResultKind.更新范围;
                    InspectResultItem.CadFileName = this.mdbfilePath;
                    InspectResultItem.describe = this.mdbfilePath + "该更新范围与SDE库里的更新范围不一致，请与管理员联系，本次入库失败！";
                    m_InspectResultList.Add(InspectResultItem);
                    return false;
                } else {
                    // On success the file's own area replaces the stored one, so the spatial
                    // filters in CheckStructAndImp select by the submitted outline.
                    m_sdeTKMAP_Shp = pGeometry;
                    return true;
                }
            }
        }

        private bool ISTKEqual(IGeometry pSourGeoemtry, IGeometry pTarGeometry)
        {
            if (Elredex.GIS.Desktop.Utility.GeometryHelper.AreEqual(pSourGeoemtry, pTarGeometry) || Elredex.GIS.Desktop.Utility.GeometryHelper.IsContained(pTarGeometry, pSourGeoemtry))
                return true;
            else
                return false;
        }

        /// <summary>
        /// 检查更新范围是否符合，符合历史挖空处理
        /// </summary>
        /// <param name="LayerList"></param>
        /// <returns></returns>
        private bool DoHistory(ArrayList LayerList)
        {
            IFeature pUpdateFeature = null;
            IFeatureClass pTKMap, pSdeTkMapClass;
            IDataset pUpdateDatas;
            int updateAreaCount = 0;
            IFeatureCursor pFeatureCursor;
            IGeometry pGeometry = null;
            string szLayername;
            string pUpdateFieldName = "";
            string pUpdateKeyID = "";

            //获取更新范围 
            pTKMap = LayerList[0] as IFeatureClass;
            pFeatureCursor = pTKMap.Search(null, false);
            pUpdateFeature = pFeatureCursor.NextFeature();
            pUpdateDatas = pTKMap as IDataset;
            while (pUpdateFeature != null) {
                szLayername = pUpdateDatas.BrowseName.ToUpper().Replace(ComClass.SdeSeverPre, "");
                //字段名称
                pUpdateFieldName = Chi2EngConversion.GetInstance.GetS2UserDataFieldName("工程编号", szLayername);
                //字段值
                pUpdateKeyID = pUpdateFeature.get_Value(pUpdateFeature.Fields.FindField(pUpdateFieldName)).ToString();
                pGeometry = pUpdateFeature.Shape;
                m_UpdateFeature = pUpdateFeature;
                updateAreaCount++;
                pUpdateFeature = pFeatureCursor.NextFeature();
            }
            if (pFeatureCursor != null)
                ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pFeatureCursor);

            if (updateAreaCount > 1) {
                InspectResultItem InspectResultItem = new InspectResultItem();
                InspectResultItem.mResultKind = InspectResultKind.更新范围;
                InspectResultItem.CadFileName = this.mdbfilePath;
                InspectResultItem.describe = this.mdbfilePath + "存在多个更新范围，本次入库失败！";
                m_InspectResultList.Add(InspectResultItem);
                return false;
            } else if (updateAreaCount == 0) {
                InspectResultItem InspectResultItem = new InspectResultItem();
                InspectResultItem.mResultKind = InspectResultKind.更新范围;
                InspectResultItem.CadFileName = this.mdbfilePath;
                InspectResultItem.describe = this.mdbfilePath + "提交的数据不存在更新范围，本次入库失败！";
                m_InspectResultList.Add(InspectResultItem);
                return false;
            } else {
                //获取SDE中的更新范围
                pSdeTkMapClass = Global.SdeFeatureWorkspace.OpenFeatureClass(pUpdateDatas.BrowseName.ToUpper().Replace(ComClass.SdeSeverPre, ""));
                IFeature pSdeTkMapFeature;
                IQueryFilter pSdeTkMapQueryFilter = new QueryFilterClass();
                pSdeTkMapQueryFilter.WhereClause = pUpdateFieldName + "='" + SqlValue(pUpdateKeyID.Trim()) + "' and " + ComClass.p_endtime + "='99999999999999'";
                pFeatureCursor = pSdeTkMapClass.Search(pSdeTkMapQueryFilter, false);
                pSdeTkMapFeature = pFeatureCursor.NextFeature();
                if (pSdeTkMapFeature != null) {
                    m_sdeTKMAP_Shp = pSdeTkMapFeature.Shape;
                } else {
                    InspectResultItem InspectResultItem = new InspectResultItem();
                    InspectResultItem.mResultKind = InspectResultKind.更新范围;
                    InspectResultItem.CadFileName = this.mdbfilePath;
                    InspectResultItem.describe = this.mdbfilePath + "SDE库里不存在该更新范围，请与管理员联系，本次入库失败！";
                    m_InspectResultList.Add(InspectResultItem);
                    return false;
                }
                //判断要提交的数据是否 在更新范围内
                bool flag = TKMAPBD(pGeometry, m_sdeTKMAP_Shp);
                if (!flag) {
                    InspectResultItem InspectResultItem = new InspectResultItem();
                    InspectResultItem.mResultKind = InspectResultKind.更新范围;
                    InspectResultItem.CadFileName = this.mdbfilePath;
                    InspectResultItem.describe = this.mdbfilePath + "该更新范围与SDE库里的更新范围不一致，请与管理员联系，本次入库失败！";
                    m_InspectResultList.Add(InspectResultItem);
                    return false;
                } else {
                    // Index 0 is the update-area class, so hollowing starts at 1. As in the import
                    // (GetGxGroupList), only the layers named in m_Impsdelayer (all when it is empty)
                    // with a layerlist row are hollowed.
                    for (int i = 1; i < LayerList.Count; i++) {

                        //更改状态栏
                        ChangeTitleMsg("总共" + LayerList.Count + "层,现在正在处理第" + i + "层...,数据挖空处理");
                        //从历史库查找对应的图层
                        pTKMap = LayerList[i] as IFeatureClass;
                        pUpdateDatas = pTKMap as IDataset;
                        szLayername = pUpdateDatas.BrowseName.ToUpper().Replace(ComClass.SdeSeverPre, "");
                        DataRow[] ms2 = m_LayerListDT.Select("LayerFullName='" + szLayername + "'");
                        if ((m_Impsdelayer == "" || m_Impsdelayer.Contains(szLayername)) && ms2.Length > 0) {
                            //图层的类型
                            pUpdateKeyID = ms2[0]["Type"].ToString();
                            // For ConsumerUpdate, old features are retired by area; for other
                            // kinds, by the FGUID references in the file's own class.
                            pSdeTkMapClass = Global.SdeFeatureWorkspace.OpenFeatureClass(szLayername);
                            // 如果是更新则要点类型的数据挖点处理
                            if (mImpkind == ImpKind.ConsumerUpdate)
                                TKMAP_Difference(pGeometry, pSdeTkMapClass, szLayername, pUpdateKeyID);
                            else
                                TKMAP_Difference(pSdeTkMapClass, pTKMap);
                        }
                    }
                    return true;
                }
            }
        }

        /// <summary>
        /// 对ＳＤＥ的点和线数据按更新范围进行挖空处理
        /// </summary>
        /// <param name="TKMAP_Shp">更新范围</param>
        /// <param name="pFeatureClass"></param>
        private void TKMAP_Difference(IGeometry TKMAP_Shp, IFeatureClass pFeatureClass, string SdeLayerName, string type)
        {
            try {
                // Point numbers retired here are kept per layer, so that IsExsit does not report
                // them as duplicates of incoming points.
                List<string> expList = new List<string>();
                //查找要素类中和更新范围相关的要素
                ISpatialFilter pSpatialFilter = new SpatialFilterClass();
                IFeature feature = null;
                if (mImpkind == ImpKind.ConsumerUpdate) {
                    pSpatialFilter.Geometry = TKMAP_Shp;
                    // With the area as filter geometry, the ArcObjects Contains relation selects
                    // only current features lying wholly inside the area.
                    pSpatialFilter.SpatialRel = esriSpatialRelEnum.esriSpatialRelContains;
                    pSpatialFilter.WhereClause = ComClass.p_endtime + "='99999999999999'";
                    try {
                        // A snapshot selection set holds the ids up front, so end-dating features
                        // while walking them does not disturb the enumeration.
                        ISelectionSet SelectionSet = pFeatureClass.Select(pSpatialFilter,
                            esriSelectionType.esriSelectionTypeSnapshot, esriSelectionOption.esriSelectionOptionNormal, null);
                        IEnumIDs enumIDs = SelectionSet.IDs;
                        int id = enumIDs.Next();
                        while (id != -1) {
                            feature = pFeatureClass.GetFeature(id);
                            if (type == "P") {
                                string fieldname = Chi2EngConversion.GetInstance.GetS2UserDataFieldName("物探点号", SdeLayerName);
                                int inum = feature.Fields.FindField(fieldname);
                                if (inum != -1) {
                                    expList.Add(feature.get_Value(inum).ToString());
                                }
                            }
                            // Features go to DeleteFeatToHistoryDB only when NeedOldData2History
                            // is set, which end-dates them in place; with the flag off, the
                            // contained features stay as they are.
                            if (NeedOldData2History) {
                                DeleteFeatToHistoryDB(feature);
                            }

                            id = enumIDs.Next();
                        }
                    } catch (Exception) {
                        throw;
                    }
                }

                if (type == "P" && expList.Count > 0) {
                    // A later file of the run replaces the layer's numbers.
                    m_HistoryExp_No[SdeLayerName] = expList;
                }

                // Lines that merely cross the area border are retired as well, since the Contains
                // search above does not select them.
                if (type == "L") {
                    if (mImpkind == ImpKind.ConsumerUpdate) {
                        ChangeStateMsg("处理接边边界的数据...");
                        pSpatialFilter.Geometry = TKMAP_Shp;
                        pSpatialFilter.SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;
                        pSpatialFilter.WhereClause = ComClass.p_endtime + "='99999999999999'";
                        ISelectionSet LineelectionSet = pFeatureClass.Select(pSpatialFilter,
                            esriSelectionType.esriSelectionTypeSnapshot, esriSelectionOption.esriSelectionOptionNormal, null);
                        IEnumIDs enumLineIDs = LineelectionSet.IDs;
                        int pLineid = enumLineIDs.Next();
                        while (pLineid != -1) {
                            IFeature pLinefeature = pFeatureClass.GetFeature(pLineid);
                            if (NeedOldData2History) {
                                DeleteFeatToHistoryDB(pLinefeature);
                            }
                            pLineid = enumLineIDs.Next();

                        }
                    }
                }
            } catch (Exception ex) {
                XtraMessageBox.Show(ex.Message);
                // Rethrown so that the file is rolled back instead of imported beside the old data.
                throw;
            }
        }
        private void TKMAP_Difference(IFeatureClass pFeatureClass, IFeatureClass mdbFeatureClass)
        {
            try {
                IFeature pOldFeat;
                int OldOID;
                IQueryFilter pQueryFilter = new QueryFilterClass();
                // Step one: each file feature marked 修改 with a non-empty FGUID names, by object
                // id, the stored feature it replaces, and that feature is retired.
                pQueryFilter.WhereClause = "更新状态='修改'";
                IFeatureCursor Cursor = mdbFeatureClass.Search(pQueryFilter, false);
                IFeature pUpdateFeat = Cursor.NextFeature();
                while (pUpdateFeat != null) {
                    // FGUID must hold a whole number when it is not blank. Otherwise
                    // Convert.ToInt32 throws, as does GetFeature for an id that no longer exists,
                    // and both are rethrown.
                    if (pUpdateFeat.get_Value(pUpdateFeat.Fields.FindField("FGUID")).ToString().Trim() != "") {
                        OldOID = Convert.ToInt32(pUpdateFeat.get_Value(pUpdateFeat.Fields.FindField("FGUID")));
                        pOldFeat = pFeatureClass.GetFeature(OldOID);
                        DeleteFeatToHistoryDB(pOldFeat);
                    }
                    pUpdateFeat = Cursor.NextFeature();
                }
                if (Cursor != null)
                    ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(Cursor);

                // Step two gathers every FGUID in the file, whatever its status, to mark the
                // stored features the file still refers to.
                List<int> FguidList = new List<int>();
                Cursor = mdbFeatureClass.Search(null, false);
                pUpdateFeat = Cursor.NextFeature();
                while (pUpdateFeat != null) {
                    if (pUpdateFeat.get_Value(pUpdateFeat.Fields.FindField("FGUID")).ToString().Trim() != "") {
                        FguidList.Add(Convert.ToInt32(pUpdateFeat.get_Value(pUpdateFeat.Fields.FindField("FGUID"))));
                    }
                    pUpdateFeat = Cursor.NextFeature();
                }
                if (Cursor != null)
                    ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(Cursor);

                // Step three retires each current stored feature in the area that the file does
                // not refer to. For example, with stored ids 5, 6 and 7 in the area and a file
                // referring to 5 (修改) and 6: feature 5 goes in step one, 7 goes here, and 6 stays.
                List<int> oidList = new List<int>();
                ISpatialFilter spatialFilter1 = new SpatialFilterClass();
                spatialFilter1.Geometry = m_sdeTKMAP_Shp;
                spatialFilter1.WhereClause = ComClass.p_endtime + "='99999999999999'";
                spatialFilter1.SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;
                ISelectionSet resultTKMAP_Set = pFeatureClass.Select(spatialFilter1, esriSelectionType.esriSelectionTypeSnapshot, esriSelectionOption.esriSelectionOptionNormal, null);
                IEnumIDs enumTKMAPIDs = resultTKMAP_Set.IDs;
                int Tkmapid = enumTKMAPIDs.Next();
                while (Tkmapid != -1) {
                    oidList.Add(Tkmapid);
                    Tkmapid = enumTKMAPIDs.Next();
                }
                foreach (int i in FguidList) {
                    OldOID = i;
                    if (oidList.Contains(OldOID))
                        oidList.Remove(OldOID);
                }
                foreach (int i in oidList) {
                    OldOID = i;
                    pOldFeat = pFeatureClass.GetFeature(OldOID);
                    DeleteFeatToHistoryDB(pOldFeat);
                }
            } catch (Exception) {

                // This rethrows, as the other overload does, so the caller sees the failure.
                throw;
            }
        }

        /// <summary>
        /// 比较两个更新范围的面积和角点是否一致
        /// </summary>
        /// <param name="mPolygon"></param>
        /// <param name="sPolygon"></param>
        /// <returns></returns>
        private bool TKMAPBD(IGeometry mPolygon, IGeometry sPolygon)
        {
            try {
                bool isFound = false;
                IPointCollection mPointCollection = mPolygon as IPointCollection;
                IPointCollection sPointCollection = sPolygon as IPointCollection;
                IPoint mPoint = new PointClass();
                IPoint sPoint = new PointClass();
                IArea mArea = mPolygon as IArea;
                IArea sArea = sPolygon as IArea;
                if (Math.Abs(mArea.Area - sArea.Area) >= 1 && mPointCollection.PointCount != sPointCollection.PointCount) {
                    return false;
                }
                // Every vertex of mPolygon needs some vertex of sPolygon within 0.1 in both X and
                // Y; for example, (100.05, 200.00) matches (100.00, 200.08). The test runs in one
                // direction only, so extra vertices in sPolygon are not checked.
                for (int i = 0; i < mPointCollection.PointCount; i++) {
                    mPoint = mPointCollection.get_Point(i);
                    for (int j = 0; j < sPointCollection.PointCount; j++) {
                        sPoint = sPointCollection.get_Point(j);
                        if (Math.Abs(mPoint.X - sPoint.X) <= 0.1 && Math.Abs(mPoint.Y - sPoint.Y) <= 0.1) {
                            isFound = true;
                        }
                    }
                    if (!isFound) {
                        return false;
                    }
                    isFound = false;
                }
                return true;
            } catch {
                return false;
            }
        }

        /// <summary>
        /// 判断要素是否与更新范围相交
        /// </summary>
        /// <param name="featureshape"></param>
        /// <returns></returns>
        private bool IsOut(IGeometry featureshape)
        {
            // Returns true when the feature touches or overlaps the update area and false when
            // they are disjoint. Assigning the feature's spatial reference changes the shared
            // m_sdeTKMAP_Shp object itself.
            IPolygon pPolygon = m_sdeTKMAP_Shp as IPolygon;
            pPolygon.SpatialReference = featureshape.SpatialReference;
            IRelationalOperator pRelationalOperator = (IRelationalOperator)pPolygon;
            if (pRelationalOperator.Disjoint(featureshape)) {
                return false;
            } else
                return true;
        }

        /// <summary>
        /// 点图层重复数据检查
        /// </summary>
        /// <param name="LayerList"></param>
        private void CFDCheck(ArrayList LayerList)
        {
            IFeatureClass pFeatureClass;
            string szLayername = "";
            string layerType = "";
            IDataset pDataset;
            // For each listed class that layerlist marks ismeet TRUE with Type P, IsExsit checks
            // its point numbers against the stored layer named ComClass.SdeDefault plus the layer
            // name.
            for (int i = 0; i < LayerList.Count; i++) {
                ChangeTitleMsg("总共" + LayerList.Count + "层图,现在正在处理第" + i + "层的数据做重复数据检查");
                pFeatureClass = LayerList[i] as IFeatureClass;
                pDataset = pFeatureClass as IDataset;
                szLayername = pDataset.BrowseName.ToUpper().Replace(ComClass.SdeSeverPre, "");
                DataRow[] drs = m_LayerListDT.Select("LayerFullName='" + szLayername + "' and ismeet='TRUE'");
                if ((m_Impsdelayer == "" || !m_Impsdelayer.Contains(szLayername)) && drs.Length > 0) {
                    layerType = drs[0]["Type"].ToString();
                    if (layerType == "P")
                        IsExsit(ComClass.SdeDefault + szLayername, szLayername);
                }
            }
        }

        /// <summary>
        /// 检查管点编号在提交的数据库中及与sde库中是否重复
        /// </summary>
        /// <param name="sdeLayer"></param>
        /// <param name="mdbLayer"></param>
        private bool IsExsit(string sdeLayer, string mdbLayer)
        {
            // The field for 物探点号 is resolved from the layer name and kept in m_Exp_No, which
            // DoJoin also reads.
            m_Exp_No = Chi2EngConversion.GetInstance.GetS2UserDataFieldName("物探点号", mdbLayer);
            string strsql = "select " + m_Exp_No + " from " + sdeLayer + " where " + ComClass.p_endtime + "='99999999999999'";
            ArrayList arrList = DbUtil.GetInstance.GetFieldValue(m_Exp_No, strsql);
            List<string> historyList = new List<string>();
            if (m_HistoryExp_No.ContainsKey(mdbLayer)) {
                historyList = m_HistoryExp_No[mdbLayer];
            }
            // A layer with no point numbers retired in this run is accepted without any check.
            if (historyList.Count == 0) {
                return true;
            }
            // Numbers retired in this run are taken out of the stored list; ArrayList.Remove drops
            // only the first occurrence.
            foreach (string historyExpNo in historyList) {
                if (arrList.Contains(historyExpNo)) {
                    arrList.Remove(historyExpNo);
                }
            }
            string LayerChiName = Chi2EngConversion.GetInstance.GetLayerCustomInfo(mdbLayer, "LAYERENGNAME");
            ArrayList newArrList = new ArrayList();
            // m_MdbAccess must already be open on the file that holds mdbLayer. Every repeat after
            // the first occurrence of a number is reported, so J4, J4, J4 gives two items.
            DataTable dt = m_MdbAccess.Get_Data("select " + m_Exp_No + " from " + mdbLayer);
            foreach (DataRow dr in dt.Rows) {
                if (!newArrList.Contains(dr[0].ToString())) {
                    newArrList.Add(dr[0].ToString());
                } else {
                    InspectResultItem pInspectResultItem = new InspectResultItem();
                    pInspectResultItem.mResultKind = InspectResultKind.管点编号重复;
                    pInspectResultItem.CadFileName = this.mdbfilePath;
                    pInspectResultItem.SdeLayerName = LayerChiName;
                    pInspectResultItem.describe = "提交的数据库中存在重复的管点编号！";
                    pInspectResultItem.KeyID = dr[0].ToString();
                    pInspectResultItem.LayerType = "点";
                    m_InspectResultList.Add(pInspectResultItem);
                    m_IsExsit = true;
                }
            }
            // Each distinct incoming number still present among the stored ones is reported. For
            // example, with stored J1, J2, J3, retired J2, and incoming J2 and J4, the stored list
            // becomes J1, J3, so neither incoming number is reported.
            for (int i = 0; i < newArrList.Count; i++) {
                if (arrList.Contains(newArrList[i])) {
                    InspectResultItem pInspectResultItem = new InspectResultItem();
                    pInspectResultItem.mResultKind = InspectResultKind.管点编号重复;
                    pInspectResultItem.CadFileName = this.mdbfilePath;
                    pInspectResultItem.SdeLayerName = LayerChiName;
                    pInspectResultItem.describe = newArrList[i].ToString() + "与SDE库的管点编号重复！";
                    pInspectResultItem.KeyID = newArrList[i].ToString();
                    pInspectResultItem.LayerType = "点";
                    m_InspectResultList.Add(pInspectResultItem);
                    m_IsExsit = true;
                }
            }
            // Findings go only into m_InspectResultList and m_IsExsit; the return value is true in
            // every case.
            return true;
        }

        /// <summary>
        /// 获取起点、终点点号类型和字段名
        /// </summary>
        /// <param name="type"></param>
        /// <param name="isMeet"></param>
        /// <param name="drs"></param>
        private void getFieldName(string type, string isMeet, DataRow[] drs)
        {
            // Names come from the LAYERENGNAME of the first row and from m_DatabaseID. A line
            // layer whose isMeet is not TRUE, or any other type, leaves the fields unchanged.
            if (type == "P") {
                m_Exp_No = Chi2EngConversion.GetInstance.GetS2UserDataFieldName("物探点号", drs[0]["LAYERENGNAME"].ToString(), m_DatabaseID);
            } else if (type == "L" && isMeet == "TRUE") {
                m_S_Point = Chi2EngConversion.GetInstance.GetS2UserDataFieldName("起点点号", drs[0]["LAYERENGNAME"].ToString(), m_DatabaseID);
                m_E_Point = Chi2EngConversion.GetInstance.GetS2UserDataFieldName("终点点号", drs[0]["LAYERENGNAME"].ToString(), m_DatabaseID);
                m_S_Deep = Chi2EngConversion.GetInstance.GetS2UserDataFieldName("起点埋深", drs[0]["LAYERENGNAME"].ToString(), m_DatabaseID);
                m_E_Deep = Chi2EngConversion.GetInstance.GetS2UserDataFieldName("终点埋深", drs[0]["LAYERENGNAME"].ToString(), m_DatabaseID);
                m_S_H = Chi2EngConversion.GetInstance.GetS2UserDataFieldName("起点高程", drs[0]["LAYERENGNAME"].ToString(), m_DatabaseID);
                m_E_H = Chi2EngConversion.GetInstance.GetS2UserDataFieldName("终点高程", drs[0]["LAYERENGNAME"].ToString(), m_DatabaseID);
            }
        }

        /// <summary>
        /// 入库错误信息
        /// </summary>
        /// <param name="timeStr"></param>
        public void LogResult(string timeStr)
        {

            // No file is created when nothing was recorded.
            if (m_InspectResultList.Count == 0) {
                return;
            }
            // The ImpDataLog folder under the application directory must exist, or the
            // StreamWriter throws. A log with the same stamp is overwritten.
            StreamWriter sw = new StreamWriter(Application.StartupPath + "\\ImpDataLog\\" + timeStr + ".txt");
            for (int i = 0; i < m_InspectResultList.Count; i++) {
                InspectResultItem info = m_InspectResultList[i];
                // Items that CompleteDataImp marked as repeats are skipped. Each line holds file,
                // layer name, key and description, separated by commas.
                if (info.Invalid != true)
                    sw.WriteLine(info.CadFileName + ", " + info.SdeLayerName + ", " + info.KeyID + ", " + info.describe);
            }
            sw.Close();
            sw.Dispose();
        }

        #endregion

        #region "点面匹配（线接边、点重复）"
        /// <summary>
        /// 点面匹配
        /// 点图层：管点编号与sde库图层的管点编号进行匹配 
        /// 线图层：线的起点和终点点号与点图层的管点编号进行匹配，如果不存在，线的起点和终点点号与sde库图层的起点和终点点号进行匹配。
        /// 线的端点在另外一条线
        /// </summary>
        /// <param name="pFeatureClass"></param>
        /// <param name="type"></param>
        private void DoJointCheck(IFeatureClass pFeatureClass, string type)
        {
            // Only FirstTimeImp with a point class does anything. The paired line class is found
            // by replacing ComClass.PointLayerLag with ComClass.LineLayerLag in the point class
            // name and opening it from Global.SdeFeatureWorkspace.
            if (mImpkind == ImpKind.FirstTimeImp) {
                if (type == "P") {
                    IDataset pDataset = pFeatureClass as IDataset;
                    IFeatureClass pFeatureClassl = Global.SdeFeatureWorkspace.OpenFeatureClass(pDataset.BrowseName.Replace(ComClass.PointLayerLag, ComClass.LineLayerLag));
                    DoJoin(pFeatureClass, pFeatureClassl);
                }
            } else if (mImpkind == ImpKind.TFUpdate) {
            }
        }

        private void DoJointCheck(List<PointDataClass> pPointDataList, List<LineDataClass> pLineDataList)
        {
            foreach (PointDataClass pPointData in pPointDataList) {
                IPoint pPoint = pPointData.Feature.ShapeCopy as IPoint;
                List<LineDataClass> pTempLineList = pLineDataList.Where(f => f.QDDH == pPointData.GDBH).ToList<LineDataClass>();
                foreach (LineDataClass pLineData in pTempLineList) {
                    if (Elredex.GIS.Desktop.Utility.GeometryHelper.GetDistanceByTwoPoint(pPoint, (pLineData.Feature as IPolyline).FromPoint) <= this.m_JointBufferValue) {

                    }
                }
            }
        }

        /// <summary>
        /// 点图层：管点编号与sde库图层的管点编号进行匹配 
        /// 线图层：线的起点和终点点号与点图层的管点编号进行匹配，如果不存在，线的起点和终点点号与sde库图层的起点和终点点号进行匹配。
        /// </summary>
        /// <param name="pFeatureClassP"></param>
        /// <param name="pFeatureClassL"></param>
        private void DoJoin(IFeatureClass pFeatureClassP, IFeatureClass pFeatureClassL)
        {
            try {
                // Points and original lines queued for deletion, keyed by point number or by start
                // number followed by end number. They are deleted only after all joint points are
                // processed.
                Dictionary<string, IFeature> dicDelFeature = new Dictionary<string, IFeature>();
                IFeature pFeature;
                IFeature sourceFeature1 = null;
                IFeature sourceFeature2 = null;
                IFeature sourceFeature;
                IGeometry pGeometry;
                ITopologicalOperator pTopoOper;
                IEnumIDs enumSdePolyLineIDs2;

                IPolyline newPolyline = new PolylineClass();
                int id1 = 0;
                bool isReverse = false;
                IPoint FromPoint = new PointClass();
                IPoint ToPoint = new PointClass();
                IPoint InputPoint = new PointClass();
                string S_Point1 = "";
                string E_Point1 = "";
                string S_Point2 = "";
                string E_Point2 = "";
                string newEndPoint = "";
                string newDeep = "";
                string newHeight = "";
                string pointNo = "";
                string otherPointNo = "";
                string expNo;

                IQueryFilter queryFilter = new QueryFilterClass();
                ISpatialFilter spatialFilter1 = new SpatialFilterClass();
                // Joint points are the current points whose m_JointField equals m_JointFieldValue.
                // The snapshot keeps this list fixed while the filter object is reused below.
                spatialFilter1.WhereClause = ComClass.p_endtime + "='99999999999999'  and " + this.m_JointField + "='" + SqlValue(this.m_JointFieldValue) + "'";
                ISelectionSet resultpoint_Set = pFeatureClassP.Select(spatialFilter1, esriSelectionType.esriSelectionTypeSnapshot, esriSelectionOption.esriSelectionOptionNormal, null);
                IEnumIDs enumSdePolyLineIDs = resultpoint_Set.IDs;
                int pointId = enumSdePolyLineIDs.Next();
                while (pointId != -1) {
                    sourceFeature = pFeatureClassP.GetFeature(pointId);
                    pointNo = sourceFeature.get_Value(sourceFeature.Fields.FindField(this.m_Exp_No)).ToString();
                    // A point already queued as the partner of an earlier joint point is skipped.
                    if (!dicDelFeature.ContainsKey(pointNo)) {
                        pTopoOper = sourceFeature.Shape as ITopologicalOperator;
                        // The buffer, 0.06 by default, finds a partner point up to that distance
                        // from the joint point.
                        pGeometry = pTopoOper.Buffer(this.m_JointBufferValue);
                        //设置空间过滤器对象的空间关系属性为Intersect
                        spatialFilter1.Geometry = pGeometry;
                        spatialFilter1.WhereClause = ComClass.p_endtime + "='99999999999999'";
                        spatialFilter1.SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;
                        resultpoint_Set = pFeatureClassP.Select(spatialFilter1, esriSelectionType.esriSelectionTypeSnapshot, esriSelectionOption.esriSelectionOptionNormal, null);
                        // A joint needs exactly two current points inside the buffer, the point
                        // itself and one partner; any other count leaves the point untouched.
                        if (resultpoint_Set.Count != 2) {
                            pointId = enumSdePolyLineIDs.Next();
                            continue;
                        }
                        enumSdePolyLineIDs2 = resultpoint_Set.IDs;
                        id1 = enumSdePolyLineIDs2.Next();
                        while (id1 != -1) {
                            pFeature = pFeatureClassP.GetFeature(id1);
                            expNo = pFeature.get_Value(pFeature.Fields.FindField(this.m_Exp_No)).ToString();
                            if (pFeature.OID != sourceFeature.OID) {
                                otherPointNo = expNo;
                            }
                            // Dictionary.Add throws on a number that is already queued. The catch
                            // below then shows the message, and none of the queued deletions is
                            // made.
                            dicDelFeature.Add(expNo, pFeature);
                            id1 = enumSdePolyLineIDs2.Next();
                        }
                        // Finds the current lines whose start or end number is either point. The
                        // first one found becomes sourceFeature1, and the last of the others
                        // becomes sourceFeature2.
                        queryFilter.WhereClause = ComClass.p_endtime + "='99999999999999' and ("
                        + this.m_S_Point + "='" + SqlValue(pointNo) + "' or " + this.m_E_Point + "='" + SqlValue(pointNo) +
              "' or " + this.m_S_Point + "='" + SqlValue(otherPointNo) + "' or " + this.m_E_Point + "='" + SqlValue(otherPointNo) + "')";
                        resultpoint_Set = pFeatureClassL.Select(queryFilter, esriSelectionType.esriSelectionTypeSnapshot, esriSelectionOption.esriSelectionOptionNormal, null);
                        enumSdePolyLineIDs2 = resultpoint_Set.IDs;
                        id1 = enumSdePolyLineIDs2.Next();
                        while (id1 != -1) {
                            if (sourceFeature1 == null)
                                sourceFeature1 = pFeatureClassL.GetFeature(id1);
                            else {
                                sourceFeature2 = pFeatureClassL.GetFeature(id1);
                            }
                            id1 = enumSdePolyLineIDs2.Next();
                        }
                        // 如果两项为空表示线接边原来已经是接好的
                        if (sourceFeature1 == null || sourceFeature2 == null) {
                            sourceFeature1 = null;
                            sourceFeature2 = null;
                            continue;
                        }
                        S_Point1 = sourceFeature1.get_Value(sourceFeature1.Fields.FindField(this.m_S_Point)).ToString();
                        E_Point1 = sourceFeature1.get_Value(sourceFeature1.Fields.FindField(this.m_E_Point)).ToString();
                        dicDelFeature.Add(S_Point1 + E_Point1, sourceFeature1);
                        // If line one starts at the joint, its end point is kept as the new end.
                        // Otherwise its start is kept, and isReverse records that the joint is at
                        // its end.
                        if (S_Point1 == pointNo || S_Point1 == otherPointNo) {
                            ToPoint = (sourceFeature1.Shape as IPolyline).ToPoint;
                        } else {
                            FromPoint = (sourceFeature1.Shape as IPolyline).FromPoint;
                            isReverse = true;
                        }

                        S_Point2 = sourceFeature2.get_Value(sourceFeature2.Fields.FindField(this.m_S_Point)).ToString();
                        E_Point2 = sourceFeature2.get_Value(sourceFeature2.Fields.FindField(this.m_E_Point)).ToString();
                        dicDelFeature.Add(S_Point2 + E_Point2, sourceFeature2);

                        // Line two supplies the far end. When it starts at the joint, the far end
                        // is its end, with its end depth, end height and ToPoint; otherwise it is
                        // its start, with the start values.
                        if (S_Point2 == pointNo || S_Point2 == otherPointNo) {
                            newDeep = sourceFeature2.get_Value(sourceFeature2.Fields.FindField(this.m_E_Deep)).ToString();
                            newHeight = sourceFeature2.get_Value(sourceFeature2.Fields.FindField(this.m_E_H)).ToString();
                            InputPoint = (sourceFeature2.Shape as IPolyline).ToPoint;
                            newEndPoint = E_Point2;
                        } else {
                            newDeep = sourceFeature2.get_Value(sourceFeature2.Fields.FindField(this.m_S_Deep)).ToString();
                            newHeight = sourceFeature2.get_Value(sourceFeature2.Fields.FindField(this.m_S_H)).ToString();
                            InputPoint = (sourceFeature2.Shape as IPolyline).FromPoint;
                            newEndPoint = S_Point2;
                        }
                        // The far end of line two replaces the joint end of line one. For example,
                        // with line one A to P1, line two P2 to B, and P1 and P2 the joint pair,
                        // line one ends at the joint, so isReverse is set and the result runs A to
                        // B with B's depth and height as end values.
                        if (isReverse) {
                            ToPoint = InputPoint;
                            E_Point1 = newEndPoint;
                        } else {
                            FromPoint = InputPoint;
                            S_Point1 = newEndPoint;
                        }
                        // When both lines lead to the same far point the merge would close on
                        // itself, so the pair's points and lines are taken back off the deletion
                        // queue and left unchanged.
                        if (S_Point1 == E_Point1) {
                            dicDelFeature.Remove(S_Point1 + pointNo);
                            dicDelFeature.Remove(S_Point1 + otherPointNo);
                            dicDelFeature.Remove(pointNo);
                            dicDelFeature.Remove(otherPointNo);
                            dicDelFeature.Remove(pointNo + S_Point1);
                            dicDelFeature.Remove(otherPointNo + S_Point1);
                            pointId = enumSdePolyLineIDs.Next();
                            continue;
                        }
                        pFeature = pFeatureClassL.CreateFeature();
                        // The new line takes every editable attribute of line one except SHAPE, by
                        // field index, since both features come from the same class. The numbers,
                        // depth and height of the replaced end are then overwritten.
                        for (int j = 0; j < sourceFeature1.Fields.FieldCount; j++) {
                            if (pFeature.Fields.get_Field(j).Editable && pFeature.Fields.get_Field(j).AliasName != "SHAPE") //可编辑的字段进行赋值,除去shape参与赋值

                                pFeature.set_Value(j, sourceFeature1.get_Value(j));
                        }
                        pFeature.set_Value(pFeature.Fields.FindField(this.m_S_Point), S_Point1);
                        pFeature.set_Value(pFeature.Fields.FindField(this.m_E_Point), E_Point1);
                        if (isReverse) {
                            pFeature.set_Value(pFeature.Fields.FindField(this.m_E_Deep), newDeep);
                            pFeature.set_Value(pFeature.Fields.FindField(this.m_E_H), newHeight);
                        } else {
                            pFeature.set_Value(pFeature.Fields.FindField(this.m_S_Deep), newDeep);
                            pFeature.set_Value(pFeature.Fields.FindField(this.m_S_H), newHeight);
                        }
                        // The merged shape holds only the two outer end points, so any bends in
                        // the original lines are not carried over.
                        newPolyline.FromPoint = FromPoint;
                        newPolyline.ToPoint = ToPoint;
                        pFeature.Shape = newPolyline;
                        pFeature.Store();
                    }
                    sourceFeature1 = null;
                    sourceFeature2 = null;
                    isReverse = false;
                    pointId = enumSdePolyLineIDs.Next();
                }
                // Deletes the two joint points and the two original lines of every merged joint.
                foreach (KeyValuePair<string, IFeature> item in dicDelFeature) {
                    item.Value.Delete();
                }
            } catch (Exception err) {
                // The error is shown and not rethrown, so the caller continues with whatever was
                // stored before it.
                XtraMessageBox.Show(err.Message);
            }
        }

        private void DeleteFeatToHistoryDB(IFeature feat)
        {
            // With NeedOldData2History set, the feature stays in its class but gets m_NowStr as
            // end time, so the current-feature filters used here no longer select it. Otherwise it
            // is deleted. A null feature is ignored.
            if (feat != null) {
                try {
                    if (NeedOldData2History) {
                        feat.set_Value(feat.Fields.FindField(ComClass.p_endtime), m_NowStr);
                        feat.Store();
                    } else
                        feat.Delete();
                } catch (Exception ex) {
                    // The message is shown and the exception rethrown, so the caller's edit
                    // session can be dropped.
                    XtraMessageBox.Show(ex.Message, "ssss");
                    throw;
                }
            }
        }
        private void DeleteFeatToHistoryDB(IFeature feat, bool Isdel, IFeatureClass pFeatClassHis)
        {
            if (feat != null) {
                // This overload moves the feature to a separate history class through an insert
                // cursor with buffering.
                IFeatureCursor featureCursor = pFeatClassHis.Insert(true);
                IFeatureBuffer featureBuffer = pFeatClassHis.CreateFeatureBuffer();
                for (int j = 0; j < feat.Fields.FieldCount; j++) {
                    // Fields are copied by index, so the history class must have the same field
                    // order as the source. SHAPE and the end-time field are left out here and set
                    // below.
                    if (featureBuffer.Fields.get_Field(j).Editable && featureBuffer.Fields.get_Field(j).AliasName != "SHAPE" && featureBuffer.Fields.get_Field(j).AliasName.ToUpper() != ComClass.p_endtime)//可编辑的字段进行赋值,除去shape参与赋值

                        featureBuffer.set_Value(j, feat.get_Value(j));
                }
                // The end-time index is looked up in the source's fields and used on the buffer,
                // which also relies on identical field order.
                featureBuffer.set_Value(feat.Fields.FindField(ComClass.p_endtime), m_NowStr);
                featureBuffer.Shape = feat.Shape;
                featureCursor.InsertFeature(featureBuffer);
                // The original is deleted after its copy is inserted.
                feat.Delete();
            }
        }
        #endregion 

        #region
        /// <summary>
        /// Reads the group into memory: the file's lines and points through pQueryFilter, and the
        /// existing lines and points through pUpdateQueryFilter. Start number, end number, point
        /// number and 唯一标识 are taken as strings.
        /// </summary>
        private GXDataClass GetGxDataClassbyGroup(GXGroupCass pGxGroupClass, IQueryFilter pQueryFilter, IQueryFilter pUpdateQueryFilter)
        {
            IFeatureCursor pFeatureCursor = null;
            IFeature pFeature = null;
            LineDataClass pLineData = null;
            PointDataClass pPointData = null;
            GXDataClass pGXDataClass = new GXDataClass();
            if (pGxGroupClass.LineFeatureClass != null) {
                // Non-recycling cursors return a separate feature object each time. The lists need
                // this, because they keep the features after the cursor moves on.
                pFeatureCursor = pGxGroupClass.LineFeatureClass.Search(pQueryFilter, false);
                pFeature = pFeatureCursor.NextFeature();
                while (pFeature != null) {
                    pLineData = new LineDataClass();
                    pLineData.QDDH = pFeature.GetFieldValue("起点点号");
                    pLineData.ZDDH = pFeature.GetFieldValue("终点点号");
                    pLineData.FGUID = pFeature.GetFieldValue("唯一标识");
                    pLineData.Feature = pFeature;
                    pGXDataClass.LineDataList.Add(pLineData);
                    pFeature = pFeatureCursor.NextFeature();
                }
            }
            if (pGxGroupClass.PointFeatureClass != null) {
                pFeatureCursor = pGxGroupClass.PointFeatureClass.Search(pQueryFilter, false);
                pFeature = pFeatureCursor.NextFeature();
                while (pFeature != null) {
                    pPointData = new PointDataClass();
                    pPointData.GDBH = pFeature.GetFieldValue("管点编号");
                    pPointData.FGUID = pFeature.GetFieldValue("唯一标识");
                    pPointData.Feature = pFeature;
                    pGXDataClass.PointDataList.Add(pPointData);
                    pFeature = pFeatureCursor.NextFeature();
                }
            }

            if (pGxGroupClass.UpdateLineFeatureClass != null) {
                pFeatureCursor = pGxGroupClass.UpdateLineFeatureClass.Search(pUpdateQueryFilter, false);
                pFeature = pFeatureCursor.NextFeature();
                while (pFeature != null) {
                    pLineData = new LineDataClass();
                    // Only the existing features record their ObjectID, and GetPointDataClass and
                    // GetLineDataClass match a file feature's 唯一标识 against it.
                    pLineData.ObjectID = pFeature.OID.ToString();
                    pLineData.QDDH = pFeature.GetFieldValue("起点点号");
                    pLineData.ZDDH = pFeature.GetFieldValue("终点点号");
                    pLineData.FGUID = pFeature.GetFieldValue("唯一标识");
                    pLineData.Feature = pFeature;
                    pGXDataClass.UpdateLineDataList.Add(pLineData);
                    pFeature = pFeatureCursor.NextFeature();
                }
            }

            if (pGxGroupClass.UpdatePointFeatureClass != null) {
                pFeatureCursor = pGxGroupClass.UpdatePointFeatureClass.Search(pUpdateQueryFilter, false);
                pFeature = pFeatureCursor.NextFeature();
                while (pFeature != null) {
                    pPointData = new PointDataClass();
                    pPointData.ObjectID = pFeature.OID.ToString();
                    pPointData.GDBH = pFeature.GetFieldValue("管点编号");
                    pPointData.FGUID = pFeature.GetFieldValue("唯一标识");
                    pPointData.Feature = pFeature;
                    pGXDataClass.UpdatePointDataList.Add(pPointData);
                    pFeature = pFeatureCursor.NextFeature();
                }
            }

            ComReleaser.ReleaseCOMObject(pFeatureCursor);
            pFeatureCursor = null;
            return pGXDataClass;

        }

        private bool IsPointDataRight(PointDataClass pPointDataClass, string LayerName)
        {
            // An empty or null shape is recorded as 形状为空, keyed by the point number.
            if (pPointDataClass.Feature.Shape == null || pPointDataClass.Feature.Shape.IsEmpty) {
                InspectResultItem pInspectResultItem = new InspectResultItem();
                pInspectResultItem.mResultKind = InspectResultKind.形状为空;
                pInspectResultItem.CadFileName = this.mdbfilePath;
                pInspectResultItem.SdeLayerName = LayerName;
                pInspectResultItem.describe = "该实体没有形状，请检查！";
                pInspectResultItem.KeyID = pPointDataClass.GDBH;
                pInspectResultItem.LayerType = "点";
                m_InspectResultList.Add(pInspectResultItem);
                return false;
            } else {
                return true;
            }
        }

        private bool IsLineDataRight(LineDataClass pLineDataClass, string LayerName)
        {

            // A line is rejected for an empty shape or a zero length, keyed as start/end number,
            // for example J1/J2.
            if (pLineDataClass.Feature.Shape == null || pLineDataClass.Feature.Shape.IsEmpty) {
                InspectResultItem pInspectResultItem = new InspectResultItem();
                pInspectResultItem.mResultKind = InspectResultKind.形状为空;
                pInspectResultItem.CadFileName = this.mdbfilePath;
                pInspectResultItem.SdeLayerName = LayerName;
                pInspectResultItem.describe = "该实体没有形状，请检查！";
                pInspectResultItem.KeyID = pLineDataClass.QDDH + "/" + pLineDataClass.ZDDH;
                pInspectResultItem.LayerType = "线";
                m_InspectResultList.Add(pInspectResultItem);
                return false;
            } else if ((pLineDataClass.Feature.Shape as IPolyline).Length == 0) {
                InspectResultItem pInspectResultItem = new InspectResultItem();
                pInspectResultItem.mResultKind = InspectResultKind.长度为0;
                pInspectResultItem.CadFileName = this.mdbfilePath;
                pInspectResultItem.SdeLayerName = LayerName;
                pInspectResultItem.describe = "该管线的长度为0！";
                pInspectResultItem.KeyID = pLineDataClass.QDDH + "/" + pLineDataClass.ZDDH;
                pInspectResultItem.LayerType = "线";
                m_InspectResultList.Add(pInspectResultItem);
                return false;
            } else {
                return true;
            }
        }

        private PointDataClass GetPointDataClass(PointDataClass pPointDataClass, List<PointDataClass> pPointDataList)
        {
            // Matches the file feature's 唯一标识 to an existing feature's ObjectID by string
            // equality, so 57 finds object 57. A blank or unknown value yields null, which the
            // callers treat as a new feature; the first match wins.
            List<PointDataClass> pTempPointDataList = pPointDataList.Where(f => f.ObjectID == pPointDataClass.FGUID).ToList<PointDataClass>();
            if (pTempPointDataList.Count > 0)
                return pTempPointDataList[0];
            else
                return null;
        }

        private LineDataClass GetLineDataClass(LineDataClass pLineDataClass, List<LineDataClass> pLineDataList)
        {
            List<LineDataClass> pTempLineDataList = pLineDataList.Where(f => f.ObjectID == pLineDataClass.FGUID).ToList<LineDataClass>();
            if (pTempLineDataList.Count > 0)
                return pTempLineDataList[0];
            else
                return null;
        }

        private CheckType Check(IFeature pSourFeature, IFeature pTarFeature)
        {
            // Equal means shape and attributes agree. Geometry means only the shape differs,
            // Property only the attributes, and All both.
            CheckType pCheckType = CheckType.Equal;
            if (!Elredex.GIS.Desktop.Utility.GeometryHelper.AreEqual(pSourFeature.ShapeCopy, pTarFeature.ShapeCopy)) {
                pCheckType = CheckType.Geometry;
            }
            if (!IsPropertyEqual(pSourFeature, pTarFeature)) {
                if (pCheckType == CheckType.Geometry) {
                    pCheckType = CheckType.All;
                } else {
                    pCheckType = CheckType.Property;
                }
            }
            return pCheckType;
        }

        private bool IsPropertyEqual(IFeature pSourFeature, IFeature pTarFeature)
        {
            IFields pFields = pSourFeature.Fields;
            for (int i = 0; i < pFields.FieldCount; i++) {
                IField field = pFields.get_Field(i);
                // Every source field except the object id, the geometry and fields whose name
                // contains shape. is compared. The target is read by field name, so field order
                // may differ between the two classes, and only the source value is trimmed.
                if (field.Type != esriFieldType.esriFieldTypeOID && field.Type != esriFieldType.esriFieldTypeGeometry
                    && !field.Name.ToLower().Contains("shape.")) {
                    if (pSourFeature.get_Value(i).ToString().Trim() != pTarFeature.GetFieldValue(field.Name)) {
                        return false;
                    }
                }
            }
            return true;
        }

        private bool HandlePointData(GXGroupCass pGxGroupClass, List<PointDataClass> pPointDataList, List<PointDataClass> pUpdatePointDataList, List<LineDataClass> pLineDataList,
            List<LineDataClass> pUpdateLineDataList, UpdateInfo pPointPipeTypeInfo, UpdateInfo pLinePipeTypeInfo)
        {
            // Result items of this group are labelled with the Chinese name of the point layer.
            string LayerBackName = ((IDataset)pGxGroupClass.PointFeatureClass).BrowseName.ToUpper().Trim();

            string strFieldName = Chi2EngConversion.GetInstance.GetChiLayerName(LayerBackName);
            foreach (PointDataClass pPointData in pPointDataList) {
                if (IsPointDataRight(pPointData, strFieldName)) {
                    PointDataClass pPointDataTemp = GetPointDataClass(pPointData, pUpdatePointDataList);
                    string state = pPointData.Feature.get_Value(pPointData.Feature.Fields.FindField("更新状态")).ToString();
                    // For YSUpdate, a file point marked 删除 removes the existing point it matches
                    // through 唯一标识, after a history copy if enabled.
                    if (mImpkind == ImpKind.YSUpdate && state == "删除") {
                        HandleDeleteFeature(pGxGroupClass.HisPointFeatureClass, pPointDataTemp.Feature);
                        continue;
                    }

                    // An unmatched point is added to the existing class; statistics are counted
                    // for it only for the two update kinds.
                    if (pPointDataTemp == null) {
                        HandleNewFeature(pGxGroupClass.UpdatePointFeatureClass, pPointData.Feature);
                        if (mImpkind == ImpKind.YSUpdate || mImpkind == ImpKind.ConsumerUpdate) {
                            StaticUpdateInfo(pPointData.Feature, pPointPipeTypeInfo);
                        }
                        continue;
                    }
                    CheckType pCheckType = Check(pPointData.Feature, pPointDataTemp.Feature);
                    switch (pCheckType) {
                        case CheckType.Geometry:
                            HandleGeometry(pGxGroupClass.HisPointFeatureClass, pPointData.Feature, pPointDataTemp.Feature);
                            StaticUpdateInfo(pPointData.Feature, pPointPipeTypeInfo);
                            // A moved point also moves the existing lines joined to it, and those
                            // lines are then taken out of pLineDataList.
                            if (pLineDataList.Count > 0)
                                HandleRelationGeometry(pGxGroupClass, pPointData, pLineDataList, pUpdateLineDataList, pLinePipeTypeInfo);
                            break;
                        case CheckType.Property:
                            HandleProperty(pGxGroupClass.HisPointFeatureClass, pPointData.Feature, pPointDataTemp.Feature);
                            StaticUpdateInfo(pPointData.Feature, pPointPipeTypeInfo);
                            break;
                        case CheckType.All:
                            HandlePropertyAndGeometry(pGxGroupClass.HisPointFeatureClass, pPointData.Feature, pPointDataTemp.Feature);
                            StaticUpdateInfo(pPointData.Feature, pPointPipeTypeInfo);
                            if (pLineDataList.Count > 0)
                                HandleRelationGeometry(pGxGroupClass, pPointData, pLineDataList, pUpdateLineDataList, pLinePipeTypeInfo);
                            break;
                        case CheckType.Equal:
                            break;
                        default:
                            break;
                    }
                } else {
                    // Returning false here aborts the file; CheckStructAndImp then drops its edits.
                    return false;
                }
            }

            return true;
        }

        private bool HandleLineData(GXGroupCass pGxGroupClass, List<LineDataClass> pLineDataList, List<LineDataClass> pUpdateLineDataList, UpdateInfo pLinePipeTypeInfo)
        {
            if (pGxGroupClass.LineFeatureClass != null) {
                // Line result items are also labelled with the point layer's name, so the group's
                // point class must be present.
                string LayerBackName = ((IDataset)pGxGroupClass.PointFeatureClass).BrowseName.ToUpper().Trim();

                string strFieldName = Chi2EngConversion.GetInstance.GetChiLayerName(LayerBackName);

                foreach (LineDataClass pLineData in pLineDataList) {
                    if (IsLineDataRight(pLineData, strFieldName)) {
                        LineDataClass pPointDataTemp = GetLineDataClass(pLineData, pUpdateLineDataList);
                        string state = pLineData.Feature.get_Value(pLineData.Feature.Fields.FindField("更新状态")).ToString();
                        // For YSUpdate, a line marked 删除 removes the existing line it matches,
                        // with a history copy when enabled.
                        if (mImpkind == ImpKind.YSUpdate && state == "删除") {
                            HandleDeleteFeature(pGxGroupClass.HisLineFeatureClass, pPointDataTemp.Feature);
                            continue;
                        }

                        if (pPointDataTemp == null) {
                            HandleNewFeature(pGxGroupClass.UpdateLineFeatureClass, pLineData.Feature);
                            if (mImpkind == ImpKind.YSUpdate || mImpkind == ImpKind.ConsumerUpdate) {
                                StaticUpdateInfo(pLineData.Feature, pLinePipeTypeInfo);
                            }
                            continue;
                        }
                        // Unlike a point, a changed line has no follow-up on related features.
                        CheckType pCheckType = Check(pLineData.Feature, pPointDataTemp.Feature);
                        switch (pCheckType) {
                            case CheckType.Geometry:
                                HandleGeometry(pGxGroupClass.HisLineFeatureClass, pLineData.Feature, pPointDataTemp.Feature);
                                StaticUpdateInfo(pLineData.Feature, pLinePipeTypeInfo);
                                break;
                            case CheckType.Property:
                                HandleProperty(pGxGroupClass.HisLineFeatureClass, pLineData.Feature, pPointDataTemp.Feature);
                                StaticUpdateInfo(pLineData.Feature, pLinePipeTypeInfo);
                                break;
                            case CheckType.All:
                                HandlePropertyAndGeometry(pGxGroupClass.HisLineFeatureClass, pLineData.Feature, pPointDataTemp.Feature);
                                StaticUpdateInfo(pLineData.Feature, pLinePipeTypeInfo);
                                break;
                            case CheckType.Equal:
                                break;
                            default:
                                break;
                        }
                    } else {
                        return false;
                    }
                }
            }
            return true;
        }

        private void HandleDeleteFeature(IFeatureClass pHisFeatureClass, IFeature pSourFeature)
        {
            // The history copy is made before the delete, while the feature still exists.
            if (NeedOldData2History) {
                HandleHistory(pHisFeatureClass, pSourFeature);
            }
            pSourFeature.Delete();
        }

        private void HandleHistory(IFeatureClass pHisFeatureClass, IFeature pSourFeature)
        {
            // Copies the feature's current shape and fields into a new history feature and labels
            // 数据类型 by import kind: 管线迁改 for YSUpdate, 测量时态 otherwise. It then closes the copy with
            // m_NowStr as end time.
            IFeature pHisFeature = pHisFeatureClass.CreateFeature();
            pHisFeature.Shape = pSourFeature.ShapeCopy;
            pSourFeature.CopyFields(pHisFeature);
            if (mImpkind == ImpKind.YSUpdate) {
                pHisFeature.SetFieldValue("数据类型", "管线迁改");
            } else {
                pHisFeature.SetFieldValue("数据类型", "测量时态");
            }
            pHisFeature.SetFieldValue(ComClass.p_endtime, m_NowStr);
            pHisFeature.Store();
        }

        private void HandleNewFeature(IFeatureClass pFeatureClass, IFeature pSourFeature)
        {
            IFeature pHisFeature = pFeatureClass.CreateFeature();
            pHisFeature.Shape = pSourFeature.ShapeCopy;
            pSourFeature.CopyFields(pHisFeature);
            // New features start at m_NowStr and get the end-time value that the current-feature
            // filters look for.
            pHisFeature.SetFieldValue(ComClass.p_starttime, m_NowStr);
            pHisFeature.SetFieldValue(ComClass.p_endtime, "99999999999999");
            // Its ObjectID, given by CreateFeature, is its 唯一标识, by which later updates find it again.
            pHisFeature.SetFieldValue("唯一标识", pHisFeature.OID);
            pHisFeature.Store();
        }

        private void HandleGeometry(IFeatureClass pHisFeatureClass, IFeature pSourFeature, IFeature pTarFeature)
        {
            // The history copy is taken first, so it keeps the old shape before the overwrite
            // below.
            if (NeedOldData2History) {
                HandleHistory(pHisFeatureClass, pTarFeature);
            }
            pTarFeature.Shape = pSourFeature.ShapeCopy;
            pTarFeature.SetFieldValue(ComClass.p_starttime, m_NowStr);
            pTarFeature.Store();
        }

        private void HandleProperty(IFeatureClass pHisFeatureClass, IFeature pSourFeature, IFeature pTarFeature)
        {
            if (NeedOldData2History)
                HandleHistory(pHisFeatureClass, pTarFeature);
            // The existing feature keeps its shape and takes the file feature's attributes, then
            // gets m_NowStr as its new start time.
            pSourFeature.CopyFields(pTarFeature);
            pTarFeature.SetFieldValue(ComClass.p_starttime, m_NowStr);
            pTarFeature.Store();
        }

        private void HandlePropertyAndGeometry(IFeatureClass pHisFeatureClass, IFeature pSourFeature, IFeature pTarFeature)
        {
            if (NeedOldData2History)
                HandleHistory(pHisFeatureClass, pTarFeature);
            // Shape and attributes are both overwritten after the history copy. The start time is
            // set last, so the copied fields cannot replace it.
            pTarFeature.Shape = pSourFeature.ShapeCopy;
            pSourFeature.CopyFields(pTarFeature);
            pTarFeature.SetFieldValue(ComClass.p_starttime, m_NowStr);
            pTarFeature.Store();

        }

        private void HandleRelationGeometry(GXGroupCass pGxGroupClass, PointDataClass pPointDataCalss, List<LineDataClass> pLineDataList, List<LineDataClass> pUpdateLineDataList, UpdateInfo pUpdateInfo)
        {
            string LayerBackName = ((IDataset)pGxGroupClass.PointFeatureClass).BrowseName.ToUpper().Trim();
            string strFieldName = Chi2EngConversion.GetInstance.GetChiLayerName(LayerBackName);
            // Selects lines whose start or end number equals the moved point's number. These lists
            // are copies made by ToList, so removing from the shared lists inside the loops is
            // allowed.
            List<LineDataClass> pTempLineDataList = pLineDataList.Where(f => (f.QDDH == pPointDataCalss.GDBH || f.ZDDH == pPointDataCalss.GDBH)).ToList<LineDataClass>();
            foreach (LineDataClass pLineDataClass in pTempLineDataList) {
                // An invalid line is skipped here without being removed, so HandleLineData meets
                // it again and aborts the file.
                if (!IsLineDataRight(pLineDataClass, strFieldName)) {
                    continue;
                }
                // Existing lines are matched by identical start and end numbers, not by 唯一标识. Each
                // match takes only the file line's shape and a new start time.
                List<LineDataClass> pUpdateTempLineDataList = pUpdateLineDataList.Where(p => p.QDDH == pLineDataClass.QDDH && p.ZDDH == pLineDataClass.ZDDH).ToList<LineDataClass>();
                foreach (LineDataClass pLineData in pUpdateTempLineDataList) {
                    HandleGeometry(pGxGroupClass.HisLineFeatureClass, pLineDataClass.Feature, pLineData.Feature);
                    StaticUpdateInfo(pLineDataClass.Feature, pUpdateInfo);
                    // Matched existing lines leave the update list, so a later point does not
                    // update them a second time.
                    pUpdateLineDataList.Remove(pLineData);

                }
                // The file line leaves pLineDataList, so HandleLineData does not process it, and
                // its attribute values are not copied to the stored line.
                pLineDataList.Remove(pLineDataClass);
            }

        }

        private void StaticUpdateInfo(IFeature pSourFeature, UpdateInfo pUpdateInfo)
        {
            // Counts features per value of 更新状态. UpdateNum, and for line entries UpdateLength,
            // must already exist; CheckStructAndImp creates them only for the two update kinds.
            string state = pSourFeature.get_Value(pSourFeature.Fields.FindField("更新状态")).ToString();
            if (pUpdateInfo.UpdateNum.ContainsKey(state)) {
                pUpdateInfo.UpdateNum[state] += 1;
            } else {
                pUpdateInfo.UpdateNum.Add(state, 1);
            }

            // Line entries also add up length per status. For example, two 修改 lines of 12.5 and
            // 7.5 give UpdateNum 2 and UpdateLength 20.0 under 修改.
            if (pUpdateInfo.PipeType == "L") {
                if (pUpdateInfo.UpdateLength.ContainsKey(state)) {
                    pUpdateInfo.UpdateLength[state] += (pSourFeature.Shape as IPolyline).Length;
                } else {
                    pUpdateInfo.UpdateLength.Add(state, (pSourFeature.Shape as IPolyline).Length);
                }
            }
        }



        #endregion
    }
}
