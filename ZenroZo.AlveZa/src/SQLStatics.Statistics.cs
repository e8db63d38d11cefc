/*
 * Computes pipe-network statistics and spatial queries on an ArcGIS map and hands each result to
 * subscribers of the static ReturnResult event, wrapped in a new ResultControl together with the
 * caller's document name. Each public method gathers its data in one of two ways: from map layers
 * through spatial filters and selection sets, or by SQL text run through the DbUtil singleton. It
 * then fills either a DataTable built by one of the init helpers or a Hashtable that maps each
 * layer to its list of rows. Several methods walk the same fixed list of two-letter pipe codes,
 * turn each code into a Chinese category name through LoadDictionary, and build table or layer
 * names as code plus "LINE_QDGX" or "POINT_QDGX". Two SQL methods swap DbUtil's shared Oracle
 * connection for one opened under another account and switch it back afterwards, so later DbUtil
 * callers depend on that switch-back running. Exceptions are caught inside each method and shown
 * in a message box instead of being passed to the caller.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Controls;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using ESRI.ArcGIS.Display;
using Elredex.Pipe.PipeCheck.BusinessModules;
using System.Runtime.InteropServices;
using System.Data.OracleClient;
using System.Data;
using ESRI.ArcGIS.ADF;
using Elredex.GIS.Desktop.Utility;
using ESRI.ArcGIS.esriSystem;
using ZenroZo.Utility;
using DbUtil = ZenroZo.Utility.DbUtil;
using ZenroZo.FrameWork;
using ESRI.ArcGIS.SystemUI;
using ComStructEnumLib;
namespace ZenroZo.AlveZa
{
    /// <summary>
    /// 量算SQL语句实现
    /// </summary>
    public class SQLStatics
    {
        private IEnumLayer pLayers = null;
        public SQLStatics()
        {
            
        }
        /// <summary>
        /// Static, so every SQLStatics instance raises the same event. Each method checks it for
        /// null before raising it, so when nothing is subscribed the ResultControl it built is
        /// simply dropped.
        /// </summary>
        public static event SQLResultEventHander ReturnResult;


        #region /***公共私有方法***/
        /// <summary>
        /// 判断数据表是否为空
        /// </summary>
        /// <param name="dt"></param>
        private bool isEmpty(DataTable dt)
        {
            if (dt == null || dt.Rows.Count == 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        private static string EscapeSqlValue(string value)
        {
            // A null value comes back as null. Otherwise each single quote is doubled so the value
            // can sit inside a quoted SQL literal, e.g. O'Neil becomes O''Neil.
            if (value == null)
                return null;
            return value.Replace("'", "''");
        }

        /// <summary>
        /// 恢复数据库连接
        /// </summary>
        /// <param name="myConnection"></param>
        private static void RestoreConnection(OracleConnection myConnection)
        {
            // Reuses the connection object that was passed in: it closes it, points it at the
            // other account and reopens it. The catch blocks of FullExtentSQLStatistics1 and
            // QSXXStatistics call this. Because it closes and reopens, it also works when the
            // failure came after those methods had already switched back inline.
            myConnection.Close();
            myConnection.ConnectionString = @"user id=QDGXGEO;data source =orcl;password=<password>";
            myConnection.Open();
            if (myConnection.State == ConnectionState.Open)
            {
                // DbUtil takes the connection back only when it actually opened. An exception
                // thrown by Open here is not caught, because the callers run this from inside
                // their own catch blocks.
                DbUtil.GetInstance.SetOraCon(myConnection);
            }
        }
        #endregion

        #region /***按几何体查询信息***/
        /// <summary>
        /// 按几何体查询信息
        /// </summary>
        /// <param name="pGeo">查询的几何体</param>
        /// <param name="isAllLayers">是否查询所有图层</param>
        /// <param name="pLayer">指定的查询图层</param>
        /// <param name="m_pMapControl">控件</param>
        /// <param name="Name">文档名称</param>
        public void SearchRecords(IGeometry pGeo, bool isAllLayers, IFeatureLayer pLayer, IMapControlDefault m_pMapControl, string Name)
        {
            // The wait form is created and shown before the try block, so the catch and the
            // closing call that follows it can both reach it.
            FormWait m_FormWait = new FormWait();
            m_FormWait.Show();
            m_FormWait.Owner = FrameWork.Global.SysMainFrm;
            // Lets the wait form paint before the blocking geodatabase searches below take over
            // the UI thread.
            Application.DoEvents();
            try
            {
                ArrayList _valueLst = null;
                // Maps each IFeatureLayer to an ArrayList of the IRow objects it returned.
                // ResultControl.RefreshReturnResult consumes this shape.
                Hashtable _hashtabble = new Hashtable();
                ISpatialFilter spatialFilter = new SpatialFilterClass();
                // The geometry filter is combined with the global where clause, so a row counts
                // only if it intersects pGeo and also passes that clause.
                spatialFilter.SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;
                spatialFilter.Geometry = pGeo;
                spatialFilter.WhereClause = FrameWork.Global.CurVersionWhereClause;
                // Single-layer branch: only pLayer is searched, and the caller must supply it.
                if (!isAllLayers)
                {
                    _valueLst = new ArrayList();
                    ITable _table = pLayer.FeatureClass as ITable;
                    // A non-recycling cursor (second argument false) returns a separate row object
                    // on each NextRow call. That is required here because every row is kept in the
                    // list, not read and discarded.
                    ICursor _cursor = _table.Search(spatialFilter, false);
                    IRow _row = _cursor.NextRow();
                    while (_row != null)
                    {
                        _valueLst.Add(_row);
                        _row = _cursor.NextRow();
                    }

                    ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(_cursor);
                    // Unlike the all-layers branch, pLayer is added even when its list is empty,
                    // so the result always holds exactly one entry.
                    _hashtabble.Add(pLayer, _valueLst);
                    //解决返回结果
                    ResultControl oResultControl = new ResultControl();
                    oResultControl.m_pMapControl = m_pMapControl;
                    oResultControl.m_Geo = pGeo;
                    oResultControl.RefreshReturnResult(_hashtabble);
                    if (ReturnResult != null)
                    {
                        ReturnResult(Name, oResultControl);
                    }

                }
                else if (isAllLayers)
                {


                    UID uid = new UIDClass();
                    uid.Value = "{40A9E885-5533-11D0-98BE-00805F7CED21}";


                    // Passing true for the recursive argument makes the enumeration also return
                    // layers nested inside group layers, filtered by the UID above.
                    IEnumLayer layers = m_pMapControl.Map.get_Layers(uid, true);
                    IFeatureLayer _layer = layers.Next() as IFeatureLayer;

                    while (_layer != null)
                    {
                        ESRI.ArcGIS.Geodatabase.IDataset tempDataset = _layer as ESRI.ArcGIS.Geodatabase.IDataset;
                        // A layer is searched only if it is visible and its browse name,
                        // upper-cased and with the SDE prefix removed, is recognised as a pipe
                        // line by Chi2EngConversion.
                        if (_layer.Visible && Chi2EngConversion.GetInstance.isPipeLine(tempDataset.BrowseName.ToUpper().Replace(ComStructEnumLib.ComClass.SdeSeverPre, "")))
                        {
                            _valueLst = new ArrayList();
                            ITable _table = _layer.FeatureClass as ITable;
                            ICursor _cursor = _table.Search(spatialFilter, false);
                            IRow _row = _cursor.NextRow();
                            while (_row != null)
                            {
                                _valueLst.Add(_row);
                                _row = _cursor.NextRow();
                            }

                            ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(_cursor);
                            // Layers with no intersecting rows are left out of the table, so the
                            // result lists only layers that had hits.
                            if (_valueLst.Count > 0)
                                _hashtabble.Add(_layer, _valueLst);
                        }
                        _layer = layers.Next() as IFeatureLayer;
                    }
                    ResultControl oResultControl = new ResultControl();
                    oResultControl.m_pMapControl = m_pMapControl;
                    oResultControl.m_Geo = pGeo;
                    oResultControl.RefreshReturnResult(_hashtabble);
                    if (ReturnResult != null)
                    {
                        ReturnResult(Name, oResultControl);
                    }
                }


            }
            catch (Exception ex)
            {
                // On failure the form is closed and the message shown. The Close after the catch
                // block then runs on both the success and the failure path.
                m_FormWait.Close();
                XtraMessageBox.Show(ex.Message);
            }
            m_FormWait.Close();
        }

        #endregion

        #region StaticFullExtent   /***全图量算***/
        /// <summary>
        /// 全图量算
        /// </summary>
        /// <param name="m_pMapControl">当前控件</param>
        /// <param name="Name">文档名称</param>
        public void FullExtentSQLStatistics(IMapControlDefault m_pMapControl, string Name)
        {
            // Created outside the try block so the catch block can close it. Owner is assigned
            // before Show in this method.
            FormWait m_FormWait = new FormWait();
            try
            {

                m_FormWait.Owner = FrameWork.Global.SysMainFrm;
                m_FormWait.Show();
                Application.DoEvents();
                // Running totals for the closing "合计" row. They are kept as double even though two
                // of them hold counts.
                double FeatureCount_totle = 0;
                double PointCount_totle = 0;
                double lineLength_totle = 0;

                // Gives four string columns in a fixed order (name, segment count, length, point
                // count). The rows below are filled by index 0 to 3, so that order must not
                // change.
                DataTable dt = initStaticData();
                UID enumLayerCls = new UIDClass();
                enumLayerCls.Value = "{E156D7E5-22AF-11D3-9F99-00C04F6BC78E}";

                // Enumerates the map's layers, including those inside group layers, filtered by
                // the UID value above.
                IEnumLayer layers = m_pMapControl.Map.get_Layers(enumLayerCls, true);
                layers.Reset();
                IFeatureLayer pFLayer = layers.Next() as IFeatureLayer;
                IFeatureLayer pFLayerPoint;
                IDataset pDsLayer;
                string pDsName = "";

                // Each branch of this loop must advance with layers.Next() before it continues.
                // Otherwise the loop would revisit the same layer forever.
                while (pFLayer != null)
                {
                    if (pFLayer.FeatureClass != null)
                    {
                        pDsLayer = pFLayer as IDataset;
                        // Normalises the dataset name so it can be compared with
                        // Chi2EngConversion's names and used to build the SQL table name.
                        pDsName = pDsLayer.BrowseName.ToUpper().Replace(ComStructEnumLib.ComClass.SdeSeverPre, "");
                        // Only polyline pipe layers whose name does not contain 规划 get a row.
                        // Point layers are reached later through their line layer.
                        if (Chi2EngConversion.GetInstance.isPipeLine(pDsName) && pFLayer.FeatureClass.ShapeType == esriGeometryType.esriGeometryPolyline && !pDsName.Contains("规划"))
                        {
                            Application.DoEvents();
                            System.Data.DataRow dr = dt.NewRow();

                            // The first column shows the category text that Chi2EngConversion
                            // holds for this dataset under the PIPEKIND key.
                            dr[0] = Chi2EngConversion.GetInstance.GetPipeKindCustomInfo(pDsName, "PIPEKIND");

                            // One query gives both the segment count and the summed shape length
                            // of the whole table, filtered only by the global where clause, not by
                            // the map extent.
                            string sql = "select count(objectid),sum(t.shape.len) from " + ComStructEnumLib.ComClass.SdeSeverPre + pDsName.ToUpper() + " t  where " + FrameWork.Global.CurVersionWhereClause;

                            DataTable Tempdt = DbUtil.GetInstance.GetDBTable(sql);
                            // A table with zero rows produces no output row. The layer cursor is
                            // advanced here because continue skips the advance at the bottom of
                            // the loop.
                            if (Convert.ToInt32(Tempdt.Rows[0][0].ToString().Trim()) == 0) { pFLayer = layers.Next() as IFeatureLayer; continue; }
                            dr[1] = Tempdt.Rows[0][0].ToString();
                            FeatureCount_totle += Convert.ToInt32(Tempdt.Rows[0][0].ToString().Trim());
                            // The length is shown with three decimals, e.g. 1234.5 becomes
                            // "1234.500". The unformatted value goes into the total.
                            dr[2] = Convert.ToDouble(Tempdt.Rows[0][1].ToString()).ToString("0.000");
                            lineLength_totle += Convert.ToDouble(Tempdt.Rows[0][1].ToString().Trim());
                            int TempCounts = 0;
                            // The matching point layer is found by swapping the line tag for the
                            // point tag in the dataset name.
                            pFLayerPoint = Global.GetSDELayer(pDsName.Replace(ComStructEnumLib.ComClass.LineLayerLag, ComStructEnumLib.ComClass.PointLayerLag));
                            if (pFLayerPoint != null)
                            {
                                // Counts the matching point table with the same where clause. If
                                // no point layer exists, column 3 stays DBNull and adds nothing to
                                // the point total.
                                string pointSql = "select count(objectid) from " + ComStructEnumLib.ComClass.SdeSeverPre + pDsName.Replace(ComStructEnumLib.ComClass.LineLayerLag, ComStructEnumLib.ComClass.PointLayerLag).ToUpper() + " t  where " + FrameWork.Global.CurVersionWhereClause;
                                DataTable pointTable = DbUtil.GetInstance.GetDBTable(pointSql);
                                TempCounts = Convert.ToInt32(pointTable.Rows[0][0].ToString());
                                dr[3] = pointTable.Rows[0][0].ToString();
                                PointCount_totle += TempCounts;
                            }

                            dt.Rows.Add(dr);
                        }
                    }
                    pFLayer = layers.Next() as IFeatureLayer;
                }
                // The total row is added after all category rows, so it is always the last row of
                // the table.
                System.Data.DataRow totalRow = dt.NewRow();
                totalRow[0] = "合计";
                totalRow[1] = FeatureCount_totle.ToString();
                // The custom "##.##" format rounds to at most two decimals and drops trailing
                // zeros: 1234.567 becomes "1234.57", 1234.5 becomes "1234.5", and 0 becomes an
                // empty string.
                totalRow[2] = lineLength_totle.ToString("##.##");
                totalRow[3] = PointCount_totle.ToString();
                dt.Rows.Add(totalRow);
                m_FormWait.Close();
                ResultControl oResultControl = new ResultControl();
                oResultControl.m_pMapControl = m_pMapControl;
                oResultControl.RefreshReturnResult(dt);
                // No geometry is attached because this statistic covers the whole map, not a drawn
                // shape.
                oResultControl.m_Geo = null;

                if (ReturnResult != null)
                {
                    ReturnResult(Name, oResultControl);
                }
            }
            catch (Exception ex)
            {
                m_FormWait.Close();
                XtraMessageBox.Show(ex.Message);
            }

        }
        #endregion


        #region FullExtentSQLStatistics1增加详细
        /// <summary>
        /// 全图量算
        /// </summary>
        /// <param name="m_pMapControl">当前控件</param>
        /// <param name="Name">文档名称</param>
        public void FullExtentSQLStatistics1(IMapControlDefault m_pMapControl, string Name)
        {
            // Maps each two-letter pipe code to the category name shown in the first column. It is
            // filled with exactly the 36 codes of LayerNames, so the lookups below always find
            // their key.
            Dictionary<string, string> dtname = new Dictionary<string, string>();
            LoadDictionary(dtname);
            #region 连接数据库

            // Opened before the try block, so a failure to connect goes straight to the caller
            // with no message box, no wait form, and no switch back.
            OracleConnection myConnection = new OracleConnection();
            myConnection.ConnectionString = @"user id=QDGXSDE;data source =orcl;password=<password>";
            myConnection.Open();
            if (myConnection.State == ConnectionState.Open)
            {
                // From here on every DbUtil query in this method runs on this connection. The
                // other account is restored near the end and in the catch block.
                DbUtil.GetInstance.SetOraCon(myConnection);
            }
            #endregion

            // The 36 pipe codes. Each one is joined to "LINE_QDGX" and "POINT_QDGX" to name the
            // line and point tables that get queried.
            string[] LayerNames = new string[] { "DC", "GD", "GG", "LD", "XH", "BM", "EX", "GB", "JK", "JY", "TV", "TX", "GT", "PZ", "SY", "TQ", "TY", "YQ", "AS", "DS", "FS", "LS", "SS", "XS", "ZS", "AQ", "HS", "WS", "YS", "RS", "ZQ", "MQ", "TR", "YH", "WZ", "ZH" };
            FormWait m_FormWait = new FormWait();

            try
            {
                m_FormWait.Owner = FrameWork.Global.SysMainFrm;
                m_FormWait.Show();
                Application.DoEvents();
                double LineCount_totle = 0;
                double PointCount_totle = 0;
                double LineLength_totle = 0;

                DataTable dt = initStaticData();

                DataRow dr = dt.NewRow();

                string sql = "";
                DataTable lineTable = new DataTable();
                DataTable pointTable = new DataTable();
                // Makes two queries per code, one on the line table and one on the point table, so
                // 72 queries in all for the full list.
                for (int i = 0; i < LayerNames.Length; i++)
                {
                    Application.DoEvents();
                    lineTable = new DataTable();
                    pointTable = new DataTable();
                    dr = dt.NewRow();

                    // sdo_geom.sdo_length measures each stored geometry with a tolerance of 0.01.
                    // No where clause is used, so every row of the table is counted.
                    sql = "select Count(objectid),sum(sdo_geom.sdo_length(shape,0.01)) from " + LayerNames[i] + "LINE_QDGX";
                    lineTable = DbUtil.GetInstance.GetDBTable(sql);

                    sql = "select Count(objectid) from " + LayerNames[i] + "POINT_QDGX";
                    pointTable = DbUtil.GetInstance.GetDBTable(sql);

                    // A code is skipped only when both counts are zero. For example, 0 lines and 5
                    // points still produce a row, with length "0.00".
                    if (double.Parse(lineTable.Rows[0][0].ToString()) == 0 && double.Parse(pointTable.Rows[0][0].ToString()) == 0)
                    {
                        continue;
                    }
                    else
                    {
                        // SUM over a table with no rows returns NULL, and DBNull converts to an
                        // empty string. That case is written as "0.00" and adds nothing to the
                        // total.
                        if (lineTable.Rows[0][1].ToString().Trim() != "")
                        {
                            LineLength_totle += double.Parse(lineTable.Rows[0][1].ToString());
                            // Rows are filled by column name here, not by index as the other
                            // statistic does. The two-decimal format turns 1234.567 into
                            // "1234.57".
                            dr["管线总长度(米)"] = double.Parse(lineTable.Rows[0][1].ToString()).ToString("0.00"); ;
                        }
                        else
                        {
                            dr["管线总长度(米)"] = "0.00";
                        }

                        // The category name comes from the dictionary, not from Chi2EngConversion
                        // as the other full-map statistic does.
                        dr["管线"] = dtname[LayerNames[i].ToString()].ToString();
                        dr["管线段数(条)"] = lineTable.Rows[0][0].ToString();
                        dr["管点总数(个)"] = pointTable.Rows[0][0].ToString();

                        // Counts are parsed as double so they can be summed into the double
                        // totals.
                        LineCount_totle += double.Parse(lineTable.Rows[0][0].ToString());
                        PointCount_totle += double.Parse(pointTable.Rows[0][0].ToString());
                        dt.Rows.Add(dr);
                    }
                }

                // This total row uses "0.00" for length, so a zero total shows "0.00" rather than
                // the empty string the "##.##" format would give.
                DataRow totalRow = dt.NewRow();
                totalRow["管线"] = "合计";
                totalRow["管线段数(条)"] = LineCount_totle.ToString();
                totalRow["管线总长度(米)"] = LineLength_totle.ToString("0.00");
                totalRow["管点总数(个)"] = PointCount_totle.ToString();
                dt.Rows.Add(totalRow);
                m_FormWait.Close();
                // The shared DbUtil connection is switched back here on success and in the catch
                // block on failure.
                myConnection.Close();
                // Reuses the same connection object under the other account. DbUtil receives it
                // again only if Open succeeds.
                myConnection.ConnectionString = @"user id=QDGXGEO;data source =orcl;password=<password>";
                myConnection.Open();
                if (myConnection.State == ConnectionState.Open)
                {
                    DbUtil.GetInstance.SetOraCon(myConnection);
                }


                ResultControl oResultControl = new ResultControl();
                oResultControl.m_pMapControl = m_pMapControl;
                oResultControl.RefreshReturnResult(dt);
                oResultControl.m_Geo = null;

                if (ReturnResult != null)
                {
                    ReturnResult(Name, oResultControl);
                }
            }
            catch (Exception ex)
            {
                m_FormWait.Close();
                XtraMessageBox.Show(ex.Message);
                // Without this call, DbUtil would keep pointing at the statistics account after a
                // failed run.
                RestoreConnection(myConnection);
            }
        }
        #endregion

        #region QSXXStatistics  土地使用证发证统计  /***权属信息***/
        /// <summary>
        /// 权属统计 
        /// </summary>
        /// <param name="m_pMapControl">当前控件</param>
        /// <param name="Name">文档名称</param>
        /// <param name="QSDW">权属单位</param>
        /// <param name="StartTime">开始时间</param>
        /// <param name="EndTime">结束时间</param>
        public void QSXXStatistics(IMapControlDefault m_pMapControl, string Name, ArrayList QSDW, string StartTime, string EndTime)
        {

            #region 连接数据库
            // The dictionary key set matches LayerNames, so the category lookups below always
            // succeed.
            Dictionary<string, string> dtname = new Dictionary<string, string>();
            LoadDictionary(dtname);

            // Same connection swap as the detailed full-map statistic. It is opened outside the
            // try block, so connection errors reach the caller unhandled.
            OracleConnection myConnection = new OracleConnection();
            myConnection.ConnectionString = @"user id=QDGXSDE;data source =orcl;password=<password>";
            myConnection.Open();
            if (myConnection.State == ConnectionState.Open)
            {
                DbUtil.GetInstance.SetOraCon(myConnection);
            }
            #endregion

            // The same 36 pipe codes, each queried once for every owner unit.
            string[] LayerNames = new string[] { "DC", "GD", "GG", "LD", "XH", "BM", "EX", "GB", "JK", "JY", "TV", "TX", "GT", "PZ", "SY", "TQ", "TY", "YQ", "AS", "DS", "FS", "LS", "SS", "XS", "ZS", "AQ", "HS", "WS", "YS", "RS", "ZQ", "MQ", "TR", "YH", "WZ", "ZH" };
            FormWait m_FormWait = new FormWait();

            try
            {
                m_FormWait.Owner = FrameWork.Global.SysMainFrm;
                m_FormWait.Show();
                Application.DoEvents();
                // Five string columns, filled by name: owner unit, category, segment count, length
                // and point count.
                DataTable dt = initStaticData2();

                #region  检索数据
                DataRow dr = dt.NewRow();

                string sql = "";
                DataTable lineTable = new DataTable();
                DataTable pointTable = new DataTable();
                // The outer loop runs over owner units and the inner loop over pipe codes. Three
                // units therefore cost 108 line queries plus 108 point queries, and give up to 108
                // rows.
                for (int j = 0; j < QSDW.Count; j++)
                {
                    for (int i = 0; i < LayerNames.Length; i++)
                    {
                        Application.DoEvents();
                        lineTable = new DataTable();
                        pointTable = new DataTable();
                        dr = dt.NewRow();

                        // Both date bounds are inclusive and are parsed with the 'yyyy-MM-dd
                        // hh24:mi:ss' mask. Text in any other layout makes Oracle reject the
                        // query, and the catch block then ends the whole run.
                        sql = "select Count(objectid),sum(sdo_geom.sdo_length(shape,0.01)) from " + LayerNames[i] + "LINE_QDGX where 权属单位='" + EscapeSqlValue(QSDW[j].ToString()) + "' and 建设日期>=to_date('" + EscapeSqlValue(StartTime) + "','yyyy-MM-dd hh24:mi:ss')and 建设日期 <=to_date('" + EscapeSqlValue(EndTime) + "','yyyy-MM-dd hh24:mi:ss')";
                        lineTable = DbUtil.GetInstance.GetDBTable(sql);

                        // The point query uses the same owner and date filter as the line query,
                        // so both counts in a row describe the same subset.
                        sql = "select Count(objectid) from " + LayerNames[i] + "POINT_QDGX where 权属单位='" + EscapeSqlValue(QSDW[j].ToString()) + "' and 建设日期>=to_date('" + EscapeSqlValue(StartTime) + "','yyyy-MM-dd hh24:mi:ss')and 建设日期 <=to_date('" + EscapeSqlValue(EndTime) + "','yyyy-MM-dd hh24:mi:ss')";
                        pointTable = DbUtil.GetInstance.GetDBTable(sql);

                        // Owner and code pairs with no lines and no points are left out. This
                        // table gets no total row.
                        if (double.Parse(lineTable.Rows[0][0].ToString()) == 0 && double.Parse(pointTable.Rows[0][0].ToString()) == 0)
                        {
                            continue;
                        }
                        else
                        {
                            // An empty string here means SUM found no matching lines, so the
                            // length column is written as "0.00".
                            if (lineTable.Rows[0][1].ToString().Trim() != "")
                            {
                                dr["管线总长度(米)"] = double.Parse(lineTable.Rows[0][1].ToString()).ToString("0.00"); ;
                            }
                            else
                            {
                                dr["管线总长度(米)"] = "0.00";
                            }

                            dr["权属单位"] = QSDW[j].ToString();
                            dr["管线类别"] = dtname[LayerNames[i].ToString()].ToString();
                            dr["管线段数(条)"] = lineTable.Rows[0][0].ToString();
                            dr["管点总数(个)"] = pointTable.Rows[0][0].ToString();
                            dt.Rows.Add(dr);
                        }
                    }
                }
                m_FormWait.Close();
                #endregion
                // Restored here on success and in the catch block on failure, as in the full-map
                // detailed statistic.
                myConnection.Close();
                // Switches DbUtil back before the result is raised, so ResultControl and any later
                // caller query the default account.
                myConnection.ConnectionString = @"user id=QDGXGEO;data source =orcl;password=<password>";
                myConnection.Open();
                if (myConnection.State == ConnectionState.Open)
                {
                    DbUtil.GetInstance.SetOraCon(myConnection);
                }


                ResultControl oResultControl = new ResultControl();
                oResultControl.m_pMapControl = m_pMapControl;
                oResultControl.RefreshReturnResult(dt);
                oResultControl.m_Geo = null;

                if (ReturnResult != null)
                {
                    ReturnResult(Name, oResultControl);
                }
            }
            catch (Exception ex)
            {
                m_FormWait.Close();
                XtraMessageBox.Show(ex.Message);
                // Keeps DbUtil from staying on the statistics account when any query or parse
                // fails.
                RestoreConnection(myConnection);
            }
        }

        #endregion



        #region /******区域信息统计 *********/
        /// <summary>
        /// 区域信息统计
        /// </summary>
        /// <param name="GridList">选择的面要素列表</param>
        /// <param name="Name">文档名称</param>
        /// <param name="m_pMapControl">地图控件</param>
        public void StaticArea(List<StaticAreaFrmGrid> GridList, string Name, IMapControlDefault m_pMapControl)
        {
            #region 初始化一些数据
            // Here the wait form is shown before the try block, so it is always visible by the
            // time the catch block closes it.
            FormWait m_FormWait = new FormWait();
            m_FormWait.Owner = FrameWork.Global.SysMainFrm;
            m_FormWait.Show();
            Application.DoEvents();
            try
            {

            Dictionary<string, string> dtname = new Dictionary<string, string>();
            LoadDictionary(dtname);

            string[] LayerNames = new string[] { "DC", "GD", "GG", "LD", "XH", "BM", "EX", "GB", "JK", "JY", "TV", "TX", "GT", "PZ", "SY", "TQ", "TY", "YQ", "AS", "DS", "FS", "LS", "SS", "XS", "ZS", "AQ", "HS", "WS", "YS", "RS", "ZQ", "MQ", "TR", "YH", "WZ", "ZH" };
            // Unlike the other tables, this one has typed columns (Int32 for counts, Double for
            // lengths).
            DataTable dt = initStaticArea();

            // These lists are re-created for every polygon and pipe code, so nothing carries over
            // between rows.
            List<IFeature> ListInnerLines = null;       //面内的线要素集
            List<IFeature> ListAllPoints = null;    //面内的管点集
            List<IFeature> ListPointsfirst = null;  //线要素的起点点集(起点点号)
            List<IFeature> ListPointsend = null;    //线要素的止点点集(终点点号)

            List<IFeature> Listlines = null;        //与面外环相交的线要素集
            ISpatialFilter ringFilter = null;   //线面
            IGeometry ring = null;                 //所选面的外环
            ISpatialFilter containsFilter = null;   //面内包含的要素
            DataRow dr = null;                      //建立Datatable行
            PipePoint PointFirst = null;            //线要素的起点点
            PipePoint PointEnd = null;              //线要素的止点点


            string lineClassName = "";                         //线图层名称
            string pointLayerName = "";                         //点图层名称
            IFeatureLayer pointLayer = null;
            IQueryFilter pointQuery = null;
            IFeature feat = null;
            IFeatureCursor pCursor = null;

            #endregion

            // Each checked entry in GridList becomes one region. Unchecked entries are skipped
            // entirely.
            for (int i = 0; i < GridList.Count; i++)
            {
                #region 初始化一些数据
                var frmgrid = GridList[i];

                if (frmgrid.Check == false) continue;

                // The polygon's boundary, as a polyline, is used to find lines that cross or touch
                // the region's edge.
                ring = (frmgrid.Feature.ShapeCopy as ITopologicalOperator).Boundary as IPolyline;

                ringFilter = new SpatialFilterClass();
                ringFilter.SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;
                // Intersecting the boundary picks up the pipes that are only partly inside the
                // region. Their inside share is measured later.
                ringFilter.Geometry = ring;      //设置图层线图层和所选面要素的外环相交检索条件


                IGeometry pgeo = frmgrid.Feature.ShapeCopy;
                containsFilter = new SpatialFilterClass();
                // Contains picks up points and whole lines that lie inside the region. These are
                // counted at full length.
                containsFilter.SpatialRel = esriSpatialRelEnum.esriSpatialRelContains;
                containsFilter.Geometry = pgeo;       //设置图层线图层和所选面要素的内容相交检索条件
                #endregion


                // One output row per region and pipe code, unless everything measured for that
                // pair is zero.
                for (int j = 0; j < LayerNames.Length; j++)//遍历管线的种类
                {
                    Application.DoEvents();
                    #region 1按空间关系求相交得到点集和线集
                    ListInnerLines = new List<IFeature>();
                    ListAllPoints = new List<IFeature>();
                    ListPointsfirst = new List<IFeature>();
                    ListPointsend = new List<IFeature>();

                    Listlines = new List<IFeature>();
                    // GetList looks each table up by name in the map, so a layer named code plus
                    // "POINT_QDGX" or "LINE_QDGX" must be loaded.
                    ListAllPoints = GetList(LayerNames[j] + "POINT_QDGX", containsFilter, m_pMapControl);
                    ListInnerLines = GetList(LayerNames[j] + "LINE_QDGX", containsFilter, m_pMapControl);

                    Listlines = GetList(LayerNames[j] + "LINE_QDGX", ringFilter, m_pMapControl);
                    #endregion

                    #region 1.1循环求点集的长度
                    double plength = 0;

                    double sPLine = 0;


                    // For each inner line, its start and end points are looked up among the points
                    // inside the region by matching 管点编号 against 起点点号 and 终点点号.
                    foreach (var item in ListInnerLines)
                    {
                        ListPointsfirst = ListAllPoints.Where(a => a.get_Value(a.Fields.FindField("管点编号")).ToString() == item.get_Value(item.Fields.FindField("起点点号")).ToString()).ToList();
                        ListPointsend = ListAllPoints.Where(a => a.get_Value(a.Fields.FindField("管点编号")).ToString() == item.get_Value(item.Fields.FindField("终点点号")).ToString()).ToList();
                        // A line adds length only when both of its end points are found inside.
                        // Otherwise it adds nothing to either sum, but it still counts as a
                        // segment in the row below.
                        if (ListPointsfirst.Count > 0 && ListPointsend.Count > 0)
                        {
                            PointFirst = ToPipePoint(ListPointsfirst[0]);
                            PointEnd = ToPipePoint(ListPointsend[0]);

                            if (PointFirst == null || PointEnd == null) continue;
                            // plength adds the distance PipePoint.DistanceTo gives between the two
                            // end points. sPLine adds the polyline's own shape length.
                            plength += PointFirst.DistanceTo(PointEnd);
                            sPLine += (item.ShapeCopy as IPolyline).Length;
                        }

                    }

                    #endregion

                    #region 1.2循环求线集的长度
                    // Boundary lines can have end points outside the region, so each end point is
                    // fetched from its whole point layer by 管点编号 instead of from ListAllPoints.
                    foreach (var item in Listlines)
                    {

                        lineClassName = (item.Class as IDataset).Name.ToUpper().Replace(ComStructEnumLib.ComClass.SdeSeverPre, "");
                        // The point layer name comes from the line class name with the SDE prefix
                        // removed and "LINE" replaced by "POINT".
                        pointLayerName = lineClassName.ToUpper().Replace("LINE", "POINT");
                        pointLayer = Elredex.GIS.Desktop.Utility.LayerHelper.GetFeatureLayerFromMap(pointLayerName, m_pMapControl.Map);
                        pointQuery = new QueryFilterClass();
                        // The point number is escaped because it is placed inside a quoted where
                        // clause. Only the first matching point is used.
                        pointQuery.WhereClause = "管点编号='" + EscapeSqlValue(item.get_Value(item.Fields.FindField("起点点号")).ToString()) + "'";
                        pCursor = pointLayer.FeatureClass.Search(pointQuery, false);
                        feat = pCursor.NextFeature();
                        // The cursor is released as soon as the first feature has been read,
                        // before the next query is built.
                        ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pCursor);
                        if (feat == null) continue;    //线的起点点储存在点图层中
                        PointFirst = ToPipePoint(feat);

                        lineClassName = (item.Class as IDataset).Name.ToUpper().Replace(ComStructEnumLib.ComClass.SdeSeverPre, "");
                        pointLayerName = lineClassName.ToUpper().Replace("LINE", "POINT");
                        pointLayer = Elredex.GIS.Desktop.Utility.LayerHelper.GetFeatureLayerFromMap(pointLayerName, m_pMapControl.Map);
                        pointQuery = new QueryFilterClass();
                        pointQuery.WhereClause = "管点编号='" + EscapeSqlValue(item.get_Value(item.Fields.FindField("终点点号")).ToString()) + "'";
                        pCursor = pointLayer.FeatureClass.Search(pointQuery, false);
                        feat = pCursor.NextFeature();
                        ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pCursor);
                        // If either end point is missing, the line is left out of both length
                        // sums, though it still counts as a segment.
                        if (feat == null) continue;
                        PointEnd = ToPipePoint(feat);


                        if (PointEnd == null || PointFirst == null) continue;

                        // linepl is the length of the part of the line that lies inside the region
                        // polygon.
                        double linepl = GetPolygonCutPolyline(item.ShapeCopy as IPolyline, pgeo as IPolygon);
                        // The end-point distance is scaled by the inside share of the line. For
                        // example, shape length 100, 40 inside and end-point distance 102 adds 40
                        // × 102 / 100 = 40.8 to plength and 40 to sPLine.
                        plength += linepl * PointFirst.DistanceTo(PointEnd) / (item.ShapeCopy as IPolyline).Length;
                        //投影长度
                        sPLine += linepl;
                    }
                    #endregion

                    //2若当前图层的点数、长度和线数均为0，继续循环，不予显示
                    if (ListAllPoints.Count <= 0 && plength <= 0 && sPLine <= 0 && ListInnerLines.Count + Listlines.Count <= 0)
                        continue;

                    #region 2.1给dataset赋值
                    // A new row is created only for region and code pairs that pass the all-zero
                    // test above.
                    dr = dt.NewRow();
                    dr["区域名称"] = frmgrid.MC.ToString();
                    dr["管线类别"] = dtname[LayerNames[j]].ToString();
                    dr["管点总数(个)"] = ListAllPoints.Count;
                    // The segment count includes every inner and boundary line found, including
                    // those whose end points were missing and that added no length.
                    dr["管线段数(条)"] = ListInnerLines.Count + Listlines.Count;//含有的线要素数目
                    // Lengths are written as two-decimal text into Double columns, and the
                    // DataTable converts them on assignment.
                    dr["管线总长度(米)"] = plength.ToString("0.00");
                    dr["管线投影总长度(米)"] = sPLine.ToString("0.00"); //投影长度
                    dt.Rows.Add(dr);
                    #endregion
                }



            }
            // The form closes and the result is raised only after every checked region has been
            // processed. One failure anywhere drops all the rows built so far.
            m_FormWait.Close();
            ResultControl oResultControl = new ResultControl();
            oResultControl.m_pMapControl = m_pMapControl;
            oResultControl.RefreshReturnResult(dt);
            oResultControl.m_Geo = null;

            if (ReturnResult != null)
            {
                ReturnResult(Name, oResultControl);
            }
            }
            catch (Exception ex)
            {
                m_FormWait.Close();
                XtraMessageBox.Show(ex.Message);
            }
        }
        #region  装换方法
        /// <summary>
        /// 装换方法
        /// </summary>
        /// <param name="pFeature"></param>
        /// <returns></returns>
        private PipePoint ToPipePoint(IFeature pFeature)
        {
            // Returns null when any of the three coordinate fields is missing, and StaticArea then
            // skips that line. 管点编号 is read without such a check.
            if (pFeature.Fields.FindField("X坐标") != -1 && pFeature.Fields.FindField("Y坐标") != -1 && pFeature.Fields.FindField("地面高程") != -1)
            {
                string Point_DH = ((pFeature.get_Value(pFeature.Fields.FindField("管点编号")))).ToString();
                // double.Parse works on the text form of the value, so a null coordinate value
                // makes it throw, and StaticArea's catch block ends the run.
                double DB_X = double.Parse(((pFeature.get_Value(pFeature.Fields.FindField("X坐标")))).ToString());
                double DB_Y = double.Parse(((pFeature.get_Value(pFeature.Fields.FindField("Y坐标")))).ToString());
                double DB_H = double.Parse(((pFeature.get_Value(pFeature.Fields.FindField("地面高程")))).ToString());

                return new PipePoint { ExpNO = Point_DH, x = DB_X, y = DB_Y, z = DB_H };
            }
            else
            {
                return null;
            }

        }
        #endregion
        #region  获取图层要素集
        /// <summary>
        /// 获取图层要素集
        /// </summary>
        /// <param name="TCName">图层名称</param>
        /// <param name="sptFilter">过滤</param>
        /// <param name="m_pMapControl">地图控件</param>
        /// <returns></returns>
        private List<IFeature> GetList(string TCName, ISpatialFilter sptFilter, IMapControlDefault m_pMapControl)
        {
            // Returns every feature of the named map layer that matches sptFilter. The list can be
            // empty but is never null.
            List<IFeature> pfs = new List<IFeature>();
            IFeatureLayer pfls = Elredex.GIS.Desktop.Utility.LayerHelper.GetFeatureLayerFromMap(TCName, m_pMapControl.Map);

            // The cursor does not recycle, so each feature stored in the list is its own object
            // and keeps its values after the cursor moves on.
            IFeatureCursor pFC = pfls.FeatureClass.Search(sptFilter, false);
            IFeature pFE = pFC.NextFeature();
            while (pFE != null)
            {
                pfs.Add(pFE);
                pFE = pFC.NextFeature();
            }
            // Releasing the cursor after the loop frees its COM resources. The features already
            // collected stay usable.
            ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pFC);

            return pfs;
        }
        #endregion

        #region  获取面的外环
        /// <summary>
        /// 获取面的外环
        /// </summary>
        /// <param name="pGeometry">面几何体</param>
        /// <returns></returns>
        private IPolyline GetPolygonRing(IGeometry pGeometry)
        {
            if (pGeometry.GeometryType == esriGeometryType.esriGeometryPolygon)
            {
                IPolyline pIntersectPolyline = Elredex.GIS.Desktop.Utility.GeometryHelper.TransformToPolylineFromPolygon(pGeometry as IPolygon);
                return pIntersectPolyline;
            }
            return null;
        }
        #endregion

        #region 实现管段多边形时的切分管线
        /// <summary>
        /// 实现管段多边形时的切分管线  
        /// </summary>
        /// <param name="pl">要切分的管线</param>
        /// <param name="pn">要相交的多边形</param>
        /// <returns>相交部分的长度</returns>
        private double GetPolygonCutPolyline(IPolyline pl, IPolygon pn)
        {
            // Intersect with the one-dimensional option keeps only the line pieces that lie inside
            // the polygon, and returns their total length. A line that does not overlap the
            // polygon gives 0.
            ITopologicalOperator geomColl = (ITopologicalOperator)pl;
            //实现相交查找与pl相关的关系.
            IPolyline polyline = geomColl.Intersect(pn, esriGeometryDimension.esriGeometry1Dimension) as IPolyline;
            return polyline.Length;
        }
        #endregion
        #endregion

        #region /******工程信息统计 *********/
        /// <summary>
        /// 工程信息统计
        /// </summary>
        /// <param name="m_pMapControl"></param>
        /// <param name="Name"></param>
        /// <param name="GCBM">GCBM:工程编号</param>
        /// <param name="StartTime">StartTime:开始时间</param>
        /// <param name="EndTime">EndTime:结束时间</param>
        /// <param name="KCDW">KCDW:勘测单位</param>
        public void GXXXStatistics(IMapControlDefault m_pMapControl, string Name, string GCBM, string StartTime, string EndTime, string KCDW)
        {
            string[] LayerNames = new string[] { "DC", "GD", "GG", "LD", "XH", "BM", "EX", "GB", "JK", "JY", "TV", "TX", "GT", "PZ", "SY", "TQ", "TY", "YQ", "AS", "DS", "FS", "LS", "SS", "XS", "ZS", "AQ", "HS", "WS", "YS", "RS", "ZQ", "MQ", "TR", "YH", "WZ", "ZH" };
            Dictionary<string, string> dtname = new Dictionary<string, string>();
            LoadDictionary(dtname);
            FormWait m_FormWait = new FormWait();
            try
            {
                m_FormWait.Owner = FrameWork.Global.SysMainFrm;
                m_FormWait.Show();
                Application.DoEvents();

                DataTable dt = initStaticData();

                // The project's update-area polygon is looked up by 工程编号 in the layer
                // UPDATEAREA_QDGX, and it bounds every search below.
                IFeatureLayer pUPLayer = Elredex.GIS.Desktop.Utility.LayerHelper.GetFeatureLayerFromMap("UPDATEAREA_QDGX", m_pMapControl.Map);
                IQueryFilter pUPQueryFilter = new QueryFilterClass();
                pUPQueryFilter.WhereClause = "工程编号='" + EscapeSqlValue(GCBM.ToString().Trim()) + "'";

                IFeatureCursor pUPCursor = pUPLayer.FeatureClass.Search(pUPQueryFilter, false);
                // Only the first feature with this project number is used. Any other matches are
                // ignored.
                IFeature pUPFeature = pUPCursor.NextFeature();
                ComReleaser.ReleaseCOMObject(pUPCursor);
                DataRow dr = null;
                double LineCount_totle = 0;
                double PointCount_totle = 0;
                double LineLength_totle = 0;
                IFeatureLayer pLineLayer = null;
                IFeatureLayer pPointLayer = null;
                ISpatialFilter pSpatialFilter = null;
                IFeature pFC = null;
                // When no project polygon is found, no rows are built. The filter below then
                // leaves an empty table, which is still raised as the result.
                if (pUPFeature != null)
                {
                    for (int j = 0; j < LayerNames.Length; j++)
                    {
                        double TempLineCount = 0;
                        double TempPointCount = 0;
                        double TempLineLength = 0;
                        dr = dt.NewRow();
                        // Every code gets a row here, even one with zero counts. The filter after
                        // the loop removes zero rows.
                        dr[0] = dtname[LayerNames[j]].ToString();
                        pLineLayer = Elredex.GIS.Desktop.Utility.LayerHelper.GetFeatureLayerFromMap(LayerNames[j].ToString().Trim() + "LINE_QDGX", m_pMapControl.Map);
                        pPointLayer = Elredex.GIS.Desktop.Utility.LayerHelper.GetFeatureLayerFromMap(LayerNames[j].ToString().Trim() + "POINT_QDGX", m_pMapControl.Map);
                        pSpatialFilter = new SpatialFilterClass();
                        pSpatialFilter.Geometry = pUPFeature.ShapeCopy;
                        // Line features must intersect the project polygon, have 入库时间 between the
                        // two bounds inclusive, and have 勘测单位 equal to KCDW.
                        pSpatialFilter.WhereClause = "入库时间>='" + EscapeSqlValue(StartTime) + "' and 入库时间<='" + EscapeSqlValue(EndTime) + "' and 勘测单位='" + EscapeSqlValue(KCDW) + "'";
                        pSpatialFilter.SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;

                        IFeatureCursor pFeatureCursor = pLineLayer.FeatureClass.Search(pSpatialFilter, false);
                        pFC = pFeatureCursor.NextFeature();
                        double pTempLength = 0;
                        while (pFC != null)
                        {
                            TempLineCount++;
                            // Length is the sum of each polyline's shape length, added to both the
                            // per-code value and the grand total.
                            pTempLength += (pFC.ShapeCopy as IPolyline).Length;
                            LineCount_totle++;
                            LineLength_totle += (pFC.ShapeCopy as IPolyline).Length;
                            pFC = pFeatureCursor.NextFeature();
                        }
                        // The cursor is released before the point search reuses the spatial filter
                        // variable.
                        ComReleaser.ReleaseCOMObject(pFeatureCursor);
                        dr[1] = TempLineCount.ToString();
                        dr[2] = pTempLength.ToString("0.00");

                        pSpatialFilter = new SpatialFilterClass();
                        pSpatialFilter.Geometry = pUPFeature.ShapeCopy;
                        // The point filter tests 更新时间 rather than 入库时间, with the same bounds and
                        // the same 勘测单位.
                        pSpatialFilter.WhereClause = "更新时间>='" + EscapeSqlValue(StartTime) + "' and 更新时间<='" + EscapeSqlValue(EndTime) + "' and 勘测单位='" + EscapeSqlValue(KCDW) + "'";
                        pSpatialFilter.SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;

                        IFeatureCursor pPointFeatureCursor = pPointLayer.FeatureClass.Search(pSpatialFilter, false);
                        IFeature pFP = pPointFeatureCursor.NextFeature();
                        while (pFP != null)
                        {
                            TempPointCount++;
                            PointCount_totle++;
                            pFP = pPointFeatureCursor.NextFeature();
                        }
                        ComReleaser.ReleaseCOMObject(pPointFeatureCursor);
                        // The double count goes into a string column, so it is stored as text such
                        // as "5". The filter after the loop parses that text with int.Parse.
                        dr[3] = TempPointCount;


                        dt.Rows.Add(dr);

                    }

                    // The total row is added before filtering. It survives whenever any category
                    // has a line or a point.
                    System.Data.DataRow totalRow = dt.NewRow();
                    totalRow[0] = "合计";
                    totalRow[1] = LineCount_totle.ToString();
                    totalRow[2] = LineLength_totle.ToString("0.00");
                    totalRow[3] = PointCount_totle.ToString();
                    dt.Rows.Add(totalRow);
                }


                // 去除结果中都为0的行
                IEnumerable<DataRow> enumRows =
                       from drs in dt.AsEnumerable()
                       where int.Parse(drs.Field<string>("管线段数(条)").ToString()) > 0 || int.Parse(drs.Field<string>("管点总数(个)").ToString()) > 0
                       select drs;
                // CopyToDataTable throws when the sequence is empty, so the empty case clears the
                // existing table instead. That keeps its columns and removes all rows.
                if (enumRows.Count() > 0)
                    dt = enumRows.CopyToDataTable();
                else
                    dt.Clear();
                m_FormWait.Close();
                ResultControl oResultControl = new ResultControl();
                oResultControl.m_pMapControl = m_pMapControl;
                oResultControl.RefreshReturnResult(dt);
                oResultControl.m_Geo = null;

                if (ReturnResult != null)
                {
                    ReturnResult(Name, oResultControl);
                }

            }
            catch (Exception ex)
            {
                m_FormWait.Close();
                XtraMessageBox.Show(ex.Message);
            }
        }
        #endregion
        #region /******根据字典装配管线信息 *********/
        /// <summary>
        /// Fills the caller's dictionary with the 36 pipe codes and their names. Dictionary.Add
        /// throws on a duplicate key, so it must be given an empty dictionary, as each caller does.
        /// </summary>
        private void LoadDictionary(Dictionary<string, string> dtname)
        {
            dtname.Add("DC", "电车");
            dtname.Add("GD", "供电");
            dtname.Add("GG", "灯饰广告");
            dtname.Add("LD", "路灯");
            dtname.Add("XH", "交通信号");
            dtname.Add("BM", "保密");
            dtname.Add("EX", "电力载波");
            dtname.Add("GB", "广告");
            dtname.Add("JK", "监控信号");
            dtname.Add("JY", "军用");
            dtname.Add("TV", "有线电视");
            dtname.Add("TX", "通讯");
            dtname.Add("GT", "其它");
            dtname.Add("PZ", "排渣");
            dtname.Add("SY", "石油");
            dtname.Add("TQ", "氢");
            dtname.Add("TY", "氧");
            dtname.Add("YQ", "乙炔");
            dtname.Add("AS", "海水");
            dtname.Add("DS", "淡化水");
            dtname.Add("FS", "消防用水");
            dtname.Add("LS", "绿化用水");
            dtname.Add("SS", "饮用水（上水）");
            dtname.Add("XS", "循环水");
            dtname.Add("ZS", "中水");
            dtname.Add("AQ", "暗渠");
            dtname.Add("HS", "雨污合流");
            dtname.Add("WS", "污水");
            dtname.Add("YS", "雨水");
            dtname.Add("RS", "热水");
            dtname.Add("ZQ", "蒸汽");
            dtname.Add("MQ", "煤气");
            dtname.Add("TR", "天然气");
            dtname.Add("YH", "液化气");
            dtname.Add("WZ", "未知");
            dtname.Add("ZH", "综合管（廊）沟");
        }
        #endregion



        #region /***选择集量算***/
        /// <summary>
        /// 选择集量算
        /// </summary>
        /// <param name="m_pMapControl">控件</param>
        /// <param name="Name">文档名称</param>
        public void SearchRecords2(IMapControlDefault m_pMapControl, string Name)
        {

            // This method shows no wait form and reports errors with the full exception text
            // rather than just the message.
            try
            {
                ArrayList _valueLst = null;
                Hashtable _hashtabble = new Hashtable();

                UID uid = new UIDClass();
                uid.Value = "{40A9E885-5533-11D0-98BE-00805F7CED21}";

                // Enumerates the map's layers, including nested ones, filtered by the UID value
                // above.
                IEnumLayer layers = m_pMapControl.Map.get_Layers(uid, true);
                IFeatureLayer _layer = layers.Next() as IFeatureLayer;
                bool hasSelection = false;

                while (_layer != null)
                {
                    // Only layers whose data source type contains "SDE Feature Class" and whose
                    // name does not contain 注记 are read.
                    if (_layer.DataSourceType.Contains("SDE Feature Class") && _layer.Name.IndexOf("注记") < 0)
                    {
                        ESRI.ArcGIS.Geodatabase.ISelectionSet _set = null;
                        IFeatureSelection selectionpoint = _layer as IFeatureSelection;
                        _set = selectionpoint.SelectionSet;
                        // A layer with no selected features is skipped. The layer cursor is
                        // advanced first, because continue bypasses the advance at the bottom of
                        // the loop.
                        if (_set.Count == 0)
                        {
                            _layer = layers.Next() as IFeatureLayer;
                            continue;
                        }
                        if (!hasSelection)
                            hasSelection = true;

                        _valueLst = new ArrayList();

                        ICursor _cursor;
                        // Non-recycling cursor: each row added to the list is its own object. The
                        // result control receives these row references.
                        _set.Search(null, false, out _cursor);
                        IRow _row = _cursor.NextRow();
                        while (_row != null)
                        {
                            _valueLst.Add(_row);
                            _row = _cursor.NextRow();
                        }

                        ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(_cursor);
                        // Layers are added only if their selection actually returned rows, so the
                        // Hashtable never holds an empty list.
                        if (_valueLst.Count > 0)
                            _hashtabble.Add(_layer, _valueLst);
                    }
                    _layer = layers.Next() as IFeatureLayer;
                }

                // Set when at least one layer had a selection. Without one, the user sees a
                // notice, but an empty result control is still built and raised.
                if (!hasSelection)
                {
                    XtraMessageBox.Show("选择集为空,请选择需要统计的要素!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                //解决返回结果
                ResultControl oResultControl = new ResultControl();
                oResultControl.m_pMapControl = m_pMapControl;
                oResultControl.RefreshReturnResult(_hashtabble);
                if (ReturnResult != null)
                {
                    ReturnResult(Name, oResultControl);
                }
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.ToString());
            }
        }
        #endregion

        #region /*** 初始化表格***/
        private DataTable ConstructDataTable(string[] Fields, string tableName)
        {
            DataTable table = new DataTable(tableName);
            DataColumn column = new DataColumn();
            for (int i = 0; i < Fields.Length; i++)
            {
                column = new DataColumn();
                column.ColumnName = Fields[i];
                column.Caption = Fields[i];
                column.DataType = System.Type.GetType("System.String");
                table.Columns.Add(column);
            }
            return table;
        }
        #endregion

        #region StatisticRecords      /***按几何体统计***/
        /// <summary>
        /// 按几何体统计
        /// </summary>
        /// <param name="pGeo">几何体面</param>
        /// <param name="m_pMapControl">控件</param>
        /// <param name="Name">文档名称</param>
        public void StatisticRecords(IGeometry pGeo, IMapControlDefault m_pMapControl, string Name)
        {
            // Same table layout and layer filter as the full-map statistic, but counts only
            // features that intersect pGeo and pass the global where clause.
            FormWait m_FormWait = new FormWait();
            try
            {
                m_FormWait.Owner = FrameWork.Global.SysMainFrm;
                m_FormWait.Show();
                Application.DoEvents();
                double FeatureCount_totle = 0;
                double PointCount_totle = 0;
                double lineLength_totle = 0;

                DataTable dt = initStaticData();
                // One filter serves both the line selection and the point count, so both columns
                // describe the same area.
                ISpatialFilter spatialFilter = new SpatialFilterClass();
                spatialFilter.SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;
                spatialFilter.Geometry = pGeo;
                spatialFilter.WhereClause = FrameWork.Global.CurVersionWhereClause;

                #region
                UID enumLayerCls = new UIDClass();
                enumLayerCls.Value = "{E156D7E5-22AF-11D3-9F99-00C04F6BC78E}";

                IEnumLayer layers = m_pMapControl.Map.get_Layers(enumLayerCls, true);
                layers.Reset();
                IFeatureLayer pFLayer = layers.Next() as IFeatureLayer;
                IFeatureLayer pFLayerPoint;
                ISelectionSet pSelectionSet;
                IDataset pDsLayer;
                IFeature pFET;
                String pDsName = "";
                while (pFLayer != null)
                {
                    if (pFLayer.FeatureClass != null)
                    {
                        pDsLayer = pFLayer as IDataset;
                        pDsName = pDsLayer.BrowseName.ToUpper().Replace(ComStructEnumLib.ComClass.SdeSeverPre, "");
                        if (Chi2EngConversion.GetInstance.isPipeLine(pDsName) && pFLayer.FeatureClass.ShapeType == esriGeometryType.esriGeometryPolyline && !pDsName.Contains("规划"))
                        {
                            Application.DoEvents();
                            DataRow dr = dt.NewRow();

                            dr[0] = Chi2EngConversion.GetInstance.GetPipeKindCustomInfo(pDsName, "PIPEKIND");
                            // A snapshot selection holds the matching object IDs, and they are
                            // read back one by one below.
                            pSelectionSet = pFLayer.FeatureClass.Select(spatialFilter, esriSelectionType.esriSelectionTypeSnapshot,
                esriSelectionOption.esriSelectionOptionNormal, null);
                            // Layers with no intersecting lines get no row. The layer cursor must
                            // be advanced before continue.
                            if (pSelectionSet.Count == 0) { pFLayer = layers.Next() as IFeatureLayer; continue; }
                            dr[1] = pSelectionSet.Count.ToString();
                            FeatureCount_totle += pSelectionSet.Count;

                            // IEnumIDs.Next returns -1 once the IDs run out, which ends the loop.
                            IEnumIDs enumIDs = pSelectionSet.IDs;
                            int i = enumIDs.Next();
                            double length = 0;
                            while (i != -1)
                            {
                                // Each selected ID costs one GetFeature call. Its length is read
                                // from the SHAPE.LEN field, not from the geometry.
                                pFET = pFLayer.FeatureClass.GetFeature(i);
                                double pLineLength = Convert.ToDouble(pFET.get_Value(pFET.Fields.FindField("SHAPE.LEN")));
                                length += pLineLength;
                                i = enumIDs.Next();
                            }
                            lineLength_totle += length;
                            dr[2] = length.ToString("0.000");

                            int TempCounts = 0;
                            pFLayerPoint = Global.GetSDELayer(pDsName.Replace(ComStructEnumLib.ComClass.LineLayerLag, ComStructEnumLib.ComClass.PointLayerLag));
                            if (pFLayerPoint != null)
                            {

                                // Points are counted with FeatureCount and the same spatial
                                // filter, without building a selection set.
                                TempCounts = pFLayerPoint.FeatureClass.FeatureCount(spatialFilter);
                                dr[3] = TempCounts.ToString();
                                PointCount_totle += TempCounts;
                            }

                            dt.Rows.Add(dr);
                        }
                    }
                    pFLayer = layers.Next() as IFeatureLayer;
                }
                #endregion
                System.Data.DataRow totalRow = dt.NewRow();
                totalRow[0] = "合计";
                totalRow[1] = FeatureCount_totle.ToString();
                // As in the full-map statistic, "##.##" drops trailing zeros and gives an empty
                // string for a zero total.
                totalRow[2] = lineLength_totle.ToString("##.##");
                totalRow[3] = PointCount_totle.ToString();
                dt.Rows.Add(totalRow);
                m_FormWait.Close();
                ResultControl oResultControl = new ResultControl();
                oResultControl.m_pMapControl = m_pMapControl;
                oResultControl.RefreshReturnResult(dt);
                // The drawn geometry is passed on with the result, unlike the full-map and
                // dictionary-based statistics.
                oResultControl.m_Geo = pGeo;

                if (ReturnResult != null)
                {
                    ReturnResult(Name, oResultControl);
                }
            }
            catch (Exception ex)
            {

                m_FormWait.Close();
                XtraMessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Returns an empty table with four string columns. Several callers write rows by column
        /// index, so the order name, segment count, length, point count must be kept.
        /// </summary>
        private DataTable initStaticData()
        {
            DataTable dt = new DataTable("区域统计");
            DataColumn column = new DataColumn();

            column.ColumnName = "管线";
            column.Caption = "管线";
            column.DataType = System.Type.GetType("System.String");
            dt.Columns.Add(column);
            column = new DataColumn();
            column.ColumnName = "管线段数(条)";
            column.Caption = "管线段数(条)";
            column.DataType = System.Type.GetType("System.String");
            dt.Columns.Add(column);
            column = new DataColumn();
            column.ColumnName = "管线总长度(米)";
            column.Caption = "管线总长度(米)";
            column.DataType = System.Type.GetType("System.String");
            dt.Columns.Add(column);
            column = new DataColumn();
            column.ColumnName = "管点总数(个)";
            column.Caption = "管点总数(个)";
            column.DataType = System.Type.GetType("System.String");
            dt.Columns.Add(column);

            return dt;
        }
        /// <summary>
        /// Returns an empty table with five string columns for the owner-unit statistic. Its rows
        /// are filled by column name.
        /// </summary>
        private DataTable initStaticData2()
        {
            DataTable dt = new DataTable("权属信息统计");
            //权属信息统计
            DataColumn column = new DataColumn();
            column.ColumnName = "权属单位";
            column.Caption = "权属单位";
            column.DataType = System.Type.GetType("System.String");
            dt.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = "管线类别";
            column.Caption = "管线类别";
            column.DataType = System.Type.GetType("System.String");
            dt.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = "管线段数(条)";
            column.Caption = "管线段数(条)";
            column.DataType = System.Type.GetType("System.String");
            dt.Columns.Add(column);


            column = new DataColumn();
            column.ColumnName = "管线总长度(米)";
            column.Caption = "管线总长度(米)";
            column.DataType = System.Type.GetType("System.String");
            dt.Columns.Add(column);
            column = new DataColumn();
            column.ColumnName = "管点总数(个)";
            column.Caption = "管点总数(个)";
            column.DataType = System.Type.GetType("System.String");
            dt.Columns.Add(column);
            return dt;

        }
        /// <summary>
        /// Returns an empty table for the region statistic. Counts are Int32 and lengths are
        /// Double, so assigned values must convert to those types.
        /// </summary>
        private DataTable initStaticArea()
        {
            DataTable dt = new DataTable("区域信息统计");
            //区域信息统计
            DataColumn column = new DataColumn();
            column.ColumnName = "区域名称";
            column.Caption = "区域名称";
            column.DataType = System.Type.GetType("System.String");
            dt.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = "管线类别";
            column.Caption = "管线类别";
            column.DataType = System.Type.GetType("System.String");
            dt.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = "管线段数(条)";
            column.Caption = "管线段数(条)";
            column.DataType = System.Type.GetType("System.Int32");
            dt.Columns.Add(column);


            column = new DataColumn();
            column.ColumnName = "管线投影总长度(米)";
            column.Caption = "管线投影总长度(米)";
            column.DataType = System.Type.GetType("System.Double");
            dt.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = "管线总长度(米)";
            column.Caption = "管线总长度(米)";
            column.DataType = System.Type.GetType("System.Double");
            dt.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = "管点总数(个)";
            column.Caption = "管点总数(个)";
            column.DataType = System.Type.GetType("System.Int32");
            dt.Columns.Add(column);

            return dt;
        }
        #endregion

        #region sqlstatics     /***选择集统计***/
        /// <summary>
        /// 选择集统计
        /// </summary>
        /// <param name="m_pMapControl">控件</param>
        /// <param name="Name">文档名称</param>
        public void StatisticRecords(IMapControlDefault m_pMapControl, string Name)
        {
            // Works from the map's current selection, not from a geometry. The table is built
            // inline with the same four columns as initStaticData.
            FormWait m_FormWait = new FormWait();
            try
            {
                m_FormWait.Owner = FrameWork.Global.SysMainFrm;
                m_FormWait.Show();
                Application.DoEvents();
                double FeatureCount_totle = 0;
                double PointCount_totle = 0;
                double lineLength_totle = 0;

                DataTable dt = new DataTable("选择集统计");
                DataColumn column = new DataColumn();

                column.ColumnName = "管线";
                column.Caption = "管线";
                column.DataType = System.Type.GetType("System.String");
                dt.Columns.Add(column);
                column = new DataColumn();
                column.ColumnName = "管线段数(条)";
                column.Caption = "管线段数(条)";
                column.DataType = System.Type.GetType("System.String");
                dt.Columns.Add(column);
                column = new DataColumn();
                column.ColumnName = "管线总长度(米)";
                column.Caption = "管线总长度(米)";
                column.DataType = System.Type.GetType("System.String");
                dt.Columns.Add(column);
                column = new DataColumn();
                column.ColumnName = "管点总数(个)";
                column.Caption = "管点总数(个)";
                column.DataType = System.Type.GetType("System.String");
                dt.Columns.Add(column);
                #region
                UID enumLayerCls = new UIDClass();
                enumLayerCls.Value = "{E156D7E5-22AF-11D3-9F99-00C04F6BC78E}";

                IEnumLayer layers = m_pMapControl.Map.get_Layers(enumLayerCls, true);
                layers.Reset();
                IFeatureLayer pFLayer = layers.Next() as IFeatureLayer;
                ArrayList layerList = new ArrayList();
                IDataset pDsLayer;
                String layerName = "";
                IFeatureSelection selectionpoint;
                ISelectionSet pSelectionSet;
                // First pass: collects every layer that has a selection and whose name, with the
                // point tag swapped for the line tag, is a pipe line without 规划. This collects
                // point layers as well as line layers.
                while (pFLayer != null)
                {
                    if (pFLayer.FeatureClass == null) { pFLayer = layers.Next() as IFeatureLayer; continue; }
                    selectionpoint = pFLayer as IFeatureSelection;
                    pSelectionSet = selectionpoint.SelectionSet;
                    if (pSelectionSet.Count == 0) { pFLayer = layers.Next() as IFeatureLayer; continue; }
                    pDsLayer = pFLayer as IDataset;
                    layerName = pDsLayer.BrowseName;
                    // Swapping the point tag for the line tag lets a selected point layer pass the
                    // same pipe-line name test as its line layer.
                    if (layerName.Contains(ComStructEnumLib.ComClass.PointLayerLag))
                    {
                        layerName = layerName.Replace(ComStructEnumLib.ComClass.PointLayerLag, ComStructEnumLib.ComClass.LineLayerLag);
                    }
                    if (Chi2EngConversion.GetInstance.isPipeLine(layerName.Replace(ComStructEnumLib.ComClass.SdeSeverPre, "")) && !layerName.Contains("规划"))
                        layerList.Add(pFLayer);
                    pFLayer = layers.Next() as IFeatureLayer;
                }
                int i = 0;
                // Second pass: only polyline layers produce rows, so a selection on points alone
                // fills layerList but adds no category row.
                while (i < layerList.Count)
                {
                    pFLayer = layerList[i] as IFeatureLayer;
                    layerName = (pFLayer as IDataset).BrowseName;
                    if (Chi2EngConversion.GetInstance.isPipeLine(layerName.Replace(ComStructEnumLib.ComClass.SdeSeverPre, "")) && pFLayer.FeatureClass.ShapeType == esriGeometryType.esriGeometryPolyline && !layerName.Contains("规划"))
                    {
                        DataRow dr = dt.NewRow();
                        dr[0] = Chi2EngConversion.GetInstance.GetPipeKindCustomInfo(layerName.Replace(ComStructEnumLib.ComClass.SdeSeverPre, ""), "PIPEKIND");
                        selectionpoint = pFLayer as IFeatureSelection;
                        pSelectionSet = selectionpoint.SelectionSet;
                        ESRI.ArcGIS.Geodatabase.ICursor Cursor;
                        // A recycling cursor is enough here because each row is read once and then
                        // dropped.
                        pSelectionSet.Search(null, true, out Cursor);
                        int selectedCount = pSelectionSet.Count;
                        if (selectedCount == 0) { i++; continue; }
                        dr[1] = selectedCount.ToString();
                        FeatureCount_totle += selectedCount;

                        ESRI.ArcGIS.Geodatabase.IRow r = Cursor.NextRow();
                        // The SHAPE.LEN field is looked up once per layer. If it is missing, the
                        // length for that layer stays 0.
                        int index = pFLayer.FeatureClass.Fields.FindField("SHAPE.LEN");
                        double length = 0;
                        while (r != null)
                        {
                            if (index != -1)
                            {
                                length += Convert.ToDouble(r.get_Value(index));
                            }
                            r = Cursor.NextRow();
                        }
                        ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(Cursor);
                        dr[2] = length.ToString("0.000");
                        lineLength_totle += length;
                        // The point layer is found by name, and its count is its own whole
                        // selection, not limited to points near the selected lines. pFLayer is
                        // reused for it, which is harmless because the next iteration reloads from
                        // layerList.
                        pFLayer = Global.GetSDELayer(layerName.Replace(ComStructEnumLib.ComClass.LineLayerLag, ComStructEnumLib.ComClass.PointLayerLag));
                        if (pFLayer != null)
                        {
                            selectionpoint = pFLayer as IFeatureSelection;
                            pSelectionSet = selectionpoint.SelectionSet;
                            int pointCount = pSelectionSet.Count;
                            dr[3] = pointCount.ToString();
                            PointCount_totle += pointCount;
                        }
                        dt.Rows.Add(dr);
                    }
                    i++;
                }
                #endregion
                // The notice appears only when no layer had a matching selection at all. Then no
                // result is raised and the method returns after closing the wait form.
                if (layerList.Count == 0)
                {
                    m_FormWait.Close();
                    XtraMessageBox.Show("选择集为空,请选择需要统计的要素!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                System.Data.DataRow totalRow = dt.NewRow();
                totalRow[0] = "合计";
                totalRow[1] = FeatureCount_totle.ToString();
                // Total length uses "##.##", so an all-zero selection shows an empty length in the
                // total row.
                totalRow[2] = lineLength_totle.ToString("##.##");
                totalRow[3] = PointCount_totle.ToString();
                dt.Rows.Add(totalRow);
                m_FormWait.Close();
                //解决返回结果
                ResultControl oResultControl = new ResultControl();
                oResultControl.m_pMapControl = m_pMapControl;
                oResultControl.RefreshReturnResult(dt);
                if (ReturnResult != null)
                {
                    ReturnResult(Name, oResultControl);
                }
            }
            catch (Exception ex)
            {
                m_FormWait.Close();
                XtraMessageBox.Show(ex.Message);
            }
        }
        #endregion

        /// <summary>
        /// 选择图层统计
        /// </summary>
        /// <param name="pGeo"></param>
        /// <param name="pMap"></param>
        public void YSStatic(IGeometry pGeo, IMap pMap)
        {
            // Opens the layer-picking form without blocking, passing it the map and geometry. The
            // method returns at once and raises no ReturnResult itself.
            frmSelectLayer FormLayerName = new frmSelectLayer(pMap, pGeo);
            FormLayerName.Owner = FrameWork.Global.SysMainFrm;
            FormLayerName.Show();
        }
        /// <summary>
        /// One row of the region list passed to StaticArea: Check decides whether the region is
        /// processed, MC supplies the region name, and Feature's shape bounds the searches.
        /// </summary>
        public class StaticAreaFrmGrid
        {
            /// <summary>
            /// 是否选择
            /// </summary>
            private bool check;

            /// <summary>
            /// StaticArea skips any entry where this is false.
            /// </summary>
            public bool Check
            {
                get { return check; }
                set { check = value; }
            }
            /// <summary>
            /// 选择的面要素名称
            /// </summary>
            private string mC;

            /// <summary>
            /// Written as the region name of every row built for this entry.
            /// </summary>
            public string MC
            {
                get { return mC; }
                set { mC = value; }
            }
            /// <summary>
            /// 选择的此要素
            /// </summary>
            private ESRI.ArcGIS.Geodatabase.IFeature feature;

            /// <summary>
            /// StaticArea uses this feature's ShapeCopy both as the containing polygon and, through
            /// its boundary, as the edge-crossing filter.
            /// </summary>
            public ESRI.ArcGIS.Geodatabase.IFeature Feature
            {
                get { return feature; }
                set { feature = value; }
            }
        }
    }
}
