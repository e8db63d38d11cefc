/*
 * Finds pairs of pipe polylines in the map that come within the sum of their radii both in plan
 * and in profile, and lists them in a six-column DataTable bound to a grid. The constructor does
 * the whole run: it fills pEnumLayer and pResultTable, then passes every feature of each top-level
 * feature layer through DoCollision. DoCollision buffers that feature, searches the visible pipe
 * polyline layers from pEnumLayer, and uses ReturnDistance and GetDS to measure each hit.
 * dialedLines is shared by all DoCollision calls so that a pair already judged from one side is
 * not judged again from the other.
 */
using System.Linq;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.esriSystem;
using ZenroZo.Utility;

namespace Elredex.Pipe.PipeCheck.BusinessModules
{
    /// <summary>
    /// 管线碰撞分析
    /// </summary>
    public partial class PipeCollision
    {

        /// <summary>
        /// Maps each processed feature to the ArrayList of features its buffer found. DoCollision
        /// reads it to skip the reverse pair B–A after A–B, and adds an entry at the end of each
        /// feature's pass.
        /// </summary>
        private System.Collections.Hashtable dialedLines;
        /// <summary>
        /// Progress window stepped through the whole run; the constructor creates one when none is
        /// passed in.
        /// </summary>
        private frmProgressBar m_progressWnd;
        /// <summary>
        /// Enumeration of layers matching the UID set in initEnmuLayers. Each Next call advances
        /// it, so DoCollision resets it before every pass.
        /// </summary>
        private IEnumLayer pEnumLayer;
        /// <summary>
        /// Result rows for the grid; DoCollision writes columns by index, so it depends on the
        /// column order set in initDataTable.
        /// </summary>
        private DataTable pResultTable;
        /// <summary>
        /// Plain 3D point or vector used only by the closest-point arithmetic in ReturnDistance.
        /// </summary>
        private struct XYZ
        {
            public double x;
            public double y;
            public double z;
        }

        /// <summary>
        /// Field names holding the start and end point numbers of a pipe, read by GetPipeLineInfo;
        /// both constructors set them.
        /// </summary>
        private string fld_Ept;

        private string fld_Spt;

        /// <summary>
        /// Sets only the field names and runs no analysis.
        /// </summary>
        public PipeCollision()
        {
            fld_Spt = "S_Point";
            fld_Ept = "E_Point";
        }

        /// <summary>
        /// Order matters: initEnmuLayers and initDataTable must run before the loop, because
        /// DoCollision reads pEnumLayer and writes pResultTable.
        /// </summary>
        public PipeCollision(AxMapControl mapControl, GridControl gridControlCollision, frmProgressBar m_frmProgress)
        {
            fld_Spt = "S_Point";
            fld_Ept = "E_Point";
            m_pMapControl = mapControl.GetOcx() as IMapControlDefault;
            m_progressWnd = m_frmProgress;
            if (m_progressWnd == null)
            {
                m_progressWnd = new frmProgressBar();
            }
            m_progressWnd.Show();
            m_progressWnd.StepIt("正在初始化……");
            initEnmuLayers(mapControl);
            initDataTable();
            // With no layers in the map, nothing is analysed and the grid is not bound.
            if (mapControl.Map.LayerCount >= 1)
            {
                if (dialedLines != null)
                {
                    dialedLines.Clear();
                }
                else
                {
                    dialedLines = new System.Collections.Hashtable();
                }

                // Walks only top-level layers by index, whereas pEnumLayer is recursive, so a
                // layer inside a group layer can be found as a neighbour but is never taken as the
                // selected layer.
                for (int i = 0; i < mapControl.Map.LayerCount; i++)
                {
                    // Lets the progress window repaint during the long per-layer scan.
                    Application.DoEvents();
                    // The cast yields null for a layer that is not a feature layer, and such a
                    // layer is skipped.
                    IFeatureLayer pSelectLayer = mapControl.Map.get_Layer(i) as IFeatureLayer;
                    if (pSelectLayer == null)
                    {
                        continue;
                    }
                    m_progressWnd.StepIt("开始分析 " + pSelectLayer.Name + "...");
                    IFeatureCursor pCu = pSelectLayer.Search(null, false);
                    IFeature pFt = pCu.NextFeature();
                    // totalCount sizes the progress bar, and currCount starts at 1 so the text
                    // reads "1/N" for the first feature.
                    int totalCount = pSelectLayer.FeatureClass.FeatureCount(null);
                    int currCount = 1;
                    m_progressWnd.SetLength(totalCount);
                    while (pFt != null)
                    {
                        m_progressWnd.StepIt("正在分析 " + pSelectLayer.Name + " : " + currCount + "/" + totalCount);
                        Application.DoEvents();
                        this.DoCollision(pFt, pSelectLayer, dialedLines);
                        pFt = pCu.NextFeature();
                        currCount++;
                    }
                    // Releases the cursor before moving to the next layer so its COM resources are
                    // not held for the whole run.
                    ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pCu);
                }
                // The grid is bound only after every layer has been processed, so it shows the
                // complete result set.
                gridControlCollision.DataSource = pResultTable;
                gridControlCollision.RefreshDataSource();
                m_progressWnd.Hide();
            }

        }

