/*
 * Runs a cover-depth check on a pipe the user clicks. OnMouseDown finds the pipe under the cursor
 * with selectPipe and reads its attributes through getPipeJJInfo. It rejects the pipe unless its
 * burial kind mentions 直埋 or 管沟. SelectRoad then uses serchLocation and MinDisRoad to decide
 * whether the pipe crosses the nearest road centerline, which picks the sidewalk or carriageway
 * limit from GetFTGJGF. The average of the start and end depths is compared with that limit, and
 * the result is shown in one frmFTSD window that is reused across clicks. The leftroad, rightroad
 * and getRoadWith helpers parse a lane-layout string of letter codes followed by widths.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.esriSystem;

using ComStructEnumLib;
using ZenroZo.FrameWork;
using ZenroZo.Utility;

namespace ZenroZo.PipeTools
{
    public partial class FTSDTool : BaseTool
    {
        // The map control that OnCreate takes from the hook, and the roads that the last search found.
        private ESRI.ArcGIS.Controls.IMapControlDefault m_pMapControl;
        private System.Collections.Generic.List<ESRI.ArcGIS.Geodatabase.IFeature> m_ListRoad;
        /// <summary>
        /// The result window is kept across clicks and is only created again when it is null or has
        /// been disposed.
        /// </summary>
        private frmFTSD frm = null;
        public FTSDTool()
        {
            m_pMapControl = null;
        }
        /// <summary>
        /// The as cast gives null for any hook that is not an IMapControlDefault, so this tool
        /// depends on being hosted by a map control.
        /// </summary>
        public override void OnCreate(object hook)
        {
            this.m_pMapControl = hook as IMapControlDefault;
        }

        /// <summary>
        /// This only writes a prompt (left-click a pipe to analyse cover depth) to the framework
        /// output; the analysis itself runs in OnMouseDown.
        /// </summary>
        public override void OnClick()
        {
            Global.OutputMessage(this, "覆土深度分析： 鼠标左键选择管线，进行分析");
        }

        public override void OnMouseDown(int Button, int Shift, int X, int Y)
        {
            // Screen pixels are converted to map coordinates, so the pick works at any zoom level.
            IPoint pPoint = this.m_pMapControl.ToMapPoint(X, Y);
            IFeature pPipeFeature = selectPipe(pPoint);
            // When no visible pipe lies within the pick tolerance, the click does nothing and
            // shows no message.
            if (pPipeFeature == null) return;
            getPipeJJInfo pGetPipeJJInfo = new getPipeJJInfo();
            PipeJJInfo pPipeJJInfo = pGetPipeJJInfo.DataDis(pPipeFeature);

            // Any burial kind that contains neither 直埋 (direct burial) nor 管沟 (trench) stops here
            // with a notice, before any road search is made.
            if (!pPipeJJInfo.D_TypeKind.Contains("直埋") && !pPipeJJInfo.D_TypeKind.Contains("管沟"))
            {
                MessageBox.Show("该管线为非直埋或管沟类管线！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // The start and end depths are averaged; for example 1.2 and 1.6 give 1.4, which is
            // compared with the limit below.
            double fDeep = (pPipeJJInfo.StartDeep + pPipeJJInfo.EndDeep) / 2;
            bool IsSidewalk = false;
            // A false return means no road layer was found, and SelectRoad has already shown its
            // own message. A pipe with no road nearby still returns true and counts as sidewalk.
            if (!SelectRoad(pPipeFeature, out IsSidewalk))
            {
                return;
            }
            // The required depth depends on both the pipe's attributes and the sidewalk flag from
            // SelectRoad.
            double fGBDeep = pGetPipeJJInfo.GetFTGJGF(pPipeJJInfo, IsSidewalk);

            if (frm == null || (frm != null && frm.IsDisposed))
            {
                frm = new frmFTSD();
                // With the main frame as Owner, the window stays above the main frame.
                frm.Owner = Global.SysMainFrm;
                frm.Show();
            }
            frm.PipeType = pPipeJJInfo.PipeKind;
            frm.GB = fGBDeep.ToString() + " 米";
            frm.Deep = fDeep.ToString("0.00") + " 米";
            // Abs compares depths stored as negative numbers by size. For example, depth 1.4
            // against a limit of 0.7 gives 符合规范 (conforms), 0.5 against 0.7 gives 不符合规范, and equal
            // values conform.
            if (System.Math.Abs(fDeep) >= fGBDeep)
                frm.Result = "符合规范";
            else
                frm.Result = "不符合规范";
            // init is called last, after PipeType, GB, Deep and Result hold the new pipe's values.
            frm.init();
        }

        /// <summary>
        /// 点选管线线要素
        /// </summary>
        /// <param name="pPoint"></param>
        /// <returns></returns>
        private IFeature selectPipe(IPoint pPoint)
        {
            //设置查找范围
            string layerName = "";
            // Four display points are converted to a map distance, so the pick tolerance stays the
            // same size on screen at every scale.
            double dis = this.m_pMapControl.ActiveView.ScreenDisplay.DisplayTransformation.FromPoints(4);
            IGeometry geom = (pPoint as ITopologicalOperator).Buffer(dis);
            ISpatialFilter pSpatialFilter = new SpatialFilter();
            pSpatialFilter.Geometry = geom;
            pSpatialFilter.GeometryField = "shape";
            pSpatialFilter.SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;
            //遍历所有图层
            UID pID = new UIDClass();
            pID.Value = "{40A9E885-5533-11d0-98BE-00805F7CED21}";
            // The UID limits which layers get_Layers returns, and the true argument also walks
            // into group layers.
            IEnumLayer ls = this.m_pMapControl.Map.get_Layers(pID, true);
            IMapLayers mapLayers = this.m_pMapControl.Map as IMapLayers;
            ls.Reset();
            // The direct cast relies on every layer from this enumeration being an IFeatureLayer.
            IFeatureLayer pFeatureLayer = (IFeatureLayer)ls.Next();
            while (pFeatureLayer != null)
            {
                IFeatureClass pFeaClass = pFeatureLayer.FeatureClass;
                IDataset pDataset = (IDataset)pFeatureLayer;
                // The name is upper-cased and ComClass.SdeSeverPre is removed, which is the form
                // isPipeLine is given.
                layerName = pDataset.BrowseName.ToUpper().Replace(ComClass.SdeSeverPre, "");
                // A layer is only searched if it holds polylines, is visible on the map
                // (IsLayerVisible also takes parent group visibility into account) and
                // Chi2EngConversion names it a pipe layer.
                if (pFeaClass.ShapeType == esriGeometryType.esriGeometryPolyline
                    && mapLayers.IsLayerVisible(pFeatureLayer) == true
                    && Chi2EngConversion.GetInstance.isPipeLine(layerName))
                {
                    IFeatureCursor pFeaCursor = pFeatureLayer.Search(pSpatialFilter, false);
                    IFeature pFea = pFeaCursor.NextFeature();
                    // The first feature of the first matching layer, in enumeration order, wins.
                    // Only that layer's selection is cleared and replaced before the selection
                    // phase is redrawn, so an overlapping pipe in a later layer is never picked.
                    if (pFea != null)
                    {
                        (pFeatureLayer as IFeatureSelection).Clear();
                        (pFeatureLayer as IFeatureSelection).Add(pFea);
                        this.m_pMapControl.Refresh(esriViewDrawPhase.esriViewGeoSelection, null, this.m_pMapControl.ActiveView.FullExtent);
                        return pFea;
                    }
                    // The cursor is released only when the layer had no hit, before the next layer
                    // is tried.
                    ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pFeaCursor);
                }
                pFeatureLayer = (IFeatureLayer)ls.Next();
            }
            return null;
        }

        /// <summary>
        /// 选取道路
        /// </summary>
        /// <param name="pPipeFeature">管线要素</param>
        /// <param name="Sidewalk">true表示管线在人行道下；false：管线在机动车道下</param>
        /// <returns>是否找到道路图层</returns>
        private bool SelectRoad(IFeature pPipeFeature, out bool Sidewalk)
        {
            Sidewalk = false;
            IPolyline pPolyline = pPipeFeature.Shape as IPolyline;

            //判断是否存在道路图层
            string tLayerName = OperateSysValueSetClass.get_SysValueSet("RoadLayerName").ToUpper();
            // The road centerline layer name comes from the RoadLayerName system setting and is
            // upper-cased before lookup. A missing layer is the only path that returns false.
            IFeatureLayer pFeatureLayer = Global.GetSDELayer(tLayerName);
            if (pFeatureLayer == null)
            {
                MessageBox.Show("请添加道路中心线层!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }

            //先判断管线是否在道路下，然后取得最近的道路中心线
            int iResult = 0;
            int iDis = 0;
            ITopologicalOperator pTopologicalOperator = (ITopologicalOperator)pPipeFeature.Shape;
            // The buffer around the pipe grows in steps of 15, 30 and then 45 map units, and each
            // pass replaces m_ListRoad. If none of the three finds a road, iDis reaches 4 and the
            // pipe is reported as under a sidewalk.
            while (iResult == 0)
            {
                iDis++;
                if (iDis >= 4)
                {
                    Sidewalk = true;
                    return true;
                }
                IGeometry pGeometryPoly = pTopologicalOperator.Buffer(15 * iDis);
                serchLocation(pGeometryPoly, pFeatureLayer.FeatureClass);
                iResult = m_ListRoad.Count;
            }

            // m_ListRoad is non-empty when this line is reached, which MinDisRoad needs because it
            // indexes the list directly.
            IFeature pMinDisP = MinDisRoad(pPolyline);
            //获取交点
            IPoint pPoint = Global.getPointInter((pMinDisP.Shape as IPolyline), pPolyline);
            // A pipe that crosses the nearest centerline counts as carriageway and one that does
            // not counts as sidewalk. Both cases return true because the road layer exists.
            if (pPoint != null)
            {
                Sidewalk = false;
                return true;
            }
            else
            {
                Sidewalk = true;
                return true;
            }
        }

        private void serchLocation(IGeometry Geometry, IFeatureClass pFeatureClass)
        {
            // A new list is made on every call, so m_ListRoad only ever holds the latest search's
            // results.
            m_ListRoad = new List<IFeature>();
            ISpatialFilter pSpatialFilter = new SpatialFilter();
            pSpatialFilter.Geometry = Geometry;
            pSpatialFilter.GeometryField = "shape";
            pSpatialFilter.SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;
            // Global.CurVersionWhereClause is applied as an attribute condition together with the
            // spatial test.
            pSpatialFilter.WhereClause = Global.CurVersionWhereClause;
            // With a non-recycling cursor (false), each row gets its own feature object, which the
            // list has to keep after the next NextFeature call.
            IFeatureCursor pCursor = pFeatureClass.Search(pSpatialFilter, false);
            IFeature pFeature = pCursor.NextFeature();
            while (pFeature != null)
            {
                m_ListRoad.Add(pFeature);
                pFeature = pCursor.NextFeature();
            }
            ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pCursor);
        }

        /// <summary>
        /// Returns the road whose AnalysePointWithPolyLine distance to the pipe is smallest. On
        /// ties the earlier road is kept, and if every distance is 9999 or more, the first road is
        /// returned.
        /// </summary>
        private IFeature MinDisRoad(IPolyline pPolyline)
        {
            List<double> pListDis = new List<double>();
            double fMinDis = 9999, fDis = 0;
            IPolyline pPolylineQ;
            int iCount = 0;
            IPoint pPointDrawx = null;
            IPoint pPointDraw = null;
            for (int i = 0; i < m_ListRoad.Count; i++)
            {
                pPolylineQ = m_ListRoad[i].Shape as IPolyline;
                AnalyseComClass.AnalysePointWithPolyLine(pPolyline, pPolylineQ, out pPointDrawx, out pPointDraw, out fDis);
                if (fDis < fMinDis)
                {
                    iCount = i;
                    fMinDis = fDis;
                }
            }
            return m_ListRoad[iCount];
        }

        #region  判断管线所在道路位置的函数
        /// <summary>
        /// 是否管道左边道路
        /// </summary>
        /// <param name="RoadModeInfo">a:机动车道;p:人行道;b:非机动车道; g:绿化带</param>
        /// <param name="distance">管道离道路中心线的距离</param>
        /// <returns></returns>
        private bool leftroad(string RoadModeInfo, double distance)
        {
            // Each lowercase letter opens a segment, and the characters after it build that
            // segment's width text in memoStr. When the next letter arrives, the widths of all
            // earlier segments are summed, and if distance fits within that sum the result is
            // whether the last of them is 人行道. For example, with p3a4p3 and distance 2, at a the
            // total is 3 and 2 ≤ 3, so the segment is p and the result is true. If distance never
            // fits before the string ends, true is returned.
            List<comboItem> pListComboItem = new List<comboItem>();
            int num = -1;
            for (int i = 0; i < RoadModeInfo.Length; i++)
            {
                if (RoadModeInfo[i] >= 'a' && RoadModeInfo[i] <= 'z')
                {
                    num = num + 1;
                    if (num > 0)
                    {
                        double total = 0;
                        for (int j = 0; j < num; j++)
                        {
                            total = total + double.Parse(pListComboItem[j].memoStr);
                        }
                        if (distance <= total)
                        {
                            if (pListComboItem[num - 1].tagStr == "人行道")
                                return true;
                            else
                                return false;
                        }
                    }
                    comboItem pCombox = new comboItem();
                    pListComboItem.Add(pCombox);
                    // A letter other than a, p, b or g still opens a segment but leaves its tagStr
                    // unset, so it never matches 人行道.
                    if (RoadModeInfo[i].ToString() == "a")
                        pListComboItem[num].tagStr = "机动车道";
                    else if (RoadModeInfo[i].ToString() == "p")
                        pListComboItem[num].tagStr = "人行道";
                    else if (RoadModeInfo[i].ToString() == "b")
                        pListComboItem[num].tagStr = "非机动车道";
                    else if (RoadModeInfo[i].ToString() == "g")
                        pListComboItem[num].tagStr = "绿化带";
                }
                else
                {
                    // num is -1 until the first letter, so RoadModeInfo has to start with a
                    // letter.
                    pListComboItem[num].memoStr += RoadModeInfo[i].ToString();
                }
            }
            return true;
        }

        /// <summary>
        /// 是否管道右边道路
        /// </summary>
        /// <param name="RoadModeInfo"></param>
        /// <param name="distance"></param>
        /// <returns></returns>
        private bool rightroad(string RoadModeInfo, double distance)
        {
            // The distance is shifted by half the total width. For example, p3a4p3 is 10 wide, so
            // distance 1 becomes 6; at the second p, 6 ≤ 3+4 and the segment before it is a, so
            // the result is false.
            double roadwith = getRoadWith(RoadModeInfo);
            distance = roadwith / 2 + distance;

            List<comboItem> pListComboItem = new List<comboItem>();
            int num = -1;
            for (int i = 0; i < RoadModeInfo.Length; i++)
            {
                if (RoadModeInfo[i] >= 'a' && RoadModeInfo[i] <= 'z')
                {
                    num = num + 1;
                    if (num > 0)
                    {
                        double total = 0;
                        for (int j = 0; j < num; j++)
                        {
                            total = total + double.Parse(pListComboItem[j].memoStr);
                        }
                        if (distance <= total)
                        {
                            if (pListComboItem[num - 1].tagStr == "人行道")
                                return true;
                            else
                                return false;
                        }
                    }
                    comboItem pCombox = new comboItem();
                    pListComboItem.Add(pCombox);

                    if (RoadModeInfo[i].ToString() == "a")
                        pListComboItem[num].tagStr = "机动车道";
                    else if (RoadModeInfo[i].ToString() == "p")
                        pListComboItem[num].tagStr = "人行道";
                    else if (RoadModeInfo[i].ToString() == "b")
                        pListComboItem[num].tagStr = "非机动车道";
                    else if (RoadModeInfo[i].ToString() == "g")
                        pListComboItem[num].tagStr = "绿化带";
                }
                else
                {
                    pListComboItem[num].memoStr += RoadModeInfo[i].ToString();
                }
            }
            return true;
        }

        /// <summary>
        /// 得到道路的宽度
        /// </summary>
        /// <param name="RoadModeInfo"></param>
        /// <returns></returns>
        private double getRoadWith(string RoadModeInfo)
        {
            List<comboItem> pListComboItem = new List<comboItem>();
            int num = -1;
            for (int i = 0; i < RoadModeInfo.Length; i++)
            {
                if (RoadModeInfo[i] >= 'a' && RoadModeInfo[i] <= 'z')
                {
                    num = num + 1;
                    comboItem pCombox = new comboItem();
                    pListComboItem.Add(pCombox);

                    if (RoadModeInfo[i].ToString() == "a")
                        pListComboItem[num].tagStr = "机动车道";
                    else if (RoadModeInfo[i].ToString() == "p")
                        pListComboItem[num].tagStr = "人行道";
                    else if (RoadModeInfo[i].ToString() == "b")
                        pListComboItem[num].tagStr = "非机动车道";
                    else if (RoadModeInfo[i].ToString() == "g")
                        pListComboItem[num].tagStr = "绿化带";
                }
                else
                {
                    pListComboItem[num].memoStr += RoadModeInfo[i].ToString();
                }
            }
            // Every segment width is summed, so p3a4p3 gives 10 and an empty string gives 0.
            // double.Parse throws on a segment that has no width text.
            double total = 0;
            for (int i = 0; i < pListComboItem.Count; i++)
            {
                total = total + double.Parse(pListComboItem[i].memoStr);
            }
            return total;
        }
        #endregion
    }
}
