/*
 * Lets the user draw a polygon on the map and fills in missing pipe elevation or burial depth
 * values for the line features it intersects. OnClick marks the tool as active through a shared
 * global button name, which Checked reads back, and OnMouseDown tracks the polygon and hands it to
 * Search. Search walks the map's feature layers. For each selected pipe line layer it reads every
 * intersecting feature's start and end depth and elevation, looks up the ground elevation of the
 * matching point in the paired point layer, and queues an SQL update for the missing value. All
 * updates run in one batch after every layer has been read, and features or points that could not
 * be filled are collected per layer and shown in a separate form.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.ADF.CATIDs;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.Carto;
using DevExpress.XtraEditors;
using ZenroZo.FrameWork;
using ZenroZo.Utility;

namespace PelvaLix
{
    /// <summary>
    /// Map tool that keeps two pieces of state between clicks: the map control from OnCreate and
    /// the problem list, which is rebuilt for each polygon.
    /// </summary>
    public class SetPipeAttTool : BaseTool
    {
        private IMapControlDefault m_pMapControl = null;
        // 影响的图层和字段<图层名称,字段名称>
        private Dictionary<string, List<string>> m_LayerInfo;

        public SetPipeAttTool()
        { }
        /// <summary>
        /// The hook is kept only when it casts to IMapControlDefault; a null hook leaves the field
        /// unchanged.
        /// </summary>
        public override void OnCreate(object hook)
        {
            if (hook != null)
                m_pMapControl = hook as IMapControlDefault;
        }
        /// <summary>
        /// Publishes this tool's name as the global checked button, so Checked reports true until
        /// that global is changed.
        /// </summary>
        public override void OnClick()
        {
            ZenroZo.FrameWork.Global.OutputMessage(this, "管线属性设置：绘制多边形，自动刷新范围内的管线的高程和埋深");
            ZenroZo.FrameWork.Global.CheckButtonName = "SetPipeAttTool";
        }
        /// <summary>
        /// Derived from the shared global rather than stored here, so it follows whichever name was
        /// last written there.
        /// </summary>
        public override bool Checked
        {
            get
            {
                if (ZenroZo.FrameWork.Global.CheckButtonName == "SetPipeAttTool")
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// Any mouse button starts polygon tracking; Button, Shift, X and Y are not used. When
        /// TrackPolygon returns null, nothing is searched or shown.
        /// </summary>
        public override void OnMouseDown(int Button, int Shift, int X, int Y)
        {
            IGeometry pGeometry;
            pGeometry = m_pMapControl.TrackPolygon() as ESRI.ArcGIS.Geometry.IGeometry;

            if (pGeometry != null)
            {
                // The wait form is shown and DoEvents lets it paint before the long synchronous
                // Search runs on the UI thread.
                ZenroZo.Utility.FormWait frmWait = new ZenroZo.Utility.FormWait();
                frmWait.Owner = ZenroZo.FrameWork.Global.SysMainFrm;
                frmWait.Show();
                Application.DoEvents();
                // Created fresh for each polygon so problems from an earlier run are not shown
                // again; Search fills it and passes it to frmPipeAttInfo.
                m_LayerInfo = new Dictionary<string, List<string>>();
                Search(pGeometry);

                Application.DoEvents();
                frmWait.Close();
            }
        }

        /// <summary>
        /// Everything runs inside one catch-all. If anything throws, statements already queued are
        /// not executed, because the batch runs only after the layer loop.
        /// </summary>
        private void Search(IGeometry pGeometry)
        {
            try
            {
                // Candidate line layers come from the layer table with type L, IsMeet TRUE and the
                // current pipe database id. Only those also returned by GetPipeCheckLayerName go
                // into lineNameList, compared by LAYERFULLNAME.
                DataRow[] rows = Chi2EngConversion.GetInstance.LayerNameTab.Select("type='L' and IsMeet='TRUE' and databaseid='" + ZenroZo.FrameWork.Global.PipeDataBaseId + "'");
                List<string> lineNameList = new List<string>(rows.Length);

                // 提取检查管线图层名称(中挂名称)
                List<string> listName = Chi2EngConversion.GetInstance.GetPipeCheckLayerName();
                foreach (DataRow dr in rows)
                {
                    // 提取检查管线图层名称(中挂名称)
                    if (listName.Contains(dr["LAYERFULLNAME"].ToString()))
                        lineNameList.Add(dr["LAYERFULLNAME"].ToString());
                }

                //空间过滤器
                ISpatialFilter pSpatialFilter = new SpatialFilterClass();
                // Selects features whose SHAPE intersects the drawn polygon and that also satisfy
                // the current version where clause; the same filter is reused for every line
                // layer.
                pSpatialFilter.GeometryField = "SHAPE";
                pSpatialFilter.SearchOrder = esriSearchOrder.esriSearchOrderSpatial;
                pSpatialFilter.Geometry = pGeometry;
                pSpatialFilter.WhereClause = ZenroZo.FrameWork.Global.CurVersionWhereClause;
                pSpatialFilter.SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;
                string sLayerName1 = "";//管线属性字段<原始字段名称>
                string sLayerName2 = "";//管线属性字段<原始字段名称>
                string sLayerName3 = "";
                string pLayerName1 = "";//管线字段值
                string pLayerName2 = "";//管线字段值
                string pLayerName3 = "";
                string sLayerName4 = "";//管线属性字段<原始字段名称>
                string sLayerName5 = "";//管线属性字段<原始字段名称>
                string sLayerName4_1 = "";
                string sLayerName5_1 = "";
                string pLayerName4 = "";//管线字段值
                string pLayerName5 = "";//管线字段值
                string pLayerName4_1 = "";
                string pLayerName5_1 = "";
                double newValue = 0;
                object objValue;
                ArrayList arr = new ArrayList();
                string StrInfo = "";
                string strSql = "";
                List<string> ItemValue;
                List<string> lstErrMsg;

                // Set when either end of a feature has both depth and elevation empty, and reset
                // before moving on so the next feature starts clear.
                bool iswhile = false;
                //创建一个IEnumLayer类型的图层对象
                UID pUID = new UIDClass();
                pUID.Value = "{40A9E885-5533-11d0-98BE-00805F7CED21}";
                // Passing true makes get_Layers descend into group layers; each item is cast to
                // IFeatureLayer.
                IEnumLayer pEnumLayer = m_pMapControl.Map.get_Layers(pUID, true);
                pEnumLayer.Reset();
                //获取第一个要素图层
                IFeatureLayer pFeatureLayer = pEnumLayer.Next() as IFeatureLayer;
                IDataset pDataset;
                IFeatureCursor pFeatureCursor;
                IFeature pFeature;
                while (pFeatureLayer != null)
                {
                    pDataset = pFeatureLayer as IDataset;
                    // BrowseName is upper-cased and the SDE prefix is stripped so it compares with
                    // LAYERFULLNAME; the SQL below adds the prefix back for table names.
                    StrInfo = pDataset.BrowseName.ToUpper().Replace(ComStructEnumLib.ComClass.SdeSeverPre, "");
                    if (lineNameList.Contains(StrInfo))
                    {
                        Application.DoEvents();
                        // The paired point layer name is made by swapping the line tag for the
                        // point tag in the line layer name; point IDs and ground elevations are
                        // read from that layer.
                        string layerName1 = StrInfo.Replace(ComStructEnumLib.ComClass.LineLayerLag, ComStructEnumLib.ComClass.PointLayerLag);
                        lstErrMsg = new List<string>();
                        ItemValue = new List<string>();
                        // The second argument turns off recycling, so each feature is its own
                        // object. The cursor is released after the layer is done.
                        pFeatureCursor = pFeatureLayer.FeatureClass.Search(pSpatialFilter, false);
                        pFeature = pFeatureCursor.NextFeature();
                        // Field names are resolved once per layer, and only when at least one
                        // feature intersects; a layer with no hits still reaches the bookkeeping
                        // below with empty lists.
                        if (pFeature != null)
                        {
                            sLayerName4 = ZenroZo.Utility.Chi2EngConversion.GetInstance.GetS2UserDataFieldName("起点埋深", StrInfo);
                            sLayerName5 = ZenroZo.Utility.Chi2EngConversion.GetInstance.GetS2UserDataFieldName("终点埋深", StrInfo);
                            sLayerName1 = ZenroZo.Utility.Chi2EngConversion.GetInstance.GetS2UserDataFieldName("起点高程", StrInfo);
                            sLayerName2 = ZenroZo.Utility.Chi2EngConversion.GetInstance.GetS2UserDataFieldName("终点高程", StrInfo);
                            sLayerName4_1 = ZenroZo.Utility.Chi2EngConversion.GetInstance.GetS2UserDataFieldName("起点点号", StrInfo);
                            sLayerName5_1 = ZenroZo.Utility.Chi2EngConversion.GetInstance.GetS2UserDataFieldName("终点点号", StrInfo);


                            // sLayerName3 is the point ID field and pLayerName3 the ground
                            // elevation field, both looked up on the point layer layerName1 rather
                            // than on the line layer.
                            sLayerName3 = ZenroZo.Utility.Chi2EngConversion.GetInstance.GetS2UserDataFieldName("物探点号", layerName1);
                            pLayerName3 = ZenroZo.Utility.Chi2EngConversion.GetInstance.GetS2UserDataFieldName("地面高程", layerName1);

                            // Values are read as strings; a null attribute becomes an empty
                            // string, which the checks below treat as missing.
                            while (pFeature != null)
                            {
                                pLayerName4 = pFeature.get_Value(pFeature.Fields.FindField(sLayerName4)).ToString();
                                pLayerName1 = pFeature.get_Value(pFeature.Fields.FindField(sLayerName1)).ToString();
                                pLayerName5 = pFeature.get_Value(pFeature.Fields.FindField(sLayerName5)).ToString();
                                pLayerName2 = pFeature.get_Value(pFeature.Fields.FindField(sLayerName2)).ToString();
                                pLayerName4_1 = pFeature.get_Value(pFeature.Fields.FindField(sLayerName4_1)).ToString();
                                pLayerName5_1 = pFeature.get_Value(pFeature.Fields.FindField(sLayerName5_1)).ToString();

                                // A feature with both depth and elevation empty at either end
                                // cannot be derived; it is logged by OID and skipped entirely,
                                // even if its other end could have been filled.
                                if (pLayerName4 == "" && pLayerName1 == "")
                                {
                                    lstErrMsg.Add(pFeature.OID.ToString() + "/起点埋深和起点高程的值都为空");
                                    iswhile = true;
                                }
                                if (pLayerName5 == "" && pLayerName2 == "")
                                {
                                    lstErrMsg.Add(pFeature.OID.ToString() + "/终点埋深和终点高程的值都为空");
                                    iswhile = true;
                                }
                                if (iswhile)
                                {
                                    iswhile = false;
                                    pFeature = pFeatureCursor.NextFeature();
                                    continue;
                                }
                                // Reached only when at most one of the start pair is empty, so one
                                // value is derived from the start point's ground elevation. When
                                // both values are present, this end is left alone.
                                if (pLayerName4 == "" || pLayerName1 == "")
                                {
                                    // Ground elevation is read from the point row whose point ID
                                    // equals the feature's start point ID; quotes in the ID are
                                    // doubled for the SQL literal.
                                    strSql = "select " + pLayerName3 + " from " + ComStructEnumLib.ComClass.SdeSeverPre + layerName1 + " where " + sLayerName3 + "='" + pLayerName4_1.Replace("'", "''") + "' and " + ZenroZo.FrameWork.Global.CurVersionWhereClause;
                                    objValue = ZenroZo.Utility.DbUtil.GetInstance.ExecuteScalar(strSql);
                                    if (objValue == null || objValue.ToString() == "")
                                    {
                                        // Missing ground elevation is recorded by point ID and
                                        // deduplicated, since several lines can name the same
                                        // point.
                                        if (!ItemValue.Contains(pLayerName4_1 + "/地面高程为空"))
                                            ItemValue.Add(pLayerName4_1 + "/地面高程为空");
                                    }
                                    else
                                    {
                                        if (pLayerName4 == "")
                                        {
                                            // Depth is ground elevation minus pipe elevation,
                                            // rounded to two decimals. Ground 12.50 and start
                                            // elevation 10.30 give depth 2.20, which is written as
                                            // 2.2 after double.Parse.
                                            newValue = Convert.ToDouble(objValue) - double.Parse(pLayerName1);
                                            pLayerName4 = newValue.ToString("0.00");

                                            // The update targets line rows with the same start and
                                            // end point IDs within the current version, so every
                                            // row between those two points gets the value.
                                            strSql = "update " + ComStructEnumLib.ComClass.SdeSeverPre + StrInfo + " set " + sLayerName4 + "=" + double.Parse(pLayerName4) + " where " + sLayerName4_1 + "='" + pLayerName4_1.Replace("'", "''") + "' and " + sLayerName5_1 + "='" + pLayerName5_1.Replace("'", "''") + "' and " + ZenroZo.FrameWork.Global.CurVersionWhereClause;
                                        }
                                        else
                                        {
                                            newValue = Convert.ToDouble(objValue) - double.Parse(pLayerName4);
                                            pLayerName1 = newValue.ToString("0.00");
                                            // Elevation is ground minus depth: ground 12.50 minus
                                            // depth 1.80 gives 10.70. The value is also set on the
                                            // in-memory feature, and the queued update writes it
                                            // to the table.
                                            pFeature.set_Value(pFeature.Fields.FindField(sLayerName1), double.Parse(pLayerName1));

                                            strSql = "update " + ComStructEnumLib.ComClass.SdeSeverPre + StrInfo + " set " + sLayerName1 + "=" + double.Parse(pLayerName1) + " where " + sLayerName4_1 + "='" + pLayerName4_1.Replace("'", "''") + "' and " + sLayerName5_1 + "='" + pLayerName5_1.Replace("'", "''") + "' and " + ZenroZo.FrameWork.Global.CurVersionWhereClause;
                                        }

                                        // A statement is added only for an end whose value was
                                        // derived; a missing ground elevation adds none.
                                        arr.Add(strSql);
                                    }
                                }
                                // Same handling for the end point, using the end point ID to find
                                // the ground elevation.
                                if (pLayerName5 == "" || pLayerName2 == "")
                                {
                                    strSql = "select " + pLayerName3 + " from " + ComStructEnumLib.ComClass.SdeSeverPre + layerName1 + " where " + sLayerName3 + "='" + pLayerName5_1.Replace("'", "''") + "' and " + ZenroZo.FrameWork.Global.CurVersionWhereClause;
                                    objValue = ZenroZo.Utility.DbUtil.GetInstance.ExecuteScalar(strSql);
                                    if (objValue == null || objValue.ToString() == "")
                                    {
                                        if (!ItemValue.Contains(pLayerName5_1 + "/地面高程为空"))
                                            ItemValue.Add(pLayerName5_1 + "/地面高程为空");
                                    }
                                    else
                                    {
                                        // End depth is ground minus end elevation; otherwise end
                                        // elevation is ground minus end depth, written only
                                        // through the queued SQL.
                                        if (pLayerName5 == "")
                                        {
                                            newValue = Convert.ToDouble(objValue) - double.Parse(pLayerName2);
                                            pLayerName5 = newValue.ToString("0.00");

                                            strSql = "update " + ComStructEnumLib.ComClass.SdeSeverPre + StrInfo + " set " + sLayerName5 + "=" + double.Parse(pLayerName5) + " where " + sLayerName4_1 + "='" + pLayerName4_1.Replace("'", "''") + "' and " + sLayerName5_1 + "='" + pLayerName5_1.Replace("'", "''") + "' and " + ZenroZo.FrameWork.Global.CurVersionWhereClause;
                                        }
                                        else
                                        {
                                            newValue = Convert.ToDouble(objValue) - double.Parse(pLayerName5);
                                            pLayerName2 = newValue.ToString("0.00");
                                            strSql = "update " + ComStructEnumLib.ComClass.SdeSeverPre + StrInfo + " set " + sLayerName2 + "=" + double.Parse(pLayerName2) + " where " + sLayerName4_1 + "='" + pLayerName4_1.Replace("'", "''") + "' and " + sLayerName5_1 + "='" + pLayerName5_1.Replace("'", "''") + "' and " + ZenroZo.FrameWork.Global.CurVersionWhereClause;
                                        }
                                        arr.Add(strSql);
                                    }
                                }
                                pFeature = pFeatureCursor.NextFeature();
                            }
                        }
                        // The line layer name gets the features that could not be derived, and the
                        // point layer name gets the point IDs lacking ground elevation. A layer
                        // with neither adds no entry.
                        if (lstErrMsg.Count > 0)
                            m_LayerInfo.Add(StrInfo, lstErrMsg);
                        if (ItemValue.Count > 0)
                            m_LayerInfo.Add(layerName1, ItemValue);
                        // Releases the cursor's COM object before moving on to the next layer.
                        ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pFeatureCursor);
                    }
                    pFeatureLayer = pEnumLayer.Next() as IFeatureLayer;
                }

                // All statements from every layer run in one Command call after the loop, so no
                // table changes until every layer has been read.
                if (arr.Count > 0)
                    ZenroZo.Utility.DbUtil.GetInstance.Command(arr);

                // Whenever any layer has entries, the problem form opens non-modally, owned by the
                // main frame.
                if (m_LayerInfo.Count > 0)
                {
                    frmPipeAttInfo frm = new frmPipeAttInfo(m_LayerInfo);
                    frm.Owner = ZenroZo.FrameWork.Global.SysMainFrm;
                    frm.Show();
                }
                // Shown after every run that gets this far, including when the problem form lists
                // unfilled items or when no statement was queued.
                DevExpress.XtraEditors.XtraMessageBox.Show("属性刷新成功！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception ex)
            {
                // The exception message is shown here; OnMouseDown closes the wait form after
                // Search returns.
                DevExpress.XtraEditors.XtraMessageBox.Show("管线属性赋值出错，错误信息为" + ex.Message + "请与管理员联系！", "注意", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

    }
}