        private void DoCollision(IFeature pSelectFeat, IFeatureLayer pSelectLayer, System.Collections.Hashtable dialedLines)
        {
            double dSelectFeatRadius = 0;
            // Only features whose class alias contains 管线 are analysed; any other feature is
            // passed over and gets no dialedLines entry.
            if (pSelectFeat.Class.AliasName.IndexOf("管线") >= 0)
            {
                string strStartPoint;
                string strEndPoint;
                PipeCatalog pipeCatalog;
                GetPipeLineInfo(pSelectFeat, out pipeCatalog, out strStartPoint, out strEndPoint);
                var pipeSegment = new PipeSegment(pipeCatalog, strStartPoint, strEndPoint);
                if (pSelectFeat != null)
                {
                    double dBufferRadius = 2.5; //拟定2.5米。
                    // The selected pipe's radius is computed once and reused for every neighbour
                    // in this pass.
                    dSelectFeatRadius = GetDS(pSelectFeat);

                    IPolyline pSelectPolyline = pSelectFeat.Shape as IPolyline;

                    ITopologicalOperator pTopo = pSelectPolyline as ITopologicalOperator;

                    // The buffer only narrows the search; whether a pair is listed is decided
                    // afterwards by the clearance tests.
                    IPolygon pBufferRegin = pTopo.Buffer(dBufferRadius) as IPolygon;
                    IZAware pIZBufferRegion = pBufferRegin as IZAware;
                    ((IZ)pBufferRegin).SetConstantZ(5);
                    var pSpatialFilter = new SpatialFilterClass();
                    pSpatialFilter.Geometry = pBufferRegin;
                    //空间关系类型，相交
                    pSpatialFilter.SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;
                    // The previous pass left the enumeration at its end, so without this reset no
                    // layer would be searched.
                    pEnumLayer.Reset();
                    IFeatureLayer pFeatLayer = pEnumLayer.Next() as IFeatureLayer;

                    // Collects every feature found in the buffer, including those later rejected
                    // by the clearance tests; it is stored in dialedLines once all layers are
                    // done.
                    System.Collections.ArrayList ar = new System.Collections.ArrayList();
                    while (pFeatLayer != null)
                    {
                        Application.DoEvents();

                        // Neighbour layers are taken only when visible, when their layer name
                        // contains 管线, and when their geometry is polyline; the selected feature
                        // was tested on its class alias instead.
                        if (
                            (!pFeatLayer.Visible)
                            ||
                            pFeatLayer.Name.IndexOf("管线") < 0
                            ||
                            pFeatLayer.FeatureClass.ShapeType != esriGeometryType.esriGeometryPolyline
                            )
                        {
                            pFeatLayer = pEnumLayer.Next() as IFeatureLayer;
                            continue;
                        }

                        // An exception while searching one layer is shown in a message box, and
                        // the loop continues with the next layer.
                        try
                        {
                            IFeatureCursor pFeatCursor = pFeatLayer.Search(pSpatialFilter, false);
                            IFeature pFeat = pFeatCursor.NextFeature();
                            while (pFeat != null)
                            {
                                Application.DoEvents();

                                // Skips the selected feature itself; & on two bools evaluates both
                                // sides, which costs only an extra OID read.
                                if ((pFeatLayer == pSelectLayer) & (pFeat.OID == pSelectFeat.OID))
                                {
                                    pFeat = pFeatCursor.NextFeature();
                                    continue;
                                }

                                ar.Add(pFeat);

                                // If the neighbour was processed earlier and its list holds the
                                // selected feature, this pair was already judged from the other
                                // side.
                                if (dialedLines.ContainsKey(pFeat))
                                {
                                    System.Collections.ArrayList getKey = dialedLines[pFeat] as System.Collections.ArrayList;
                                    if (getKey.Contains(pSelectFeat))
                                    {
                                        pFeat = pFeatCursor.NextFeature();
                                        continue;
                                    }
                                }


                                // NewRow gives a row with the table's schema that is not yet part
                                // of the table; it is added only at the end, after all tests pass.
                                DataRow drm = pResultTable.NewRow();
                                // A layer named SDE.X with OID 12 is shown as X(12).
                                drm[0] = pSelectLayer.Name.Replace("SDE.", "") + "(" + pSelectFeat.OID + ")";
                                drm[1] = pFeatLayer.Name.Replace("SDE.", "") + "(" + pFeat.OID + ")";

                                // dFromY and dToY stay 0, so both near distances below are just
                                // the two radii summed.
                                double dFromY = 0, dToY = 0;

                                double dSelectFeatY = 0, dFeatY = 0;
                                double dDistance, dDistanceVert;

                                // dDistance is the plan distance and dDistanceVert the profile
                                // distance between the two pipes.
                                ReturnDistance(pSelectFeat, pFeat, out dDistance, out dDistanceVert, ref dSelectFeatY, ref dFeatY);

                                double dFeatRadius = GetDS(pFeat);

                                // For radii 0.15 and 0.25 both near distances are 0.4.
                                double dFromNearDisY = dFromY + dSelectFeatRadius + dFeatRadius;
                                double dToNearDisY = dToY + dSelectFeatRadius + dFeatRadius;

                                // Clearances are the distances minus both radii; with a plan
                                // distance of 0.3 and radii 0.15 and 0.25, dCmpFromDisY is −0.1,
                                // which is an overlap.
                                double dCmpFromDisY = dDistance - dSelectFeatRadius - dFeatRadius;
                                double dCmpToDisY = dDistanceVert - dSelectFeatRadius - dFeatRadius;

                                // A pair stays only when neither clearance is positive, meaning
                                // the pipes come within their summed radii both in plan and in
                                // profile.
                                if ((dCmpFromDisY > 0) || (dCmpToDisY > 0))
                                {
                                    pFeat = pFeatCursor.NextFeature();
                                    continue;
                                }

                                // Pairs from the same layer are never reported, although they were
                                // already recorded in ar.
                                if (pFeatLayer == pSelectLayer)
                                {
                                    drm.Delete();
                                    //不让自己跟自己比。。。
                                    pFeat = pFeatCursor.NextFeature();
                                    continue;
                                }

                                // After the clearance test, dDistance is at most the summed radii,
                                // so this drops only the pairs that just touch.
                                if (dDistance >= dFromNearDisY)
                                {
                                    drm.Delete();
                                    pFeat = pFeatCursor.NextFeature();
                                    continue;
                                }

                                // Here dDistance lies below the summed radii, so the negative
                                // horizontal clearance is clamped and reported as 0.00.
                                if (dCmpFromDisY < 0)
                                {
                                    dCmpFromDisY = 0;
                                }

                                // The vertical clearance is reported as computed, so it is
                                // negative when the pipes overlap in profile; 否 goes into the 符合规范
                                // column.
                                if (dDistanceVert <= dToNearDisY)
                                {
                                    drm[2] = dCmpFromDisY.ToString("0.00");
                                    drm[3] = dCmpToDisY.ToString("0.00");
                                    drm[4] = "否";
                                    drm[5] = "垂直净距不符合标准";
                                }
                                else
                                {
                                    drm.Delete();
                                    pFeat = pFeatCursor.NextFeature();
                                    continue;
                                }
                                pResultTable.Rows.Add(drm);
                                pFeat = pFeatCursor.NextFeature();
                            }
                            //释放
                            ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pFeatCursor);
                        }
                        catch (System.Exception ex)
                        {
                            XtraMessageBox.Show(ex.Message, "碰撞分析");
                        }

                        pFeatLayer = pEnumLayer.Next() as IFeatureLayer;
                    }
                    // The list of everything found in the buffer is stored under the selected
                    // feature so that later passes can recognise pairs already judged.
                    dialedLines.Add(pSelectFeat, ar);

                }
            }
        }

        /// <summary>
        /// Looks the field up by name and returns its raw value; callers convert it with ToString.
        /// </summary>
        private object FindFieldValue(IFeature pFeat, string FieldName)
        {
            int iFieldIndex = pFeat.Fields.FindField(FieldName);
            return pFeat.get_Value(iFieldIndex);
        }

        private double GetDS(IFeature pFeat)
        {
            double dDs = 0;
            double dWidth = 0, dHeight = 0;
            string strDS = "";

            // When the class has no 管径 field, strDS stays empty and ReadRadius falls back to
            // "100", which gives a radius of 0.05.
            int index = pFeat.Fields.FindField("管径");
            if (index != -1)
            {
                strDS = pFeat.get_Value(index).ToString();
            }

            ReadRadius(strDS, out dWidth, out dHeight);

            // ReadRadius has already halved a round diameter, so for a round pipe the value is
            // doubled here before the final halving. For example, "300" stays 0.15.
            if (dHeight == 0)
            {
                dDs = dWidth * 2;
            }
            else
            {
                // For a rectangular section, "400X300" gives 0.4 and 0.3, a diagonal of 0.5, and a
                // returned value of 0.25, the radius of the circle enclosing the section.
                dDs = System.Math.Sqrt(dWidth * dWidth + dHeight * dHeight);
            }
            return dDs / 2;
        }

        /// <summary>
        /// Builds a new AoLayerUtil over the map control for every call and returns its layer with
        /// the given name; ReturnDistance calls it once for each planned pipe it measures.
        /// </summary>
        private IFeatureLayer GetFeatureLayer(string name)
        {
            var aoLayerUtil = new AoLayerUtil(m_pMapControl);

            return aoLayerUtil.GetFeatureLayer(name);
        }

        /// <summary>
        /// The catalog gets the class alias as its table name, and the start and end point numbers
        /// are returned trimmed.
        /// </summary>
        private void GetPipeLineInfo(IFeature pFeat, out PipeCatalog p, out string sPt, out string ePt)
        {
            p = new PipeCatalog();


            p.PipeTableName = pFeat.Class.AliasName;
            int iFieldIndex = 0;
            iFieldIndex = pFeat.Fields.FindField(fld_Spt);
            sPt = pFeat.get_Value(iFieldIndex).ToString().Trim();

            iFieldIndex = pFeat.Fields.FindField(fld_Ept);
            ePt = pFeat.get_Value(iFieldIndex).ToString().Trim();
        }

        /// <summary>
        /// Returns the first feature whose Exp_No equals pointID, or null when there is none; a
        /// null pointID searches for an empty string.
        /// </summary>
        private IFeature GetPipePoint(string pointID, IFeatureClass pFeatClass)
        {
            IFeature pFeat = null;
            IQueryFilter pQFilter = new QueryFilterClass();
            // Doubling single quotes keeps the value a single SQL literal, so A'1 is searched as
            // 'A''1'.
            pQFilter.WhereClause = "Exp_No= '" + (pointID ?? string.Empty).Replace("'", "''") + "'";
            IFeatureCursor pSelectCursor = pFeatClass.Search(pQFilter, false);
            pFeat = pSelectCursor.NextFeature();
            // The cursor is released after its one feature has been read; the returned feature is
            // still used by the caller.
            ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pSelectCursor);
            return pFeat;
        }

        /// <summary>
        /// Builds six string columns in the order DoCollision writes them by index (0 to 5), so
        /// reordering columns changes what lands where; the distances are stored already formatted
        /// with two decimals.
        /// </summary>
        private void initDataTable()
        {
            this.pResultTable = new DataTable("碰撞分析");

            DataColumn pColumn;//实例化 DataColumn 列

            pColumn = new DataColumn();
            pColumn.ColumnName = "目标管线";
            pColumn.Caption = "目标管线";
            pColumn.DataType = System.Type.GetType("System.String");
            pResultTable.Columns.Add(pColumn);

            pColumn = new DataColumn();
            pColumn.ColumnName = "范围内管线";
            pColumn.Caption = "范围内管线";
            pColumn.DataType = System.Type.GetType("System.String");
            pResultTable.Columns.Add(pColumn);

            pColumn = new DataColumn();
            pColumn.ColumnName = "水平净距";
            pColumn.Caption = "水平净距";
            pColumn.DataType = System.Type.GetType("System.String");
            pResultTable.Columns.Add(pColumn);

            pColumn = new DataColumn();
            pColumn.ColumnName = "垂直净距";
            pColumn.Caption = "垂直净距";
            pColumn.DataType = System.Type.GetType("System.String");
            pResultTable.Columns.Add(pColumn);

            pColumn = new DataColumn();
            pColumn.ColumnName = "符合规范";
            pColumn.Caption = "符合规范";
            pColumn.DataType = System.Type.GetType("System.String");
            pResultTable.Columns.Add(pColumn);

            pColumn = new DataColumn();
            pColumn.ColumnName = "备注";
            pColumn.Caption = "备注";
            pColumn.DataType = System.Type.GetType("System.String");
            pResultTable.Columns.Add(pColumn);
        }

        private void initEnmuLayers(AxMapControl mapControl)
        {
            UIDClass uid = new UIDClass();
            uid.Value = "{E156D7E5-22AF-11D3-9F99-00C04F6BC78E}";
            // The true argument makes the enumeration recursive, so matching layers nested inside
            // group layers are included.
            pEnumLayer = mapControl.Map.get_Layers(uid, true);
            pEnumLayer.Reset();
        }

        /// <summary>
        /// Parses a 管径 text into width and height and scales them down: a round size yields half
        /// its value over 1000, a rectangular size yields each side over 1000.
        /// </summary>
        private void ReadRadius(string strDS, out double dWidth, out double dHeight)
        {
            dWidth = 0;
            dHeight = 0;
            // Only the text after the last "/" is kept, so "200/300" becomes "300"; a "/" at
            // position 0 is not stripped.
            int index = strDS.LastIndexOf("/");
            if (index > 0)
            {
                strDS = strDS.Substring(index + 1, strDS.Length - index - 1);
            }
            else
            {
                // The same stripping is applied for the last "| " when there is no "/"; the space
                // that remains is accepted by double.Parse.
                index = strDS.LastIndexOf("| ");
                if (index > 0)
                {
                    strDS = strDS.Substring(index + 1, strDS.Length - index - 1);
                }
            }

            // Blank or missing sizes are treated as "100".
            if (strDS.Trim().Length == 0)
            {
                strDS = "100";
            }
            // Only an upper-case X separates width and height, so "400X300" gives 400 and 300; a
            // lower-case x fails to parse and falls back to 100.
            index = strDS.IndexOf("X");
            try
            {
                if (index > 0)
                {
                    dWidth = double.Parse(strDS.Substring(0, index));
                    dHeight = double.Parse(strDS.Substring(index + 1, strDS.Length - index - 1));
                }
                else
                {
                    dWidth = double.Parse(strDS);
                }
            }
            catch (System.Exception )
            {
                // Any text that does not parse becomes a round size of 100.
                dWidth = 100;
                dHeight = 0;
            }

            // A height of 0, including "400X0", is treated as round; "300" becomes 0.15.
            if (dHeight == 0)
            {
                dWidth = dWidth / 2000;
            }
            else
            {
                dWidth = dWidth / 1000;
                dHeight = dHeight / 1000;
            }
        }

        /// <summary>
        /// m_2DdistanceLevel is the plan distance between the two polylines; m_2DdistanceVert comes
        /// from the 3D closest points of their end-to-end segments, or from a profile comparison
        /// when those points fall outside a segment.
        /// </summary>
        private void ReturnDistance(IFeature pFeat1, IFeature pFeat2, out double m_2DdistanceLevel, out double m_2DdistanceVert,
          ref double pSelectFeatY, ref double pFeatY)
        {
            XYZ p1, p2, p3, p4;
            IPolyline pPolyline = pFeat1.Shape as IPolyline;
            IPolyline ptargetPolyline = pFeat2.Shape as IPolyline;

            IPoint from = pPolyline.FromPoint;
            IPoint to = pPolyline.ToPoint;
            IProximityOperator pProx = pPolyline as IProximityOperator;

            // IProximityOperator measures in 2D, so this distance ignores Z.
            m_2DdistanceLevel = pProx.ReturnDistance(ptargetPolyline);

            // Because the test is > 0, the text 规划管线 counts only when it appears after the first
            // character of the alias.
            if (pFeat1.Class.AliasName.IndexOf("规划管线") > 0)
            {
                string spt = FindFieldValue(pFeat1, "S_Point").ToString();
                string ept = FindFieldValue(pFeat1, "E_Point").ToString();
                IFeatureLayer layer = GetFeatureLayer("规划管点");
                // Both end points are looked up in the 规划管点 layer by Exp_No; if either is missing,
                // the polyline's own end points are used.
                IFeature sP = GetPipePoint(spt, layer.FeatureClass);
                IFeature eP = GetPipePoint(ept, layer.FeatureClass);
                if (sP == null || eP == null)
                {
                    p1.x = from.X;
                    p1.y = from.Y;
                    p1.z = from.Z;

                    p2.x = to.X;
                    p2.y = to.Y;
                    p2.z = to.Z;
                }
                else
                {
                    p1.x = double.Parse(FindFieldValue(sP, "X").ToString());
                    p1.y = double.Parse(FindFieldValue(sP, "Y").ToString());
                    double deep = double.Parse(FindFieldValue(pFeat1, "S_Deep").ToString());
                    double sfjg = double.Parse(FindFieldValue(sP, "地表高程").ToString());
                    // Elevation is the ground level minus the depth; for example, 12.5 − 1.8 gives
                    // 10.7.
                    p1.z = sfjg - deep;

                    p2.x = double.Parse(FindFieldValue(eP, "X").ToString());
                    p2.y = double.Parse(FindFieldValue(eP, "Y").ToString());
                    deep = double.Parse(FindFieldValue(pFeat1, "E_Deep").ToString());
                    sfjg = double.Parse(FindFieldValue(eP, "地表高程").ToString());
                    p2.z = sfjg - deep;
                }
            }
            else
            {
                p1.x = from.X;
                p1.y = from.Y;
                p1.z = from.Z;

                p2.x = to.X;
                p2.y = to.Y;
                p2.z = to.Z;
            }

            IPoint tfrom = ptargetPolyline.FromPoint;
            IPoint tto = ptargetPolyline.ToPoint;

            if (pFeat2.Class.AliasName.IndexOf("规划管线") > 0)
            {
                string spt = FindFieldValue(pFeat2, "S_Point").ToString();
                string ept = FindFieldValue(pFeat2, "E_Point").ToString();
                IFeatureLayer layer = GetFeatureLayer("规划管点");
                IFeature sP = GetPipePoint(spt, layer.FeatureClass);
                IFeature eP = GetPipePoint(ept, layer.FeatureClass);
                if (sP == null || eP == null)
                {
                    p3.x = tfrom.X;
                    p3.y = tfrom.Y;
                    p3.z = tfrom.Z;

                    p4.x = tto.X;
                    p4.y = tto.Y;
                    p4.z = tto.Z;
                }
                else
                {
                    p3.x = double.Parse(FindFieldValue(sP, "X").ToString());
                    p3.y = double.Parse(FindFieldValue(sP, "Y").ToString());
                    double deep = double.Parse(FindFieldValue(pFeat2, "S_Deep").ToString());
                    double sfjg = double.Parse(FindFieldValue(sP, "地表高程").ToString());
                    p3.z = sfjg - deep;

                    p4.x = double.Parse(FindFieldValue(eP, "X").ToString());
                    p4.y = double.Parse(FindFieldValue(eP, "Y").ToString());
                    deep = double.Parse(FindFieldValue(pFeat2, "E_Deep").ToString());
                    sfjg = double.Parse(FindFieldValue(eP, "地表高程").ToString());
                    p4.z = sfjg - deep;
                }
            }
            else
            {
                p3.x = tfrom.X;
                p3.y = tfrom.Y;
                p3.z = tfrom.Z;

                p4.x = tto.X;
                p4.y = tto.Y;
                p4.z = tto.Z;
            }
            // vector3 runs along the first pipe (p1 to p2), vector2 along the second (p3 to p4),
            // and vector1 is p1 − p3.
            XYZ vector1, vector2, vector3;

            vector1.x = p1.x - p3.x;
            vector1.y = p1.y - p3.y;
            vector1.z = p1.z - p3.z;

            vector2.x = p4.x - p3.x;
            vector2.y = p4.y - p3.y;
            vector2.z = p4.z - p3.z;

            vector3.x = p2.x - p1.x;
            vector3.y = p2.y - p1.y;
            vector3.z = p2.z - p1.z;

            double dDotVec12 = vector1.x * vector2.x + vector1.y * vector2.y + vector1.z * vector2.z;
            double dDotVec23 = vector2.x * vector3.x + vector2.y * vector3.y + vector2.z * vector3.z;
            double dDotVec13 = vector1.x * vector3.x + vector1.y * vector3.y + vector1.z * vector3.z;

            double dDotVec22 = vector2.x * vector2.x + vector2.y * vector2.y + vector2.z * vector2.z;
            double dDotVec33 = vector3.x * vector3.x + vector3.y * vector3.y + vector3.z * vector3.z;

            // u and t locate the mutually closest points of the two infinite lines. dDvisor equals
            // |vector3|²|vector2|² − (vector2·vector3)², which is zero for parallel lines; u then
            // becomes NaN or infinite, and the else branch is taken.
            double dDvisor = dDotVec33 * dDotVec22 - dDotVec23 * dDotVec23;

            double dDividend = dDotVec12 * dDotVec23 - dDotVec13 * dDotVec22;
            double u = dDividend / dDvisor;

            // t follows from requiring the connecting vector to be perpendicular to vector2 once u
            // is known.
            double t = (dDotVec12 + dDotVec23 * u) / dDotVec22;

            IPoint pPointAB = new PointClass();
            IPoint pPointCD = new PointClass();

            // Both parameters lie in [0,1] only when the closest points lie inside both segments.
            // For (0,0,10)–(10,0,10) and (5,−5,8)–(5,5,8), u and t are both 0.5.
            if (u >= 0 & u <= 1 & t >= 0 & t <= 1)
            {
                XYZ XYZAB;
                XYZAB.x = p1.x + u * vector3.x;
                XYZAB.y = p1.y + u * vector3.y;
                XYZAB.z = p1.z + u * vector3.z;


                XYZ XYZCD;
                XYZCD.x = p3.x + t * vector2.x;
                XYZCD.y = p3.y + t * vector2.y;
                XYZCD.z = p3.z + t * vector2.z;

                pPointAB.X = XYZAB.x;
                pPointAB.Y = XYZAB.y;
                pPointAB.Z = XYZAB.z;
                pPointCD.X = XYZCD.x;
                pPointCD.Y = XYZCD.y;
                pPointCD.Z = XYZCD.z;

                pSelectFeatY = XYZAB.y;
                pFeatY = XYZCD.y;
                // Uses only the X and Z differences between the closest points; in the example
                // above (5,0,10) and (5,0,8) give 2.
                m_2DdistanceVert = System.Math.Sqrt((pPointAB.X - pPointCD.X) * (pPointAB.X - pPointCD.X) + (pPointAB.Z - pPointCD.Z) * (pPointAB.Z - pPointCD.Z));
            }
            else
            {
                // Otherwise each segment is laid into the Y–Z plane, with Y as x and Z as y, and
                // the 2D distance between the two profile segments is taken.
                IPoint pft1 = new PointClass();
                IPoint pft2 = new PointClass();

                // Planned pipes use the end points computed above, including the derived
                // elevations; other pipes read their geometry end points again.
                if (pFeat1.Class.AliasName.IndexOf("规划管线") > 0)
                {
                    pft1.X = p1.y;
                    pft1.Y = p1.z;

                    pft2.X = p2.y;
                    pft2.Y = p2.z;

                }
                else
                {
                    pft1.X = pPolyline.FromPoint.Y;
                    pft1.Y = pPolyline.FromPoint.Z;

                    pft2.X = pPolyline.ToPoint.Y;
                    pft2.Y = pPolyline.ToPoint.Z;
                }

                IPoint pFt1 = new PointClass();
                IPoint pFt2 = new PointClass();

                if (pFeat2.Class.AliasName.IndexOf("规划管线") > 0)
                {
                    pFt1.X = p3.y;
                    pFt1.Y = p3.z;

                    pFt2.X = p4.y;
                    pFt2.Y = p4.z;
                }
                else
                {

                    pFt1.X = ptargetPolyline.FromPoint.Y;
                    pFt1.Y = ptargetPolyline.FromPoint.Z;

                    pFt2.X = ptargetPolyline.ToPoint.Y;
                    pFt2.Y = ptargetPolyline.ToPoint.Z;
                }

                IPolyline ppls1 = new PolylineClass { FromPoint = pft1, ToPoint = pft2 };
                IPolyline ppls2 = new PolylineClass { FromPoint = pFt1, ToPoint = pFt2 };


                m_2DdistanceVert = (ppls1 as IProximityOperator).ReturnDistance(ppls2);
            }
        }
    }
}
