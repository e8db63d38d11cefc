/*
 * Converts pipe survey tables in an Access source database into feature classes of a personal
 * geodatabase copied from a template, then loads the result into a map control and offers lookup,
 * selection and zoom helpers on it. The constructor picks the target path, and ExportTableToMap
 * opens both databases, runs DoDataBaseConvert and then OpenPipeMap. For each source/target table
 * group, points are written first and recorded in pList by point number with rounded coordinates,
 * so that lines can resolve their ends. Auxiliary features and labels follow. Field copies use
 * hashtable field maps and a name map loaded from the system database.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Data;
using System.Windows.Forms;
using System.IO;

using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.esriSystem;
using DevExpress.XtraEditors;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.ADF;
using Elredex.GIS.Desktop.Utility;

namespace Elredex.Pipe.PipeCheck.BusinessModules
{
    public class PipeMap
    {
        /// <summary>
        /// These fields are static, so every PipeMap instance shares the last chosen source and
        /// target paths.
        /// </summary>
        public static string m_pSourceFile = "";
        public static string m_pTargetFile = "";

        /// <summary>
        /// Map control that OpenPipeMap fills with the template map document, and that GetLayer,
        /// the Location methods and the selection helpers search.
        /// </summary>
        AxMapControl m_mapControl;
        /// <summary>
        /// Progress window stepped by every import loop. InitDataBase and OpenPipeMap create one
        /// when the constructor was given null.
        /// </summary>
        frmProgressBar m_progressWnd;

        #region"声明变量"
        /// <summary>
        /// Stays null until importPipePoint stores its first point. OpenPipeMap centres the map
        /// only when it has been set.
        /// </summary>
        private IPoint pCenterPt;
        /// <summary>
        /// Pipe type whose colour is currently held in pFontColor. ImportPipeAnn queries the colour
        /// table only when the requested type differs from this value.
        /// </summary>
        private string m_PiptType = "";
        /// <summary>
        /// One colour object shared by every label that ImportPipeAnn writes. It keeps its last
        /// value between calls, so it changes only when a colour row is read.
        /// </summary>
        IRgbColor pFontColor = new RgbColorClass();
        /// <summary>
        /// The constructor shows the save dialog through CreateNewGDBFile, so building an instance
        /// prompts the user.
        /// </summary>
        public PipeMap(AxMapControl mapControl, OleDbConnection sysConn, string strSource, frmProgressBar progressWnd)
        {
            // The source path is stored before CreateNewGDBFile runs, because that method builds a
            // FileInfo from it. An empty or null path makes that constructor throw, and the target
            // path then comes back empty.
            m_pSourceFile = strSource;
            m_pTargetFile = CreateNewGDBFile();
            m_progressWnd = progressWnd;
            m_mapControl = mapControl;
            // The system connection holds all the mapping and definition tables. The class never
            // opens it, so it must already be open before any reader runs on it.
            mySysCon = sysConn;
            pCenterPt = null;
        }
        #endregion

        #region"类常量"

        //线文件哈希表
        Hashtable pipeLineHashTable = new Hashtable();
        //点表中的特征点，用来生成线
        Dictionary<string, impID> pList = new Dictionary<string, impID>();
        //管点文件哈希表
        Hashtable pointFieldsHashTable = null;
        //辅助线文件哈希表
        Hashtable assLineFieldsHashTable = null;
        //辅助点文件哈希表
        Hashtable assPointFieldsHashTable = null;
        //线文件哈希表
        Hashtable lineFieldsHashTable = null;
        //注记文件哈希表
        Hashtable TextFieldsHashTable = null;
        /// <summary>
        /// Maps logical keys to table tokens and column names. It is null until DoDataBaseConvert
        /// builds it, so every method that indexes it relies on that load having happened, and a
        /// missing key gives null and throws on ToString.
        /// </summary>
        Hashtable ReflectionTable = null;
        /// <summary>
        /// Created by DoDataBaseConvert and written by the import helpers. Those helpers therefore
        /// must run only while it is open.
        /// </summary>
        StreamWriter logWrite = null;
        /// <summary>
        /// Point code to point map filled by importPipePointBackup. Because Add is used, each code
        /// can be stored once per instance.
        /// </summary>
        Hashtable pPntHashTable = new Hashtable();
        #endregion
        #region"类属性"
        /// <summary>
        /// Target geodatabase opened by InitDataBase. Every feature class lookup and every import
        /// goes through this workspace.
        /// </summary>
        IFeatureWorkspace m_pWorkspace = null;
        /// <summary>
        /// Open connection to the source mdb, set by InitDataBase. All selects on survey tables run
        /// on it.
        /// </summary>
        OleDbConnection mySourCon = null;
        OleDbConnection mySysCon = null;
        #endregion

        #region"pubic methods"
        // 导入表数据
        public void ExportTableToMap()
        {
            // An empty target means the save dialog was cancelled or the template copy failed.
            if (m_pTargetFile != "")
            {
                // The window is shown before the databases open, so the steps of InitDataBase are
                // visible.
                m_progressWnd.Show();
                // Conversion runs only when both databases open. OpenPipeMap runs either way, so a
                // failed open still loads the template map over the target file.
                if (InitDataBase())
                {
                    DoDataBaseConvert();
                }
                //打开生产成果数据文件
                OpenPipeMap(m_pTargetFile);
            }
        }

        #region"成图方法"
        /// <summary>
        /// Handles one pipe type L from the shared PSPOINT and PSLINE tables filtered by PLTYPE. It
        /// falls back to per-type tables; the class names carry the _QDGX suffix.
        /// </summary>
        void CH(string L, IDictionaryEnumerator pEnumerator, IWorkspaceEdit pWse, ArrayList TableNameArray)
        {
            IFeatureClass pLPLFeatureClass;//管线
            IFeatureClass pLPPFeatureClass;//管点
            IFeatureClass pSPL;//特殊辅助管点
            IFeatureClass pSPP;//特殊辅助管线
            IFeatureClass pCPL;//管线注记
            IFeatureClass pCPP;//管点注记
            OleDbDataAdapter myDataAdapter;
            DataSet myDataSet;
            // Every other name is derived by swapping the mapped line token in this name. For
            // example, if the mapping gave "LINE" for line and "POINT" for point, L = "WS" would
            // yield WSLINE and WSPOINT.
            string strLPLTableName = L + "LINE";// 管线表中绝对有效段
            string strLPPTableName = strLPLTableName.Replace(ReflectionTable["线"].ToString().Trim(), ReflectionTable["点"].ToString().Trim());// 管点表中绝对有效段
            string strLPLAssTableName = strLPLTableName.Replace(ReflectionTable["线"].ToString().Trim(), ReflectionTable["辅助点"].ToString().Trim());// 辅助点表绝对有效段
            string strLPPAssTableName = strLPLTableName.Replace(ReflectionTable["线"].ToString().Trim(), ReflectionTable["辅助线"].ToString().Trim());// 辅助线表绝对有效段
            string strPPTableName = strLPLTableName.Replace(ReflectionTable["线"].ToString().Trim(), ReflectionTable["点注记"].ToString().Trim());// 管点注记表相对路径
            string strPLTableName = strLPLTableName.Replace(ReflectionTable["线"].ToString().Trim(), ReflectionTable["线注记"].ToString().Trim());// 管线注记绝对有效段
            // The _QDGX names are used only to open target classes. The source reads below keep
            // the plain names or the shared PS tables.
            string strLPLQDGXName = L + "LINE_QDGX";// 管线表中绝对有效段
            string strLPPQDGXName = strLPLQDGXName.Replace(ReflectionTable["线"].ToString().Trim(), ReflectionTable["点"].ToString().Trim());// 管点表中绝对有效段
            string strLPLAssQDGXName = strLPLQDGXName.Replace(ReflectionTable["线"].ToString().Trim(), ReflectionTable["辅助点"].ToString().Trim());// 辅助点表绝对有效段
            string strLPPAssQDGXName = strLPLQDGXName.Replace(ReflectionTable["线"].ToString().Trim(), ReflectionTable["辅助线"].ToString().Trim());// 辅助线表绝对有效段
            string strPPQDGXName = strLPLQDGXName.Replace(ReflectionTable["线"].ToString().Trim(), ReflectionTable["点注记"].ToString().Trim());// 管点注记表相对路径
            string strPLQDGXName = strLPLQDGXName.Replace(ReflectionTable["线"].ToString().Trim(), ReflectionTable["线注记"].ToString().Trim());// 管线注记绝对有效段

            // Each lookup may give null, and every block below tests its class for null before
            // use.
            GetClassByTableName(strLPLQDGXName, out pLPLFeatureClass);
            GetClassByTableName(strLPPQDGXName, out pLPPFeatureClass);
            GetClassByTableName(strLPLAssQDGXName, out pSPL);
            GetClassByTableName(strLPPAssQDGXName, out pSPP);
            GetClassByTableName(strPPQDGXName, out pCPP);
            GetClassByTableName(strPLQDGXName, out pCPL);
            #region 单线图
            int count = 1;
            int numbers = 0;
            DataTable dtLPL = null;
            string strStart = "";
            string strEnd = "";
            // The shared PSLINE table is preferred and filtered to rows whose PLTYPE equals L. The
            // per-type line table is read only when PSLINE is absent. TableNameArray holds
            // upper-cased names, so the checks compare against upper-case literals.
            if (pLPLFeatureClass != null && TableNameArray.Contains("PSLINE"))
            {
                // OleDb binds parameters by position to the ? marker, so the name "@p" has no
                // effect. A null L is sent as an empty string.
                myDataAdapter = new OleDbDataAdapter("select * from PSLINE WHERE PLTYPE =?", mySourCon);
                myDataAdapter.SelectCommand.Parameters.AddWithValue("@p", L ?? "");
                myDataSet = new DataSet();
                myDataAdapter.Fill(myDataSet, "table");
                dtLPL = myDataSet.Tables["table"];
                myDataAdapter.Dispose();
                myDataSet.Dispose();
                // The row count is kept in numbers because the line loop later uses it for its
                // progress length and labels.
                numbers = dtLPL.Rows.Count;
                m_progressWnd.SetLength(numbers);
            }
            else if (pLPLFeatureClass != null && TableNameArray.Contains(strLPLTableName))
            {
                myDataAdapter = new OleDbDataAdapter("select * from " + strLPLTableName, mySourCon);
                myDataSet = new DataSet();
                myDataAdapter.Fill(myDataSet, "table");
                dtLPL = myDataSet.Tables["table"];
                myDataAdapter.Dispose();
                myDataSet.Dispose();
                numbers = dtLPL.Rows.Count;
                m_progressWnd.SetLength(numbers);
            }
            #endregion

            #region 导出管点
            DataTable myDataTable;
            string strProgress;
            int rowLPPCount;
            string[] tableInfos;
            string fStartID, tEndID, fEndID, tStartID;
            IPoint pt, ptStart, ptEnd;
            // Points must be imported before lines because line ends are looked up in pList.
            if (pLPPFeatureClass != null && ((IDataset)pLPPFeatureClass).BrowseName.ToUpper().Contains(strLPPQDGXName) && (TableNameArray.Contains("PSPOINT")))
            {
                // The filtered PSPOINT read is tried first. Any exception from it falls back to
                // the per-type point table, and a failure there is not caught and leaves CH.
                try
                {
                    myDataAdapter = new OleDbDataAdapter("select * from PSPOINT WHERE PLTYPE =?", mySourCon);
                    myDataAdapter.SelectCommand.Parameters.AddWithValue("@p", L ?? "");
                    myDataSet = new DataSet();
                    myDataAdapter.Fill(myDataSet, "table");//PSAUXPOINT
                }
                catch
                {
                    myDataAdapter = new OleDbDataAdapter("select * from " + strLPPTableName, mySourCon);
                    myDataSet = new DataSet();
                    myDataAdapter.Fill(myDataSet, "table");//PSAUXPOINT
                }
                myDataTable = myDataSet.Tables["table"];
                strProgress = "";

                // Each imported class writes a blank line and its name to the log, so the
                // missing-point messages that follow are grouped under it.
                logWrite.WriteLine("\r\n");
                logWrite.WriteLine(strLPPQDGXName);
                strProgress = "管线";
                // Both maps are loaded with the general pipe type here, because the line loop
                // below reads lineFieldsHashTable through ImportPipeLine.
                pointFieldsHashTable = GetPointFieldsHashTable(strProgress);
                lineFieldsHashTable = GetLineFieldsHashTable(strProgress);

                rowLPPCount = myDataTable.Rows.Count;
                m_progressWnd.SetLength(rowLPPCount);
                // The array order is fixed: point ID field, road token, road point ID field, X
                // column and Y column. This matches the infos indexes 0 to 4 that importPipePoint
                // reads.
                tableInfos = new string[] { ReflectionTable["一般管点主字段"].ToString().Trim(), ReflectionTable["道路"].ToString().Trim(), ReflectionTable["道路中心点字段"].ToString().Trim(), ReflectionTable["X坐标"].ToString().Trim(), ReflectionTable["Y坐标"].ToString().Trim() };
                foreach (DataRow rowLPP in myDataTable.Rows)
                {
                    m_progressWnd.Show();
                    m_progressWnd.BringToFront();
                    // The counter starts at 1, so the first progress label reads 1/n.
                    m_progressWnd.StepIt("正在生成" + strLPPTableName + "图层..." + count + "/" + rowLPPCount);
                    count++;
                    importPipePoint(strLPPTableName, pLPPFeatureClass, rowLPP, tableInfos);
                }
                m_progressWnd.StepIt("完成" + strLPPQDGXName + "图层的转换...");
            }
            #endregion

            #region 管线数据-ZX_LINE管线（SJDZATTR）
            // The line block requires PSLINE in the source and a target class whose browse name
            // contains the _QDGX line name. It also needs the point block above to have filled
            // pList.
            if (pLPLFeatureClass != null && ((IDataset)pLPLFeatureClass).BrowseName.ToUpper().Contains(strLPLQDGXName) && (TableNameArray.Contains("PSLINE")))
            {
                logWrite.WriteLine("\r\n");
                logWrite.WriteLine(strLPLQDGXName);
                // The counter restarts at 0 here, so line progress labels read 0/n first, unlike
                // the point loop.
                count = 0;
                m_progressWnd.SetLength(numbers);
                // For label tables the ID columns come from the label mapping; otherwise they come
                // from the general pipe mapping.
                fStartID = ReflectionTable["注记起点点号"].ToString().Trim();
                tEndID = ReflectionTable["注记终点点号"].ToString().Trim();
                fEndID = ReflectionTable["一般管线起点点号"].ToString().Trim();
                tStartID = ReflectionTable["一般管线终点点号"].ToString().Trim();


                foreach (DataRow pStdLine in dtLPL.Rows)
                {
                    m_progressWnd.StepIt("正在生成" + strLPLQDGXName + "图层..." + count + "/" + numbers);
                    // DoEvents lets the window repaint and handle input during long line loops.
                    System.Windows.Forms.Application.DoEvents();
                    // The label token decides which mapped columns hold the end IDs. Any other
                    // table uses the general pipe columns.
                    if (strLPLTableName.Contains(ReflectionTable["特殊注记"].ToString().Trim()))
                    {
                        strStart = pStdLine[fStartID].ToString();
                        strEnd = pStdLine[tEndID].ToString();
                    }
                    else
                    {
                        strStart = pStdLine[fEndID].ToString();
                        strEnd = pStdLine[tStartID].ToString();
                    }
                    // 更新有效点为有效线
                    if ((pList.ContainsKey(strStart)) && (pList.ContainsKey(strEnd)))
                    {
                        ptStart = new PointClass();
                        ptEnd = new PointClass();
                        // When both ends are known, the coordinates from pList are re-rounded to
                        // three decimals. Values already rounded stay the same, so 12.346 remains
                        // 12.346.
                        ptStart.X = Convert.ToDouble(Convert.ToDouble(pList[strStart].x).ToString("0.000"));
                        ptStart.Y = Convert.ToDouble(Convert.ToDouble(pList[strStart].y).ToString("0.000"));
                        ptEnd.X = Convert.ToDouble(Convert.ToDouble(pList[strEnd].x).ToString("0.000"));
                        ptEnd.Y = Convert.ToDouble(Convert.ToDouble(pList[strEnd].y).ToString("0.000"));
                        ImportPipeLine(strLPLTableName, pLPLFeatureClass, pStdLine, ptStart, ptEnd);
                    }
                    else if (!pList.ContainsKey(strStart) && pList.ContainsKey(strEnd))
                    {
                        // Only the end point is known, so the start is fetched through getPoint.
                        // getPoint returns null unless strLPPTableName is one of its four fixed
                        // table names, and the start is then logged as missing.
                        pt = getPoint(strStart, strLPPTableName);
                        if (pt == null)
                        {
                            logWrite.WriteLine(strStart + ":该管点在" + strLPPTableName + "表中不存在！\r\n");
                        }
                        else
                        {
                            ptEnd = new PointClass();
                            // The known end is copied from pList without re-rounding.
                            ptEnd.X = pList[strEnd].x;
                            ptEnd.Y = pList[strEnd].y;
                            ImportPipeLine(strLPLTableName, pLPLFeatureClass, pStdLine, pt, ptEnd);
                        }
                    }
                    else if (pList.ContainsKey(strStart) && !pList.ContainsKey(strEnd))
                    {
                        pt = getPoint(strEnd, strLPPTableName);
                        if (pt == null)
                        {
                            logWrite.WriteLine(strEnd + ":该管点在" + strLPPTableName + "表中不存在！\r\n");
                        }
                        else
                        {
                            ptStart = new PointClass();
                            ptStart.X = pList[strStart].x;
                            ptStart.Y = pList[strStart].y;
                            ImportPipeLine(strLPLTableName, pLPLFeatureClass, pStdLine, ptStart, pt);
                        }
                    }
                    else
                    {
                        // When neither end is in pList, both IDs are logged and getPoint is not
                        // tried.
                        logWrite.WriteLine(strStart + ":该管点在" + strLPPTableName + "表中不存在！\r\n");
                        logWrite.WriteLine(strEnd + ":该管点在" + strLPPTableName + "表中不存在！\r\n");
                    }
                    count++;
                }
                m_progressWnd.StepIt("完成" + strLPLQDGXName + "图层的转换...");
            }
            #endregion

            // Edit-stop failures are swallowed here, unlike in DoDataBaseConvert.
            try
            {
                // CH starts no edit session itself. It relies on the caller having started editing
                // on pWse, and commits with saving here.
                pWse.StopEditOperation();
                pWse.StopEditing(true);
            }
            catch
            {
            }
        }


        /// <summary>
        /// Asks the user for the output path and copies the template there. It returns that path,
        /// or an empty string on cancel or on any failure.
        /// </summary>
        private string CreateNewGDBFile()
        {
            try
            {
                string filePath = "";
                // The output starts as a copy of the template database shipped under sysdata, so
                // all target feature classes exist before import. An existing file at the chosen
                // path is overwritten.
                string strFilePath = System.Windows.Forms.Application.StartupPath + "\\sysdata\\管线数据_GIS_basic.mdb";
                FileInfo fi = new FileInfo(m_pSourceFile);

                SaveFileDialog saveFileDialog1 = new SaveFileDialog();
                saveFileDialog1.Filter = "管线mdb空间数据库文件(*.mdb)|*.mdb|所有文件|*.*";
                if (DialogResult.OK == saveFileDialog1.ShowDialog())
                {
                    filePath = saveFileDialog1.FileName;
                    // A missing template under sysdata makes File.Copy throw, and the catch below
                    // returns an empty path.
                    File.Copy(strFilePath, filePath, true);
                    return filePath;
                }
            }
            catch (Exception)
            {
                // Cancel or a copy failure both yield an empty path, and ExportTableToMap then
                // does nothing.
                return "";
            }
            return "";
        }

        /// <summary>
        /// Runs the whole conversion inside one edit session on the target, committing after each
        /// table group. Row problems go to a log file in the program folder, which is opened at the
        /// end.
        /// </summary>
        private void DoDataBaseConvert()
        {
            // The log is named after today's long date. A second run on the same day overwrites
            // it.
            string date = DateTime.Today.ToLongDateString() + "log.txt";
            // The writer is created outside the try, so a failure to create it is not handled by
            // this method's catch.
            logWrite = new StreamWriter(System.Windows.Forms.Application.StartupPath + "\\" + date.Trim());//创建日志文件
            // If the workspace does not support editing, the cast gives null, StartEditing throws,
            // and the outer catch ends the run.
            IWorkspaceEdit pWse = m_pWorkspace as IWorkspaceEdit;
            OleDbDataAdapter myDataAdapter;
            DataSet myDataSet;
            try
            {
                // 启动编辑
                pWse.StartEditing(true);
                // One edit operation wraps all inserts of a group until the stop/restart at the
                // end of that group.
                pWse.StartEditOperation();
                // Table pairs are read from the system database only once per instance. Later runs
                // reuse the cached map.
                if (pipeLineHashTable == null || pipeLineHashTable.Count <= 0)
                {
                     // GetTableNameHashtable fills the field in place. A repeated source table
                     // name throws out to the outer catch and stops the run.
                     GetTableNameHashtable(mySysCon);
                }

                #region MSAccess Database Convert
                ArrayList TableNameArray = new ArrayList();
                // Only user tables are listed. Names are upper-cased so the Contains checks below
                // compare case-insensitively against upper-case keys.
                object[] restrictions = new object[] { null, null, null, "TABLE" };
                // Restriction index 3 is the OleDb TABLE_TYPE filter, and schema column 2 is
                // TABLE_NAME.
                DataTable userTables = mySourCon.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, restrictions);
                foreach (DataRow tableRow in userTables.Rows) //枚举每个表
                {
                    TableNameArray.Add(tableRow[2].ToString().ToUpper()); //得到表名
                }
                m_progressWnd.SetTitle("正在生成，请稍候……");
                m_progressWnd.Show();
                // Hashtable order is unspecified, so the table groups are processed in no fixed
                // order.
                IDictionaryEnumerator pEnumerator = pipeLineHashTable.GetEnumerator();

                // The mapping table must be loaded before the loop, because almost every table
                // name and column below is looked up in ReflectionTable. A missing key there
                // throws NullReferenceException.
                ReflectionTable = new Hashtable();
                #region"成图字段映射表"
                try
                {
                    // Each row of this table maps a logical key in column 源 to a concrete token or
                    // column name in column 值.
                    string strSql = "Select * from 成图字段映射表";
                    OleDbCommand myCommand = new OleDbCommand(strSql, mySysCon);
                    OleDbDataReader myReader = myCommand.ExecuteReader();
                    while (myReader.Read())
                    {
                        // A repeated 源 key makes Add throw, and the load stops at that row. The
                        // message is shown and the run continues with only part of the map.
                        ReflectionTable.Add(myReader["源"].ToString().Trim(), myReader["值"].ToString().Trim());
                    }
                    myReader.Close();
                    myReader = null;
                    myCommand.Dispose();
                }
                catch (Exception err)
                {
                    // After a failed load the run goes on, and the first lookup of a missing key
                    // throws into the outer catch.
                    XtraMessageBox.Show(err.ToString());
                }
                #endregion

                // Each entry is one group: a source line table and the target line class, with
                // point, auxiliary and label names derived from both.
                while (pEnumerator.MoveNext()) //Hashtable中"键--值"
                {
                    // pList holds the points of one table group only, so line ends can only match
                    // points imported in the same iteration.
                    pList.Clear();
                    // The key is the source line table name, and the value is the target line
                    // class name.
                    string Ltablename = pEnumerator.Key.ToString(); //键--有效段关键字
                    string strLPPTableName = ""; //表名---管点
                    string strLPLAssTableName = ""; //表名---辅助管点
                    string strLPPAssTableName = ""; //表名---辅助管线
                    string strPPTableName = ""; //表名---管点注记
                    string strPLTableName = ""; //表名---管线注记

                    // Road tables derive their point table name by replacing "LINE" with "POINT".
                    // The other groups use the mapped line and point tokens and also derive
                    // auxiliary and label table names; for road groups those names stay empty.
                    if (Ltablename.Contains(ReflectionTable["道路"].ToString().Trim()))
                        strLPPTableName = Ltablename.Replace("LINE", "POINT");
                    else
                    {
                        // With a line token "LINE" and a point token "POINT", a key WSLINE would
                        // give WSPOINT. The auxiliary and label names come from the same
                        // substitution with their own tokens.
                        strLPPTableName = Ltablename.Replace(ReflectionTable["线"].ToString().Trim(), ReflectionTable["点"].ToString().Trim());
                        strLPLAssTableName = Ltablename.Replace(ReflectionTable["线"].ToString().Trim(), ReflectionTable["辅助点"].ToString().Trim());
                        strLPPAssTableName = Ltablename.Replace(ReflectionTable["线"].ToString().Trim(), ReflectionTable["辅助线"].ToString().Trim());
                        strPPTableName = Ltablename.Replace(ReflectionTable["线"].ToString().Trim(), ReflectionTable["点注记"].ToString().Trim());
                        strPLTableName = Ltablename.Replace(ReflectionTable["线"].ToString().Trim(), ReflectionTable["线注记"].ToString().Trim());
                    } //MS Access
                    // The target names are derived by the same rules as the source names, so both
                    // sides stay paired.
                    string Rtablename = pEnumerator.Value.ToString(); //值--管线表名称
                    string strNPPTableName = ""; //值管点
                    string strNPPAssTableName = ""; //值.辅助管线
                    string strNLPLAssTableName = ""; //值.辅助管点
                    string strNPPName = ""; //值管点注记
                    string strNPLName = ""; //值管线注记
                    if (Ltablename.Contains(ReflectionTable["道路"].ToString().Trim()))
                        strNPPTableName = Rtablename.Replace("LINE", "POINT");
                    else
                    {
                        strNPPTableName = Rtablename.Replace(ReflectionTable["线"].ToString().Trim(), ReflectionTable["点"].ToString().Trim());
                        strNLPLAssTableName = Rtablename.Replace(ReflectionTable["线"].ToString().Trim(), ReflectionTable["辅助点"].ToString().Trim());
                        strNPPAssTableName = Rtablename.Replace(ReflectionTable["线"].ToString().Trim(), ReflectionTable["辅助线"].ToString().Trim());
                        strNPPName = Rtablename.Replace(ReflectionTable["线"].ToString().Trim(), ReflectionTable["点注记"].ToString().Trim());
                        strNPLName = Rtablename.Replace(ReflectionTable["线"].ToString().Trim(), ReflectionTable["线注记"].ToString().Trim());
                    }

                    //获取当前要素类
                    IFeatureClass pLPLFeatureClass; //管线
                    IFeatureClass pLPPFeatureClass; //管点
                    IFeatureClass pLPLAssFeatureClass; //辅助管点
                    IFeatureClass pLPPAssFeatureClass; //辅助管线
                    IFeatureClass pCPFeatureClass; //管点注记
                    IFeatureClass pCLFeatureClass; //管线注记
                    // Empty derived names, as for road groups, give null classes through
                    // GetClassByTableName, so those steps are skipped below.
                    GetClassByTableName(Rtablename, out pLPLFeatureClass);
                    GetClassByTableName(strNPPTableName, out pLPPFeatureClass);
                    GetClassByTableName(strNLPLAssTableName, out pLPLAssFeatureClass);
                    GetClassByTableName(strNPPAssTableName, out pLPPAssFeatureClass);
                    GetClassByTableName(strNPPName, out pCPFeatureClass);
                    GetClassByTableName(strNPLName, out pCLFeatureClass);

                    // Line classes are processed when a point class exists or when the key names a
                    // map-sheet ("MAP") or "ZY" table.
                    if (pLPLFeatureClass != null && (Ltablename.Contains("ZY") || Ltablename.Contains("MAP") ||
                                                     pLPPFeatureClass != null))
                        // 排除规划管线和规划管点
                    {
                        // Progress labels in the point loop start at 1.
                        int count = 1;
                        int numbers = 0;
                        DataTable dtLPL = null;
                        string strStart = "";
                        string strEnd = "";
                        IPoint pt, ptStart, ptEnd;
                        // dtLPL stays null when the source lacks this line table. The line step
                        // below also requires that table, so it never reads a null dtLPL.
                        if (pLPLFeatureClass != null && TableNameArray.Contains(Ltablename))
                        {
                            myDataAdapter = new OleDbDataAdapter("select * from " + Ltablename, mySourCon);
                            myDataSet = new DataSet();
                            myDataAdapter.Fill(myDataSet, "table");
                            dtLPL = myDataSet.Tables["table"];
                            myDataAdapter.Dispose();
                            myDataSet.Dispose();
                            // The count is saved for the line step's progress length and labels.
                            numbers = dtLPL.Rows.Count;
                            m_progressWnd.SetLength(numbers);
                            // Map-sheet and update-area tables are imported as polygons and skip
                            // the point, line and label steps for this group.
                            if (Ltablename.ToUpper().Contains("MAP"))
                            {
                                // 插入图幅层
                                ImportMapNo("MAPNO", ReflectionTable["SDE图幅号图层名"].ToString().Trim());
                                // continue skips the edit stop/restart at the end of the group.
                                // The polygons stay in the open edit operation until a later group
                                // or the final stop saves them.
                                continue;
                            }

                            // Update-area tables are detected by name in the same way and stored
                            // as polygons by ImportUpdateArea.
                            if (Ltablename.ToUpper().Contains("UPDATEAREA"))
                            {
                                // 插入更新范围层
                                ImportUpdateArea("UPDATEAREA", ReflectionTable["SDE更新范围图层名"].ToString().Trim());
                                continue;
                            }
                        }

                        #region"管点数据"
                        // Points must be imported before lines in the same group because line ends
                        // are resolved through pList.
                        if (pLPPFeatureClass != null &&
                            ((IDataset)pLPPFeatureClass).BrowseName.ToUpper().Contains(strNPPTableName) &&
                            (TableNameArray.Contains(strLPPTableName)))    // 管点
                        {
                            string[] tableInfos;
                            // The whole point table is read into memory before any feature is
                            // written.
                            myDataAdapter = new OleDbDataAdapter("select * from " + strLPPTableName, mySourCon);
                            myDataSet = new DataSet();
                            myDataAdapter.Fill(myDataSet, "table");//PSAUXPOINT
                            DataTable dtPP = myDataSet.Tables["table"];
                            logWrite.WriteLine("\r\n");
                            logWrite.WriteLine(strNPPTableName);

                            // The type string selects the rows of the point and line field-map
                            // tables that apply to this group.
                            string strProgress = "";
                            // The first matching token decides the field-map type. A name
                            // containing both road and civil-defence tokens is treated as road.
                            if (strLPPTableName.Contains(ReflectionTable["道路"].ToString().Trim()))
                            {
                                strProgress = "道路";
                            }
                            else if (strLPPTableName.Contains(ReflectionTable["人防"].ToString().Trim()))
                            {
                                strProgress = "人防";
                            }
                            else if (strLPPTableName.Contains(ReflectionTable["综合管沟"].ToString().Trim()))
                            {
                                strProgress = "综合";
                            }
                            else if (strLPPTableName.Contains(ReflectionTable["特殊注记"].ToString().Trim()))
                            {
                                strProgress = "特殊注记";
                            }
                            else
                            {
                                strProgress = "管线";
                            }
                            // Both shared maps are replaced for this group. When a group's point
                            // step is skipped, ImportPipeLine keeps using the line map from the
                            // previous group, or null on the first group, which throws inside
                            // ImportPipeLine and shows a message per line.
                            pointFieldsHashTable = GetPointFieldsHashTable(strProgress);
                            lineFieldsHashTable = GetLineFieldsHashTable(strProgress);

                            // Progress labels show count/rowPPCount with count starting at 1.
                            int rowPPCount = dtPP.Rows.Count;
                            m_progressWnd.SetLength(rowPPCount);

                            // Road point tables read coordinates from fixed column names instead
                            // of the mapped ones.
                            if (strLPPTableName.Contains(ReflectionTable["道路"].ToString().Trim()))
                            {
                                tableInfos = new string[] { ReflectionTable["一般管点主字段"].ToString().Trim(), ReflectionTable["道路"].ToString().Trim(), ReflectionTable["道路中心点字段"].ToString().Trim(), "X坐标", "Y坐标" };
                            }
                            else
                            {
                                tableInfos = new string[] { ReflectionTable["一般管点主字段"].ToString().Trim(), ReflectionTable["道路"].ToString().Trim(), ReflectionTable["道路中心点字段"].ToString().Trim(), ReflectionTable["X坐标"].ToString().Trim(), ReflectionTable["Y坐标"].ToString().Trim() };
                            }
                            // Each row is written as a feature and, when its ID is new, recorded
                            // in pList for the line step.
                            foreach (DataRow rowPP in dtPP.Rows)
                            {
                                m_progressWnd.Show();
                                m_progressWnd.BringToFront();
                                m_progressWnd.StepIt("正在生成" + strLPPTableName + "图层..." + count + "/" + rowPPCount);
                                count++;
                                importPipePoint(strLPPTableName, pLPPFeatureClass, rowPP, tableInfos);
                            }

                            m_progressWnd.StepIt("完成" + strNPPTableName + "图层的转换...");
                        }
                        #endregion

                        #region 管线数据-ZX_LINE管线（SJDZATTR）
                        // Lines need the source line table and a target line class whose browse
                        // name contains the target name. Their ends come from pList, filled by the
                        // point step of this same group.
                        if (pLPLFeatureClass != null &&
                            ((IDataset)pLPLFeatureClass).BrowseName.ToUpper().Contains(Rtablename) &&
                            (TableNameArray.Contains(Ltablename)))
                        // 管线
                        {
                            logWrite.WriteLine("\r\n");
                            logWrite.WriteLine(Rtablename);
                            // The counter restarts at 0, so line labels begin at 0/n.
                            count = 0;
                            m_progressWnd.SetLength(numbers);
                            // All six ID column names are read once per group. The loop below
                            // picks one pair per row by the table-name tokens.
                            string s_Start = ReflectionTable["道路管线起点点号"].ToString().Trim();

                            string s_End = ReflectionTable["道路管线终点点号"].ToString().Trim();

                            string s_ZjStart = ReflectionTable["注记起点点号"].ToString().Trim();//新增注记点编号匹配

                            string s_ZjEnd = ReflectionTable["注记终点点号"].ToString().Trim();

                            string s_YbStart = ReflectionTable["一般管线起点点号"].ToString().Trim();

                            string s_YbEnd = ReflectionTable["一般管线终点点号"].ToString().Trim();


                            foreach (DataRow pStdLine in dtLPL.Rows)
                            {
                                m_progressWnd.StepIt("正在生成" + Rtablename + "图层..." + count + "/" + numbers);
                                count++;
                                System.Windows.Forms.Application.DoEvents();
                                // The label token takes precedence over the road token when
                                // choosing which columns hold the start and end point IDs.
                                if (Ltablename.Contains(ReflectionTable["特殊注记"].ToString().Trim()))
                                {
                                    strStart = pStdLine[s_ZjStart].ToString();
                                    strEnd = pStdLine[s_ZjEnd].ToString();
                                }
                                else if (Ltablename.Contains(ReflectionTable["道路"].ToString().Trim()))
                                {
                                    strStart = pStdLine[s_Start].ToString();
                                    strEnd = pStdLine[s_End].ToString();
                                }
                                else
                                {
                                    strStart = pStdLine[s_YbStart].ToString();
                                    strEnd = pStdLine[s_YbEnd].ToString();
                                }
                                // 更新有效点为有效线
                                if ((pList.ContainsKey(strStart)) && (pList.ContainsKey(strEnd)))
                                {
                                    ptStart = new PointClass();
                                    ptEnd = new PointClass();
                                    // Both ends are known. The same three-decimal rounding as the
                                    // points is applied, so the line vertices coincide with the
                                    // stored point features.
                                    ptStart.X = Convert.ToDouble(Convert.ToDouble(pList[strStart].x).ToString("0.000"));
                                    ptStart.Y = Convert.ToDouble(Convert.ToDouble(pList[strStart].y).ToString("0.000"));
                                    ptEnd.X = Convert.ToDouble(Convert.ToDouble(pList[strEnd].x).ToString("0.000"));
                                    ptEnd.Y = Convert.ToDouble(Convert.ToDouble(pList[strEnd].y).ToString("0.000"));
                                    ImportPipeLine(Ltablename, pLPLFeatureClass, pStdLine, ptStart, ptEnd);
                                }
                                else if (!pList.ContainsKey(strStart) && pList.ContainsKey(strEnd))
                                {
                                    // A missing start ID is looked up through getPoint. That works
                                    // only for its four fixed point table names, and for any other
                                    // table the ID is logged as missing.
                                    pt = getPoint(strStart, strLPPTableName);
                                    if (pt == null)
                                    {
                                        logWrite.WriteLine(strStart + ":该管点在" + strLPPTableName + "表中不存在！\r\n");
                                    }
                                    else
                                    {
                                        ptEnd = new PointClass();
                                        ptEnd.X = pList[strEnd].x;
                                        ptEnd.Y = pList[strEnd].y;
                                        ImportPipeLine(Ltablename, pLPLFeatureClass, pStdLine, pt, ptEnd);
                                    }
                                }
                                else if (pList.ContainsKey(strStart) && !pList.ContainsKey(strEnd))
                                {
                                    // The mirror case: the start is in pList and the missing end
                                    // goes through getPoint.
                                    pt = getPoint(strEnd, strLPPTableName);
                                    if (pt == null)
                                    {
                                        logWrite.WriteLine(strEnd + ":该管点在" + strLPPTableName + "表中不存在！\r\n");
                                    }
                                    else
                                    {
                                        ptStart = new PointClass();
                                        ptStart.X = pList[strStart].x;
                                        ptStart.Y = pList[strStart].y;
                                        ImportPipeLine(Ltablename, pLPLFeatureClass, pStdLine, ptStart, pt);
                                    }
                                }
                                else
                                {
                                    // When neither ID was imported, both IDs are logged and no
                                    // line is written.
                                    logWrite.WriteLine(strStart + ":该管点在" + strLPPTableName + "表中不存在！\r\n");
                                    logWrite.WriteLine(strEnd + ":该管点在" + strLPPTableName + "表中不存在！\r\n");
                                }
                            }

                            m_progressWnd.StepIt("完成" + Rtablename + "图层的转换...");
                        }
                        #endregion

                        #region 辅助管点
                        // Auxiliary points need their source table and a target class whose browse
                        // name contains the auxiliary target name. Their field map goes into its
                        // own hashtable, so the pipe maps stay as they are.
                        if (pLPLAssFeatureClass != null &&
                            ((IDataset)pLPLAssFeatureClass).BrowseName.ToUpper().Contains(strNLPLAssTableName) &&
                            (TableNameArray.Contains(strLPLAssTableName)))
                        {
                            myDataAdapter = new OleDbDataAdapter("select * from " + strLPLAssTableName, mySourCon);
                            myDataSet = new DataSet();
                            myDataAdapter.Fill(myDataSet, "table"); //PSAUXPOINT
                            DataTable dtLPPAss = myDataSet.Tables["table"];
                            count = 0;
                            logWrite.WriteLine("\r\n");
                            logWrite.WriteLine(strNLPLAssTableName);
                            // The auxiliary point map is reloaded for every group, with the fixed
                            // type 辅助.
                            assPointFieldsHashTable = GetPointFieldsHashTable("辅助");
                            int rowLPPCount = dtLPPAss.Rows.Count;
                            m_progressWnd.SetLength(rowLPPCount);
                            foreach (DataRow rowLPP in dtLPPAss.Rows)
                            {
                                m_progressWnd.Show();
                                m_progressWnd.BringToFront();
                                m_progressWnd.StepIt("正在生成" + strLPLAssTableName + "图层..." + count + "/" + rowLPPCount);
                                count++;
                                importPipeAssPoint(strLPLAssTableName, pLPLAssFeatureClass, rowLPP); //辅助管点
                            }

                            m_progressWnd.StepIt("完成" + strNLPLAssTableName + "图层的转换...");
                        }
                        #endregion

                        #region 辅助管线
                        // Auxiliary lines resolve their ends against the pipe points in pList from
                        // this group. Auxiliary points are never added there.
                        if (pLPPAssFeatureClass != null && ((IDataset)pLPPAssFeatureClass).BrowseName.ToUpper().Contains(strNPPAssTableName) && (TableNameArray.Contains(strLPPAssTableName)))
                        {
                            myDataAdapter = new OleDbDataAdapter("select * from " + strLPPAssTableName, mySourCon);
                            myDataSet = new DataSet();
                            myDataAdapter.Fill(myDataSet, "table");
                            DataTable dtLPLAss = myDataSet.Tables["table"];
                            logWrite.WriteLine("\r\n");
                            logWrite.WriteLine(strNPPAssTableName);
                            // ImportPipeAssLine reads this map, so it must be loaded before the
                            // loop.
                            assLineFieldsHashTable = GetLineFieldsHashTable("辅助");
                            count = 0;
                            int rowLPPCount = dtLPLAss.Rows.Count;
                            m_progressWnd.SetLength(rowLPPCount);
                            foreach (DataRow rowLPL in dtLPLAss.Rows)
                            {
                                m_progressWnd.StepIt("正在生成" + strNPPAssTableName + "图层..." + count + "/" + rowLPPCount);
                                count++;
                                System.Windows.Forms.Application.DoEvents();
                                // Auxiliary lines always use the general start and end columns,
                                // whatever tokens the table name holds.
                                strStart = rowLPL[ReflectionTable["一般管线起点点号"].ToString().Trim()].ToString();
                                strEnd = rowLPL[ReflectionTable["一般管线终点点号"].ToString().Trim()].ToString();
                                if ((pList.ContainsKey(strStart)) && (pList.ContainsKey(strEnd)))
                                {
                                    ptStart = new PointClass();
                                    ptEnd = new PointClass();
                                    // These coordinates come from pList as stored, without the
                                    // re-rounding that pipe lines apply.
                                    ptStart.X = pList[strStart].x;
                                    ptStart.Y = pList[strStart].y;
                                    ptEnd.X = pList[strEnd].x;
                                    ptEnd.Y = pList[strEnd].y;
                                    ImportPipeAssLine(Ltablename, pLPPAssFeatureClass, rowLPL, ptStart, ptEnd);
                                }
                                else if (!pList.ContainsKey(strStart) && pList.ContainsKey(strEnd))
                                {
                                    // As for pipe lines, a missing end is fetched by getPoint from
                                    // the group's point table name.
                                    pt = getPoint(strStart, strLPPTableName);
                                    if (pt == null)
                                    {
                                        logWrite.WriteLine(strStart + ":该管点在" + strLPPTableName + "表中不存在！\r\n");
                                    }
                                    else
                                    {
                                        ptEnd = new PointClass();
                                        ptEnd.X = pList[strEnd].x;
                                        ptEnd.Y = pList[strEnd].y;
                                        ImportPipeAssLine(Ltablename, pLPPAssFeatureClass, rowLPL, pt, ptEnd);
                                    }
                                }
                                else if (pList.ContainsKey(strStart) && !pList.ContainsKey(strEnd))
                                {
                                    pt = getPoint(strEnd, strLPPTableName);
                                    if (pt == null)
                                    {
                                        logWrite.WriteLine(strEnd + ":该管点在" + strLPPTableName + "表中不存在！\r\n");
                                    }
                                    else
                                    {
                                        ptStart = new PointClass();
                                        ptStart.X = pList[strStart].x;
                                        ptStart.Y = pList[strStart].y;
                                        ImportPipeAssLine(Ltablename, pLPPAssFeatureClass, rowLPL, ptStart, pt);
                                    }
                                }
                                else
                                {
                                    logWrite.WriteLine(strStart + ":该管点在" + strLPPTableName + "表中不存在！\r\n");
                                    logWrite.WriteLine(strEnd + ":该管点在" + strLPPTableName + "表中不存在！\r\n");
                                }
                            }

                            m_progressWnd.StepIt("完成" + Rtablename + "图层的转换...");
                        }
                        #endregion

                        #region 管点注记数据
                        if (pCPFeatureClass != null &&
                            ((IDataset)pCPFeatureClass).BrowseName.ToUpper().Contains(strNPPName) &&
                                (TableNameArray.Contains(strPPTableName)))
                        // 管点
                        {
                            logWrite.WriteLine("\r\n");
                            logWrite.WriteLine(strNPPName);

                            // Label positions come from the mapped label X and Y columns, not from
                            // the pipe point coordinates.
                            string[] infos = new string[2];
                            infos[0] = ReflectionTable["注记X坐标"].ToString().Trim();
                            infos[1] = ReflectionTable["注记Y坐标"].ToString().Trim();
                            // ImPortPointAnn reads its font, label field and pipe code from 注记层定义表
                            // by the source table name. It then reopens the target class by the
                            // upper-cased browse name.
                            ImPortPointAnn(strPPTableName, ((IDataset)pCPFeatureClass).BrowseName.ToUpper(), infos);

                        }
                        #endregion

                        #region 管线注记数据
                        if (pCLFeatureClass != null &&
                            ((IDataset)pCLFeatureClass).BrowseName.ToUpper().Contains(strNPLName) &&
                                (TableNameArray.Contains(strPLTableName)))
                        // 管线
                        {
                            logWrite.WriteLine("\r\n");
                            logWrite.WriteLine(strNPLName);

                            string[] infos = new string[2];
                            infos[0] = ReflectionTable["注记X坐标"].ToString().Trim();
                            infos[1] = ReflectionTable["注记Y坐标"].ToString().Trim();
                            // Line labels go through the same routine as point labels.
                            // ImportPipeAnn picks the field map by the table-name token.
                            ImPortPointAnn(strPLTableName, ((IDataset)pCLFeatureClass).BrowseName.ToUpper(), infos);
                        }
                        #endregion

                        // Editing is stopped, with saving, after each group that reaches this
                        // point, and restarted for the next group. Any exception ends the
                        // conversion through the outer catch.
                        try
                        {
                            // Stopping with true saves this group's edits. Restarting at once
                            // leaves an open operation for the next group.
                            pWse.StopEditOperation();
                            pWse.StopEditing(true);
                            pWse.StartEditing(true);
                            pWse.StartEditOperation();
                        }
                        catch (Exception e)
                        {
                            // Rethrowing sends the failure to the outer catch, which ends the
                            // whole conversion.
                            throw;
                        }
                    }
                }
                // This final stop saves the last group's edits, including polygons written by
                // groups that used continue.
                pWse.StopEditOperation();
                pWse.StopEditing(true);
                XtraMessageBox.Show("管线成图完成");
                // The log is closed only on this success path.
                logWrite.Close();
                // The log is closed before it is opened in the system's viewer, so every line is flushed to disk; where no
                // viewer opens it (Mono without a desktop viewer: "Access denied"), it stays in the program folder.
                try { System.Diagnostics.Process.Start(System.Windows.Forms.Application.StartupPath + "\\" + date.Trim()); } catch (System.ComponentModel.Win32Exception) { }
                #endregion
            }
            catch
            {
                // Any exception in the run ends up here. On this path the log writer is left open
                // and the edit session is left as it is.
                MessageBox.Show("请重新打开点线表");

            }
        }

        #endregion

        /// <summary>
        /// 在管线图层和管点图层中，查找符合条件的要素
        /// </summary>
        /// <param name="Lyrname"></param>
        /// <param name="strFilter"></param>
        /// <returns></returns>
        private IFeature FindFeature(string Lyrname, string strFilter)
        {
            // Returns null when the layer is not found, is not a feature layer, or has no match,
            // and also after showing an exception message.
            ILayer pLayer;
            IFeatureLayer pFeatLayer;
            try
            {
                pLayer = GetLayer(Lyrname);
                if (pLayer == null) return null;
                pFeatLayer = pLayer as IFeatureLayer;
                if (pFeatLayer == null) return null;

                IQueryFilter pFilter = new QueryFilterClass();
                // SubFields "*" fetches every attribute, so the returned feature carries all
                // fields.
                pFilter.SubFields = "*";
                pFilter.WhereClause = strFilter;

                // Only the first matching feature is returned. The cursor is released afterwards,
                // but the feature stays usable.
                IFeatureCursor pCursor = pFeatLayer.Search(pFilter, false);
                // Without a match, NextFeature returns null, and that null is returned.
                IFeature pFeature = pCursor.NextFeature();

                ComReleaser.ReleaseCOMObject(pFilter);
                ComReleaser.ReleaseCOMObject(pCursor);

                return pFeature;
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message);
            }
            return null;
        }

        #region"表名与要素类映射,返回要素类"
        private void GetClassByTableName(string TableName, out IFeatureClass featureClass)
        {
            // Returns null for an empty name or a class missing from the target, so callers test
            // for null instead of catching.
            featureClass = null;
            if (string.IsNullOrEmpty(TableName))
                return;
            try
            {
                // OpenFeatureClass throws for an unknown class name, and the catch turns that into
                // null.
                featureClass = m_pWorkspace.OpenFeatureClass(TableName);
            }
            catch
            {
                featureClass = null;
            }
        }
        #endregion


        #region"获取两点间距离"
        /// <summary>
        /// Returns the planar distance between the two points, so (0,0) and (3,4) give 5.
        /// </summary>
        private double GetDistance(IPoint pt1, IPoint pt2)
        {
            // Empty or null points report a distance of 0.
            if (IsEmpty(pt1) || IsEmpty(pt2))
            {
                return 0;
            }
            // IsEmpty has just simplified both points. The distance is then taken from the first
            // point's proximity operator.
            IProximityOperator pOper = pt1 as IProximityOperator;
            return pOper.ReturnDistance(pt2);
        }

        #endregion
        #region"哈希表--字段映射--系统数据库(一般管线入库数据表)"
        /// <summary>
        /// Loads every source-to-target field pair from 字段对照表 with no type filter, keyed by source
        /// field.
        /// </summary>
        private Hashtable GetFieldsHashTableByTableName()
        {
            Hashtable table = new Hashtable();
            string strSql = "select distinct 源表字段,目标表字段 from 字段对照表 ";
            OleDbCommand myCommand = new OleDbCommand(strSql, mySysCon);
            OleDbDataReader myReader = myCommand.ExecuteReader();

            while (myReader.Read())
            {
                // A repeated source field with different targets makes Add throw.
                table.Add(myReader.GetString(0), myReader.GetString(1));
            }

            myReader.Close();
            myCommand.Dispose();

            return table;
        }
        /// <summary>
        /// Loads the field pairs for one source table, keyed by the oldfieldname column.
        /// </summary>
        private Hashtable GetFieldsHashTableByTableName(string TableName)
        {
            Hashtable table = new Hashtable();
            string strSql = "select distinct oldfieldname,newfieldname from 字段对照表 where oldname=?";
            OleDbCommand myCommand = new OleDbCommand(strSql, mySysCon);
            myCommand.Parameters.AddWithValue("@p", TableName ?? "");
            OleDbDataReader myReader = myCommand.ExecuteReader();

            while (myReader.Read())
            {
                // A null cell in either column makes GetString throw, and the exception leaves the
                // method.
                table.Add(myReader.GetString(0), myReader.GetString(1));
            }

            myReader.Close();
            myCommand.Dispose();

            return table;
        }
        #endregion

        /// <summary>
        /// 以图层名在map中获取图层
        /// </summary>
        /// <param name="LayerName"></param>
        /// <returns></returns>
        private ILayer GetLayer(string LayerName)
        {
            // Group layers are searched one level deep. A layer matches by its display name or by
            // its dataset name with "_QDGX" removed.
            for (int i = 0; i < m_mapControl.LayerCount; i++)
            {
                //如果图层类型为IGroupLayer,
                if (m_mapControl.get_Layer(i) is ICompositeLayer)
                {
                    // Group layers are searched only one level deep; nested groups below them are
                    // not entered.
                    ICompositeLayer pLayerGroup = m_mapControl.get_Layer(i) as ICompositeLayer;
                    for (int j = 0; j < pLayerGroup.Count; j++)
                    {
                        // Display names are compared exactly, including case.
                        if (pLayerGroup.get_Layer(j).Name == LayerName)
                        {
                            return pLayerGroup.get_Layer(j);
                        }
                        //根据LayerName，通过数据集名称判断图层时，需要截掉非数据集部分。否则无法正常判断。
                        IFeatureLayer pFeatLayer= pLayerGroup.get_Layer(j) as IFeatureLayer;
                        if (pFeatLayer != null && (pFeatLayer as IDataset).BrowseName.Replace("_QDGX", "") == LayerName)
                        {
                            return pLayerGroup.get_Layer(j);
                        }
                    }
                }
                else
                {
                    IFeatureLayer pFeatureLayer;
                    IDataset pDataset;
                    pFeatureLayer = m_mapControl.get_Layer(i) as IFeatureLayer;
                    // pDataset is null for layers that are not feature layers, so those are passed
                    // over.
                    pDataset = pFeatureLayer as IDataset;
                    // For layers outside a group, only the dataset name with "_QDGX" removed is
                    // compared, never the display name.
                    if (pDataset != null && pDataset.BrowseName.Replace("_QDGX", "") == LayerName)
                    {
                        return m_mapControl.get_Layer(i);
                    }
                }
            }
            // Callers such as LocationFeature pass this result straight to SelectFeature.
            return null;
        }
        #region"哈希表--字段映射--导成图文件mdb(点表)"
        /// <summary>
        /// Returns the line field map for one type from 線表字段对照表. Callers use the types 管线, 辅助, 注记,
        /// 图幅 and 更新范围, among others.
        /// </summary>
        private Hashtable GetLineFieldsHashTable(string type)
        {
            Hashtable hashTable = new Hashtable();
            // Only rows whose 类型 equals the given type are read. An unknown type gives an empty
            // map, so no attributes are copied.
            string strSql = "select distinct 源表字段,目标表字段 from 线表字段对照表 where 类型=?";
            OleDbCommand myCommand = new OleDbCommand(strSql, mySysCon);
            myCommand.Parameters.AddWithValue("@p", type ?? "");
            OleDbDataReader myReader = myCommand.ExecuteReader();

            while (myReader.Read())
            {
                // A source field mapped to two target fields makes Add throw and aborts the whole
                // lookup.
                hashTable.Add(myReader.GetString(0), myReader.GetString(1));
            }

            myReader.Close();
            myCommand.Dispose();
            return hashTable;
        }


        #region"通过管点编号得到管点IPoint对象"
        /// <summary>
        /// Returns the point stored under exp_no in the fixed point tables, or null when layername
        /// is not one of them or no table has the number.
        /// </summary>
        private IPoint getPoint(string exp_no, string layername)
        {
            int i;
            double Y;
            double X;
            // Lookup by point number works only when the layer name is one of these four tables.
            // It then searches all four, and a later table that also has the number overwrites the
            // earlier hit.
            string[] strArrRangeLYR = { "WSPOINT", "YSPOINT", "HSPOINT", "AQPOINT" };//数据存放层
            IPoint pt = null;
            bool blnFind = false;
            // The first loop only checks that layername is one of the four table names.
            for (i = 0; i < 4; i++)
            {
                if (strArrRangeLYR[i] == layername)
                {
                    blnFind = true;
                }
            }
            if (blnFind)
            {
                for (i = 0; i < 4; i++)
                {
                    try
                    {
                        // The table name comes from the fixed array, and the point number is bound
                        // as a parameter.
                        OleDbCommand myCommand = new OleDbCommand("select * from " + strArrRangeLYR[i] + " where 管点编号=?", mySourCon);
                        myCommand.Parameters.AddWithValue("@p", exp_no ?? "");
                        OleDbDataReader DsgLinekrw = myCommand.ExecuteReader();
                        // Only the first matching row in each table is read.
                        if (DsgLinekrw.Read())
                        {
                            pt = new PointClass();
                            // If a conversion fails after pt was created, the catch leaves an
                            // empty point instead of null. ImportPipeLine then writes no line,
                            // because GetDistance returns 0.
                            Y = Convert.ToDouble(DsgLinekrw["Y"].ToString());
                            X = Convert.ToDouble(DsgLinekrw["X"].ToString());
                            // The source Y column is written to map X and the X column to map Y.
                            pt.X = Y;
                            pt.Y = X;
                        }
                        DsgLinekrw.Close();
                        myCommand.Dispose();
                    }
                    catch
                    {
                    }
                }
            }
            // The result is null whenever no table matched. Callers log the ID as missing in that
            // case.
            return pt;
        }
        #endregion

        /// <summary>
        /// Same as GetLineFieldsHashTable but reads 点表字段对照表. The callers pass types such as 管线, 道路,
        /// 人防, 综合, 特殊注记, 辅助 and 注记.
        /// </summary>
        private Hashtable GetPointFieldsHashTable(string type)
        {
            Hashtable hashTable = new Hashtable();
            string strSql = "select distinct 源表字段,目标表字段 from 点表字段对照表 where 类型=?";
            OleDbCommand myCommand = new OleDbCommand(strSql, mySysCon);
            myCommand.Parameters.AddWithValue("@p", type ?? "");
            OleDbDataReader myReader = myCommand.ExecuteReader();

            while (myReader.Read())
            {
                // A source field listed twice for the same type makes Add throw and ends the load.
                hashTable.Add(myReader.GetString(0), myReader.GetString(1));
            }

            myReader.Close();
            myCommand.Dispose();
            return hashTable;
        }
        /// <summary>
        /// Loads the road field map from 道路表字段对照表 with no type filter.
        /// </summary>
        private Hashtable GetRoadFieldsHashTable()
        {
            Hashtable lineHashTable = new Hashtable();

            string strSql = "select distinct 源表字段,目标表字段 from 道路表字段对照表";

            OleDbCommand myCommand = new OleDbCommand(strSql, mySysCon);
            OleDbDataReader myReader = myCommand.ExecuteReader();

            while (myReader.Read())
            {
                lineHashTable.Add(myReader.GetString(0), myReader.GetString(1));
            }

            myReader.Close();
            myCommand.Dispose();

            return lineHashTable;
        }
        /// <summary>
        /// 附属物
        /// </summary>
        /// <param name="LayerName">表名</param>
        /// <param name="strSubName">附属物名称</param>
        /// <returns>返回附属物编码</returns>
        private string GetSubID(string LayerName, string strSubName)
        {
            
            // Returns an empty string for every input, so importPipePointBackup's length check
            // leaves the 附属物 field unset.
            return ("");
        }
        private void GetTableNameHashtable(OleDbConnection sysConn)
        {
            // The map is created only if it is null. Existing entries stay, so a second call with
            // the same rows throws on Add.
            if (pipeLineHashTable == null)
            {
                pipeLineHashTable = new Hashtable();
            }
            string strSql = "select distinct 源表名,目标表名 from 表名对照表 ";
            // Reads through the connection passed in, not the field mySysCon.
            OleDbCommand myCommand = new OleDbCommand(strSql, sysConn);
            OleDbDataReader myReader = myCommand.ExecuteReader();

            while (myReader.Read())
            {
                // Add throws on a repeated source table name, even though DISTINCT only removes
                // rows where both columns repeat.
                pipeLineHashTable.Add(myReader.GetString(0), myReader.GetString(1));
            }

            myReader.Close();
            myCommand.Dispose();
        }

        #region"把图幅号导成图文件中的图层里面"
        /// <summary>
        /// Builds one rectangle polygon per row of the source table and inserts them into ClassName
        /// through a buffered insert cursor.
        /// </summary>
        private void ImportMapNo(string tableName, string ClassName)
        {
            Exception e;
            try
            {
                // Missing.Value fills the optional before/after arguments of AddPoint, so each
                // point is appended at the end.
                object missing = System.Reflection.Missing.Value;
                OleDbDataAdapter myDataAdapter = new OleDbDataAdapter("select * from " + tableName, mySourCon);
                DataSet myDataSet = new DataSet();
                myDataAdapter.Fill(myDataSet, "table");

                DataTable myDataTable = myDataSet.Tables["table"];
                if (myDataTable != null && myDataTable.Rows.Count > 0)
                {
                    int count = 1;
                    int numbers = myDataTable.Rows.Count;
                    IFeatureClass pFeatureClass = m_pWorkspace.OpenFeatureClass(ClassName);
                    if (pFeatureClass != null)
                    {
                        // A buffered insert cursor (true) collects inserts until Flush.
                        IFeatureCursor pInsertCursor = pFeatureClass.Insert(true);
                        IFeatureBuffer pFeatureBuffer = null;
                        IPolygon4 pPolygon = new PolygonClass();
                        IPoint pPoint = new PointClass();
                        foreach (DataRow row in myDataTable.Rows)
                        {
                            try
                            {
                                m_progressWnd.StepIt("正在生成" + tableName + "图层..." + count + "/" + numbers);
                                count++;
                                pFeatureBuffer = pFeatureClass.CreateFeatureBuffer();

                                // A new collection per row keeps each sheet's vertices separate.
                                IPointCollection pPointCollection = new PolygonClass();
                                // The sheet frame is a closed rectangle from the corner columns,
                                // walked in the order (Xd,Yd), (Xd,Yu), (Xu,Yu), (Xu,Yd) and back
                                // to (Xd,Yd). Values must parse as integers, so "12.5" throws and
                                // the row is reported and skipped.
                                pPoint.X = Convert.ToInt32(row["Xd"].ToString());
                                pPoint.Y = Convert.ToInt32(row["Yd"].ToString());
                                // AddPoint is called repeatedly with the same pPoint after
                                // changing its coordinates. Each call relies on the collection
                                // storing the values at that moment.
                                pPointCollection.AddPoint(pPoint, ref missing, ref missing);

                                // With Xd=0, Yd=0, Xu=500 and Yu=400, the ring runs (0,0),
                                // (0,400), (500,400), (500,0) and back to (0,0).
                                pPoint.X = Convert.ToInt32(row["Xd"].ToString());
                                pPoint.Y = Convert.ToInt32(row["Yu"].ToString());
                                pPointCollection.AddPoint(pPoint, ref missing, ref missing);

                                pPoint.X = Convert.ToInt32(row["Xu"].ToString());
                                pPoint.Y = Convert.ToInt32(row["Yu"].ToString());
                                pPointCollection.AddPoint(pPoint, ref missing, ref missing);

                                pPoint.X = Convert.ToInt32(row["Xu"].ToString());
                                pPoint.Y = Convert.ToInt32(row["Yd"].ToString());
                                pPointCollection.AddPoint(pPoint, ref missing, ref missing);

                                pPoint.X = Convert.ToInt32(row["Xd"].ToString());
                                pPoint.Y = Convert.ToInt32(row["Yd"].ToString());
                                pPointCollection.AddPoint(pPoint, ref missing, ref missing);
                                // The point collection was created as a PolygonClass, so this cast
                                // gives the same object as a polygon.
                                pPolygon = pPointCollection as IPolygon4;

                                pFeatureBuffer.Shape = pPolygon;

                                // The field map is reloaded for every row and replaces the shared
                                // lineFieldsHashTable.
                                lineFieldsHashTable = GetLineFieldsHashTable("图幅");

                                // Each mapped source column is copied to its target field as
                                // trimmed text.
                                IDictionaryEnumerator enumerator = lineFieldsHashTable.GetEnumerator();
                                enumerator.Reset();
                                int index = 0;
                                while (enumerator.MoveNext())
                                {
                                    //Hashtable中"键--值")
                                    string fromFieldName = enumerator.Key.ToString(); //键
                                    string toFieldName = enumerator.Value.ToString(); //值

                                    try
                                    {
                                        // FindField gives -1 for an absent target field. set_Value
                                        // then throws, and the empty catch skips that field.
                                        index = pFeatureBuffer.Fields.FindField(toFieldName);
                                        // Values are written as trimmed strings, so numeric target
                                        // fields depend on conversion when they are set.
                                        object value = row[fromFieldName].ToString().Trim();
                                        pFeatureBuffer.set_Value(index, value);
                                    }
                                    catch
                                    {
                                    }
                                }

                                pInsertCursor.InsertFeature(pFeatureBuffer);
                                // Flushing after each insert writes the row at once, so a failure
                                // on a later row does not lose earlier ones.
                                pInsertCursor.Flush();
                            }
                            catch (Exception e2)
                            {
                                // A failing row shows its message and the loop moves on to the
                                // next row.
                                e = e2;
                                XtraMessageBox.Show(e.Message, "插入图幅号数据");
                            }
                        }

                        // Only the cursor and the last buffer created are released.
                        ComReleaser.ReleaseCOMObject(pInsertCursor);
                        ComReleaser.ReleaseCOMObject(pFeatureBuffer);
                    }
                    else
                    {
                        XtraMessageBox.Show("图层：" + tableName + "不存在", "插入图幅号数据");
                    }
                }
            }
            catch (Exception e3)
            {
                e = e3;
                XtraMessageBox.Show(e.Message, "插入图幅号数据");
            }
        }
        #endregion

        #region"把管线管点注记数据导入到管线图文件中的图层里面"
        private void ImportPipeAnn(string tableName, string FontName, double FontSize, string AnnFieldName,
                                                string pAnnClassName, string RotaField, string pipetype, string[] XY)
        {
            // Reads every row of tableName and writes one annotation per row at the rounded label
            // coordinates, with mapped attributes.
            Exception e;
            try
            {
                // XY holds the names of the label X and Y columns in the source rows.
                string sourceX = XY[0];
                string sourceY = XY[1];
                OleDbDataAdapter myDataAdapter = new OleDbDataAdapter("select * from " + tableName, mySourCon);
                DataSet myDataSet = new DataSet();
                myDataAdapter.Fill(myDataSet, "table");

                DataTable myDataTable = myDataSet.Tables["table"];
                if (myDataTable != null && myDataTable.Rows.Count > 0)
                {
                    int count = 1;
                    int numbers = myDataTable.Rows.Count;
                    m_progressWnd.SetLength(numbers);
                    // OpenFeatureClass throws for an unknown class, and the outer catch shows the
                    // message.
                    IFeatureClass pFeatureClass = m_pWorkspace.OpenFeatureClass(pAnnClassName);
                    if (pFeatureClass != null)
                    {
                        IFeatureCursor pInsertCursor = pFeatureClass.Insert(true);
                        IFeatureBuffer pFeatureBuffer = null;
                        IPoint pPoint = null;
                        IAnnotationFeature pAnnotationFeature = null;
                        string strPiptType;
                        foreach (DataRow row in myDataTable.Rows)
                        {
                            try
                            {
                                m_progressWnd.StepIt("正在生成" + tableName + "图层..." + count + "/" + numbers);
                                count++;
                                pFeatureBuffer = pFeatureClass.CreateFeatureBuffer();
                                // A new point per row, because the text element keeps a reference
                                // to its geometry.
                                pPoint = new PointClass();

                                // Label coordinates are rounded to three decimals like the pipe
                                // points. A null coordinate throws and skips the row.
                                pPoint.X = Convert.ToDouble(Convert.ToDouble(row[sourceX]).ToString("0.000"));//注记X坐标
                                pPoint.Y = Convert.ToDouble(Convert.ToDouble(row[sourceY]).ToString("0.000"));//注记Y坐标
                                strPiptType = pipetype;
                                // The colour lookup runs only when the pipe type changes since the
                                // last call. The colour field is split on commas into red, green
                                // and blue, so "255,0,0" gives red. If no row matches, the
                                // previous colour stays in pFontColor.
                                if (m_PiptType != strPiptType)
                                {
                                    m_PiptType = strPiptType;
                                    // The colour is read from 管线定义表 by pipe code. If several rows
                                    // match, the last one read wins.
                                    OleDbCommand myCommand = new OleDbCommand("Select RGB颜色 from 管线定义表 where 代码=?", mySysCon);
                                    myCommand.Parameters.AddWithValue("@p", m_PiptType ?? "");
                                    OleDbDataReader myReader = myCommand.ExecuteReader();
                                    while (myReader.Read())
                                    {
                                        // A value with fewer than three parts makes int.Parse or
                                        // the index fail, and the row is skipped with a message.
                                        string[] strArrFontColor = myReader[0].ToString().Split(",".ToCharArray());
                                        pFontColor.Red = int.Parse(strArrFontColor[0]);
                                        pFontColor.Green = int.Parse(strArrFontColor[1]);
                                        pFontColor.Blue = int.Parse(strArrFontColor[2]);
                                    }
                                    myReader.Close();
                                    myReader = null;
                                    myCommand.Dispose();
                                }


                                // The field map is picked by whether the table name contains the
                                // point-label or line-label token. If it contains neither, the map
                                // from the previous call is reused.
                                if (tableName.Contains(ReflectionTable["点注记"].ToString().Trim()))
                                {
                                    TextFieldsHashTable = GetPointFieldsHashTable("注记");
                                }
                                else if (tableName.Contains(ReflectionTable["线注记"].ToString().Trim()))
                                {
                                    TextFieldsHashTable = GetLineFieldsHashTable("注记");
                                }



                                // If neither label token has matched on any call so far,
                                // TextFieldsHashTable is still null, GetEnumerator throws, and the
                                // row is skipped with a message.
                                IDictionaryEnumerator enumerator = TextFieldsHashTable.GetEnumerator();
                                enumerator.Reset();
                                int index = 0;
                                while (enumerator.MoveNext())
                                {
                                    //Hashtable中"键--值")
                                    string fromFieldName = enumerator.Key.ToString(); //键
                                    string toFieldName = enumerator.Value.ToString(); //值

                                    try
                                    {
                                        index = pFeatureBuffer.Fields.FindField(toFieldName);
                                        // Label rows copy the raw cell value, unlike the other
                                        // imports, which copy trimmed text.
                                        object value = row[fromFieldName];
                                        pFeatureBuffer.set_Value(index, value);
                                    }
                                    catch
                                    {
                                    }
                                }

                                // The cast only succeeds because the buffer comes from an
                                // annotation feature class. The text element built below becomes
                                // the feature's annotation, and it overrides any geometry set
                                // through the mapped fields.
                                pAnnotationFeature = (IAnnotationFeature)pFeatureBuffer;

                                ITextElement pTextEle = new TextElementClass() as ITextElement;
                                (pTextEle as IElement).Geometry = pPoint;
                                ITextSymbol pTextSymbol = new TextSymbolClass() as ITextSymbol;

                                // Only the font name is set on the font. The size comes from the
                                // text symbol below.
                                stdole.IFontDisp pFd = new stdole.StdFontClass() as stdole.IFontDisp;
                                pFd.Name = FontName;
                                pTextSymbol.Font = pFd;
                                pTextSymbol.Color = pFontColor;

                                pTextSymbol.Size = FontSize;

                                //设置注记的旋转角度
                                if (RotaField == "")
                                {
                                    // An empty rotation field always gives angle 0.
                                    pTextSymbol.Angle = 0;
                                }
                                else
                                {
                                    // A null rotation cell leaves the symbol's default angle.
                                    if (row[RotaField] != null && row[RotaField] != DBNull.Value)
                                    {
                                        // The source rotation is in radians and the text symbol
                                        // wants degrees, rounded to three places. For example,
                                        // 1.5708 becomes 90.000.
                                        pTextSymbol.Angle = Math.Round(Convert.ToDouble(row[RotaField]) * 180 / 3.141592653589793, 3);
                                    }
                                }


                                // Left/centre alignment makes the text start at the label point
                                // and centre vertically on it.
                                pTextSymbol.HorizontalAlignment = esriTextHorizontalAlignment.esriTHALeft;
                                pTextSymbol.VerticalAlignment = esriTextVerticalAlignment.esriTVACenter;
                                pTextEle.Symbol = pTextSymbol;

                                //设置注记内容
                                pTextEle.Text = (row[AnnFieldName]).ToString().Trim();

                                pAnnotationFeature.Annotation = pTextEle as IElement;

                                pInsertCursor.InsertFeature(pFeatureBuffer);
                                // Each label is flushed at once, so a later failing row does not
                                // discard earlier ones.
                                pInsertCursor.Flush();
                            }
                            catch (Exception e2)
                            {
                                e = e2;
                                XtraMessageBox.Show(e.Message, "插入管线管点注记");
                            }
                        }

                        // Only the cursor and the last buffer are released, after all rows.
                        ComReleaser.ReleaseCOMObject(pInsertCursor);
                        ComReleaser.ReleaseCOMObject(pFeatureBuffer);

                    }
                    else
                    {
                        XtraMessageBox.Show("图层：" + tableName + "不存在", "插入管线管点注记");
                    }

                }
            }
            catch (Exception e3)
            {
                e = e3;
                XtraMessageBox.Show(e.Message, "插入管线管点注记");
            }
        }

        #endregion

        #region"把辅助线数据导入到管线图文件中的图层里面"
        /// <summary>
        /// Writes one two-point auxiliary line with fields from assLineFieldsHashTable. Any
        /// exception shows its message and drops that line.
        /// </summary>
        private void ImportPipeAssLine(string lineTableName, IFeatureClass pLineClass, DataRow lineRow, IPoint fPoint, IPoint tPoint)
        {
            try
            {
                IPolyline pPolyline = new PolylineClass();
                // Segments shorter than 0.01 map units, including ones where both ends coincide,
                // produce no feature. GetDistance also returns 0 when either end is empty.
                if (GetDistance(fPoint, tPoint) >= 0.01)
                {
                    pPolyline.FromPoint = fPoint;
                    pPolyline.ToPoint = tPoint;
                    // IsEmpty simplifies the polyline in place before the test. The simplified
                    // shape is the one stored.
                    if (IsEmpty(pPolyline)) return;
                    // CreateFeature and Store write each line on its own, unlike the buffered
                    // insert cursors used for polygons and labels.
                    IFeature pFeature = pLineClass.CreateFeature();
                    pFeature.Shape = pPolyline;

                    // This map is loaded by DoDataBaseConvert just before the auxiliary line loop.
                    // Without it, the enumerator call throws into the catch.
                    IDictionaryEnumerator enumerator = assLineFieldsHashTable.GetEnumerator();
                    enumerator.Reset();
                    int index = 0;
                    while (enumerator.MoveNext())
                    {
                        //Hashtable中"键--值")
                        string fromFieldName = enumerator.Key.ToString(); //键
                        string toFieldName = enumerator.Value.ToString(); //值
                        try
                        {
                            index = pFeature.Fields.FindField(toFieldName);
                            if (index == -1)
                                continue;
                            // A missing target field is skipped explicitly. A failed conversion is
                            // skipped by the catch.
                            object value = lineRow[fromFieldName].ToString().Trim();

                            pFeature.set_Value(index, value);
                        }
                        catch
                        {
                            continue;
                        }
                    }

                    // Store writes the feature inside the caller's open edit operation.
                    pFeature.Store();
                    ComReleaser.ReleaseCOMObject(pFeature);
                }
            }
            catch (Exception e)
            {
                XtraMessageBox.Show(e.Message);
                return;
            }
        }
        #endregion
        #region"把辅助管点数据导入到管线图文件中的图层里面"
        /// <summary>
        /// Writes one auxiliary point with the mapped fields. An empty or unreadable coordinate
        /// pair skips the row silently.
        /// </summary>
        private void importPipeAssPoint(string TableName, IFeatureClass pPointFeatureClass, DataRow pointRow)
        {
            double X = 0;
            double Y = 0;
            IPoint pt = null;
            // This is the default ID field name. The civil-defence and utility-tunnel tokens pick
            // their own ID fields below.
            string tableInfos = ReflectionTable["一般辅助点主字段"].ToString().Trim();
            try
            {
                // The ID field chosen here is not used afterwards; only coordinates and mapped
                // fields reach the feature.
                if (TableName.Contains(ReflectionTable["人防"].ToString().Trim()))
                {
                    tableInfos = ReflectionTable["人防辅助点字段"].ToString().Trim();
                }
                else if (TableName.Contains(ReflectionTable["综合管沟"].ToString().Trim()))
                {
                    tableInfos = ReflectionTable["综合辅助点字段"].ToString().Trim();
                }
                try
                {
                    pt = new PointClass();
                    // Auxiliary points take unrounded coordinates and never enter pList, so lines
                    // cannot attach to them.
                    X = Convert.ToDouble(pointRow[ReflectionTable["X坐标"].ToString().Trim()].ToString());
                    Y = Convert.ToDouble(pointRow[ReflectionTable["Y坐标"].ToString().Trim()].ToString());
                    pt.X = X;
                    pt.Y = Y;
                }
                catch
                { }
                // Both coordinates are assigned only after both parse, so one bad value leaves pt
                // empty and the row is dropped without a message.
                if (IsEmpty(pt)) return;
                IFeature pFeature = pPointFeatureClass.CreateFeature();
                pFeature.Shape = pt;
                // The auxiliary point map loaded by DoDataBaseConvert is used for every row of the
                // table.
                IDictionaryEnumerator enumerator = assPointFieldsHashTable.GetEnumerator();
                enumerator.Reset();
                int index = 0;
                while (enumerator.MoveNext())
                {
                    //Hashtable中"键--值")
                    string fromFieldName = enumerator.Key.ToString(); //键
                    string toFieldName = enumerator.Value.ToString(); //值
                    try
                    {
                        // An absent target field gives index -1, set_Value throws, and the catch
                        // skips it.
                        index = pFeature.Fields.FindField(toFieldName);
                        object value = pointRow[fromFieldName].ToString().Trim();
                        pFeature.set_Value(index, value);
                    }
                    catch
                    {
                    }
                }

                pFeature.Store();
                ComReleaser.ReleaseCOMObject(pFeature);
            }
            catch (Exception e)
            {
                pt = null;
                XtraMessageBox.Show(e.Message);
                return;
            }
        }
        #endregion

        #region"把管线数据导入到管线图文件中的图层里面"
        /// <summary>
        /// Writes one pipe line between the given ends with fields from lineFieldsHashTable. It is
        /// used both for the group loop and for CH.
        /// </summary>
        private void ImportPipeLine(string lineTableName, IFeatureClass pLineClass, DataRow lineRow, IPoint fPoint, IPoint tPoint)
        {
            try
            {
                IPolyline pPolyline = new PolylineClass();
                // Segments shorter than 0.01 are dropped without logging. This covers zero-length
                // pipes whose two point IDs share coordinates.
                if (GetDistance(fPoint, tPoint) >= 0.01)
                {
                    pPolyline.FromPoint = fPoint;
                    pPolyline.ToPoint = tPoint;
                    if (IsEmpty(pPolyline)) return;
                    IFeature pFeature = pLineClass.CreateFeature();
                    pFeature.Shape = pPolyline;

                    // The shared line map is whatever the last loader set, normally the one loaded
                    // in this group's point step.
                    IDictionaryEnumerator enumerator = lineFieldsHashTable.GetEnumerator();
                    enumerator.Reset();
                    int index = 0;

                    while (enumerator.MoveNext())
                    {
                        //Hashtable中"键--值")
                        string fromFieldName = enumerator.Key.ToString(); //键
                        string toFieldName = enumerator.Value.ToString(); //值
                        try
                        {
                            index = pFeature.Fields.FindField(toFieldName);
                            // An absent target field is skipped before the value is read.
                            if (index == -1) continue;
                            object value = lineRow[fromFieldName].ToString().Trim();

                            pFeature.set_Value(index, value);
                        }
                        catch (Exception e)
                        {
                            continue;
                        }
                    }

                    // The feature is stored inside the caller's edit operation, which is committed
                    // at the end of the group.
                    pFeature.Store();
                    ComReleaser.ReleaseCOMObject(pFeature);
                }
            }
            catch (Exception e)
            {
                string strSPointID = ReflectionTable["一般管线起点点号"].ToString().Trim();
                string strEPointID = ReflectionTable["一般管线终点点号"].ToString().Trim();
                XtraMessageBox.Show(e.Message + ":数据起点点号--" + lineRow[strSPointID].ToString() + ",终点点号--" + lineRow[strEPointID].ToString());
                return;
            }
        }
        #endregion

        #region"把管点数据导入到管线图文件中的图层里面"
        /// <summary>
        /// Writes one point feature from a source row and records its rounded coordinates in pList
        /// under the row's ID, so later lines can find both ends.
        /// </summary>
        private void importPipePoint(string TableName, IFeatureClass pPointFeatureClass, DataRow pointRow, string[] infos)
        {
            double X = 0, Y = 0;
            IPoint pt = null;
            // By default the point ID comes from the general point ID column.
            string tableInfos = infos[0];
            try
            {
                // Road tables key their points by a different ID field. tableInfos selects which
                // column feeds pList.
                if (TableName.Contains(infos[1]))
                {
                    tableInfos = infos[2];
                }


                // A non-numeric coordinate leaves pt at (0,0) or only partly set. IsEmpty then
                // decides whether a feature is written.
                try
                {
                    pt = new PointClass();
                    // Coordinates are rounded to three decimals by formatting and reparsing, so
                    // 123.45678 becomes 123.457. Lines built from pList then meet these points
                    // exactly.
                    X = Convert.ToDouble(Convert.ToDouble(pointRow[infos[3]]).ToString("0.000"));
                    Y = Convert.ToDouble(Convert.ToDouble(pointRow[infos[4]]).ToString("0.000"));
                    pt.X = X;
                    pt.Y = Y;
                }
                catch
                { }
                if (!IsEmpty(pt))
                {
                    IFeature pFeature = pPointFeatureClass.CreateFeature();
                    pFeature.Shape = pt;

                    // The point map loaded for this group decides which source columns reach which
                    // target fields.
                    IDictionaryEnumerator enumerator = pointFieldsHashTable.GetEnumerator();

                    enumerator.Reset();
                    int index = 0;
                    while (enumerator.MoveNext())
                    {
                        //Hashtable中"键--值")
                        string fromFieldName = enumerator.Key.ToString(); //键
                        string toFieldName = enumerator.Value.ToString(); //值
                        try
                        {
                            index = pFeature.Fields.FindField(toFieldName);
                            // A target field that does not exist gives index -1, and set_Value
                            // throws inside the empty catch. That field is skipped silently.
                            object value = pointRow[fromFieldName].ToString().Trim();
                            pFeature.set_Value(index, value);
                        }
                        catch
                        {
                        }
                    }

                    // The feature is stored before its ID is recorded, so a row with a duplicate
                    // ID still appears in the target.
                    pFeature.Store();
                    ComReleaser.ReleaseCOMObject(pFeature);
                    impID pImpInfo = new impID();
                    try
                    {
                        // Any failure here, including a missing ID column, is logged with the
                        // duplicate-number message.
                        pImpInfo.PointID = pointRow[tableInfos].ToString();
                        // The rounded X and Y are stored, so lines rebuilt from pList match the
                        // stored point exactly.
                        pImpInfo.y = Y;
                        pImpInfo.x = X;
                        // Points are keyed by their ID in pList, which the line import uses to
                        // find both ends. A duplicate ID makes Add throw. The first point keeps
                        // its slot and the duplicate is only logged, although its feature has
                        // already been stored above.
                        pList.Add(pImpInfo.PointID, pImpInfo);
                    }
                    catch
                    {
                        logWrite.WriteLine(pImpInfo.PointID + ":该管点在" + TableName + "表中属于重复管点编号！\r\n");
                    }
                    // The first imported point becomes the map centre when the result is opened.
                    if (pCenterPt == null)
                    {
                        pCenterPt = pt;
                    }
                }
            }
            catch (Exception e)
            {
                // The catch reads the ID column again, so a missing ID column throws from inside
                // this catch.
                pt = null;
                XtraMessageBox.Show(e.Message);
                logWrite.WriteLine(e.Message + ":该管点点号为" + pointRow[tableInfos].ToString());
                return;
            }
        }

        /// <summary>
        /// Looks up one point by its code, writes a point feature with every field copied by name,
        /// and records the point in pPntHashTable.
        /// </summary>
        private void importPipePointBackup(string TableName, double dDS, string pointBH, double b_deep,
                                     out IPoint pPnt, IFeatureClass pPointFeatureClass)
        {
            pPnt = null;
            try
            {
                // The point code is bound as a parameter, and the table name is inserted into the
                // SQL text.
                OleDbCommand myCommand = new OleDbCommand("select * from  " + TableName + " where  管点编码 = ?", mySourCon);
                myCommand.Parameters.AddWithValue("@p", pointBH ?? "");
                OleDbDataReader DsgLinekrw = myCommand.ExecuteReader();
                IFeature pFeature = pPointFeatureClass.CreateFeature();
                if (DsgLinekrw.Read())
                {
                    try
                    {
                        pPnt = new PointClass();
                        double Z;
                        double X = Convert.ToDouble(DsgLinekrw["X坐标"].ToString());
                        double Y = Convert.ToDouble(DsgLinekrw["Y坐标"].ToString());
                        // Example: ds = 10, b_deep = 2 and dDS = 0.4 give Z = 8.2 for a drainage
                        // table and 7.8 otherwise.
                        double ds = Convert.ToDouble(DsgLinekrw["地表高程"].ToString());

                        // The elevation adjusts by half the diameter: upward for drainage tables,
                        // downward for others.
                        if (TableName.IndexOf("排水") >= 0)
                            Z = ds - b_deep + dDS / 2;
                        else
                            Z = ds - b_deep - dDS / 2;

                        IZAware pZAware = pPnt as IZAware;

                        // As in getPoint, the source Y goes to map X and the source X to map Y.
                        pPnt.X = Y;
                        pPnt.Y = X;
                    }
                    catch
                    { }
                    if (IsEmpty(pPnt))
                    {
                        XtraMessageBox.Show(pointBH);
                        return;
                    }
                    pFeature.Shape = pPnt;
                    // Every target field whose name is also a source column is copied. Fields that
                    // fail are skipped by the empty catch.
                    for (int i = 0; i < pFeature.Fields.FieldCount; i++)
                    {
                        IField pField = pFeature.Fields.get_Field(i);
                        if (pField.Name.ToUpper() == "OBJECTID" || pField.Name.ToUpper() == "SHAPE")
                        {
                            continue;
                        }
                        string fieldName = pField.Name;
                        try
                        {
                            if (fieldName == "附属物")
                            {
                                string subName = DsgLinekrw["附属物"].ToString();
                                // The subsidiary lookup uses the table name with 管点 and 管线
                                // removed.
                                string layerName = TableName.Replace("管点", "").Replace("管线", "");
                                string id = GetSubID(layerName, subName);
                                if (id.Length > 0)
                                {
                                    pFeature.set_Value(i, id);
                                }
                            }
                            else
                            {
                                object value = DsgLinekrw[fieldName];
                                pFeature.set_Value(i, value);
                            }
                        }
                        catch
                        {
                        }
                    }
                    pFeature.Store();
                }

                DsgLinekrw.Close();
                myCommand.Dispose();

                // Adding the same point code twice throws and is reported by the catch.
                pPntHashTable.Add(pointBH, pPnt);
            }
            catch (Exception e)
            {
                XtraMessageBox.Show(e.Message);
                return;
            }
        }

        #endregion

        #region 点表注记图层
        private void ImPortPointAnn(string tableName, string pAnnClassName, string[] XYinfos)
        {
            // These values are replaced by the definition row when one exists. Without a row, the
            // import is skipped.
            string FontName = "宋体";
            double FontSize = 12.5;
            string AnnFieldName = "";
            string pipeType = "";
            string RotaField = "";
            // Only the first matching row of the label definition table is used. Without a row, or
            // with an empty label field, no labels are imported.
            OleDbDataAdapter myDataAdapter = new OleDbDataAdapter("select * from 注记层定义表 where 点线表图层名 =?", mySysCon);
            myDataAdapter.SelectCommand.Parameters.AddWithValue("@p", tableName ?? "");
            DataSet myDataSet = new DataSet();
            myDataAdapter.Fill(myDataSet, "table");
            DataTable myDataTable = myDataSet.Tables["table"];
            if (myDataTable != null && myDataTable.Rows.Count > 0)
            {
                FontName = myDataTable.Rows[0]["注记字体"].ToString();
                // The font size must be numeric; a null or text value throws here.
                FontSize = Convert.ToDouble(myDataTable.Rows[0]["字体大小"]);
                AnnFieldName = myDataTable.Rows[0]["注记字段名"].ToString();
                // The pipe code chooses the label colour in ImportPipeAnn.
                pipeType = myDataTable.Rows[0]["管线代码"].ToString();
                // A null rotation field becomes an empty name, which gives angle 0 for every
                // label.
                if (myDataTable.Rows[0]["旋转字段"] != DBNull.Value && myDataTable.Rows[0]["旋转字段"] != null)
                {
                    RotaField = myDataTable.Rows[0]["旋转字段"].ToString();
                }
                else
                {
                    RotaField = "";
                }
            }
            myDataAdapter.Dispose();
            myDataSet.Dispose();
            if (AnnFieldName != "")
            {
                // FontSize, RotaField and the label field all come from the same definition row.
                ImportPipeAnn(tableName, FontName, FontSize, AnnFieldName, pAnnClassName, RotaField, pipeType, XYinfos);
            }
        }
        #endregion

        #region"把更新范围数据导入到管线图文件中的图层里面"
        /// <summary>
        /// Builds one polygon per row from a flat coordinate list and inserts them into ClassName
        /// through a buffered cursor.
        /// </summary>
        private void ImportUpdateArea(string tableName, string ClassName)
        {
            Exception e;
            try
            {
                object missing = System.Reflection.Missing.Value;
                OleDbDataAdapter myDataAdapter = new OleDbDataAdapter("select * from " + tableName, mySourCon);
                DataSet myDataSet = new DataSet();
                myDataAdapter.Fill(myDataSet, "table");

                DataTable myDataTable = myDataSet.Tables["table"];
                if (myDataTable != null && myDataTable.Rows.Count > 0)
                {
                    int count = 1;
                    int numbers = myDataTable.Rows.Count;
                    IFeatureClass pFeatureClass = m_pWorkspace.OpenFeatureClass(ClassName);
                    if (pFeatureClass != null)
                    {
                        IFeatureCursor pInsertCursor = pFeatureClass.Insert(true);
                        IFeatureBuffer pFeatureBuffer = null;
                        IPolygon4 pPolygon = new PolygonClass();
                        IPoint pPoint = new PointClass();
                        string[] strArrXY;
                        foreach (DataRow row in myDataTable.Rows)
                        {
                            try
                            {
                                m_progressWnd.StepIt("正在生成" + tableName + "图层..." + count + "/" + numbers);
                                count++;
                                pFeatureBuffer = pFeatureClass.CreateFeatureBuffer();

                                // A new collection per row keeps each area's vertices separate.
                                IPointCollection pPointCollection = new PolygonClass();
                                // XY坐标 is a flat comma list x1,y1,x2,y2,... An odd number of
                                // values throws on the last pair and the row is skipped.
                                strArrXY = row["XY坐标"].ToString().Split(",".ToCharArray());
                                for (int i = 0; i < strArrXY.Length; i += 2)
                                {
                                    pPoint.X = double.Parse(strArrXY[i]);
                                    pPoint.Y = Convert.ToDouble(strArrXY[i + 1]);
                                    pPointCollection.AddPoint(pPoint, ref missing, ref missing);
                                }

                                //重复多加第一个点

                                pPoint.X = double.Parse(strArrXY[0]);
                                pPoint.Y = Convert.ToDouble(strArrXY[1]);
                                pPointCollection.AddPoint(pPoint, ref missing, ref missing);

                                pPolygon = pPointCollection as IPolygon4;

                                pFeatureBuffer.Shape = pPolygon;

                                // This replaces the shared line field map. Any line import
                                // afterwards uses the update-area map until it is reloaded.
                                lineFieldsHashTable = GetLineFieldsHashTable("更新范围");

                                IDictionaryEnumerator enumerator = lineFieldsHashTable.GetEnumerator();
                                enumerator.Reset();
                                int index = 0;
                                while (enumerator.MoveNext())
                                {
                                    //Hashtable中"键--值")
                                    string fromFieldName = enumerator.Key.ToString(); //键
                                    string toFieldName = enumerator.Value.ToString(); //值

                                    try
                                    {
                                        index = pFeatureBuffer.Fields.FindField(toFieldName);
                                        object value = row[fromFieldName].ToString().Trim();
                                        pFeatureBuffer.set_Value(index, value);
                                    }
                                    catch
                                    {
                                    }
                                }

                                // Each area is flushed at once, so a later failing row does not
                                // lose earlier ones.
                                pInsertCursor.InsertFeature(pFeatureBuffer);
                                pInsertCursor.Flush();
                            }
                            catch (Exception e2)
                            {
                                e = e2;
                                XtraMessageBox.Show(e.Message, "插入更新范围");
                            }
                        }

                        // Only the cursor and the last buffer are released.
                        ComReleaser.ReleaseCOMObject(pInsertCursor);
                        ComReleaser.ReleaseCOMObject(pFeatureBuffer);
                    }
                    else
                    {
                        XtraMessageBox.Show("图层：" + tableName + "不存在", "插入更新范围");
                    }
                }
            }
            catch (Exception e3)
            {
                e = e3;
                XtraMessageBox.Show(e.Message, "插入更新范围");
            }
        }
        #endregion



        #region"连接数据库创建目标文件数据库,得到其Workspace"
        private bool InitDataBase()
        {
            // Opens the Access source over OleDb first and then the target as a personal
            // geodatabase. Returns false when either fails.
            try
            {
                // A missing progress window is created here, so the steps below can report.
                if (m_progressWnd == null)
                    m_progressWnd = new frmProgressBar();

                // Three steps are set, but two are stepped before the method returns.
                m_progressWnd.SetLength(3);
                m_progressWnd.StepIt("打开要成图的mdb属性数据库.");
                // The source is opened through the Jet 4.0 provider, which limits it to .mdb
                // files.
                string ConnectionStr = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + m_pSourceFile + ";Persist Security Info=False";
                mySourCon = new OleDbConnection(ConnectionStr);
                mySourCon.Open();
                m_progressWnd.StepIt("打开要成图的Personal空间数据库.");
                IPropertySet propertySet = new PropertySetClass();
                // The DATABASE property points the Access workspace factory at the copied target
                // file.
                propertySet.SetProperty("DATABASE", m_pTargetFile);

                IWorkspaceFactory pWorkspaceFac = new AccessWorkspaceFactoryClass();
                // The target personal geodatabase must already exist. CreateNewGDBFile copies the
                // template there.
                m_pWorkspace = pWorkspaceFac.Open(propertySet, 0) as IFeatureWorkspace;
                // The as-cast gives null if the opened workspace is not a feature workspace, and
                // false is returned.
                if (m_pWorkspace == null)
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                XtraMessageBox.Show("数据库连接失败! " + e.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }
        #endregion

        #region"判断Geometry空为true,否则false"
        /// <summary>
        /// Simplify is applied to the geometry itself before the emptiness test. Callers then store
        /// the simplified shape.
        /// </summary>
        private bool IsEmpty(IGeometry pGeo)
        {
            // A null geometry counts as empty, so callers skip it without a cast.
            if (pGeo == null)
            {
                return true;
            }
            ITopologicalOperator op = pGeo as ITopologicalOperator;
            // The cast assumes a topological geometry. Points and polylines, as used here, support
            // it.
            op.Simplify();
            IGeometry geo = op as IGeometry;
            return geo.IsEmpty;
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted where-clause literal. Null
        /// becomes an empty literal.
        /// </summary>
        private static string EscapeQuote(string value)
        {
            // Example: a'b becomes a''b, which a quoted where-clause reads back as a'b.
            return value == null ? "" : value.Replace("'", "''");
        }
        #endregion

        #region"地图图层对象定位"
        /// <summary>
        /// Finds the first feature in strLayer matching the where-clause, zooms to it, flashes it
        /// and selects it. If nothing is found, a message is shown.
        /// </summary>
        public void LocationFeature(string strLayer, string strFilter)
        {
            // Clear the current map selection
            m_mapControl.Map.ClearSelection();

            IFeature pFeature = FindFeature(strLayer, strFilter);
            if (pFeature != null)
            {
                // A point's extent has no size, so it grows by 2 map units on each side. Other
                // shapes are doubled in size around their centre.
                IEnvelope pEnv_move = pFeature.Extent;
                //增加定位的范围

                if (pFeature.Shape.GeometryType == esriGeometryType.esriGeometryPoint)
                    pEnv_move.Expand(2, 2, false);
                else
                    pEnv_move.Expand(2, 2, true);

                // Setting the extent before flashing makes the feature visible when it flashes.
                m_mapControl.Extent = pEnv_move;
                Application.DoEvents();

                // The shape flashes 4 times at 300 ms intervals.
                m_mapControl.FlashShape(pFeature.ShapeCopy, 4, 300, null);
                Application.DoEvents();
                // GetLayer runs again here, and the feature is selected in that layer.
                m_mapControl.Map.SelectFeature(GetLayer(strLayer), pFeature);
                (m_mapControl.Map as IActiveView).Refresh();
            }
            else
            {
                XtraMessageBox.Show("没有查询到！");
            }
        }
        /// <summary>
        /// Finds the line with the given start and end point IDs in strLayer, zooms to twice its
        /// extent, flashes it and selects it.
        /// </summary>
        public void LocationPipeLine(string strSPoint, string strEPoint, string strLayer)
        {
            // The where-clause matches the start and end IDs exactly, using field names from
            // PipeParamConfig.
            string layerName = strLayer;
            // With IDs A1 and A2 the clause reads start='A1' AND end='A2', using the configured
            // field names, with quotes in the IDs doubled.
            IFeature pFeature = FindFeature(layerName, PipeParamConfig.GetInstance.GetBaseIDName("起点点号", "起点点号") + "='" + EscapeQuote(strSPoint) + "' AND " + PipeParamConfig.GetInstance.GetBaseIDName("终点点号", "终点点号") + "='" + EscapeQuote(strEPoint) + "'");
            if (pFeature != null)
            {
                IEnvelope pEnv_move = pFeature.Extent;
                // The line's extent is doubled in size around its centre.
                pEnv_move.Expand(2, 2, true);
                m_mapControl.Extent = pEnv_move;
                Application.DoEvents();

                m_mapControl.FlashShape(pFeature.Shape, 4, 300, null);

                // The selection is cleared and the change announced before selecting, so other
                // views drop the old selection.
                m_mapControl.Map.ClearSelection();
                (m_mapControl.Map as ISelectionEvents).SelectionChanged();
                // The selection is made after the clear, so only this line stays selected.
                m_mapControl.Map.SelectFeature(GetLayer(layerName), pFeature);
                // Only the graphics phase is redrawn, not the whole map.
                m_mapControl.ActiveView.PartialRefresh(esriViewDrawPhase.esriViewGraphics, null, null);

            }
            else
            {
                XtraMessageBox.Show("没有查询到！");
            }
        }

        /// <summary>
        /// Finds a point by its number in strLayer, centres on it at 1:500 or closer, flashes it
        /// and selects it.
        /// </summary>
        public void LocationPipePoint(string strPoint, string strLayer)
        {
            string layerName = strLayer;

            // The clause compares the configured point-number field with the number, with quotes
            // in it doubled.
            IFeature pFeature = FindFeature(layerName, PipeParamConfig.GetInstance.GetBaseIDName("管点编号", "管点编号") + "='" + EscapeQuote(strPoint) + "'");
            if (pFeature != null)
            {
                // The scale is capped at 1:500 so a located point is shown close up. A scale
                // already larger in detail is kept.
                if (m_mapControl.MapScale > 500)
                {
                    m_mapControl.MapScale = 500;
                }
                // The cast assumes the layer holds points. For other shapes it gives null.
                m_mapControl.CenterAt(pFeature.Shape as IPoint);
                Application.DoEvents();
                m_mapControl.FlashShape(pFeature.Shape, 4, 300, null);
                Application.DoEvents();
                // The old selection is cleared before the new point is selected.
                m_mapControl.Map.ClearSelection();
                m_mapControl.Map.SelectFeature(GetLayer(layerName), pFeature);

                m_mapControl.ActiveView.PartialRefresh(esriViewDrawPhase.esriViewGraphicSelection, null, null);
                // Only the selection drawing phase is refreshed. The map itself is not redrawn.
                m_mapControl.ActiveView.PartialRefresh(esriViewDrawPhase.esriViewGraphicSelection, null, null);

            }
            else
            {
                XtraMessageBox.Show("没有查询到！");
            }
        }

        #endregion

        #endregion

        #endregion

        #region"打开生产成果数据到MapControl中"
        /// <summary>
        /// Loads the template map and rebinds its layers to the target file. Afterwards the map is
        /// centred on the first imported point and set to 1:1000.
        /// </summary>
        public void OpenPipeMap(string _pTargetFile)
        {
            try
            {
                // The window is created and shown only when none exists. An existing window is
                // reused as it is.
                if (m_progressWnd == null)
                {
                    m_progressWnd = new frmProgressBar();
                    m_progressWnd.Show();
                    Application.DoEvents();
                }
                // The path is stored in the static field, so every instance sees the opened file.
                m_pTargetFile = _pTargetFile;
                // Loading the template map document replaces every layer in the control. Each
                // layer is then repointed at the same-named class in the new file.
                m_mapControl.LoadMxFile(Application.StartupPath + "\\sysdata\\map.mxd");
                //连接目标文件数据库到Worksapce
                IWorkspaceName ipWorkspaceName = (IWorkspaceName)new WorkspaceNameClass();
                ipWorkspaceName.PathName = _pTargetFile;
                // This ProgID names the personal geodatabase factory, matching the factory
                // InitDataBase uses.
                ipWorkspaceName.WorkspaceFactoryProgID = "esriDataSourcesGDB.AccessWorkspaceFactory";

                IName ipName = (IName)ipWorkspaceName;
                IWorkspace ipWorkspace = (IWorkspace)ipName.Open();
                IFeatureWorkspace ipFeatureWorkspace = (IFeatureWorkspace)ipWorkspace;


                //连接管线图文件中的图层对象到WorkSpace
                List<IFeatureLayer> layerList = LayerHelper.GetFeatureLayerListNew(m_mapControl.Map);
                // The progress length is the number of feature layers in the template.
                m_progressWnd.SetLength(layerList.Count);

                IDataset pDataset;
                for (int i = 0; i < layerList.Count; i++)
                {
                    // Layers whose cast to IDataset fails are passed over without being rebound.
                    pDataset = layerList[i] as IDataset;
                    if (pDataset != null)
                    {
                        m_progressWnd.StepIt("正在加载图层[" + pDataset.Name + "]...");
                        Application.DoEvents();
                        // The layer's dataset name must match a class name in the target database,
                        // or OpenFeatureClass throws and the remaining layers are left unbound.
                        layerList[i].FeatureClass = ipFeatureWorkspace.OpenFeatureClass(pDataset.BrowseName);
                    }
                }

                // pCenterPt is null when no point was imported, and then the map keeps its
                // template position.
                if (pCenterPt != null)
                {
                    m_mapControl.CenterAt(pCenterPt);
                }
                // The scale is set after centring, and it always ends at 1:1000.
                m_mapControl.MapScale = 1000;
                // The window is hidden only on success. On an exception it stays visible behind
                // the message.
                m_progressWnd.Hide();
                Application.DoEvents();
            }
            catch (Exception e)
            {
                XtraMessageBox.Show(e.Message, "加载数据");
            }
        }
        #endregion

        #region"根据用户所输的管径值,不同管线类型,得管径大小"
        /// <summary>
        /// Returns half a pipe diameter in metres, or the width in metres for a rectangular
        /// section.
        /// </summary>
        private double ReadRadius(string strDS)
        {
            double DS;
            double DS1;
            int iSot;
            DS = 0;
            DS1 = 0;
            //管径
            iSot = strDS.LastIndexOf("/");
            // Only the part after the last "/" or "| " is read. For example, "DN/300" reads 300.
            if (iSot > 0)
            {
                // The substring starts after the separator. For "DN/300", iSot = 2, and the text
                // "300" remains.
                strDS = strDS.Substring(iSot + 1, strDS.Length - iSot - 1);
            }
            else
            {
                // A separator at position 0 is ignored, so "/300" is parsed as written and falls
                // back to 100.
                iSot = strDS.LastIndexOf("| ");
                if (iSot > 0)
                {
                    strDS = strDS.Substring(iSot + 1, strDS.Length - iSot - 1);
                }
            }

            // An empty diameter defaults to 100, and unparsable text also falls back to 100. A
            // plain diameter in millimetres returns half of it in metres, so "200" becomes 0.1.
            if (strDS.Trim().Length == 0)
                strDS = "100";
            // "X" separates the two sides of a rectangular section, as in "400X300".
            iSot = strDS.IndexOf("X");
            try
            {
                // "400X300" gives DS = 400 and DS1 = 300, and 0.4 is returned. A lower-case
                // "400x300" fails to parse and falls back to 100, giving 0.05.
                if (iSot > 0)
                {
                    DS = Double.Parse(strDS.Substring(0, iSot));
                    DS1 = Double.Parse(strDS.Substring(iSot + 1, strDS.Length - iSot - 1));
                }
                else
                {
                    DS = Double.Parse(strDS);
                }
            }
            catch
            {
                DS = 100;
                DS1 = 0;
            }
            // A round pipe leaves DS1 at 0, so the return is half the diameter, converted from
            // millimetres by dividing by 2000.
            if (DS1 == 0)
                return DS / 2000;
            else
            {
                DS = DS / 1000;
                DS1 = DS1 / 1000;
                // Only the width is returned for a rectangle. The converted height in DS1 is not
                // part of the result.
                return DS;
            }
        }

        #endregion

        #region 挂接空间数据库查询功能
        /// <summary>
        /// Selects, as a new selection, every line in pLyrName whose start and end IDs match a row
        /// of pDt.
        /// </summary>
        public void SelectLineFeatures(string pLyrName, DataTable pDt)
        {
            // An empty table returns early. Otherwise an empty where-clause would select every
            // feature.
            if (pDt.Rows.Count == 0)
                return;
            // pDt must have columns named as these configured fields, or reading a row throws.
            string fiel1 = PipeParamConfig.GetInstance.GetBaseIDName("起点点号", "起点点号");
            string fiel2 = PipeParamConfig.GetInstance.GetBaseIDName("终点点号", "终点点号");
            ILayer pLayer = GetLayer(pLyrName);
            // A null or non-feature layer fails this test, and nothing is selected.
            if (pLayer is IFeatureLayer)
            {
                IFeatureLayer pFLyr = pLayer as IFeatureLayer;
                List<string> filterList = new List<string>();
                foreach (DataRow dr in pDt.Rows)
                {
                    // Each row adds one start/end pair, and all pairs are ORed into one
                    // where-clause. Rows with an empty ID still produce a literal comparison.
                    filterList.Add(" (" + fiel1 + "='" + EscapeQuote(dr[fiel1].ToString()) + "' and " + fiel2 + "='" + EscapeQuote(dr[fiel2].ToString()) + "') ");
                }

                IQueryFilter qf = new QueryFilterClass();
                // Two rows give " (s='1' and e='2') or (s='3' and e='4') ", with the configured
                // field names in place of s and e.
                qf.WhereClause = string.Join(" or ", filterList.ToArray());
                (pFLyr as IFeatureSelection).SelectFeatures(qf, esriSelectionResultEnum.esriSelectionResultNew, false);
            }
        }
        /// <summary>
        /// Selects, as a new selection, every point in pLyrName whose number appears in pDt.
        /// </summary>
        public void SelectPointFeatures(string pLyrName, DataTable pDt)
        {
            if (pDt.Rows.Count == 0)
                return;
            // pDt must have a column named as the configured point-number field.
            string fiel = PipeParamConfig.GetInstance.GetBaseIDName("管点编号", "管点编号");
            ILayer pLayer = GetLayer(pLyrName);
            if (pLayer is IFeatureLayer)
            {
                IFeatureLayer pFLyr = pLayer as IFeatureLayer;
                List<string> filterList = new List<string>();
                foreach (DataRow dr in pDt.Rows)
                {
                    // Each row adds one equality test, and they are ORed into a single
                    // where-clause.
                    filterList.Add(" " + fiel + "='" + EscapeQuote(dr[fiel].ToString()) + "'");
                }
                IQueryFilter qf = new QueryFilterClass();
                // Result type New replaces the layer's previous selection.
                qf.WhereClause = string.Join(" or ", filterList.ToArray());
                (pFLyr as IFeatureSelection).SelectFeatures(qf, esriSelectionResultEnum.esriSelectionResultNew, false);
            }
        }
        /// <summary>
        /// 缩放至选中图层
        /// </summary>
        public void ZoomToSelection()
        {
            // Does nothing when no feature is selected.
            if (m_mapControl.Map.SelectionCount > 0)
            {
                // The map's feature selection is read as a feature enumeration, then reset so Next
                // starts at the first feature.
                IEnumFeature pEnumFeature = m_mapControl.Map.FeatureSelection as IEnumFeature;
                pEnumFeature.Reset();
                IEnvelope pEnv = null;
                IFeature pFeature = pEnumFeature.Next();
                if (pFeature != null)
                {
                    // The first feature's envelope seeds the union that the loop grows.
                    pEnv = pFeature.Shape.Envelope;
                    double outvalue = 10;
                    // Point envelopes have zero size, so they are widened by 10 units on each side
                    // before the union. This keeps a single selected point from giving an empty
                    // extent.
                    if (pFeature.Shape.GeometryType == esriGeometryType.esriGeometryPoint)
                    {
                        pEnv.Expand(outvalue, outvalue, false);
                    }
                    pFeature = pEnumFeature.Next();
                    while (pFeature != null)
                    {
                        IEnvelope pTemp = pFeature.Shape.Envelope;
                        if (pFeature.Shape.GeometryType == esriGeometryType.esriGeometryPoint)
                        {
                            pTemp.Expand(outvalue, outvalue, false);
                        }
                        // Union grows pEnv to cover each further feature.
                        pEnv.Union(pTemp);
                        pFeature = pEnumFeature.Next();
                    }

                }
                // The combined extent gets a 20% margin.
                pEnv.Expand(1.2, 1.2, true);
                (m_mapControl.Map as IActiveView).Extent = pEnv;
                (m_mapControl.Map as IActiveView).Refresh();
            }
        }
        #endregion

        /// <summary>
        /// Reads and writes the static target path, so setting it changes the value for every
        /// instance.
        /// </summary>
        public string TargetFile
        {
            get { return m_pTargetFile; }
            set { m_pTargetFile = value; }
        }

    }
}
