/*
 * Turns a short line drawn across the map into a road-and-pipe cross-section. The user clicks
 * twice to draw the line, plus a third time for the label position in "HdmNew" mode. OnMouseDown
 * collects the clicks, then finds the one visible road polyline the line crosses. AnalystRoad
 * reads that road's section structure, and DoPipe gathers every visible pipe feature the line
 * intersects. An HDMElement is then built from both, and it is either added to the map's graphics
 * (with a connector line) or shown in a frmDM window. OnClick must run before drawing, since it
 * creates m_PolylineFirst and sets how many clicks complete one analysis.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using ESRI.ArcGIS.ADF;
using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.ADF.CATIDs;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.SystemUI;
using System.Drawing;

using ComStructEnumLib;

using DevExpress.XtraEditors;

using ZenroZo.Utility;
using ZenroZo.FrameWork;

namespace ZenroZo.PipeTools
{
    [Guid("09ee764b-838f-4ff7-9671-11f5102c97a7")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("PipeTools.HDMTool")]
    public partial class HDMTool : BaseTool
    {
        // The map control that OnCreate takes from the hook.
        private ESRI.ArcGIS.Controls.IMapControlDefault clMapControl;
        /// <summary>
        /// Reset to false at the start of each analysis; DoPipe sets it once any intersected pipe's
        /// dataset name passes isdrain, and it is then passed to HDMElement.
        /// </summary>
        private bool m_HasBasePipe; //表明选择范围内是否有雨水，以便绘制横断面时，是否加入道路图层点击选择
        /// <summary>
        /// Reset with m_HasBasePipe; DoPipe sets it from isRQ on the pipe dataset names, and it is
        /// passed to HDMElement in the same way.
        /// </summary>
        private bool m_HasPressurePipe; //表明选择范围内是否有热力，以便绘制横断面时，是否加入道路图层点击选择
        /// <summary>
        /// Incremented before each analysis, even one that is later abandoned, so the element names
        /// built from it ("RefSpaceHDMGroup_n", "FixedRefSpaceHDMGroup_n",
        /// "TowLineRefSpaceHDMGroup_n") get a distinct suffix for each run of this tool instance.
        /// </summary>
        private int m_Count; //计算绘制出的横断面数量
        /// <summary>
        /// Compared only against "HdmNew"; any other value selects the view-window branch in
        /// OnMouseDown, ChargeLine, NoChargeLine and DrawTowLine.
        /// </summary>
        private string m_New; //表明是绘制横断面还是显示横断面视图

        /// <summary>
        /// Non-null only between the first and second click (or until Esc), which is what lets
        /// OnMouseMove stretch the rubber-band line.
        /// </summary>
        private INewLineFeedback m_pNewLineFeedBack; //比较线的画法
        /// <summary>
        /// Counts clicks in the current gesture; reset to 0 when it reaches m_Num or when Esc is
        /// pressed.
        /// </summary>
        private int m_PointCount; //画点数量
        /// <summary>
        /// Holds the drawn line's end points, and after a successful road hit it is replaced by the
        /// centred section line that ChargeLine returns; it is also the spatial filter geometry for
        /// both the road and pipe queries.
        /// </summary>
        private IPolyline m_PolylineFirst; //比较线
        /// <summary>
        /// Number of clicks that complete one analysis: 3 in "HdmNew" mode (two line ends plus a
        /// label point) and 2 otherwise.
        /// </summary>
        private int m_Num; //画点数量

        /// <summary>
        /// NewOrOld picks the mode; only the exact string "HdmNew" yields the annotate-on-map
        /// behaviour.
        /// </summary>
        public HDMTool(string NewOrOld)
        {
            this.clMapControl = null; //初始化地图控件

            m_HasBasePipe = false;
            m_HasPressurePipe = false;

            m_New = NewOrOld;
        }


        public override string Caption //在菜单上添加一个携带文本的命令按钮
        {
            get
            {
                return "HDMToolClass";
            }
        }


        /// <summary>
        /// A failed cast leaves clMapControl null rather than throwing.
        /// </summary>
        public override void OnCreate(object hook) //点击菜单时
        {
            clMapControl = (hook as IMapControlDefault);
        }


        public override void OnClick() //将工具加到工具条上之后
        {
            // The extra click in "HdmNew" mode is the label location; in view mode the label point
            // is simply the second line end.
            if (m_New == "HdmNew")
            {
                m_Num = 3;
                Global.OutputMessage(this, "横断面分析（标注）：在需要分析的区域，左键画线选择道路和管线，左键画点选择标注位置");
            }
            else
            {
                m_Num = 2;
                Global.OutputMessage(this, "横断面分析（视图）：在需要分析的区域，左键画线选择道路和管线");
            }

            // A fresh polyline is made on each activation, so a half-finished line from an earlier
            // use is discarded.
            m_PolylineFirst = new PolylineClass();
            // Shared global that Checked compares against, so only the tool whose mode string was
            // last clicked reports itself as checked.
            Global.CheckButtonName = m_New;
        }


        public override void OnMouseDown(int Button, int Shift, int X, int Y) //在使用鼠标和切换菜单和工具条中的工具时
        {
            // Each click advances the count first, so the branches below test 1 for the first
            // click and 2 for the second.
            m_PointCount++;
            IPoint pPoint = clMapControl.ToMapPoint(X, Y);
            // Starts the red rubber-band feedback on the screen display and fixes the section
            // line's start point.
            if (m_pNewLineFeedBack == null && m_PointCount == 1)
            {
                m_pNewLineFeedBack = new NewLineFeedbackClass();
                IRgbColor pColor = new RgbColorClass();
                pColor.Red = 255;
                pColor.Blue = 0;
                pColor.Green = 0;
                ISimpleLineSymbol ysls = m_pNewLineFeedBack.Symbol as ISimpleLineSymbol; //回访线符号
                ysls.Color = pColor;

                m_pNewLineFeedBack.Display = clMapControl.ActiveView.ScreenDisplay;
                m_pNewLineFeedBack.Start(pPoint);

                m_PolylineFirst.FromPoint = pPoint;

            }
            else if (m_PointCount == 2)
            {
                // Second click closes the feedback and sets the line's end. Nulling the feedback
                // stops OnMouseMove from redrawing it, so a third click in "HdmNew" mode only
                // supplies the label point.
                m_pNewLineFeedBack.AddPoint(pPoint);
                m_PolylineFirst.ToPoint = pPoint;
                m_pNewLineFeedBack = null;
            }

            // Example: in "HdmNew" mode clicks 1 and 2 draw the line and click 3 triggers the
            // analysis with pPoint as the label point; in view mode click 2 both ends the line and
            // triggers it.
            if (m_PointCount == m_Num)
            {
                // Reset before the analysis, so an early return below still leaves the tool ready
                // for a new gesture.
                m_PointCount = 0;

                RoadInfo roadInfo = new RoadInfo();
                // Both flags are cleared here because DoPipe only ever sets them to true.
                m_HasBasePipe = false;
                m_HasPressurePipe = false;

                try
                {
                    m_Count++;

                    ISpatialFilter pSpatialFilter = new SpatialFilterClass();
                    pSpatialFilter.Geometry = m_PolylineFirst;
                    pSpatialFilter.GeometryField = "shape";
                    pSpatialFilter.SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;
                    // The same version filter is applied to the road query here and to the pipe
                    // query in DoPipe.
                    pSpatialFilter.WhereClause = Global.CurVersionWhereClause;

                    // Captured before any geometry is replaced; in view mode it equals the second
                    // line end.
                    IPoint labelPoint = pPoint;
                    // The configured road layer name is compared case-insensitively against each
                    // layer's browse name, after the SDE prefix has been stripped.
                    string layerName = OperateSysValueSetClass.get_SysValueSet("RoadLayerName").ToUpper();
                    IFeatureLayer pFeatureLayer;
                    IFeatureClass pFeatureClass;
                    IDataset pDataset;
                    IFeatureSelection pFeatureSelection;
                    ISelectionSet pSelectionSet;
                    IFeature pRoadFeature = null;
                    IPoint pRoadPoint;

                    IRgbColor pRgbColor = new RgbColorClass();
                    ISimpleLineSymbol pSimpleLineSymbol = new SimpleLineSymbolClass();
                    IPoint pPoint1 = new PointClass();
                    // Only green is set, so the colour used to flash conflicting roads is pure
                    // green at 65.
                    pRgbColor.Green = 65;
                    pSimpleLineSymbol.Color = pRgbColor;
                    pSimpleLineSymbol.Width = 1;
                    // Enumerate layers for a map.
                    UID pUID = new UIDClass();
                    pUID.Value = "{40A9E885-5533-11d0-98BE-00805F7CED21}";
                    // Passing true for recursive also returns layers nested inside group layers.
                    IEnumLayer pEnumLayer = clMapControl.Map.get_Layers(pUID, true);
                    IMapLayers maplayers = clMapControl.Map as IMapLayers;

                    //ArcGIS search layer by name in ArcMap 
                    pEnumLayer.Reset();
                    pFeatureLayer = pEnumLayer.Next() as IFeatureLayer;
                    while (pFeatureLayer != null)
                    {
                        pFeatureClass = pFeatureLayer.FeatureClass;
                        // Layers that are not polylines or are not currently visible are skipped,
                        // so a hidden road layer is treated as if there were no road.
                        if (pFeatureClass.ShapeType != esriGeometryType.esriGeometryPolyline || !maplayers.IsLayerVisible(pFeatureLayer)) //当图层可见时才进行相应操作
                        { pFeatureLayer = pEnumLayer.Next() as IFeatureLayer; continue; }
                        if (pFeatureLayer is ESRI.ArcGIS.Carto.IFeatureLayer)
                        {
                            pDataset = pFeatureLayer as IDataset;
                            if (layerName == pDataset.BrowseName.ToUpper().Replace(ComClass.SdeSeverPre,""))
                            {
                                pFeatureSelection = pFeatureLayer as IFeatureSelection;
                                // Replaces any earlier selection on the road layer; the map-wide
                                // ClearSelection at the end removes it again.
                                pFeatureSelection.SelectFeatures(pSpatialFilter, ESRI.ArcGIS.Carto.esriSelectionResultEnum.esriSelectionResultNew, true);
                                pSelectionSet = pFeatureSelection.SelectionSet;
                                IEnumIDs penumIDs = pSelectionSet.IDs;
                                // The first ID is fetched before the count test so that the
                                // single-road branch can use it directly.
                                int pFeatureID = penumIDs.Next();
                                // More than one crossed road aborts the analysis, after flashing
                                // each road so the user can see the conflict; m_Count has already
                                // been incremented.
                                if (pSelectionSet.Count > 1)
                                {
                                    while (pFeatureID != -1)
                                    {
                                        pRoadFeature = pFeatureClass.GetFeature(pFeatureID);
                                        clMapControl.FlashShape(pRoadFeature.Shape, 2, 300, pSimpleLineSymbol);
                                        pFeatureID = penumIDs.Next();
                                    }
                                    DevExpress.XtraEditors.XtraMessageBox.Show("不能在多于一条道路上做横断面分析！", "注意", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    return;
                                }
                                else if (pSelectionSet.Count == 1)
                                {
                                    pRoadFeature = pFeatureClass.GetFeature(pFeatureID);

                                    IPolyline roadPline = pRoadFeature.Shape as IPolyline;
                                    // The intersection of the road and the drawn line becomes the
                                    // centre of the section.
                                    pRoadPoint = Global.getPointInter(roadPline, m_PolylineFirst);

                                    // ChargeLine draws and returns a line normal to the road,
                                    // centred on the intersection, and m_PolylineFirst is replaced
                                    // by it. The later pipe query therefore uses this normal line,
                                    // not the line the user drew.
                                    m_PolylineFirst = ChargeLine(roadPline, m_PolylineFirst, pRoadPoint, labelPoint, out pPoint1); //加在分析图的横断线


                                    //参数按顺序：1、道路图层;2、与道路图层的交点 3、道路图层数据库名字
                                    roadInfo = AnalystRoad(pRoadFeature, pRoadPoint, pDataset.BrowseName.ToUpper());

                                    // AnalystRoad signals failure by setting InterX to 0; dropping
                                    // the road makes DoPipe run without one and sends drawing
                                    // through NoChargeLine.
                                    if (roadInfo.InterX == 0) { pRoadFeature = null; }
                                }
                                // Only the first layer whose name matches is searched, even when
                                // that search finds no road.
                                break;
                            }
                        }
                        pFeatureLayer = pEnumLayer.Next() as IFeatureLayer;
                    }

                    //查询并计算管线参数
                    PipeHDMInfo[] pipeHDMInfos = DoPipe(pRoadFeature, m_PolylineFirst, roadInfo);
                    // The array always has one more slot than the number of pipe features, so a
                    // length of 1 or less means no pipe crossed the line.
                    if (pipeHDMInfos.Length <= 1)
                    {
                        XtraMessageBox.Show("没有管线数据，无法进行横断面分析！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    // Without a usable road, the drawn line itself is drawn as the section line,
                    // and pPoint1 becomes its midpoint.
                    if (pRoadFeature == null)
                    {
                        NoChargeLine(m_PolylineFirst, labelPoint, out pPoint1); //非道路上的横断线，保持原样，pPoint存储横断线中点
                    }

                    // The pipe-type flags that DoPipe just set go in with the road and pipe data,
                    // so the group element is built from this analysis alone.
                    HDMElement element = new HDMElement(m_Count, labelPoint, roadInfo, pipeHDMInfos, m_HasBasePipe, m_HasPressurePipe);
                    IGroupElement pGroupElement = element.getHDMElement();
                    IElement pElement = pGroupElement as IElement;
                    IElementProperties pEPro = pElement as IElementProperties;

                    pEPro.Name = "RefSpaceHDMGroup_" + m_Count.ToString();
                    // pPoint1 is the section line's midpoint and m_LeftUpPoint is a corner of the
                    // group element; DrawTowLine draws the connector only in "HdmNew" mode.
                    DrawTowLine(pPoint1, element.m_LeftUpPoint);
                    if (m_New == "HdmNew")
                    {
                        IGraphicsContainer pGraphicsContainer = clMapControl.ActiveView as IGraphicsContainer;
                        // The group is added to the active view's graphics container, whereas the
                        // section and connector lines go to the map's container.
                        pGraphicsContainer.AddElement(pGroupElement as IElement, 0);

                        Global.ScaleElementCount++; //加一
                    }
                    else
                    {
                        // In view mode nothing is added to the map for the diagram itself; the
                        // group and its envelope are handed to a modeless form.
                        frmDM frm = new frmDM(pGroupElement, element.m_Envelope);
                        frm.m_FormName = "横断面分析—视图浏览";
                        frm.Show();
                    }

                    // Both the road search and DoPipe left features selected on every layer they
                    // queried, so all selections are cleared once the diagram is built.
                    clMapControl.Map.ClearSelection(); //去掉选择
                    clMapControl.ActiveView.Refresh();
                }
                catch { }
            }
        }


        public override void OnMouseMove(int Button, int Shift, int X, int Y) //发生鼠标移动事件时
        {
            // Only true between the first and second click, so moving the mouse at other times
            // does nothing.
            if (m_pNewLineFeedBack != null)
            {
                IPoint pPoint = clMapControl.ToMapPoint(X, Y);
                m_pNewLineFeedBack.MoveTo(pPoint);
            }
        }


        public override void OnKeyUp(int keyCode, int Shift) //ESC键退出划线
        {
            if (keyCode == 27)
            {
                // Dropping the feedback and the click count cancels the gesture; the next click
                // starts a new line and overwrites FromPoint.
                m_pNewLineFeedBack = null;
                m_PointCount = 0;
                // Redrawing the foreground over the current extent erases the rubber band left on
                // screen.
                clMapControl.Refresh(esriViewDrawPhase.esriViewForeground, null, clMapControl.Extent);
            }
        }


        public override bool Checked  //选择工具后显示
        {
            get
            {
                if (Global.CheckButtonName == m_New)
                    return true;
                else
                    return false;
            }
        }

        #region//为了构成分析图加入的横断线
        //加在分析图中的横断线
        private IPolyline ChargeLine(IPolyline mtRoadPline, IPolyline mtPline, IPoint mtPoint, IPoint LaberPoint, out IPoint TowPoint)
        {
            IPolyline roadPline = new PolylineClass();
            ILine roadLine = new LineClass();
            IPoint pPoint = new PointClass();

            // f is the position of the intersection along the road, and the normal is taken at
            // that position with half the drawn line's length.
            double f = Global.GetDisAlongCurve(mtRoadPline, mtPoint);
            mtRoadPline.QueryNormal(esriSegmentExtension.esriNoExtension, f, true, mtPline.Length / 2, roadLine);
            // With tangent extension, a ratio of -1 gives a point one full normal length behind
            // the start, on the other side of the road.
            roadLine.QueryPoint(esriSegmentExtension.esriExtendTangents, -1, true, pPoint);
            roadPline.FromPoint = pPoint;
            roadPline.ToPoint = roadLine.ToPoint;

            IRgbColor pRgbColor = new RgbColorClass();
            ISimpleLineSymbol pSimpleLineSymbol = new SimpleLineSymbolClass();
            pSimpleLineSymbol.Color = pRgbColor;
            pSimpleLineSymbol.Style = esriSimpleLineStyle.esriSLSSolid;

            ILineElement pLineElement = new LineElementClass();
            IElement pElement = pLineElement as IElement;

            pSimpleLineSymbol.Width = 1;
            pLineElement.Symbol = pSimpleLineSymbol;
            // Adds the centred normal line as a black solid line element, since the colour object
            // is left at its defaults.
            pElement.Geometry = roadPline;
            IElementProperties pEPro = pElement as IElementProperties;
            if (m_New == "HdmNew")
            {
                // In "HdmNew" mode the name carries the run number; in view mode every run reuses
                // "HDMuser01".
                pEPro.Name = "FixedRefSpaceHDMGroup_" + m_Count.ToString();
            }
            else
            {
                pEPro.Name = "HDMuser01";
            }

            IGraphicsContainer pGraphicsContainer = clMapControl.Map as IGraphicsContainer;
            pGraphicsContainer.AddElement(pElement, 0);

            IPoint PipePoint = new PointClass();
            // The midpoint of the centred line is the road intersection itself, and it is returned
            // as the anchor for the connector line.
            PipePoint.X = (roadPline.FromPoint.X + roadPline.ToPoint.X) / 2;
            PipePoint.Y = (roadPline.FromPoint.Y + roadPline.ToPoint.Y) / 2;
            TowPoint = PipePoint;

            return roadPline;
        }

        //绘制非道路上的横断线
        private void NoChargeLine(IPolyline HDMPline, IPoint LaberPoint, out IPoint TowPoint)
        {
            IRgbColor pRgbColor = new RgbColorClass();
            ISimpleLineSymbol pSimpleLineSymbol = new SimpleLineSymbolClass();
            pSimpleLineSymbol.Color = pRgbColor;
            pSimpleLineSymbol.Style = esriSimpleLineStyle.esriSLSSolid;

            ILineElement pLineElement = new LineElementClass();
            IElement pElement = pLineElement as IElement;

            pSimpleLineSymbol.Width = 1;
            pLineElement.Symbol = pSimpleLineSymbol;
            // Uses the caller's polyline directly as the element geometry.
            pElement.Geometry = HDMPline;
            IElementProperties pEPro = pElement as IElementProperties;
            if (m_New == "HdmNew")
            {
                pEPro.Name = "FixedRefSpaceHDMGroup_" + m_Count.ToString();
            }
            else
            {
                pEPro.Name = "HDMuser01";
            }

            IGraphicsContainer pGraphicsContainer = clMapControl.Map as IGraphicsContainer;
            pGraphicsContainer.AddElement(pElement, 0);

            // Averages the end points, so the anchor is the middle of the line the user drew.
            IPoint PipePoint = new PointClass();
            PipePoint.X = (HDMPline.FromPoint.X + HDMPline.ToPoint.X) / 2;
            PipePoint.Y = (HDMPline.FromPoint.Y + HDMPline.ToPoint.Y) / 2;
            TowPoint = PipePoint;
        }

        //绘制分析图的连接线
        private void DrawTowLine(IPoint FromPoint, IPoint ToPoint)
        {
            IRgbColor pRgbColor = new RgbColorClass();

            if (m_New == "HdmNew")
            {
                IPolyline pPolyline = new PolylineClass();
                pPolyline.FromPoint = FromPoint;
                pPolyline.ToPoint = ToPoint;

                // The name ties the connector to the same run number as the group element and its
                // section line.
                IElement pElement = Global.AddLineElement(pPolyline, "TowLineRefSpaceHDMGroup_" + m_Count.ToString(), esriSimpleLineStyle.esriSLSSolid, 1, pRgbColor);
                IGraphicsContainer pGraphicsContainer = clMapControl.Map as IGraphicsContainer;
                pGraphicsContainer.AddElement(pElement, 0);
            }
        }
        #endregion


        #region //提取路面信息
        //只有道路名称，左、右道路基准线，道路中心线字段
        private RoadInfo1 AnalystRoad(IFeature roadFeature, IPoint InterPoint, string LayerName, string melvatia)
        {
            RoadInfo1 roadInfo = new RoadInfo1();
            string strRoadName = "";
            string strLeftAutoWidth = "";
            string strLeftNoAutoWidth = "";
            string strLeftSideWalkWidth = "";
            string strRightAutoWidth = "";
            string strRightNoAutoWidth = "";
            string strRightSideWalkWidth = "";
            string strZfgdWidth = "";
            string strRightAutoAndNoAutoWidth = "";//右直连接车道
            string strLeftAutoAndNoAutoWidth = "";//左直连接车道
            roadInfo.InterX = InterPoint.X;
            roadInfo.InterY = InterPoint.Y;
            if (roadFeature.get_Value(roadFeature.Fields.FindField(strLeftAutoWidth)) == System.DBNull.Value || roadFeature.get_Value(roadFeature.Fields.FindField(strLeftAutoWidth)).ToString() == "")
                roadInfo.LeftAutoWidth = 0;
            else
                roadInfo.LeftAutoWidth = Convert.ToDouble(roadFeature.get_Value(roadFeature.Fields.FindField(strLeftAutoWidth)));//左机动车道宽度
            if (roadFeature.get_Value(roadFeature.Fields.FindField(strLeftNoAutoWidth)) == System.DBNull.Value || roadFeature.get_Value(roadFeature.Fields.FindField(strLeftNoAutoWidth)).ToString() == "")
                roadInfo.LeftNoAutoWidth = 0;
            else
                roadInfo.LeftNoAutoWidth = Convert.ToDouble(roadFeature.get_Value(roadFeature.Fields.FindField(strLeftNoAutoWidth)));//左非机动车道宽度
            if (roadFeature.get_Value(roadFeature.Fields.FindField(strLeftSideWalkWidth)) == System.DBNull.Value || roadFeature.get_Value(roadFeature.Fields.FindField(strLeftSideWalkWidth)).ToString() == "")
                roadInfo.LeftSideWalkWidth = 0;
            else
                roadInfo.LeftSideWalkWidth = Convert.ToDouble(roadFeature.get_Value(roadFeature.Fields.FindField(strLeftSideWalkWidth)));//左侧分带宽度
            if (roadFeature.get_Value(roadFeature.Fields.FindField(strRightAutoWidth)) == System.DBNull.Value || roadFeature.get_Value(roadFeature.Fields.FindField(strRightAutoWidth)).ToString() == "")
                roadInfo.RightAutoWidth = 0;
            else
                roadInfo.RightAutoWidth = Convert.ToDouble(roadFeature.get_Value(roadFeature.Fields.FindField(strRightAutoWidth)));//右机动车道宽度
            if (roadFeature.get_Value(roadFeature.Fields.FindField(strRightNoAutoWidth)) == System.DBNull.Value || roadFeature.get_Value(roadFeature.Fields.FindField(strRightNoAutoWidth)).ToString() == "")
                roadInfo.RightNoAutoWidth = 0;
            else
                roadInfo.RightNoAutoWidth = Convert.ToDouble(roadFeature.get_Value(roadFeature.Fields.FindField(strRightNoAutoWidth)));//右非机动车道宽度
            if (roadFeature.get_Value(roadFeature.Fields.FindField(strRightSideWalkWidth)) == System.DBNull.Value || roadFeature.get_Value(roadFeature.Fields.FindField(strRightSideWalkWidth)).ToString() == "")
                roadInfo.RightSideWalkWidth = 0;
            else
                roadInfo.RightSideWalkWidth = Convert.ToDouble(roadFeature.get_Value(roadFeature.Fields.FindField(strRightSideWalkWidth)));//右侧分带宽度
            if (roadFeature.get_Value(roadFeature.Fields.FindField(strZfgdWidth)) == System.DBNull.Value || roadFeature.get_Value(roadFeature.Fields.FindField(strZfgdWidth)).ToString() == "")
                roadInfo.ZfgdWidth = 0;
            else
                roadInfo.ZfgdWidth = Convert.ToDouble(roadFeature.get_Value(roadFeature.Fields.FindField(strZfgdWidth)));//中分隔带宽度
            if (roadFeature.get_Value(roadFeature.Fields.FindField(strRightAutoAndNoAutoWidth)) == System.DBNull.Value || roadFeature.get_Value(roadFeature.Fields.FindField(strRightAutoAndNoAutoWidth)).ToString() == "")
                roadInfo.RightAutoAndNoAutoWidth = 0;
            else
                roadInfo.RightAutoAndNoAutoWidth = Convert.ToDouble(roadFeature.get_Value(roadFeature.Fields.FindField(strRightAutoAndNoAutoWidth)));//右直连接车道宽度   
            if (roadFeature.get_Value(roadFeature.Fields.FindField(strLeftAutoAndNoAutoWidth)) == System.DBNull.Value || roadFeature.get_Value(roadFeature.Fields.FindField(strLeftAutoAndNoAutoWidth)).ToString() == "")
                roadInfo.LeftAutoAndNoAutoWidth = 0;
            else
                roadInfo.LeftAutoAndNoAutoWidth = Convert.ToDouble(roadFeature.get_Value(roadFeature.Fields.FindField(strLeftAutoAndNoAutoWidth)));//左直连接车道宽度   

            roadInfo.RoadWidth = roadInfo.LeftAutoWidth + roadInfo.LeftNoAutoWidth + roadInfo.LeftSideWalkWidth + roadInfo.RightAutoWidth + roadInfo.RightNoAutoWidth + roadInfo.RightSideWalkWidth + roadInfo.ZfgdWidth + roadInfo.RightAutoAndNoAutoWidth + roadInfo.LeftAutoAndNoAutoWidth;//道路宽度
            if (roadFeature.get_Value(roadFeature.Fields.FindField(strRoadName)) == System.DBNull.Value || roadFeature.get_Value(roadFeature.Fields.FindField(strRoadName)).ToString() == "")
                roadInfo.RoadName = "";
            else
                roadInfo.RoadName = roadFeature.get_Value(roadFeature.Fields.FindField(strRoadName)).ToString();//道路名称
            roadInfo.LeftRoadWidth = roadInfo.LeftAutoWidth + roadInfo.LeftNoAutoWidth + roadInfo.LeftSideWalkWidth + roadInfo.LeftAutoAndNoAutoWidth + roadInfo.ZfgdWidth / 2;
            roadInfo.RightRoadWidth = roadInfo.RightAutoWidth + roadInfo.RightNoAutoWidth + roadInfo.RightSideWalkWidth + roadInfo.RightAutoAndNoAutoWidth + roadInfo.ZfgdWidth / 2;

            IPolyline roadPline = roadFeature.Shape as IPolyline;
            ILine roadLine = new LineClass();
            IPoint pPoint = new PointClass();
            double f = Global.GetDisAlongCurve(roadPline, InterPoint);
            roadPline.QueryNormal(esriSegmentExtension.esriNoExtension, f, true, 100, roadLine);
            roadLine.QueryPoint(esriSegmentExtension.esriExtendTangents, -(roadLine.Length), false, pPoint); //从线的起点往线的起点反向延长，延长长度为线长
            roadLine.ToPoint = pPoint;//道路左基准线
            roadLine.QueryPoint(esriSegmentExtension.esriNoExtension, roadInfo.LeftRoadWidth, false, pPoint);//找到左图框与道路基准线的交点
            roadInfo.LeftRoadX = pPoint.X; //加在右图框上，道路基准线左侧点的X坐标
            roadInfo.LeftRoadY = pPoint.Y; //加在右图框上，道路基准线左侧点的Y坐标


            ILine roadTanLine = new LineClass();
            roadPline.QueryTangent(esriSegmentExtension.esriNoExtension, f, true, 1, roadTanLine);
            roadInfo.Angle = roadTanLine.Angle;//道路切线
            return roadInfo;
        }


        //提取分析图要素的方法
        private RoadInfo AnalystRoad(IFeature roadFeature, IPoint InterPoint, string LayerName)
        {
            string LayerNamePre = LayerName.ToUpper().Replace(ComClass.SdeSeverPre,"");
            // The database ID and the English layer name are both needed to map the logical field
            // aliases to real column names.
            string DBId = Chi2EngConversion.GetInstance.GetDatabaseIdFromLayerFullName(LayerNamePre); //获取数据库ID号
            LayerName = Chi2EngConversion.GetInstance.GetLayerCustomInfo(LayerNamePre, "LAYERENGNAME"); //获取图层英文名

            RoadInfo roadInfo = new RoadInfo();
            List<comboItem> sectionList = new List<comboItem>();
            double roadWidth = 0;
            string roadSection = "";
            // Resolves the physical field names for the road-name and section-structure aliases of
            // this layer.
            string strRoadName = Chi2EngConversion.GetInstance.GetS2UserDataFieldName("道路名称", LayerName, DBId);
            string strSection = Chi2EngConversion.GetInstance.GetS2UserDataFieldName("道路断面结构", LayerName, DBId);

            roadInfo.InterX = InterPoint.X;
            roadInfo.InterY = InterPoint.Y;

            try
            {
                if (roadFeature.get_Value(roadFeature.Fields.FindField(strRoadName)) == System.DBNull.Value || roadFeature.get_Value(roadFeature.Fields.FindField(strRoadName)).ToString() == "")
                    roadInfo.RoadName = "";
                else
                    roadInfo.RoadName = roadFeature.get_Value(roadFeature.Fields.FindField(strRoadName)).ToString();

                // An empty section structure ends the analysis for this road, with a message and
                // the InterX = 0 failure marker.
                if (roadFeature.get_Value(roadFeature.Fields.FindField(strSection)) == System.DBNull.Value || roadFeature.get_Value(roadFeature.Fields.FindField(strSection)).ToString() == "")
                { DevExpress.XtraEditors.XtraMessageBox.Show(roadInfo.RoadName + "的道路结构为空,不符合标准!", "注意", MessageBoxButtons.OK, MessageBoxIcon.Error); roadInfo.InterX = 0; return roadInfo; }

                // Lower-cased and trimmed so that the letter checks here and in getSectionList see
                // only 'a' to 'z' codes. A value of only spaces becomes empty, and the Substring
                // below then throws into the catch.
                roadSection = roadFeature.get_Value(roadFeature.Fields.FindField(strSection)).ToString().ToLower().Trim();

                //道路结构中断面一定以A、P、B、G开头
                string str = roadSection.Substring(0, 1);
                // Besides the rule in the comment above, this check guarantees that getSectionList
                // starts with a letter, so its first width digit always has an item to append to.
                if (str != "a" && str != "p" && str != "b" && str != "g")
                { DevExpress.XtraEditors.XtraMessageBox.Show(roadInfo.RoadName + "的道路结构为" + roadSection + ",不符合标准!", "注意", MessageBoxButtons.OK, MessageBoxIcon.Error); roadInfo.InterX = 0; return roadInfo; }

                // Each item's memoStr holds a width as text, and it is summed with Double.Parse. A
                // section letter with no number after it makes the parse throw, which lands in the
                // catch.
                sectionList = getSectionList(roadSection);
                roadInfo.RoadSections = sectionList;
                for (int i = 0; i < sectionList.Count; i++)
                {
                    roadWidth += Double.Parse(sectionList[i].memoStr);
                }

                roadInfo.RoadWidth = roadWidth;
                // The road is split evenly, whatever order the sections come in: for "a7p3.5" the
                // width is 10.5 and each side is 5.25.
                roadInfo.LeftRoadWidth = roadInfo.RoadWidth / 2;
                roadInfo.RightRoadWidth = roadInfo.RoadWidth / 2;

                IPolyline roadPline = roadFeature.Shape as IPolyline;
                ILine roadLine = new LineClass();
                IPoint pPoint = new PointClass();
                double f = Global.GetDisAlongCurve(roadPline, InterPoint);
                // Builds a 100-unit normal from the intersection, then moves its end 100 units to
                // the other side of the road. The line then runs from the intersection across to
                // that side.
                roadPline.QueryNormal(esriSegmentExtension.esriNoExtension, f, true, 100, roadLine);
                roadLine.QueryPoint(esriSegmentExtension.esriExtendTangents, -(roadLine.Length), false, pPoint);
                roadLine.ToPoint = pPoint;
                // Walks LeftRoadWidth along that reversed normal. Example: with a width of 10.5,
                // the point is 5.25 units from the intersection, and this is the left-side
                // reference point.
                roadLine.QueryPoint(esriSegmentExtension.esriNoExtension, roadInfo.LeftRoadWidth, false, pPoint);
                roadInfo.LeftRoadX = pPoint.X;
                roadInfo.LeftRoadY = pPoint.Y;
                ILine roadTanLine = new LineClass();
                roadPline.QueryTangent(esriSegmentExtension.esriNoExtension, f, true, 1, roadTanLine);
                // The tangent's angle at the intersection gives the road's direction there.
                roadInfo.Angle = roadTanLine.Angle;
            }
            catch
            {
                // Any exception in field lookup, parsing or geometry ends up here and is reported
                // as a configuration problem.
                DevExpress.XtraEditors.XtraMessageBox.Show("请检查配置库的表pipefields中SDELAYERNAME的值为roadline的配置");
                roadInfo.InterX = 0;
            }

            return roadInfo;
        }
        #endregion


        #region //管线信息加进去
        /// <summary>
        /// Returns an array with one slot more than the number of intersected pipe features; the
        /// slots are filled by HDMDataDiss.DataDis from index 1 upward.
        /// </summary>
        private PipeHDMInfo[] DoPipe(IFeature pRoadFeature, IPolyline pHDMLine, RoadInfo pRoadInfo)
        {
            IFeatureLayer pFeatureLayer;
            IFeatureClass pFeatureClass;
            IFeature pFeature;
            IFeatureSelection pFeatureSelection;
            ISelectionSet pSelectionSet;
            IDataset pDataset;
            ISpatialFilter pSpatialFilter = new SpatialFilterClass();
            string name = "";
            pSpatialFilter.Geometry = pHDMLine;
            pSpatialFilter.GeometryField = "shape";
            pSpatialFilter.SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;
            // Same filter as the road query, but its geometry is the centred section line whenever
            // a road was found.
            pSpatialFilter.WhereClause = Global.CurVersionWhereClause;

            List<IFeature> drainfeaturelist = new List<IFeature>();

            UID pUID = new UIDClass();
            pUID.Value = "{40A9E885-5533-11d0-98BE-00805F7CED21}";
            IEnumLayer pEnumLayer = clMapControl.Map.get_Layers(pUID, true);
            IMapLayers maplayers = clMapControl.Map as IMapLayers;
            IRgbColor pRgbColor;
            pRgbColor = new RgbColorClass();
            string color = "";
            List<string> colorlist = new List<string>();
            //ArcGIS search layer by name in ArcMap 
            pEnumLayer.Reset();
            pFeatureLayer = pEnumLayer.Next() as IFeatureLayer;
            while (pFeatureLayer != null)
            {
                pFeatureClass = pFeatureLayer.FeatureClass;
                pDataset = pFeatureLayer as IDataset;
                name = pDataset.BrowseName.ToUpper().Replace(ComClass.SdeSeverPre,"");
                // A layer counts as a pipe layer only if it has a feature class, is a polyline, is
                // visible, and isPipeLine accepts its prefix-stripped browse name.
                if (pFeatureClass != null && pFeatureClass.ShapeType == esriGeometryType.esriGeometryPolyline && maplayers.IsLayerVisible(pFeatureLayer) && Chi2EngConversion.GetInstance.isPipeLine(name))
                {
                    pFeatureSelection = pFeatureLayer as IFeatureSelection;
                    pFeatureSelection.SelectFeatures(pSpatialFilter, ESRI.ArcGIS.Carto.esriSelectionResultEnum.esriSelectionResultNew, true);
                    pSelectionSet = pFeatureSelection.SelectionSet;

                    IEnumIDs penumIDs = pSelectionSet.IDs;
                    penumIDs.Reset();
                    int pFeatureID = penumIDs.Next();
                    // The colour is read from the renderer only when the layer has at least one
                    // hit. It comes from a simple renderer's symbol, or from the unique-value
                    // renderer's symbol for its first value, formatted as "R/G/B".
                    if (pFeatureID != -1)
                    {
                        IGeoFeatureLayer pGeoFeatureLayer = pFeatureLayer as IGeoFeatureLayer;
                        if (pGeoFeatureLayer.Renderer is ISimpleRenderer)
                        {
                            ISimpleRenderer mysimplerender = (ISimpleRenderer)pGeoFeatureLayer.Renderer;
                            if (mysimplerender.Symbol is ISimpleLineSymbol)
                            {
                                ISimpleLineSymbol ch = (ISimpleLineSymbol)mysimplerender.Symbol;
                                pRgbColor.RGB = ch.Color.RGB;
                                // If a layer's renderer or symbol is of another type, color keeps
                                // the value set for an earlier layer, or stays empty.
                                color = pRgbColor.Red + "/" + pRgbColor.Green + "/" + pRgbColor.Blue;
                            }
                            else if (mysimplerender.Symbol is IMultiLayerLineSymbol)
                            {
                                IMultiLayerLineSymbol ch = (IMultiLayerLineSymbol)mysimplerender.Symbol;
                                pRgbColor.RGB = ch.Color.RGB;
                                color = pRgbColor.Red + "/" + pRgbColor.Green + "/" + pRgbColor.Blue;
                            }
                        }
                        else if (pGeoFeatureLayer.Renderer is IUniqueValueRenderer)
                        {
                            IUniqueValueRenderer ur = (IUniqueValueRenderer)pGeoFeatureLayer.Renderer;
                            if (ur.get_Symbol(ur.get_Value(0)) is ISimpleLineSymbol)
                            {
                                ISimpleLineSymbol ch = (ISimpleLineSymbol)ur.get_Symbol(ur.get_Value(0));
                                pRgbColor.RGB = ch.Color.RGB;
                                color = pRgbColor.Red + "/" + pRgbColor.Green + "/" + pRgbColor.Blue;
                            }
                            else if (ur.get_Symbol(ur.get_Value(0)) is IMultiLayerLineSymbol)
                            {
                                IMultiLayerLineSymbol ch = (IMultiLayerLineSymbol)ur.get_Symbol(ur.get_Value(0));
                                pRgbColor.RGB = ch.Color.RGB;
                                color = pRgbColor.Red + "/" + pRgbColor.Green + "/" + pRgbColor.Blue;
                            }
                        }
                    }

                    while (pFeatureID != -1)
                    {
                        pFeature = pFeatureClass.GetFeature(pFeatureID);
                        // colorlist and drainfeaturelist grow together, so index i of each
                        // describes the same feature.
                        colorlist.Add(color);
                        drainfeaturelist.Add(pFeature);
                        pFeatureID = penumIDs.Next();
                    }
                }
                pFeatureLayer = pEnumLayer.Next() as IFeatureLayer;
            }//end while

            HDMDataDiss datadiss = new HDMDataDiss();
            // Example: three pipe hits give an array of length 4 and j values of 1, 2 and 3 in the
            // loop below.
            PipeHDMInfo[] pipeHDMInfos = new PipeHDMInfo[drainfeaturelist.Count + 1];
            int j = 0;
            for (int i = 0; i < drainfeaturelist.Count; i++)
            {
                j++;
                // DataDis receives the array, fills it for slot j, and returns it. The returned
                // array replaces the local one, so the caller gets whatever DataDis hands back.
                pipeHDMInfos = datadiss.DataDis(pRoadFeature, drainfeaturelist[i], pHDMLine, j, pRoadInfo, pipeHDMInfos,colorlist[i]);
                // The dataset name is reread only while one of the flags is still false; once both
                // are true, name goes stale but is no longer tested.
                if (!m_HasBasePipe || !m_HasPressurePipe)
                {
                    pDataset = drainfeaturelist[i].Class as IDataset;
                    name = pDataset.Name.ToUpper().Replace(ComClass.SdeSeverPre,"");
                }
                if (!m_HasBasePipe)
                {
                    // Once set to true, a flag stays true for the rest of this analysis.
                    m_HasBasePipe = Chi2EngConversion.GetInstance.isdrain(name); 
                }
                if (!m_HasPressurePipe) 
                {
                    m_HasPressurePipe = Chi2EngConversion.GetInstance.isRQ(name); 
                }
            }
            return pipeHDMInfos;
        }
        #endregion
        //取道路断面组成和宽度
        private List<comboItem> getSectionList(string RoadModeInfo)
        {
            List<comboItem> slist = new List<comboItem>();

            int i_aPlus = -1;
            for (int i = 0; i < RoadModeInfo.Length; i++)
            {
                // Any lowercase letter starts a new item, but only a, p, b and g get a tag; other
                // letters leave tagStr unset.
                if (RoadModeInfo[i].CompareTo('a') >= 0 && RoadModeInfo[i].CompareTo('z') <= 0)
                {
                    i_aPlus++;
                    comboItem ci = new comboItem();
                    slist.Add(ci);
                    if (RoadModeInfo[i].ToString() == "a")
                    {
                        slist[i_aPlus].tagStr = "机动车道";
                    }
                    else if (RoadModeInfo[i].ToString() == "p")
                    {
                        slist[i_aPlus].tagStr = "人行道";
                    }
                    else if (RoadModeInfo[i].ToString() == "b")
                    {
                        slist[i_aPlus].tagStr = "非机动车道";
                    }
                    else if (RoadModeInfo[i].ToString() == "g")
                    {
                        slist[i_aPlus].tagStr = "绿化带";
                    }
                }
                else
                {
                    // Digits, dots and any other characters are appended to the latest item. The
                    // input must therefore start with a letter, which AnalystRoad checks before
                    // calling.
                    slist[i_aPlus].memoStr += RoadModeInfo[i].ToString();
                }
            }
            return slist;
        }

    }
}
