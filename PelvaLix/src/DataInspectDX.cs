/*
 * Imports features from a batch of Access .mdb files into an SDE geodatabase, checking each
 * feature and keeping replaced versions through start and end time fields. A caller sets the map
 * control, database ID, version time string, file paths and option flags, attaches the progress
 * and result events, then calls DoInspect. DoInspect loads the configuration once, then runs
 * CheckStructAndImp on each file inside its own SDE edit session. That method validates the sheet
 * frame, clears or trims old data inside it for whole-sheet updates, inserts new or changed
 * features, and can merge features split along the sheet edges. Problems are gathered into
 * m_InspectResultList, which CompleteDataImp turns into a deduplicated table and LogResult writes
 * to a text file.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Reflection;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.DataSourcesGDB;

using ComStructEnumLib;
using ZenroZo.Utility;
using ZenroZo.FrameWork;

using DevExpress.XtraEditors;
using System.Runtime.InteropServices;

namespace PelvaLix
{
    /// <summary>
    /// 数据监理与入库类
    /// </summary>
    public partial class DataInspectDX : DataInspectI, DataInspectSetI
    {       
        #region 变量定义
        //数据库及图层相关变量
        private MDBAccessC m_MdbAccess;//access数据库访问
        private AxMapControl m_axMapCtl;//地图控件
        /// <summary>
        /// Set by SetMapCtl from Global.SdeFeatureWorkspace; CheckStructAndImp casts it to
        /// IWorkspaceEdit, so SetMapCtl must run before DoInspect.
        /// </summary>
        private IFeatureWorkspace m_WorkSpace;//SDE空间数据库对象
        private DateTime m_stime;//记录开始时间
        /// <summary>
        /// Set by SetCadPaths; DoInspect walks it in order and uses its length for the whole-batch
        /// progress and the "sheet n of m" titles.
        /// </summary>
        private string[] m_MdbPathsBySet;//所有的mdb文件路径数组
        /// <summary>
        /// Loaded by LoadConfigInfo for the current database ID; CheckStructAndImp matches rows by
        /// LayerFullName and reads their isMeet and Type columns.
        /// </summary>
        private DataTable m_LayerListDT;//layerlist表中的记录
        /// <summary>
        /// Read from DATACLASS_POSTFIX in LoadConfigInfo and appended to each mdb table name to
        /// form the SDE table name.
        /// </summary>
        private string m_SdeLayerLastName = "";//数据集图层后缀
        /// <summary>
        /// Used as the start time of new or updated features, the end time of retired ones, the
        /// time of the version_time row and the name of the log file, so it must suit all four
        /// uses.
        /// </summary>
        private string m_NowStr;//入库时间
        private string m_pid;//该项目的pid，写入版本记录
        /// <summary>
        /// Filters layerlist, SUBDATABASELIST and Check_ValueSet in LoadConfigInfo, so it must be
        /// set before DoInspect.
        /// </summary>
        private string m_DatabaseID = "";//入库数据的数据库编号
        /// <summary>
        /// Assigned from m_WorkSpace at the start of each file; one edit session per file is opened
        /// on it and then either saved or discarded.
        /// </summary>
        private IWorkspaceEdit pWSE;//工作空间
        /// <summary>
        /// Set when the current mdb feature class returns at least one feature and reset after each
        /// layer; edge merging for a layer runs only while it is true.
        /// </summary>
        private bool m_IsExsit = false;//sde中是否已存在图层
        private IWorkspaceFactory m_MdbWkspFact;//工作空间工厂,用来打开Access
        /// <summary>
        /// Any SDE table name contained in this string is skipped during import; an empty string
        /// lets every table listed in layerlist through.
        /// </summary>
        private string m_Impsdelayer = "";//入库比较用的SDE图层名字表达式

        //接边相关变量
        private double m_JointBufferValue = 0.06;//接边距离
        /// <summary>
        /// Overridden by the GBName config key; tkgfx_Check builds the frame query as this name,
        /// "=", and m_TKGB, with no quotes around the value.
        /// </summary>
        private string m_CODE = "GB";//图古编码的Access图层的编码字段名称
        private string m_TKGB = "120100100";//标准图框范围线的图古编码
        /// <summary>
        /// Overridden by the TKName config key; TKMAP_Difference compares it, ignoring case, with
        /// the layer name taken from the feature-class alias to choose the frame-layer branch.
        /// </summary>
        private string m_TKName = "CPTL";//SDE数据库中标准图框范围线的名称
        /// <summary>
        /// Overridden by the TKLength config key; tkgfx_Check rejects a frame whose rounded
        /// perimeter differs from this value.
        /// </summary>
        private int m_TKLength = 1000;//标准图框的周长
        private Dictionary<string, List<string>> m_HistoryExp_No = new Dictionary<string, List<string>>();//历史表达式和新版本里关联实体号之间的对应关系
        private List<UpdateInfo> m_UpdateInfoList = new List<UpdateInfo>();//入库结果统计

        //DataInspectSetI的变量
        private bool HisCon;
        private bool NeedDataInspect;
        /// <summary>
        /// When true, DoInspect writes the text log through LogResult after the whole batch.
        /// </summary>
        private bool NeedErrorLog;
        /// <summary>
        /// When true, tkgfx_Check records the sheet edges and CheckStructAndImp runs the edge merge
        /// for layers marked isMeet.
        /// </summary>
        private bool NeedJointData;
        /// <summary>
        /// When true, retired SDE features keep their row with the end time set to m_NowStr; when
        /// false they are deleted.
        /// </summary>
        private bool NeedOldData2History;
        /// <summary>
        /// CheckStructAndImp and TKMAP_Difference act on ImpKind.TFUpdate, which makes them clear
        /// the old live data inside the frame before inserting.
        /// </summary>
        private ImpKind mImpkind;
        private IFeature m_UpdateFeature;//入库时用的融合图框
        /// <summary>
        /// Set by DoInspect before each CheckStructAndImp call; that method, tkgfx_Check and every
        /// result item read it as the current file.
        /// </summary>
        private string mdbfilePath;//mdb文件路径
        /// <summary>
        /// Gathers problems from every file of a DoInspect run; DoInspect does not clear it, so a
        /// second run on the same instance also reports the first run's items.
        /// </summary>
        private List<InspectResultItem> m_InspectResultList = new List<InspectResultItem>();
        /// <summary>
        /// Reset to true at the start of each file and set false by any rejected feature; it
        /// decides whether the file's edit session is saved or discarded.
        /// </summary>
        private bool m_IsRightData = true;//入库的图形是否合格

        //自定义委托类型
        private ChangeStateMsgEventHandler mChangeStateMsgEvent;
        private ChangeProgressEventHandler mChangeProgressEvent;
        private ChangeStateMsgEventHandler mChangeStateMsgEventTitle;
        private ChangeProgressEventHandler mChangeProgressEvent_Whole;
        private CompleteDataInspectEventHandler mCompleteDataInspectEvent;

        //入库成功后需要建立新的数据版本
        private bool m_Bool = false;
        #endregion

        #region 接口实现
        /// <summary>
        /// 设置地图控件
        /// </summary>
        /// <param name="axMapCtl"></param>
        public void SetMapCtl(AxMapControl axMapCtl)
        {
            // The workspace is taken from the global SDE connection at this moment, not from the
            // map control.
            m_axMapCtl = axMapCtl;
            m_WorkSpace = Global.SdeFeatureWorkspace;
        }

        /// <summary>
        /// 执行数据监理与入库
        /// </summary>
        public void DoInspect()
        {
            // The start time feeds the elapsed-time message in CompleteDataImp; if LoadConfigInfo
            // fails, nothing below runs, no file is processed and no completion event is raised.
            m_stime = System.DateTime.Now;//记录开始计算监理时间 
            //读取配置信息:包括入库数据的数据库id、里面图层对应的题名，比例尺、入库的表名规则（_H,_L).....
            if (LoadConfigInfo())
            {
                //对所有的MDB进行处理
                for (int i = 0; i < m_MdbPathsBySet.Length; i++)
                {
                    //进度条
                    mChangeProgressEvent_Whole(m_MdbPathsBySet.Length,(i+1));
                    
                    // mdbfilePath is a field rather than an argument because CheckStructAndImp,
                    // tkgfx_Check and every result item read it; a rejected file only leaves its
                    // errors, and the loop goes on to the next path.
                    mdbfilePath = m_MdbPathsBySet[i];

                    //对mdb中的数据进行检查并增量入库
                    CheckStructAndImp((i + 1));
                }
                //入库完成
                CompleteDataImp(true);                

                //数据入库日志
                if (NeedErrorLog)
                {
                    // CompleteDataImp has already run at this point, so duplicate results are
                    // marked Invalid and LogResult leaves them out.
                    mChangeStateMsgEventTitle("生成入库日志......");
                    LogResult(m_NowStr);
                }

                // The step progress is set to its end value after the batch; LoadConfigInfo drives
                // the same bar on a scale of three.
                mChangeProgressEvent(6, 6);
                if (m_Bool == true)
                {
                    // The version row is written once for the whole batch, after every file has
                    // been saved or discarded.
                    AlsaRel.Manger.AddLogInfo("进行地形数据入库");
                    //入库后产生新版本记录
                    string sqlString =
                        "insert into version_time (time,p_id,databaseid,history,username,USERCOMPUTER,ip) values('"
                         + SqlText(m_NowStr) + "','" + SqlText(m_pid) + "','" + SqlText(m_DatabaseID) + "','否','"
                         + SqlText(Global.CurUser.UserName) + "','" + "" + "','" + "" + "')";
                    // Values pass through SqlText so a single quote inside them cannot end the
                    // literal; the computer and IP columns are written as empty strings and
                    // history as a fixed literal.
                    DbUtil.GetInstance.ExecuteSql(sqlString);
                }
            }
        }

        /// <summary>
        /// 导出监理结果
        /// </summary>
        /// <param name="SavePath"></param>
        public void OutputResult(string SavePath)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// 释放CAD打开的文件
        /// </summary>
        /// <param name="isCloseApp"></param>
        public void ReleaseCadObject(bool isCloseApp)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// 变化状态消息，此函数处理所有的异常情况输出，并明确数据出错原因。
        /// 总之所有的不规则情况都要在此函数统一处理与输出
        /// </summary>
        private void CompleteDataImp(bool computetime)
        {
            // computetime only decides whether the elapsed-time message is sent; the result table
            // is built and sent in both cases.
            if (computetime)
            {
                // Only the Hours, Minutes and Seconds parts are shown, and Hours wraps at 24, so a
                // run of 25 hours 3 minutes reads as 1 hour 3 minutes.
                System.TimeSpan t = DateTime.Now - m_stime;
                mChangeStateMsgEvent("监理并入库完成，共耗时：" + t.Hours.ToString() + "时" + t.Minutes.ToString() + "分"
                                         + t.Seconds.ToString() + "秒");
            }
            // These nine columns are the shape the CompleteDataInspect handler receives; Geometry
            // holds the raw geometry object and the other eight hold strings.
            DataTable dt = new DataTable();
            DataColumn dc1 = new DataColumn("Cadfilename", System.Type.GetType("System.String"));
            DataColumn dc2 = new DataColumn("SdeLayer", System.Type.GetType("System.String"));
            DataColumn dc3 = new DataColumn("LayerType", System.Type.GetType("System.String"));
            DataColumn dc4 = new DataColumn("Errortype", System.Type.GetType("System.String"));
            DataColumn dc5 = new DataColumn("Casslayer", System.Type.GetType("System.String"));
            DataColumn dc6 = new DataColumn("EntHandle", System.Type.GetType("System.String"));
            DataColumn dc7 = new DataColumn("Describe", System.Type.GetType("System.String"));
            DataColumn dc8 = new DataColumn("LinkCad", System.Type.GetType("System.String"));
            DataColumn dc9 = new DataColumn("Geometry", System.Type.GetType("System.Object"));
            dt.Columns.Add(dc1);
            dt.Columns.Add(dc2);
            dt.Columns.Add(dc3);
            dt.Columns.Add(dc4);
            dt.Columns.Add(dc5);
            dt.Columns.Add(dc6);
            dt.Columns.Add(dc7);
            dt.Columns.Add(dc8);
            dt.Columns.Add(dc9);

            string CadFileName, Errortype, CadLayerName, linkno, describe, dt_casslayer2, SdeLayer, dt_cadlayer2;
            bool isRepeated;
            // Duplicates are found by scanning every row added so far, so the work grows with the
            // square of the result count.
            for (int j = 0; j < m_InspectResultList.Count; j++)
            {
                CadFileName = m_InspectResultList[j].CadFileName;
                Errortype = m_InspectResultList[j].mResultKind.ToString();
                CadLayerName = m_InspectResultList[j].CadLayerName;
                linkno = m_InspectResultList[j].KeyID;
                describe = m_InspectResultList[j].describe;
                SdeLayer = m_InspectResultList[j].SdeLayerName;
                if (SdeLayer == null) SdeLayer = "";
                if (CadLayerName == null) CadLayerName = "";
                isRepeated = false;
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    string dt_cadname = dt.Rows[i]["Cadfilename"].ToString();
                    string dt_errortype = dt.Rows[i]["Errortype"].ToString();
                    dt_casslayer2 = dt.Rows[i]["Casslayer"].ToString();
                    string dt_linkno = dt.Rows[i]["EntHandle"].ToString();
                    string dt_describe = dt.Rows[i]["Describe"].ToString();
                    dt_cadlayer2 = dt.Rows[i]["SdeLayer"].ToString();
                    if (dt_casslayer2 == null) dt_casslayer2 = "";
                    if (dt_cadlayer2 == null) dt_cadlayer2 = "";
                    // Two results count as the same when file name, error kind and key ID all
                    // match; layer and description are read but play no part. The later copy is
                    // marked Invalid and not added.
                    if (CadFileName == dt_cadname)
                        if (Errortype == dt_errortype)
                            if (linkno == dt_linkno)
                            {
                                m_InspectResultList[j].Invalid = true;
                                isRepeated = true;
                                break;
                            }
                }
                if (isRepeated) continue;
                DataRow newRow = dt.NewRow();
                newRow["Cadfilename"] = m_InspectResultList[j].CadFileName;
                newRow["SdeLayer"] = m_InspectResultList[j].SdeLayerName;
                newRow["LayerType"] = m_InspectResultList[j].LayerType;
                newRow["Errortype"] = m_InspectResultList[j].mResultKind.ToString();
                newRow["Casslayer"] = m_InspectResultList[j].CadLayerName;
                newRow["EntHandle"] = m_InspectResultList[j].KeyID;
                newRow["Describe"] = m_InspectResultList[j].describe;
                newRow["LinkCad"] = m_InspectResultList[j].CadFileName;
                newRow["Geometry"] = m_InspectResultList[j].mGeometry;
                dt.Rows.Add(newRow);
            }
            // The handler gets only first occurrences; the Invalid marks stay on the list items
            // for LogResult.
            mCompleteDataInspectEvent(dt);//发送完成监理事件
        }

        /// <summary>
        /// 闪烁Geometry图形
        /// </summary>
        /// <param name="pGeometry"></param>
        /// <param name="SdeLayerName"></param>
        /// <param name="CadFileName"></param>
        public void flashZooto(System.Object pGeometry, string SdeLayerName, string CadFileName, string EntHandle)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// 删除监理名单里的所有实体
        /// </summary>
        public void DeleteJZEntitys()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// 导入表格到数据库
        /// </summary>
        public void ImpCadFile2DB()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// 变化的消息文字
        /// </summary>
        public event ChangeStateMsgEventHandler ChangeStateMsg
        {
            // Each public event forwards subscriptions to its private delegate field, which this
            // class invokes directly.
            add { mChangeStateMsgEvent += value; }
            remove { mChangeStateMsgEvent -= value; }
        }

        /// <summary>
        /// 变化的进度
        /// </summary>
        public event ChangeProgressEventHandler ChangeProgressValue
        {
            add { mChangeProgressEvent += value; }
            remove { mChangeProgressEvent -= value; }
        }

        /// <summary>
        /// 变化的消息标题
        /// </summary>
        public event ChangeStateMsgEventHandler ChangeTitleMsg
        {
            add { mChangeStateMsgEventTitle += value; }
            remove { mChangeStateMsgEventTitle -= value; }
        }

        /// <summary>
        /// 整体的进度
        /// </summary>
        public event ChangeProgressEventHandler ChangeWholeProgressValue
        {
            add { mChangeProgressEvent_Whole += value; }
            remove { mChangeProgressEvent_Whole -= value; }
        }

        /// <summary>
        /// 监理完成
        /// </summary>
        public event CompleteDataInspectEventHandler CompleteDataInspect
        {
            add { mCompleteDataInspectEvent += value; }
            remove { mCompleteDataInspectEvent -= value; }
        }
        
        /// <summary>
        /// 添加要监理的文件(原始完整的路径名)
        /// </summary>
        /// <param name="files"></param>
        public void SetCadPaths(string[] files)
        {
            // The array is kept as given; DoInspect treats each entry as the path of one mdb file.
            m_MdbPathsBySet = files;
        }

        /// <summary>
        /// 设置是否要做属性检查
        /// </summary>
        /// <param name="need"></param>
        public void SetDataInspect(bool need)
        {
            NeedDataInspect = need;
        }

        /// <summary>
        /// 设置是否要做接边
        /// </summary>
        /// <param name="need"></param>
        public void SetJointData(bool need)
        {
            NeedJointData = need;
        }

        //设置是否要做加速的处理
        public void SetNeedUseIndex(bool need)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// 设置是否要生成日志
        /// </summary>
        /// <param name="need"></param>
        public void SetErrorLog(bool need)
        {
            NeedErrorLog = need;
        }

        /// <summary>
        /// 设置是否老数据入库到历史库(需要系统配置里设置入库模式后，该选项才有效)
        /// </summary>
        /// <param name="need"></param>
        public void SetOldData2History(bool need)
        {
            NeedOldData2History = need;
        }

        /// <summary>
        /// 设置是否将属性表格入缓存(入库前，看界面操作)
        /// </summary>
        /// <param name="need"></param>
        public void SetCad2Database(bool need)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// 设置数据入库的时间
        /// </summary>
        public void SetVersionTimeStr(string VersionTimeStr)
        {
            // The string is used unchanged for time fields, the version row and the log file name;
            // no format is checked here.
            m_NowStr = VersionTimeStr;
        }

        /// <summary>
        /// 设置该项目的PID
        /// </summary>
        public void SetProjcetId(string pid)
        {
            // Written only into the version_time row as p_id.
            m_pid = pid;
        }

        /// <summary>
        /// 其它监理说明
        /// </summary>
        /// <param name="str"></param>
        public void SetDescribe(string str)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// 设置需要入库的CAD图层
        /// </summary>
        /// <param name="ImpLayers"></param>
        public void SetCadImpLayers(string[] ImpLayers)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// 设置要入库的SDE图层，要入库的SDE图层以中文的表达式形式多个图层之间用";"来分隔
        /// 在进行入库比较时用到
        /// </summary>
        /// <param name="Impsdelayer"></param>
        public void SetImpsdelayer(string Impsdelayer)
        {
            // Matching is by substring, so a table name that appears anywhere in this string, even
            // inside a longer name, is skipped during import.
            m_Impsdelayer = Impsdelayer;
        }

        /// <summary>
        /// 设置入库方式
        /// </summary>
        /// <param name="kind"></param>
        public void SetImpKind(ImpKind kind)
        {
            mImpkind = kind;
        }

        /// <summary>
        /// 设置数据入库哪个数据库
        /// </summary>
        /// <param name="DatabaseID"></param>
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

        #endregion

        #region 私有函数

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlText(string value)
        {
            // Example: a'b becomes a''b; null becomes an empty string, so a missing value is
            // written as ''.
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// 加载配置信息
        /// </summary>
        private bool LoadConfigInfo()
        {
            try
            {
                // The Access workspace factory is created anew on each DoInspect call.
                m_MdbWkspFact = new AccessWorkspaceFactoryClass();
                mChangeStateMsgEvent("读取配置信息");

                //读取图层配置信息表中的数据
                m_LayerListDT = DbUtil.GetInstance.GetDBTable(
                    "select * from layerlist where DATABASEID ='" + SqlText(m_DatabaseID) + "'");
                // Progress runs on a scale of three: layer list loaded, table suffix read, value
                // set applied.
                mChangeProgressEvent(3, 1);
                //找到对应的数据结构后缀
                m_SdeLayerLastName =DbUtil.GetInstance.ExecuteScalar(
                    "SELECT DATACLASS_POSTFIX FROM SUBDATABASELIST where DatabaseID ='" + SqlText(m_DatabaseID) + "'").ToString();
         
                mChangeProgressEvent(3, 2);
                //得到Check_ValueSet表中的配置信息(接边容限、图廓名称等等)
                DataTable dtConfigInfo = DbUtil.GetInstance.GetDBTable(
                    " select * from Check_ValueSet where databaseid='" + SqlText(m_DatabaseID) + "'");

                // Each row is a KEYNAME and MVALUE pair; unknown keys are ignored, and a null or
                // empty value keeps the field's default, so a missing TKLength keeps 1000.
                if (dtConfigInfo != null && dtConfigInfo.Rows.Count > 0)
                {
                    object configValue = null;
                    foreach (DataRow dr in dtConfigInfo.Rows)
                    {
                        // configValue is reassigned before each use, so this object is never read.
                        configValue = new object();
                        if (dr["KEYNAME"].ToString() == "JointBufferValue")
                        {
                            configValue = dr["MVALUE"];
                            if (configValue != null && configValue.ToString() != "")
                            {
                                // A value that is not a number makes Convert throw, and the whole
                                // load then returns false.
                                m_JointBufferValue = Convert.ToDouble(configValue);
                            }
                        }
                        else if (dr["KEYNAME"].ToString() == "TKName")
                        {
                            configValue = dr["MVALUE"];
                            if (configValue != null && configValue.ToString() != "")
                            {
                                m_TKName = Convert.ToString(configValue);
                            }
                        }
                        else if (dr["KEYNAME"].ToString() == "TKLength")
                        {
                            configValue = dr["MVALUE"];
                            if (configValue != null && configValue.ToString() != "")
                            {
                                m_TKLength = Convert.ToInt32(configValue);
                            }
                        }
                        else if (dr["KEYNAME"].ToString() == "GBName")
                        {
                            configValue = dr["MVALUE"];
                            if (configValue != null && configValue.ToString() != "")
                            {
                                m_CODE = Convert.ToString(configValue);
                            }
                        }
                    }
                }
                mChangeProgressEvent(3, 3);
                return true;
            }
            catch
            {
                // Any exception, including one bad number, makes DoInspect skip the whole batch.
                return false;
            }
        }


        /// <summary>
        /// 判断数据结构正确性与入库
        /// </summary>
        /// <param name="number">进度参数：</param>
        private bool CheckStructAndImp(int number)
        {            
            m_IsRightData = true;  //表示数据是没有问题的
             
            //记录Mdb文件中所有表的数据集
            ArrayList fcList = new ArrayList();
            
            try
            {
                // GetDatasetFromMDB returns the feature classes of mdbfilePath; the first entry
                // must hold the sheet frame, since only it is passed to tkgfx_Check, and an empty
                // list makes that index throw into the outer catch.
                fcList = GetDatasetFromMDB(mdbfilePath);//获取mdb文件中所有的要素类

                string layername="";
                IQueryFilter pQuery = new QueryFilterClass();
                string fcName = "";
                string isExtensibleTemp = "";
                string SdeTableName = "";
                string olyertype = "";
                string linkno = "";
                IFeatureBuffer pBuf = null;

                IFeatureClass pFeatClassHis;//定义一个要素类文件，主要是针对历史库和基础数据库
                IFeatureBuffer pBufHis = null;
                // noEdit becomes true when an existing SDE feature already has the same attributes
                // as the mdb feature, in which case nothing is written for it.
                bool noEdit = false;
                if (fcList == null) return false;

                pWSE = (IWorkspaceEdit)m_WorkSpace;
                // Editing starts with undo so that StopEditing(false) can discard every change
                // made for this file, including the deletions in TKMAP_Difference and the edge
                // merges.
                pWSE.StartEditing(true);
                pWSE.StartEditOperation();
                // A missing or non-standard frame rejects the whole file before any layer is
                // touched; tkgfx_Check also stores the frame polygon and edge list used below.
                if (tkgfx_Check((IFeatureClass)fcList[0]) == false)
                {
                    pWSE.StopEditing(false);
                    return false;
                }

                int i = 0;
                for (i = 0; i < fcList.Count; i++)
                {
                    mChangeStateMsgEventTitle("总共" + m_MdbPathsBySet.Length + "幅图,现在正在处理第" + number + "幅...,数据入库");
                    IFeatureClass pFeatureClass_mdb = (IFeatureClass)fcList[i];
                    IDataset dataSet = (IDataset)pFeatureClass_mdb;
                    fcName = dataSet.BrowseName.ToUpper();
                    // The table name is the upper-cased browse name with the server prefix removed
                    // and the suffix added; a browse name abc with suffix _L gives ABC_L.
                    SdeTableName = fcName.Replace(ComClass.SdeSeverPre, "") + m_SdeLayerLastName;//取出表名
                    
                    //查询是否存在这样的表
                    DataRow[] dr = m_LayerListDT.Select("LayerFullName='" + SdeTableName + "'");
                    // Only layers listed in layerlist for this database and not named in
                    // m_Impsdelayer are imported; other feature classes in the mdb are passed over
                    // without a message.
                    if ((m_Impsdelayer == "" || m_Impsdelayer.Contains(SdeTableName) == false) && dr.Length > 0)
                    {
                        //check完结构完备性之后开始导入数据
                        layername = ZenroZo.Utility.Chi2EngConversion.GetInstance.GetChiLayerName(SdeTableName); 
                        // The live class and its history class, named H_ plus the table name, must
                        // both exist, or the open throws and the outer catch discards the whole
                        // file.
                        IFeatureClass pFeatClassSde = ZenroZo.FrameWork.Global.SdeFeatureWorkspace.OpenFeatureClass(SdeTableName);//定义一个要素类文件

                        pFeatClassHis = ZenroZo.FrameWork.Global.SdeFeatureWorkspace.OpenFeatureClass("H_" + SdeTableName);//定义一个要素类文件

                        // For a whole-sheet update the live features inside the frame are retired
                        // or cut back before the new ones go in.
                        if (mImpkind == ImpKind.TFUpdate)//是图幅整体进行变化时才需要将全部的数据挪入历史库
                            TKMAP_Difference(m_sdeTKMAP_Shp, pFeatClassSde);//SDE差集
                        mChangeStateMsgEvent("开始入库更新..."+Path.GetFileName(mdbfilePath)+",共" + fcList.Count
                                             + "个SDE图层，现在第" + (i + 1) + "个图层 " + layername);

                        // isMeet says whether the layer takes part in edge merging; Type is L, P
                        // or R and chooses the line checks, the match key in isExist and the
                        // layer-type label.
                        isExtensibleTemp = dr[0]["isMeet"].ToString().ToUpper();
                        olyertype = dr[0]["Type"].ToString();
                        int j = 0;
                        // The feature count is the total for the per-layer progress bar, while j
                        // counts only features actually written.
                        int plusingnumber = pFeatureClass_mdb.FeatureCount(null);

                        // Both insert cursors are buffered, so inserted rows reach the database on
                        // Flush, which runs during the loop and once more after the layer.
                        IFeatureCursor CursorSde = pFeatClassSde.Insert(true);
                        IFeatureCursor CursorHis = pFeatClassHis.Insert(true);
                        IFeatureCursor pFeaturemdbCursor = pFeatureClass_mdb.Search(pQuery, false);
                        IFeature pFeaturemdb = pFeaturemdbCursor.NextFeature();
                        if (pFeaturemdb != null)
                        {
                            m_IsExsit = true;
                        }
                        for (; pFeaturemdb != null; pFeaturemdb = pFeaturemdbCursor.NextFeature())
                        {
                            try
                            {
                                linkno = pFeaturemdb.OID.ToString();
                                // A feature with no shape is recorded and skipped; like each check
                                // below, it marks the file bad but lets the loop go on so all
                                // problems of the file are reported.
                                if (pFeaturemdb.Shape == null)
                                {
                                    InspectResultItem InspRlt = new InspectResultItem();
                                    InspRlt.mResultKind = InspectResultKind.形状为空;
                                    InspRlt.CadFileName = mdbfilePath;
                                    InspRlt.SdeLayerName = layername + " " + SdeTableName;
                                    InspRlt.describe = "该实体没有形状，请检查！";
                                    InspRlt.KeyID = linkno;
                                    // Type L, P and R become the line, point and area labels; any
                                    // other type leaves LayerType unset.
                                    if (olyertype=="L")
                                    {
                                        InspRlt.LayerType="线";
                                    }
                                    else if (olyertype=="P")
                                    {
                                        InspRlt.LayerType = "点";
                                    }
                                    else if (olyertype=="R")
                                    {
                                        InspRlt.LayerType = "面";
                                    }
                                    m_InspectResultList.Add(InspRlt);
                                    m_IsRightData = false;
                                    continue;
                                }
                                if (olyertype== "L")
                                {
                                    // Only line layers get the length check; a zero-length
                                    // polyline is recorded and skipped.
                                    if (((IPolyline)pFeaturemdb.Shape).Length == 0)
                                    {//对线的长度进行检查,长度为0的肯定出错
                                        InspectResultItem InspRlt = new InspectResultItem();
                                        InspRlt.mResultKind = InspectResultKind.长度为0;
                                        InspRlt.CadFileName = mdbfilePath;
                                        InspRlt.SdeLayerName = layername + " " + SdeTableName;
                                        InspRlt.describe = "该管线的长度为0！";
                                        InspRlt.KeyID = linkno;
                                        InspRlt.LayerType = "线";
                                        m_InspectResultList.Add(InspRlt);
                                        m_IsRightData = false;
                                        continue;
                                    }
                                }
                                // IsIn judges lines, points and polygons by their envelope centre,
                                // so a feature whose centre lies in or on the frame passes even if
                                // part of it lies outside.
                                if (IsIn(pFeaturemdb.Shape) == false)
                                {
                                    InspectResultItem InspRlt = new InspectResultItem();
                                    
                                    InspRlt.mResultKind = InspectResultKind.在更新范围外;
                                    InspRlt.CadFileName = mdbfilePath;
                                    InspRlt.SdeLayerName = layername + " " + SdeTableName;
                                    InspRlt.describe = "该实体不在更新范围内，无法入库！";
                                    InspRlt.KeyID = linkno;
                                    if (olyertype =="L")
                                    {
                                        InspRlt.LayerType="线";
                                    }
                                    else if (olyertype =="P")
                                    {
                                        InspRlt.LayerType="点";
                                    }
                                    else if (olyertype=="R")
                                    {
                                        InspRlt.LayerType="面";
                                    }
                                    m_InspectResultList.Add(InspRlt);
                                    m_IsRightData = false;
                                    
                                    continue;
                                }

                                //增量更新
                                IFeature pFeatureSde = isExist(pFeaturemdb, pFeatClassSde, olyertype);
                                
                                // pBuf is a buffer of the history class and receives the old
                                // version; pBufHis is a buffer of the live class and receives a
                                // new feature.
                                pBuf = pFeatClassHis.CreateFeatureBuffer();
                                pBufHis = pFeatClassSde.CreateFeatureBuffer();

                                // noEdit starts true and is recomputed only for features that
                                // already exist in SDE.
                                noEdit = true;
                                // No live feature with the same key, so the mdb feature is added
                                // as new; polygon layers always land here, because isExist builds
                                // no key for type R.
                                if (pFeatureSde == null)//从金字塔库中没有检索到
                                {
                                    j++;
                                    mChangeProgressEvent(plusingnumber, j);
                                    mChangeStateMsgEvent("开始入库更新..." + Path.GetFileName(mdbfilePath) + ",共" + fcList.Count
                                         + "个SDE图层，现在第" + (i + 1) + "个图层 " + layername + "   " + j);
                                    
                                    // Fields are matched by alias name; non-editable fields and
                                    // SHAPE are left alone, and values whose ToString is
                                    // System.__ComObject, such as COM objects held in a field, are
                                    // not copied.
                                    for (int k = 0; k < pFeaturemdb.Fields.FieldCount; k++)
                                    {
                                        int index = pBufHis.Fields.FindField(pFeaturemdb.Fields.get_Field(k).AliasName);
                                        if (index != -1)
                                        {
                                            if (pBufHis.Fields.get_Field(index).Editable == true)
                                            {
                                                if (pBufHis.Fields.get_Field(index).AliasName != "SHAPE")
                                                {
                                                    if (pFeaturemdb.get_Value(k).ToString() != "System.__ComObject")
                                                        pBufHis.set_Value(index, pFeaturemdb.get_Value(k));
                                                }
                                            }
                                        }
                                    }                                

                                    // A new feature is valid from m_NowStr onward; 99999999999999
                                    // is the open end marker that every current-data query in this
                                    // class filters on.
                                    pBufHis.set_Value(pBufHis.Fields.FindField(ComClass.p_starttime), m_NowStr);
                                    pBufHis.set_Value(pBufHis.Fields.FindField(ComClass.p_endtime), "99999999999999");

                                }
                                else//金字塔数据库中检索到了
                                {
                                    // isEdit returns true when a live feature with identical
                                    // attributes exists, so noEdit false means the attributes
                                    // differ and a new version is needed.
                                    noEdit = isEdit(pFeaturemdb, pFeatClassSde);//首先检查是否是新增的数据

                                    if (noEdit == false)//存在，但是不相同
                                    {
                                        j++;
                                        mChangeProgressEvent(plusingnumber, j);
                                        mChangeStateMsgEvent("开始入库更新..." + Path.GetFileName(mdbfilePath) + ",共" + fcList.Count
                                         + "个SDE图层，现在第" + (i + 1) + "个图层 " + layername + "   " + j);

                                        //添加到历史库中去的数据修改结束时间(否则后续原有的SDE和扩展的数据不能对应起来)
                                        
                                        for (int k = 0; k < pFeatureSde.Fields.FieldCount; k++)
                                        {
                                            // The history buffer copies the live feature's current
                                            // values by field name, except FGUID, which gets a
                                            // fresh GUID rather than the live one.
                                            int index = pBuf.Fields.FindField(pFeatureSde.Fields.get_Field(k).Name);
                                            if (index != -1)
                                            {
                                                if (pBuf.Fields.get_Field(index).Editable == true && pBuf.Fields.get_Field(index).Name != "SHAPE")
                                                {
                                                    if (pFeatureSde.Fields.get_Field(k).Name == "FGUID")
                                                    {
                                                        string m_FGUID = System.Guid.NewGuid().ToString();
                                                        pBuf.set_Value(index, m_FGUID);
                                                    }
                                                    else
                                                    {                                                        
                                                        if (pFeatureSde.get_Value(k).ToString() != "System.__ComObject")
                                                            pBuf.set_Value(index, pFeatureSde.get_Value(k));
                                                    }
                                                }
                                            }
                                        }
                                        // The old version ends at m_NowStr and keeps its original
                                        // start; a row valid from T1 to the open marker becomes a
                                        // history row from T1 to m_NowStr.
                                        int n = pBuf.Fields.FindField(ComClass.p_endtime);
                                        if (n != -1)
                                        {
                                            pBuf.set_Value(n, m_NowStr);
                                        }
                                        n = pBuf.Fields.FindField(ComClass.p_starttime);
                                        if (n != -1)
                                        {
                                            pBuf.set_Value(n, pFeatureSde.get_Value(pFeatureSde.Fields.FindField(ComClass.p_starttime)));
                                        }

                                        //更新后的图形属性信息
                                        for (int k = 0; k < pFeaturemdb.Fields.FieldCount; k++)
                                        {
                                            // The live feature is then overwritten in place with
                                            // the mdb values by field name, again with a new
                                            // FGUID.
                                            int index = pFeatureSde.Fields.FindField(pFeaturemdb.Fields.get_Field(k).Name);
                                            if (index != -1)
                                            {
                                                if (pFeatureSde.Fields.get_Field(index).Editable == true && pFeatureSde.Fields.get_Field(index).Name != "SHAPE")
                                                {
                                                    if (pFeaturemdb.Fields.get_Field(k).Name == "FGUID")
                                                    {
                                                        string m_FGUID = System.Guid.NewGuid().ToString();
                                                        pFeatureSde.set_Value(index, m_FGUID);
                                                    }
                                                    else
                                                    {                                                        
                                                        if (pFeaturemdb.get_Value(k).ToString() != "System.__ComObject")
                                                            pFeatureSde.set_Value(index, pFeaturemdb.get_Value(k));
                                                    }
                                                }
                                            }
                                        }
                                        // The live row now runs from m_NowStr to the open marker,
                                        // directly after the history row's end.
                                        n = pFeatureSde.Fields.FindField(ComClass.p_endtime);
                                        if (n != -1)
                                        {
                                            pFeatureSde.set_Value(n, "99999999999999");
                                        }
                                        n = pFeatureSde.Fields.FindField(ComClass.p_starttime);
                                        if (n != -1)
                                        {
                                            pFeatureSde.set_Value(n, m_NowStr);
                                        }
                                    }
                                }

                                // Polygon shapes are simplified before they are copied into either
                                // target, so the stored geometry is the cleaned one.
                                if (pFeaturemdb.Shape is IPolygon)
                                {
                                    ((IPolygon4)(pFeaturemdb.Shape)).SimplifyEx(false, false, true);
                                    //判断拓扑是否合法，如果不合法则用优化topo代码
                                    ((ITopologicalOperator2)(pFeaturemdb.Shape)).IsKnownSimple = false;
                                    ((ITopologicalOperator2)(pFeaturemdb.Shape)).Simplify();
                                }
                                // A changed feature is stored in place and its old version
                                // inserted into history; an unchanged existing feature is left
                                // untouched; a new one goes through the live insert cursor.
                                if (pFeatureSde != null)
                                {
                                    if (noEdit == false)
                                    {
                                        //数据存在
                                        pBuf.Shape = pFeaturemdb.ShapeCopy;
                                        pFeatureSde.Shape = pFeaturemdb.ShapeCopy;
                                        pFeatureSde.Store();
                                        CursorHis.InsertFeature(pBuf);
                                    }
                                }
                                else
                                {
                                    pBufHis.Shape = pFeaturemdb.ShapeCopy;
                                    CursorSde.InsertFeature(pBufHis);
                                }
                                // Every 500 written features a cursor is flushed, limiting how
                                // many inserted rows stay buffered.
                                if (j % 500 == 0)
                                {
                                    if (CursorHis!=null)
                                    {
                                        if (noEdit == false)
                                        {
                                            CursorHis.Flush();
                                        }
                                    }
                                    else
                                    {
                                        CursorSde.Flush();
                                    }
                                }
                            }
                            catch(Exception ex)//不能入库的数据
                            {
                                // Any exception for one feature, such as a failed write, is
                                // recorded with its message and marks the file bad without
                                // stopping the loop.
                                InspectResultItem InspRlt = new InspectResultItem();
                                InspRlt.mResultKind = InspectResultKind.不可定位;
                                InspRlt.CadFileName = mdbfilePath;
                                InspRlt.SdeLayerName = layername + " " + SdeTableName;
                                InspRlt.describe = "数据无法入库" + ex.Message;
                                InspRlt.KeyID = linkno;
                                if (olyertype =="L")
                                {
                                    InspRlt.LayerType = "线";
                                }
                                else if (olyertype =="P")
                                {
                                    InspRlt.LayerType = "点";
                                }
                                else if (olyertype =="R")
                                {
                                    InspRlt.LayerType = "面";
                                }
                                m_InspectResultList.Add(InspRlt);
                                m_IsRightData = false;
                            }

                        }

                        // Flushing here pushes the last buffered inserts before the cursors are
                        // released.
                        if (CursorSde != null)
                        {
                            CursorSde.Flush();
                            ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(CursorSde);
                        }
                        if (pFeaturemdbCursor != null)
                        {
                            ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pFeaturemdbCursor);
                        }
                        if (CursorHis != null)
                        {
                            CursorHis.Flush();
                            ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(CursorHis);
                        }
                        //处理接边问题
                        if (isExtensibleTemp.ToUpper() == "TRUE" && m_IsExsit != false && NeedJointData == true)
                        {
                            // Edge merging runs only for layers whose isMeet is TRUE, that had
                            // features in the mdb, and when merging was requested, after all
                            // inserts of the layer are flushed.
                            mChangeStateMsgEventTitle("总共" + m_MdbPathsBySet.Length + "幅图,现在正在处理第" + number + "幅...,图层接边");
                            DoJointCheck(pFeatClassSde, SdeTableName);
                        }
                        // Reset so the next layer starts without the flag.
                        m_IsExsit = false;
                    }//end if (dr.Length > 0)
                }//end for
                
                //更改数据入库时间提交数据
                try
                {
                    // The file is committed only if no feature in any of its layers was rejected;
                    // one bad feature discards the whole file, including deletions and merges.
                    if(m_IsRightData)
                   {
                        mChangeStateMsgEventTitle("提交数据...");
                        pWSE.StopEditOperation();
                        // StopEditing(true) saves the edits, and m_Bool then enables the version
                        // row in DoInspect.
                        pWSE.StopEditing(true);
                        m_Bool = true;
                   }
                   else
                   {
                       pWSE.StopEditing(false);
                       return false;
                   }  
                }
                catch(Exception ex)
                {
                    // A failed save discards the edits and records a file-level failure with no
                    // layer name.
                    pWSE.StopEditing(false);
                    InspectResultItem InspRlt = new InspectResultItem();
                    InspRlt.mResultKind = InspectResultKind.不可定位;
                    InspRlt.CadFileName = mdbfilePath;
                    InspRlt.describe = mdbfilePath + "数据提交失败，" + ex.Message+"本次入库失败！";
                    m_InspectResultList.Add(InspRlt);
                    return false;
                }
                return true;
            }
            catch(Exception ex)
            {
                // Errors outside the per-feature loop, such as a missing SDE table, land here and
                // discard the file's edits.
                pWSE.StopEditing(false);
                InspectResultItem InspRlt = new InspectResultItem();
                InspRlt.mResultKind = InspectResultKind.不可定位;
                InspRlt.CadFileName = mdbfilePath;
                InspRlt.describe = mdbfilePath + "数据提交失败，" + ex.Message + "本次入库失败！";
                m_InspectResultList.Add(InspRlt);
                return false;
            }
        }
        /// <summary>
        /// 判断数据存在并且相等
        /// </summary>
        /// <param name="pFeaturemdb"></param>
        /// <param name="pFeatureClasssde"></param>
        /// <returns></returns>
        IFeature isExist(IFeature pFeaturemdb, IFeatureClass pFeatureClasssde, string type)
        {
            // Lines are keyed on the start and end point numbers, points on the point number; for
            // any other type the query stays empty and null is returned, so the feature counts as
            // new.
            string queryString, startPointNo, endPointNo, pointNo;
            queryString = "";
            if ( type == "L")
            {
                startPointNo = pFeaturemdb.get_Value(pFeaturemdb.Fields.FindField("起点点号")).ToString();
                endPointNo = pFeaturemdb.get_Value(pFeaturemdb.Fields.FindField("终点点号")).ToString();
                queryString = "起点点号='" + SqlText(startPointNo) + "' and 终点点号='" + SqlText(endPointNo) + "'";
            }
            else if (type=="P")
            {
                pointNo = pFeaturemdb.get_Value(pFeaturemdb.Fields.FindField("管点编号")).ToString();
                queryString = "管点编号='" + SqlText(pointNo) + "'";
            }

            if (queryString == "") return null;
            IQueryFilter pQuery = new QueryFilterClass(); 
            pQuery.WhereClause = queryString;
            // No filter on the time fields is applied, so the first matching row of any version is
            // returned.
            IFeatureCursor pFeaturesdeCursor = pFeatureClasssde.Search(pQuery, false);

            IFeature pFeaturesde = pFeaturesdeCursor.NextFeature();
            // Only the first row is read before the cursor is released.
            ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pFeaturesdeCursor);
            return pFeaturesde;
        }

        /// <summary>
        /// 判断两个要素是否相等
        /// </summary>
        /// <param name="pFeaturemdb"></param>
        /// <param name="pFeatureClasssde"></param>
        /// <returns></returns>
        bool isEdit(IFeature pFeaturemdb, IFeatureClass pFeatureClasssde)
        {
            bool m_isEdit = false;
            string whereclause = "";
            string FieldName = "", FieldValue = "";
            // A where clause is built requiring every editable field that is neither blob nor
            // geometry, except the two time fields, to equal the mdb value.
            for (int i = 0; i < pFeaturemdb.Fields.FieldCount; i++)
            {  //忽略不能修改的字段以及图形对象，因为已经按编号判断为同一对象了
                if (pFeaturemdb.Fields.get_Field(i).Type != esriFieldType.esriFieldTypeBlob && pFeaturemdb.Fields.get_Field(i).Type != esriFieldType.esriFieldTypeGeometry && pFeaturemdb.Fields.get_Field(i).Editable == true)
                {
                    FieldName = pFeaturemdb.Fields.get_Field(i).Name.ToString().Trim();
                    if (FieldName == "入库时间" || FieldName == "更新时间") continue;
                    FieldValue = SqlText(pFeaturemdb.get_Value(pFeaturemdb.Fields.FindField(FieldName)).ToString());
                    // Date values are wrapped in to_date with a fixed format, so the value's
                    // string form has to match that format.
                    if (pFeaturemdb.Fields.get_Field(i).Type == esriFieldType.esriFieldTypeDate)
                    {
                        whereclause = whereclause + FieldName + " = to_date('" + FieldValue + "','yyyy-MM-dd  HH24:MI:SS') and ";
                    }
                    else
                    {
                        // An empty value becomes IS NULL rather than ='' so an empty mdb value
                        // matches a null SDE value.
                        if (FieldValue != "")
                            whereclause += FieldName + "='" + FieldValue + "' and ";
                        else
                            whereclause += FieldName + " is null and ";
                    }
                }
            }
            // Removes the last four characters, the trailing "and "; if no field qualified the
            // clause is empty and Remove throws, which the caller's per-feature catch records.
            whereclause = whereclause.Remove(whereclause.Length - 4, 4);

            IQueryFilter Query = new QueryFilterClass();
            Query.WhereClause = whereclause;
            IFeatureCursor FeatureCursor = pFeatureClasssde.Search(Query, false);
            IFeature Feature = FeatureCursor.NextFeature();
            ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(FeatureCursor);
            // A matching row that is not the mdb feature object itself counts as an unchanged copy
            // and gives true; no matching row gives false.
            if (Feature != null)
            {
                if (Feature.Equals(pFeaturemdb) == false)
                {
                    m_isEdit = true;
                }
            }
            return m_isEdit;
        }

        /// <summary>
        /// 判断图廓范围
        /// </summary>
        /// <param name="pFeatureClass"></param>
        /// <returns></returns>
        bool tkgfx_Check(IFeatureClass pFeatureClass)
        {
            IPolyline TKFW = null;
            IFeature pFeature1 = null;
            IQueryFilter pQuery = new QueryFilterClass();

            // With the defaults the clause reads GB=120100100, selecting the frame line features
            // by code.
            pQuery.WhereClause = m_CODE + "=" + m_TKGB;
            ISelectionSet pSeleionSet = pFeatureClass.Select(pQuery, esriSelectionType.esriSelectionTypeSnapshot, esriSelectionOption.esriSelectionOptionNormal, null);
            IEnumIDs pEnumIDs = pSeleionSet.IDs;
            int ObjID = pEnumIDs.Next();
            InspectResultItem ResultItem;
            // No frame feature at all rejects the file.
            if (pSeleionSet.Count == 0)
            {
                ResultItem = new InspectResultItem();
                ResultItem.mResultKind = InspectResultKind.更新范围;
                ResultItem.CadFileName = mdbfilePath;
                ResultItem.SdeLayerName = pFeatureClass.AliasName;
                ResultItem.describe = mdbfilePath + "找不到数据更新范围线";
                m_InspectResultList.Add(ResultItem);
                return false;
            }
            else if (pSeleionSet.Count == 1)
            {
                // One frame feature is used as is; if its shape is not a polyline the cast gives
                // null and the file is rejected below.
                pFeature1 = pFeatureClass.GetFeature(ObjID);
                TKFW = pFeature1.Shape as IPolyline;
            }
            else if (pSeleionSet.Count >= 2)
            {
                try
                {
                    // Several frame pieces are unioned one by one into a single geometry; a failed
                    // union rejects the file with a request to merge them by hand.
                    pFeature1 = pFeatureClass.GetFeature(ObjID);
                    IGeometry pGeometry = pFeature1.Shape;
                    ObjID = pEnumIDs.Next();
                    while (ObjID != -1)
                    {
                        pFeature1 = pFeatureClass.GetFeature(ObjID);
                        ITopologicalOperator2 pTopologicalOperator2 = pGeometry as ITopologicalOperator2;
                        pGeometry = pTopologicalOperator2.Union(pFeature1.Shape);
                        ObjID = pEnumIDs.Next();
                    }
                    TKFW = pGeometry as IPolyline;
                }
                catch
                {
                    ResultItem = new InspectResultItem();
                    ResultItem.mResultKind = InspectResultKind.更新范围;
                    ResultItem.CadFileName = mdbfilePath;
                    ResultItem.SdeLayerName = pFeatureClass.AliasName;
                    ResultItem.describe = mdbfilePath + "存在多个实体，无法进行合并，请人工进行合并操作";
                    m_InspectResultList.Add(ResultItem);
                    return false;
                }
            }
            // A union that is not a polyline also ends here as a missing frame.
            if (TKFW == null)
            {
                ResultItem = new InspectResultItem();
                ResultItem.mResultKind = InspectResultKind.更新范围;
                ResultItem.CadFileName = mdbfilePath;
                ResultItem.SdeLayerName = pFeatureClass.AliasName;
                ResultItem.describe = mdbfilePath + "找不到数据更新范围线";
                m_InspectResultList.Add(ResultItem);
                return false;
            }
            // The perimeter is rounded to the nearest integer, halves going to the even number,
            // before the compare: with 1000, a length of 999.6 or 1000.5 passes and 1000.6 fails.
            if (System.Convert.ToInt32(TKFW.Length) != m_TKLength)
            {
                ResultItem = new InspectResultItem();
                ResultItem.mResultKind = InspectResultKind.更新范围;
                ResultItem.CadFileName = mdbfilePath;
                ResultItem.SdeLayerName = pFeatureClass.AliasName;
                ResultItem.describe = mdbfilePath + "更新范围线周长不为" + m_TKLength + "，不是标准图廓";
                m_InspectResultList.Add(ResultItem);
                return false;
            }

            mChangeStateMsgEvent("记录需要接边的边界线...");

            object Missing = System.Reflection.Missing.Value;
            IPointCollection TFLine = TKFW as IPointCollection;
            // The frame polyline's vertices are copied into a new polygon, which becomes
            // m_sdeTKMAP_Shp, the area used by IsIn and TKMAP_Difference.
            IPointCollection TFShp = new PolygonClass();
            for (int n = 0; n < TFLine.PointCount; n++)
            {
                TFShp.AddPoint(TFLine.get_Point(n), ref Missing, ref Missing);
            }
            m_sdeTKMAP_Shp = TFShp as IGeometry;
            // The polygon takes the map's spatial reference here; IsIn and TKMAP_Difference later
            // overwrite it with the spatial reference of the data they test.
            m_sdeTKMAP_Shp.SpatialReference = Global.axMapControl.Map.SpatialReference;
            // Edges are recorded only when merging was requested, the only case in which
            // DoJointCheck reads them.
            if (NeedJointData == true)
            {
                Get_JointLine(m_sdeTKMAP_Shp);
            }
            return true;
        }

        //接边相关的定义变量

        private List<JointLineItem> JointLineList = new List<JointLineItem>();

        /// <summary>
        /// One sheet edge as a one-segment polyline; DoJointCheck processes only items whose
        /// isChecked is true, and Get_JointLine sets it true for every item.
        /// </summary>
        private class JointLineItem
        {
            public IPolyline JointLine;
            public bool isChecked;

        }

        private void Get_JointLine(IGeometry TKMAP_Shp)
        {
            // The list is cleared first so each file's frame starts with only its own edges.
            JointLineList.Clear();

            mChangeStateMsgEvent("记录需要接边的边界线...");

            // The frame polygon is split into its segments, and each becomes a separate polyline
            // so edges can be buffered and searched one at a time; a segment that fails to convert
            // is skipped without a message.
            ISegmentCollection TKMAP_SegCollection = (ISegmentCollection)TKMAP_Shp;
            ISegment pSegment;
            IPolyline pPolyline;

            object missing = System.Type.Missing;
            for (int i = 0; i < TKMAP_SegCollection.SegmentCount; i++)
            {
                try
                {
                    pSegment = TKMAP_SegCollection.get_Segment(i);
                    ISegmentCollection pNewPosSegmentCollection = new PolylineClass();
                    pNewPosSegmentCollection.AddSegment(pSegment, ref missing, ref missing);
                    pPolyline = (IPolyline)pNewPosSegmentCollection;

                    if (pPolyline.IsEmpty == false)
                    {
                        JointLineItem JNItem = new JointLineItem();
                        JNItem.isChecked = true;
                        JNItem.JointLine = pPolyline;
                        JointLineList.Add(JNItem);
                    }
                }
                catch
                {
                }
            }
        }

        bool IsIn(IGeometry shp)
        {
            // The shared frame polygon is given the tested shape's spatial reference so the
            // relational tests compare like with like; this changes m_sdeTKMAP_Shp itself.
            IPolygon m_sdeTKMAP_Shp_Polygon = (IPolygon)m_sdeTKMAP_Shp;
            m_sdeTKMAP_Shp_Polygon.SpatialReference = shp.SpatialReference;
            IRelationalOperator M = (IRelationalOperator)m_sdeTKMAP_Shp_Polygon;
            IPoint shpCenterPoint = null;
            if (shp is IPoint)
            {
                // For a point the envelope centre is the point itself.
                shpCenterPoint =  ((IArea)((IPoint)shp).Envelope).Centroid;
            }
            else if (shp is IPolyline)
            {
                shpCenterPoint = ((IArea)((IPolyline)shp).Envelope).Centroid;
            }
            else if (shp is IPolygon)
            {
                shpCenterPoint = ((IArea)((IPolygon)shp).Envelope).Centroid;
            }
            else
            {
                // Geometry types other than point, line and polygon must lie wholly within the
                // frame.
                if (M.Contains(shp))
                {
                    return true;
                }
            }
            if(shpCenterPoint != null)
            {
                if (M.Contains(shpCenterPoint))
                {
                    return true;
                }
                // A centre lying on the frame boundary also counts as inside.
                if (M.Touches(shpCenterPoint))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Clears old live data under the frame in three passes: features wholly inside are
        /// retired; on the frame layer the current frame at the sheet centre is retired; on other
        /// line and area layers features crossing the frame are cut back to their outside part.
        /// </summary>
        void TKMAP_Difference(IGeometry TKMAP_Shp, IFeatureClass pFeatureClass)
        {
            ISpatialFilter pSpatialFilter = new SpatialFilterClass();
            IFeature pFeature_sde = null;
            IFeature pNewFeature = null;
            TKMAP_Shp.SpatialReference = Global.axMapControl.Map.SpatialReference;
            //取出图层名
            string field = pFeatureClass.AliasName.Split('_')[0].ToString();
            if (field.ToUpper().Contains(ComClass.SdeSeverPre.Replace(".", "")) == true)
            {
                field = field.ToUpper().Replace(ComClass.SdeSeverPre, "");
            }
            if (mImpkind == ImpKind.TFUpdate)
            {
                // Only current rows, those with the open end marker, are selected, and Contains
                // keeps features wholly inside the frame.
                pSpatialFilter.Geometry = TKMAP_Shp;
                pSpatialFilter.SpatialRel = esriSpatialRelEnum.esriSpatialRelContains;
                pSpatialFilter.WhereClause = ComClass.p_endtime + "='99999999999999'";
                try
                {
                    ISelectionSet pSeleionSet = pFeatureClass.Select(pSpatialFilter, esriSelectionType.esriSelectionTypeSnapshot, esriSelectionOption.esriSelectionOptionNormal, null);
                    IEnumIDs pEnumIDs = pSeleionSet.IDs;
                    pEnumIDs.Reset();
                    int ObjID = pEnumIDs.Next();

                    IPolygon TKMAP_def = m_sdeTKMAP_Shp as IPolygon;
                    if (ObjID != -1)
                    {
                        pFeature_sde = pFeatureClass.GetFeature(ObjID);
                        // The frame takes the spatial reference of the first selected feature
                        // before the Contains tests.
                        TKMAP_def.SpatialReference = pFeature_sde.Shape.SpatialReference;
                    }
                    IRelationalOperator M = (IRelationalOperator)TKMAP_def;
                    while (ObjID != -1)
                    {
                        pFeature_sde = pFeatureClass.GetFeature(ObjID);
                        // Each selected feature is tested again with Contains and then retired:
                        // with NeedOldData2History its end time is set, otherwise it is deleted.
                        if (M.Contains(pFeature_sde.Shape))
                        {
                            //数据删除
                            if (NeedOldData2History) DeleteFeatToHistoryDB(pFeature_sde);
                            else pFeature_sde.Delete();
                        }
                        ObjID = pEnumIDs.Next();
                    }
                }
                catch
                {
                    // Errors go on to CheckStructAndImp, whose catch discards the file's edits.
                    throw;
                }
            }

            //处理标准图廓
            if (mImpkind == ImpKind.TFUpdate)
            {
                if (field.ToUpper() == m_TKName.ToUpper())
                {
                    mChangeStateMsgEvent("处理图廓本身数据...");
                    // On the frame layer, current frame features intersecting the centre of the
                    // sheet's envelope are retired so the incoming frame replaces them.
                    pSpatialFilter.Geometry = (IGeometry)((IArea)((IPolygon)TKMAP_Shp).Envelope).Centroid;
                    pSpatialFilter.SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;
                    pSpatialFilter.WhereClause = ComClass.p_endtime + "='99999999999999'";
                    ISelectionSet pSeleionSet = pFeatureClass.Select(pSpatialFilter, esriSelectionType.esriSelectionTypeSnapshot, esriSelectionOption.esriSelectionOptionNormal, null);
                    IEnumIDs pEnumIDs = pSeleionSet.IDs;
                    int ObjID = pEnumIDs.Next();
                    while (ObjID != -1)
                    {
                        pFeature_sde = pFeatureClass.GetFeature(ObjID);
                        //数据删除
                        if (NeedOldData2History) DeleteFeatToHistoryDB(pFeature_sde);
                        else pFeature_sde.Delete();
                        ObjID = pEnumIDs.Next();
                    }
                }
            }
            //处理其它数据
            if (mImpkind == ImpKind.TFUpdate)
            {
                if (field.ToUpper() != m_TKName.ToUpper())
                {
                    //处理接边数据
                    mChangeStateMsgEvent("处理接边边界的数据...");
                   
                    IGeometry shp2, shp1;
                    // The frame is shrunk by 0.005 so features that only reach the frame line are
                    // not treated as crossing it.
                    IGeometry ssshp = ((ITopologicalOperator)TKMAP_Shp).Buffer(-0.005);
                    pSpatialFilter.Geometry = TKMAP_Shp;
                    pSpatialFilter.SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;
                    pSpatialFilter.WhereClause = ComClass.p_endtime + "='99999999999999'";
                    
                    try
                    {
                        // Point layers stop here; their features inside the frame were already
                        // retired in the first pass.
                        if (pFeatureClass.ShapeType != esriGeometryType.esriGeometryPolygon && pFeatureClass.ShapeType != esriGeometryType.esriGeometryPolyline)
                            return;
                        ISelectionSet pSeleionSet = pFeatureClass.Select(pSpatialFilter, esriSelectionType.esriSelectionTypeSnapshot, esriSelectionOption.esriSelectionOptionNormal, null);

                        IEnumIDs pEnumIDs = pSeleionSet.IDs;
                        int ObjId = pEnumIDs.Next();

                        IPolygon m_sdeTKMAP_Shp_Polygon = (IPolygon)ssshp;
                        if (ObjId != -1)
                        {
                            pFeature_sde = pFeatureClass.GetFeature(ObjId);
                            m_sdeTKMAP_Shp_Polygon.SpatialReference = pFeature_sde.Shape.SpatialReference;
                        }
                        IRelationalOperator M = (IRelationalOperator)m_sdeTKMAP_Shp_Polygon;

                        while (ObjId != -1)
                        {
                            pFeature_sde = pFeatureClass.GetFeature(ObjId);
                            // Features apart from the shrunken frame, or only touching it, are
                            // kept unchanged.
                            if (M.Disjoint(pFeature_sde.Shape))
                            {
                                //数据没有在这个范围内
                                ObjId = pEnumIDs.Next();
                                continue;
                            }
                            if (M.Touches(pFeature_sde.Shape))//刚好这条线和图框线相接,这种数据不做处理
                            {
                                ObjId = pEnumIDs.Next();
                                continue;
                            }
                            else
                            {
                                shp1 = pFeature_sde.Shape;
                                if (shp1.IsEmpty == false)
                                {
                                    //原来的数据需要删除
                                    TKMAP_Shp.SpatialReference = shp1.SpatialReference;
                                    // The part inside the shrunken frame is cut away and the rest
                                    // simplified; that rest is what remains outside the new sheet.
                                    shp2 = ((ITopologicalOperator)shp1).Difference(ssshp);
                                    ITopologicalOperator2 pTopOperate = (ITopologicalOperator2)shp2;
                                    pTopOperate.IsKnownSimple = false;
                                    pTopOperate.Simplify();

                                    // A feature whose remainder is empty is left as it is.
                                    if (shp2 != null && !shp2.IsEmpty)
                                    {
                                        //增加数据到工作版本中
                                        pNewFeature = pFeatureClass.CreateFeature();
                                        // Attributes are copied by field index, so the new feature
                                        // must share the original's field layout; SHAPE is skipped
                                        // and set separately.
                                        for (int j = 0; j < pFeature_sde.Fields.FieldCount; j++)
                                        {
                                            if (pNewFeature.Fields.get_Field(j).Editable == true && pNewFeature.Fields.get_Field(j).AliasName != "SHAPE")
                                                pNewFeature.set_Value(j, pFeature_sde.get_Value(j));
                                        }
                                        pNewFeature.Shape = shp2;
                                        bool isrelatedata = false;
                                        //细碎的图形不投入新数据中
                                        try
                                        {
                                            // Slivers are dropped: an area whose perimeter over
                                            // area exceeds 200, such as a 10 by 0.01 strip giving
                                            // 20.02 / 0.1 = 200.2, or a line shorter than 0.05. If
                                            // reading these values throws, the piece is kept.
                                            if (shp2 is IArea)
                                            {
                                                if (Convert.ToDouble(pNewFeature.get_Value(pNewFeature.Fields.FindField("SHAPE.LEN")).ToString()) / Convert.ToDouble(pNewFeature.get_Value(pNewFeature.Fields.FindField("SHAPE.AREA")).ToString()) > 200)
                                                {
                                                    isrelatedata = true;
                                                }
                                            }
                                            else if (shp2 is IPolyline)
                                            {
                                                if (((IPolyline)shp2).Length < 0.05)
                                                {
                                                    isrelatedata = true;
                                                }
                                            }
                                            else if (shp2 is ILine)
                                            {
                                                if (((ILine)shp2).Length < 0.05)
                                                {
                                                    isrelatedata = true;
                                                }
                                            }
                                        }
                                        catch
                                        {
                                        }
                                        if (!isrelatedata)
                                        {
                                            // A kept piece becomes current from m_NowStr.
                                            NewFeatToCurDataVersion(pNewFeature);
                                        }
                                        else
                                        {
                                            pNewFeature.Delete();
                                        }
                                        // The original is retired in both cases, so the remaining
                                        // piece takes its place.
                                        if (NeedOldData2History) DeleteFeatToHistoryDB(pFeature_sde);
                                        else pFeature_sde.Delete();
                                        
                                    }

                                }

                                ObjId = pEnumIDs.Next();
                            }
                            
                        }
                    }
                    catch { throw; }
                }
            }
            // The COM objects of the last feature handled and the last feature created are
            // released before returning.
            if (pFeature_sde != null) ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pFeature_sde);
            if (pNewFeature != null) ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pNewFeature);
        }

        public void LogResult(string timeStr)
        {
            // Nothing is written when there are no results; otherwise ImpDataLog\ plus timeStr
            // plus .txt under the application folder is created or overwritten, and that folder
            // must already exist.
            if (m_InspectResultList.Count == 0) return;

            StreamWriter sw = new StreamWriter(Application.StartupPath + "\\ImpDataLog\\" + timeStr + ".txt");
            
            for (int i = 0; i < m_InspectResultList.Count; i++)
            {
                InspectResultItem ItemAll = m_InspectResultList[i];
                // Items marked Invalid by CompleteDataImp are duplicates and are left out; each
                // line holds file, layer, key and description separated by commas.
                if (!ItemAll.Invalid) sw.WriteLine(ItemAll.CadFileName + ", " + ItemAll.SdeLayerName + ", " + ItemAll.KeyID + ", " + ItemAll.describe);

            }
            sw.Close();
            sw.Dispose();
        }

        #region 常用数据库操作
        //添加新版的图框数据到新的数据版本中
        void NewFeatToCurDataVersion(IFeature feat)
        {

            // Makes a feature current: open end marker, start at m_NowStr, then Store; a null
            // feature is ignored.
            if (feat != null)
            {
                feat.set_Value(feat.Fields.FindField(ComClass.p_endtime), "99999999999999");
                feat.set_Value(feat.Fields.FindField(ComClass.p_starttime), m_NowStr);
                feat.Store();
            }
            return;
        }
        void DoJointCheck(IFeatureClass pFeatureClass, string layername)
        { 
            //根据记录的边的轨迹，对线的数据和面的数据分别找出符合要求的要素
            int jointLineCount = JointLineList.Count;
            // For every checked sheet edge, the current features near it are gathered and matching
            // pairs merged; count numbers only the edges actually processed.
            int count = 0;
            for (int i = 0; i < JointLineList.Count; i++)
            {
                JointLineItem JNItem = JointLineList[i];
                if (JNItem.isChecked)
                {
                    count++;
                    mChangeStateMsgEvent("需要处理" + jointLineCount.ToString() + "条边界的接边,正在处理第" + count.ToString() + "条边界......");
                    
                    List<JointFeatItem> NeedJointFeats = SearchNeedJointFeature(JNItem.JointLine, pFeatureClass, layername);//边界的数据已经是生产坐标系

                    // An edge with no nearby features is passed over.
                    if (NeedJointFeats != null && NeedJointFeats.Count > 0)
                        DoJoint(NeedJointFeats, JNItem.JointLine, pFeatureClass);

                }
            }
        }

        /// <summary>
        /// 通过边的轨迹，查找边界数据
        /// </summary>
        /// <param name="JointLine">边的轨迹</param>
        /// <param name="pFeatureClass">要进行接边处理的图层</param>
        /// <returns></returns>
        private List<JointFeatItem> SearchNeedJointFeature(IPolyline JointLine, IFeatureClass pFeatureClass, string SdeLayerName)
        {
            // A null edge gives null, which DoJointCheck treats as nothing to merge.
            if (JointLine == null) return null ;
            List<JointFeatItem> NeedJointFeats = new List<JointFeatItem>();

            IGeometry BufferShp;

            ITopologicalOperator ITopoOp = (ITopologicalOperator)JointLine;
            // The search area is a buffer of m_JointBufferValue around the edge, 0.06 on each side
            // by default.
            BufferShp = ITopoOp.Buffer(m_JointBufferValue);

            ISpatialFilter pSpatialFilter = new SpatialFilterClass();
            pSpatialFilter.Geometry = BufferShp;
            pSpatialFilter.SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;
            pSpatialFilter.SubFields = "*";
            // Only current rows are gathered, so retired versions never take part in merging.
            pSpatialFilter.WhereClause = ComClass.p_endtime + "='99999999999999'";
            try
            {
                ISelectionSet pSeleionSet = pFeatureClass.Select(pSpatialFilter, esriSelectionType.esriSelectionTypeSnapshot, esriSelectionOption.esriSelectionOptionNormal, null);
                IEnumIDs pEnumIDs = pSeleionSet.IDs;
                int ObjID = pEnumIDs.Next();
                IFeature pFeature = null;
                while (ObjID != -1)
                {
                    pFeature = pFeatureClass.GetFeature(ObjID);

                    // Every gathered feature starts unjoined and not marked for deletion, tagged
                    // with the layer name used for same-layer pairing.
                    JointFeatItem FTItem = new JointFeatItem();
                    FTItem.LayerName = SdeLayerName;
                    FTItem.pFeature = pFeature;
                    FTItem.isJointed = false;
                    FTItem.MustDelete = false;
                    NeedJointFeats.Add(FTItem);

                    ObjID = pEnumIDs.Next();
                }
            }
            catch
            { }

            // A failed selection leaves the list empty or partly filled instead of throwing.
            return NeedJointFeats;
        }

        /// <summary>
        /// isJointed and MustDelete exclude an item from further pairing; ReJoin marks a merged
        /// line that may be paired again even when its overlap along the edge exceeds the usual
        /// limit.
        /// </summary>
        private class JointFeatItem
        {
            public string LayerName;
            public IFeature pFeature;
            public bool isJointed;
            public bool MustDelete;
            public bool ReJoin = false;
        }

        private void DoJoint(List<JointFeatItem> NeedJointFeats, IPolyline JointLine, IFeatureClass pFeatureClass)
        {
            // Pairs each source feature with partners from the same list and merges those that
            // meet across the edge and agree in attributes; any error outside the per-merge try
            // ends merging for this edge without a message.
            try
            {
                JointFeatItem sFeat, dFeat;

                IGeometry shp1, shp2, shp3;
                List<JointFeatItem> NeedJointFeats_Temp = new List<JointFeatItem>();
                List<JointFeatItem> NeedJointFeats_Add = new List<JointFeatItem>();
                bool isDelete;


                // NeedJointFeats_Temp is the same list object, not a copy, so flags and
                // replacements made through either name are seen by both loops.
                NeedJointFeats_Temp = NeedJointFeats;
                if (NeedJointFeats_Temp.Count > 0)//需要接边的要素
                {
                    NeedJointFeats_Add.Clear();

                    for (int i = 0; i < NeedJointFeats.Count; i++)
                    {
                        sFeat = NeedJointFeats[i];

                        // Used, deleted or empty entries are never taken as a source.
                        if (sFeat.isJointed == true || sFeat.MustDelete == true || sFeat.pFeature == null)
                            continue;

                        for (int j = 0; j < NeedJointFeats_Temp.Count; j++)
                        {
                            mChangeProgressEvent(NeedJointFeats_Temp.Count, j + 1);

                            dFeat = NeedJointFeats_Temp[j];

                            // The same flags keep used entries from being taken as a partner.
                            if (dFeat.isJointed == true || dFeat.MustDelete == true || dFeat.pFeature == null)
                                continue;

                            if (sFeat.LayerName != dFeat.LayerName) continue;//只有同一图层才进行接边
                            if (sFeat.pFeature.OID == dFeat.pFeature.OID) continue;//同一个要素不做判断

                            if (sFeat.pFeature.Shape.GeometryType == esriGeometryType.esriGeometryPolyline)
                            {
                                // The source is flagged as used before the tests, so from here on
                                // it is skipped whenever it comes up as a partner, whether or not
                                // this pair merges.
                                sFeat.MustDelete = true; sFeat.isJointed = true;
                                shp1 = sFeat.pFeature.Shape;
                                shp2 = dFeat.pFeature.Shape;
                                // Lines first try a point intersection; failing that, both are
                                // buffered by half the tolerance, 0.03 by default, and the buffers
                                // are intersected as lines and then as areas.
                                shp3 = ((ITopologicalOperator)sFeat.pFeature.Shape).Intersect(dFeat.pFeature.Shape, esriGeometryDimension.esriGeometry0Dimension);
                                
                                //如果直接相交求交点不成功则进行缓冲区进行相交
                                if (shp3 == null || shp3.IsEmpty)
                                {
                                     //选择几何缓冲后求交点的方式
                                     shp1 = ((ITopologicalOperator)sFeat.pFeature.Shape).Buffer(m_JointBufferValue/2);
                                    shp2 = ((ITopologicalOperator)dFeat.pFeature.Shape).Buffer(m_JointBufferValue/2);
                                    shp3 = ((ITopologicalOperator)shp1).Intersect(shp2, esriGeometryDimension.esriGeometry1Dimension);
                                    //如果线面相交都不成功的话 则说明线还没有到达面的边界上
                                    if (shp3 == null || shp3.IsEmpty)
                                    {
                                        shp3 = ((ITopologicalOperator)shp1).Intersect(shp2, esriGeometryDimension.esriGeometry2Dimension);
                                        if (shp3 == null || shp3.IsEmpty)//如果不相交的话则不进行接边、删除操作
                                            continue;
                                    }
                                }
                                // Each line's half-tolerance buffer is cut by the sheet edge,
                                // giving the stretch of edge each line reaches; both stretches
                                // must exist and overlap.
                                shp1 = ((ITopologicalOperator)sFeat.pFeature.Shape).Buffer(m_JointBufferValue/2);
                                shp2 = ((ITopologicalOperator)dFeat.pFeature.Shape).Buffer(m_JointBufferValue/2);
                                
                                //判断两条线是否都能够进行接边
                                IPolyline temp_dFeat = ((ITopologicalOperator)JointLine).Intersect(shp1, esriGeometryDimension.esriGeometry1Dimension) as IPolyline;
                                IPolyline temp_sFeat = ((ITopologicalOperator)JointLine).Intersect(shp2, esriGeometryDimension.esriGeometry1Dimension) as IPolyline;
                                if (temp_dFeat == null || temp_dFeat.IsEmpty)
                                    continue;//不在接边的边界上
                                if (temp_sFeat == null || temp_sFeat.IsEmpty)
                                    continue;//不在接边的边界上
                                
                                IPolyline temp_BrokeLine = ((ITopologicalOperator)temp_dFeat).Intersect(temp_sFeat, esriGeometryDimension.esriGeometry1Dimension) as IPolyline;
                                if (temp_BrokeLine == null || temp_BrokeLine.IsEmpty)
                                    continue;//没有重叠的边
                                // If the source's stretch is 0.06 long and the shared part 0.02,
                                // the gap is 0.04, within the 0.06 default, so the pair goes on; a
                                // larger gap skips the pair unless the source is a rejoined line.
                                if (Math.Abs(temp_BrokeLine.Length - temp_dFeat.Length) > m_JointBufferValue && !sFeat.ReJoin)
                                {
                                    //不是同一段边界
                                    continue;
                                }

                                // Attributes decide the merge, and an exception while comparing
                                // skips the pair.
                                bool isAccordant = f2fAttributeAccordant(sFeat.pFeature, dFeat.pFeature, out isDelete);
                                //属性比较出错不做接边处理
                                if (isDelete == true) 
                                { 
                                    continue; 
                                }
                                // Unequal attributes leave the pair unmerged and the scan goes on
                                // to the next partner.
                                if (isAccordant == true)
                                {
                                    //属性一致并且相交则接边
                                    try
                                    {
                                        //判断拓扑是否合法，如果不合法则用优化topo代码
                                        ((ITopologicalOperator2)sFeat.pFeature.Shape).IsKnownSimple = false;
                                        ((ITopologicalOperator2)sFeat.pFeature.Shape).Simplify();
                                        ((ITopologicalOperator2)dFeat.pFeature.Shape).IsKnownSimple = false;
                                        ((ITopologicalOperator2)dFeat.pFeature.Shape).Simplify();

                                        // Both lines are simplified and unioned, the originals
                                        // deleted, and a new current feature is created with the
                                        // partner's attributes and the union shape.
                                        shp3 = ((ITopologicalOperator)sFeat.pFeature.Shape).Union(dFeat.pFeature.Shape);
                                        //判断拓扑是否合法，如果不合法则用优化topo代码
                                        ((ITopologicalOperator2)shp3).IsKnownSimple = false;
                                        ((ITopologicalOperator2)shp3).Simplify();
                                        
                                        sFeat.MustDelete = true; sFeat.isJointed = true;
                                        sFeat.pFeature.Delete();
                                        JointFeatItem unionFeat = new JointFeatItem();
                                        unionFeat.LayerName = sFeat.LayerName;

                                        unionFeat.pFeature = CreateFeat(dFeat.pFeature, shp3, pFeatureClass);

                                        unionFeat.isJointed = false;
                                        unionFeat.MustDelete = false;
                                        NeedJointFeats_Add.Add(unionFeat);//记录接边后新生成的要素

                                        sFeat.MustDelete = true; sFeat.isJointed = true;
                                        dFeat.isJointed = true; dFeat.MustDelete = true;
                                        dFeat.pFeature.Delete();

                                        // The partner's slot now holds the merged feature, with
                                        // its flags cleared and ReJoin set, so a later source can
                                        // join onto it and extend the line further.
                                        NeedJointFeats_Temp[j].isJointed = false;
                                        NeedJointFeats_Temp[j].MustDelete = false;
                                        NeedJointFeats_Temp[j].pFeature = unionFeat.pFeature;
                                        NeedJointFeats_Temp[j].ReJoin = true;//重新接边的
                                    }
                                    catch { }
                                    // After a merge attempt the inner loop stops and the next
                                    // source is taken.
                                    break;
                                }
                            }
                            else if (sFeat.pFeature.Shape.GeometryType == esriGeometryType.esriGeometryPolygon)
                            {
                                sFeat.MustDelete = true; sFeat.isJointed = true;
                                shp1 = sFeat.pFeature.Shape;
                                shp2 = dFeat.pFeature.Shape;
                                // Areas first look for a shared boundary; failing that they need
                                // an overlap of at least 0.09 in area, so an overlap of 0.3 by
                                // 0.2, which is 0.06, is ignored.
                                shp3 = ((ITopologicalOperator)shp1).Intersect(shp2, esriGeometryDimension.esriGeometry1Dimension);
                                if (shp3 == null || shp3.IsEmpty)
                                {
                                    shp3 = ((ITopologicalOperator)shp1).Intersect(shp2, esriGeometryDimension.esriGeometry2Dimension);

                                    //处理相切的地块
                                    if (shp3 == null || shp3.IsEmpty) continue;
                                    if (shp3 is IArea && ((IArea)shp3).Area < 0.09) //如果相交的面积很小的话，说明两个地块相交但相交的面积可以忽略不计
                                        continue;
                                }
                                bool isAccordant = f2fAttributeAccordant(sFeat.pFeature, dFeat.pFeature, out isDelete);
                                if (isDelete == true) { continue; }
                                if (isAccordant == true)
                                {
                                    try
                                    {
                                        ((IPolygon4)sFeat.pFeature.Shape).SimplifyEx(false, false, false);
                                        ((IPolygon4)dFeat.pFeature.Shape).SimplifyEx(false, false, false);

                                        // Both polygons are simplified and unioned; the partner is
                                        // deleted through its list slot and stays flagged, so the
                                        // merged polygon is not offered for another merge in this
                                        // pass.
                                        shp3 = ((ITopologicalOperator)sFeat.pFeature.Shape).Union(dFeat.pFeature.Shape);
                                        ((IPolygon4)shp3).SimplifyEx(false, false, false);

                                        sFeat.MustDelete = true; sFeat.isJointed = true;
                                        sFeat.pFeature.Delete();

                                        JointFeatItem unionFeat = new JointFeatItem();
                                        unionFeat.LayerName = sFeat.LayerName;

                                        unionFeat.pFeature = CreateFeat(dFeat.pFeature, shp3, pFeatureClass);
                                        unionFeat.isJointed = false;
                                        unionFeat.MustDelete = false;
                                        NeedJointFeats_Add.Add(unionFeat);//记录接边后新生成的要素

                                        dFeat.isJointed = true; dFeat.MustDelete = true;
                                        NeedJointFeats_Temp[j].isJointed = true; NeedJointFeats_Temp[j].MustDelete = true;
                                        NeedJointFeats_Temp[j].pFeature.Delete();

                                    }
                                    catch { }
                                    break;
                                }

                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }
        //边接合邻图幅的数据是否应该被放回原处的条件
        private bool f2fAttributeAccordant(IFeature feat1, IFeature feat2, out bool isDelete)
        {
            try
            {
                // GB values are compared after trimming and NAME values exactly, and each check
                // applies only when the first feature has that field.
                isDelete = false;
                //属性必须值一致才接边
                if (feat1.Fields.FindField("GB") > -1)
                    if (feat1.get_Value(feat1.Fields.FindField("GB")).ToString().Trim() != feat2.get_Value(feat2.Fields.FindField("GB")).ToString().Trim()) return false;
                if (feat1.Fields.FindField("NAME") > -1)
                    if (feat1.get_Value(feat1.Fields.FindField("NAME")).ToString() != feat2.get_Value(feat2.Fields.FindField("NAME")).ToString()) return false;
                // If neither field exists, any two features count as matching.
                return true;
            }
            catch
            {
                // An exception, such as the second feature lacking a field the first one has, sets
                // isDelete so the caller skips the pair.
                isDelete = true;
                return false;
            }
        }
        private bool FourTFJoin(IFeatureClass TFClass, IGeometry Geo1, IGeometry Geo2)
        {
            try
            {
                ISpatialFilter SLFilter = new SpatialFilterClass();
                SLFilter.Geometry = ((ITopologicalOperator)Geo1).Buffer(-0.25);
                SLFilter.WhereClause = ComClass.p_endtime + "='99999999999999'";
                SLFilter.SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;
                if (TFClass.FeatureCount(SLFilter) == 3)
                {
                    SLFilter.Geometry = ((ITopologicalOperator)Geo2).Buffer(-0.25);
                    if (TFClass.FeatureCount(SLFilter) == 1)
                    {
                        return true;
                    }
                    return false;
                }
                else if (TFClass.FeatureCount(SLFilter) == 4) return false;

                SLFilter.Geometry = ((ITopologicalOperator)Geo2).Buffer(-0.25);
                if (TFClass.FeatureCount(SLFilter) == 3)
                {
                    SLFilter.Geometry = ((ITopologicalOperator)Geo1).Buffer(-0.25);
                    if (TFClass.FeatureCount(SLFilter) == 1)
                        return true;
                    return false;
                }
                else if (TFClass.FeatureCount(SLFilter) == 4) return false;
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Copies the editable fields of oldFeat by index, sets the shape and stores the result as
        /// current data, so both features must share a field layout; a null class gives null.
        /// </summary>
        private IFeature CreateFeat(IFeature oldFeat, IGeometry shp, IFeatureClass pFeatureClass)
        {
            if(pFeatureClass != null)
            {
                IFeature feat = pFeatureClass.CreateFeature();
                for (int i = 0; i < oldFeat.Fields.FieldCount; i++)
                {
                    if (feat.Fields.get_Field(i).Editable == true)
                        feat.set_Value(i, oldFeat.get_Value(i));
                }
                feat.Shape = shp;
                NewFeatToCurDataVersion(feat);
                return feat;
            }
            else return null;
        }
        /// <summary>
        /// Retires a feature: with NeedOldData2History its end time becomes m_NowStr and it stays
        /// in the class as a past version, otherwise it is deleted; a null feature is ignored.
        /// </summary>
        private void DeleteFeatToHistoryDB(IFeature feat)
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
                    else feat.Delete();
                }
                catch ( Exception ex) {
                    // A failure to retire one feature is shown and rethrown, so that the sheet is
                    // rolled back instead of imported beside the old data.
                    XtraMessageBox.Show(ex.Message, "ssss");
                    throw;
                }
            }
        }//数据删除

        private void DeleteFeatToHistoryDB(IFeature feat, bool Isdel, IFeatureClass pFeatClassHis)
        {
            if (feat != null)
            {
                //直接往历史库复制一份
                IFeatureCursor pFCursor = pFeatClassHis.Insert(true);
                IFeatureBuffer pFBuff = pFeatClassHis.CreateFeatureBuffer();
                for (int j = 0; j < feat.Fields.FieldCount; j++)
                {
                    if (pFBuff.Fields.get_Field(j).Editable == true && pFBuff.Fields.get_Field(j).AliasName != "SHAPE" && pFBuff.Fields.get_Field(j).AliasName.ToUpper() != ComClass.p_endtime)
                    {
                        pFBuff.set_Value(j, feat.get_Value(j));
                    }
                }
                pFBuff.set_Value(feat.Fields.FindField(ComClass.p_endtime), m_NowStr);
                //对几何对象进行处理
                pFBuff.Shape = feat.Shape;

                pFCursor.InsertFeature(pFBuff);

                feat.Delete();
            }
        }
        #endregion

        #endregion
    }
}
