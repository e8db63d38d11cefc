/*
 * Lets the user draw a cross-section line over a road on the map and turns it into a diagram of
 * the road layout and the pipes that line crosses. Clicks build m_PolylineFirst. When the click
 * count reaches m_Num, OnMouseDown finds the crossed road and rebuilds the line perpendicular to
 * it with ChargeLine. It then reads the road's section layout through AnalystRoad and
 * getSectionList, and gathers the crossed pipes with DoPipe. The road and pipe data go to
 * HDMElement. Its group element is either drawn into the map with a leader line from DrawTowLine,
 * or shown in a frmDM window where PipeFeature links each pipe symbol back to its feature.
 * SetSubType must run before OnClick, because m_Num decides both how many clicks make one section
 * and the mode string m_New that names elements and drives Checked.
 */
using System;
using System.Collections.Generic;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Carto;
using System.Windows.Forms;
using stdole;
using ZenroZo.Utility;
using ZenroZo.FrameWork;
using ComStructEnumLib;
using DevExpress.XtraEditors;

namespace ZenroZo.PipeTools
{
    /// <summary>
    /// 新的新建横断面分析工具
    /// </summary>
    public partial class HDMToolNew : ESRI.ArcGIS.ADF.BaseClasses.BaseTool, ESRI.ArcGIS.SystemUI.ICommandSubType
    {
        // The map control that OnCreate takes from the hook.
        private ESRI.ArcGIS.Controls.IMapControlDefault clMapControl;
        #region 私有变量

        /// <summary>
        /// 是否存在排水管
        /// </summary>
        private bool m_HasBasePipe = false;

        /// <summary>
        /// 是否存在压力管
        /// </summary>
        private bool m_HasPressurePipe = false;

        /// <summary>
        /// 横断面计数
        /// </summary>
        private int m_Count;

        /// <summary>
        /// 工具的名称
        /// </summary>
        private string m_New;

        /// <summary>
        /// 画线反馈
        /// </summary>
        private INewLineFeedback m_pNewLineFeedBack;

        /// <summary>
        /// 计数标识
        /// </summary>
        private int m_PointCount;

        /// <summary>
        /// The line being drawn: the first click sets its FromPoint and the second its ToPoint.
        /// When a road is found, ChargeLine replaces it with the perpendicular section line, and
        /// OnClick swaps in a new empty polyline.
        /// </summary>
        private IPolyline m_PolylineFirst;

        /// <summary>
        /// Clicks per section, set by SetSubType as SubType + 1: 2 for the view subtype (line only)
        /// and 3 for the labelled subtype (line plus a label click). OnClick also reads it to pick
        /// the mode.
        /// </summary>
        private int m_Num;
        
        #endregion

        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public HDMToolNew()
        {
            // m_Num is not set here and stays 0 until SetSubType runs.
            this.clMapControl = null;
            this.m_HasBasePipe = false;
            this.m_HasPressurePipe = false;
        }

        #endregion

        #region 先画线之后点
        /// <summary>
        /// 获得标题
        /// </summary>
        public override string Caption
        {
            get
            {
                return "HDMToolClass";
            }
        }

        /// <summary>
        /// 定义创建的钩子参数类型
        /// </summary>
        /// <param name="hook">钩子参数类型</param>
        public override void OnCreate(object hook)
        {
            // The tool expects to be hosted in a map control: the `as` cast leaves clMapControl
            // null for any other hook, and every mouse handler dereferences it.
            clMapControl = hook as IMapControlDefault;
        }
        
        /// <summary>
        /// 定义鼠标单击的事件
        /// </summary>
        public override void OnClick()
        {
            // Picks the mode from the click count. With 3 clicks the mode is "HdmNew", and the
            // result is drawn into the map at the label click. With 2 clicks the mode is "HdmOld",
            // and the result opens in a view window. m_New also prefixes the element names and is
            // what Checked compares.
            if (this.m_Num == 3)
            {
                m_New = "HdmNew";
                Global.OutputMessage(this ,"横断面分析（标注）：在需要分析的区域，左键画线选择道路和管线，左键画点选择标注位置");
            }
            else if (this.m_Num == 2)
            {
                m_New = "HdmOld";
                Global.OutputMessage(this, "横断面分析（视图）：在需要分析的区域，左键画线选择道路和管线");
            }
            // Each activation starts with an empty line, so a previous section's geometry is not
            // reused.
            this.m_PolylineFirst = new PolylineClass();
            // Records this subtype as the active one; Checked on every instance compares its own
            // m_New with this value.
            Global.CheckButtonName = this.m_New;
        }       

        /// <summary>
        /// 定义鼠标按钮按下的事件
        /// </summary>
        /// <param name="Button">鼠标键</param>
        /// <param name="Shift">较高键</param>
        /// <param name="X">X坐标(像素)</param>
        /// <param name="Y">Y坐标(像素)</param>
        public override void OnMouseDown(int Button, int Shift, int X, int Y)
        {
            // Counting happens before the branches, so the first click of a sequence sees 1, the
            // second 2, and so on.
            this.m_PointCount++;
            IPoint pPoint = clMapControl.ToMapPoint(X, Y);

            // First click: starts a rubber-band line at the clicked map point, which OnMouseMove
            // then stretches to the cursor.
            if (this.m_pNewLineFeedBack == null && this.m_PointCount == 1)
            {
                this.m_pNewLineFeedBack = new NewLineFeedbackClass();
                IRgbColor icolor = new RgbColorClass();
                icolor.Red = 255;
                icolor.Blue = 0;
                icolor.Green = 0;
                ISimpleLineSymbol sim = this.m_pNewLineFeedBack.Symbol as ISimpleLineSymbol;
                sim.Color = icolor;
                this.m_pNewLineFeedBack.Display = clMapControl.ActiveView.ScreenDisplay;
                this.m_pNewLineFeedBack.Start(pPoint);
                m_PolylineFirst.FromPoint = pPoint;
            }
            else if (this.m_PointCount == 2)
            {
                // Second click: fixes the line's end and drops the feedback, which stops
                // OnMouseMove tracking. In 3-click mode the third click matches neither branch and
                // only serves as the label position.
                this.m_pNewLineFeedBack.AddPoint(pPoint);
                m_PolylineFirst.ToPoint = pPoint;
                this.m_pNewLineFeedBack = null;
            }
            // The last click triggers the analysis, and its point becomes InterPoint. In 2-click
            // mode that is the line's end; in 3-click mode it is the label spot.
            if (this.m_PointCount == this.m_Num)
            {
                // The count is reset before any work, so an early return or a swallowed exception
                // below still leaves the next click starting a new line.
                this.m_PointCount = 0;
                
                RoadInfo RoadInfo = new RoadInfo();
                // DoPipe sets these flags while scanning pipes, so they are cleared per section
                // before it runs.
                this.m_HasBasePipe = false;
                this.m_HasPressurePipe = false;

                try
                {
                    // Incremented even when the attempt later aborts, so each attempt gets its own
                    // numeric suffix on the element names.
                    this.m_Count++;

                    // Selects features that intersect the drawn line, limited by the current
                    // version's where clause.
                    ISpatialFilter pSpatialFilter = new SpatialFilterClass();
                    pSpatialFilter.Geometry = m_PolylineFirst;
                    pSpatialFilter.GeometryField = "shape";
                    pSpatialFilter.SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;
                    pSpatialFilter.WhereClause = Global.CurVersionWhereClause;
                    IPoint InterPoint = pPoint;

                    // Upper-cased so it can be compared with layer browse names, which are
                    // upper-cased below as well.
                    string LayerName = OperateSysValueSetClass.get_SysValueSet("RoadLayerName").ToUpper();
                    IFeatureLayer pFeatureLayer;
                    IFeatureClass pFeatureClass;
                    IDataset pDataset;
                    IFeatureSelection pFeatureSelection;
                    ISelectionSet pSelectionSet;
                    IFeature pRoadFeature=null;
                    IPoint LabelPoint;

                    // Only green is set on the flash colour; the other components keep the
                    // RgbColorClass defaults.
                    IRgbColor Rgbcolor = new RgbColorClass();
                    ISimpleLineSymbol LineSymbol = new SimpleLineSymbolClass();
                    Rgbcolor.Green = 65;
                    LineSymbol.Color = Rgbcolor;
                    LineSymbol.Width = 1;
                    // Placeholder only: ChargeLine or NoChargeLine always overwrites it through
                    // its out parameter before DrawTowLine uses it.
                    IPoint TowPoint = new PointClass();

                    ESRI.ArcGIS.esriSystem.UID uid = new ESRI.ArcGIS.esriSystem.UIDClass();
                    uid.Value = "{40A9E885-5533-11d0-98BE-00805F7CED21}";
                    // The true flag makes the enumeration recurse into group layers. The loop
                    // below stops at the end of the list or at the first layer that is not an
                    // IFeatureLayer.
                    IEnumLayer pEnumLayer = clMapControl.Map.get_Layers(uid, true);
                    IMapLayers layers = clMapControl.Map as IMapLayers;

                    pEnumLayer.Reset();
                    pFeatureLayer = pEnumLayer.Next() as IFeatureLayer;

                    while (pFeatureLayer != null)
                    {
                        pFeatureClass = pFeatureLayer.FeatureClass;
                        // Only visible polyline layers are candidates for the road layer.
                        if (pFeatureClass.ShapeType == esriGeometryType.esriGeometryPolyline && layers.IsLayerVisible(pFeatureLayer))
                        {
                            pDataset = pFeatureLayer as IDataset;
                            // The configured road layer name is compared after the SDE server
                            // prefix is removed, e.g. a browse name of prefix + "ROADLINE" matches
                            // a setting of "roadline".
                            if (LayerName == pDataset.BrowseName.ToUpper().Replace(ComClass.SdeSeverPre, ""))
                            {
                                pFeatureSelection = pFeatureLayer as IFeatureSelection;
                                // A new selection replaces whatever was selected on the road
                                // layer; ClearSelection at the end removes it again.
                                pFeatureSelection.SelectFeatures(pSpatialFilter, esriSelectionResultEnum.esriSelectionResultNew, true);
                                pSelectionSet = pFeatureSelection.SelectionSet;
                                IEnumIDs pEnumIDs = pSelectionSet.IDs;
                                int id = pEnumIDs.Next();
                                // More than one crossed road is refused: each road is flashed so
                                // the user sees them, and the section is abandoned.
                                if (pSelectionSet.Count > 1)
                                {
                                    while (id != -1)
                                    {
                                        pRoadFeature = pFeatureClass.GetFeature(id);
                                        clMapControl.FlashShape(pRoadFeature.Shape, 2, 300, LineSymbol);
                                        id = pEnumIDs.Next();
                                    }
                                    XtraMessageBox.Show("不能在多于一条道路上做横断面分析！", "注意", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    return;
                                }
                                else if (pSelectionSet.Count == 1)
                                {
                                    // Exactly one road: the section is rebuilt around it. With no
                                    // road, pRoadFeature stays null and the drawn line is used as
                                    // it is.
                                    pRoadFeature = pFeatureClass.GetFeature(id);
                                    IPolyline pPolyline = pRoadFeature.Shape as IPolyline;
                                    // Global.getPointInter gives the point on the road that the
                                    // rest of the road handling is measured from.
                                    LabelPoint = Global.getPointInter(pPolyline, m_PolylineFirst);
                                    // The road point is passed as mtPoint, and the last click goes
                                    // into the LaberPoint slot.
                                    m_PolylineFirst = ChargeLine(pPolyline, m_PolylineFirst, LabelPoint, InterPoint, out TowPoint);
                                    // AnalystRoad reports an unusable road by setting InterX to 0.
                                    // Clearing pRoadFeature then makes DoPipe run without a road
                                    // and the drawn line get drawn by NoChargeLine.
                                    RoadInfo = AnalystRoad(pRoadFeature, LabelPoint, pDataset.BrowseName.ToUpper());
                                    if (RoadInfo.InterX == 0)
                                        pRoadFeature = null;
                                }
                                // Only the first layer matching the road name is examined, whether
                                // it yielded one road or none.
                                break;
                            }
                        }

                        pFeatureLayer = pEnumLayer.Next() as IFeatureLayer;
                    }

                    PipeHDMInfo[] pPipeHDMInfo;
                    // Must run before HDMElement is built, because it sets m_HasBasePipe and
                    // m_HasPressurePipe, which are passed on below.
                    pPipeHDMInfo = DoPipe(pRoadFeature, m_PolylineFirst, RoadInfo);
                    // Slot 0 of the result is never used, so a length of 1 or less means no pipe
                    // crossed the line.
                    if (pPipeHDMInfo.Length <= 1)
                    {
                        XtraMessageBox.Show("没有管线数据，无法进行横断面分析！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    // Without a usable road, the line must still be drawn and its midpoint found
                    // as the leader line's start.
                    if (pRoadFeature == null )
                        NoChargeLine(m_PolylineFirst, InterPoint, out TowPoint);
                    // InterPoint here is the last click, not the road point, so in 3-click mode
                    // the diagram is placed at the label click.
                    HDMElement m_HDMElement = new HDMElement(this.m_Count, InterPoint, RoadInfo, pPipeHDMInfo, m_HasBasePipe, m_HasPressurePipe);
                    IGroupElement GroupElement = m_HDMElement.getHDMElement();
                    IElement Element = GroupElement as IElement;
                    IElementProperties pEleProp = Element as IElementProperties;
                    // The shared "_" + m_Count suffix ties this group to the section line and
                    // leader line drawn for the same section.
                    pEleProp.Name = "RefSpaceHDMGroup_" + this.m_Count.ToString();
                    // Draws only in "HdmNew" mode; it runs from the section line's midpoint to the
                    // diagram's m_LeftUpPoint.
                    this.DrawTowLine(TowPoint, m_HDMElement.m_LeftUpPoint);

                    if (this.m_New == "HdmNew")
                    {
                        IGraphicsContainer pGraphicsContainer = this.clMapControl.ActiveView as IGraphicsContainer;
                        // Labelled mode keeps the diagram on the map as a graphic element at index
                        // 0 of the active view's container.
                        pGraphicsContainer.AddElement(GroupElement as IElement, 0);
                        Global.ScaleElementCount++;
                    }
                    else
                    {
                        // View mode shows the diagram in a separate window sized from the
                        // element's envelope, and adds nothing to the map.
                        frmDM HDMForm = new frmDM(GroupElement, m_HDMElement.m_Envelope);
                        HDMForm.m_FormName = "横断面分析—视图浏览";
                        // 断面上每根管线的符号对应它的要素，视图中点击管线可查看其属性
                        HDMForm.IdentifyHash = new System.Collections.Hashtable();
                        // Starts at 1 to match pPipeHDMInfo, whose slot 0 is unused. The same
                        // index i pairs a pipe's drawn elements with its section entry.
                        for (int i = 1; i < m_HDMElement.m_PipeElements.Length; i++)
                            foreach (IElement pPipeElement in m_HDMElement.m_PipeElements[i])
                                HDMForm.IdentifyHash[pPipeElement] = PipeFeature(pPipeHDMInfo[i]);
                        // Shown non-modally, so the tool stays usable while the window is open.
                        HDMForm.Show();
                    }

                    // Drops the road and pipe selections made during the analysis and redraws the
                    // map with the new graphics.
                    this.clMapControl.Map.ClearSelection();
                    this.clMapControl.ActiveView.Refresh();
                }
                catch
                {
                   
                }
            }
        }

        /// <summary>
        /// 定义鼠标移动事件，画面线
        /// </summary>
        /// <param name="Button">鼠标键</param>
        /// <param name="Shift">较高键</param>
        /// <param name="X">X坐标(像素)</param>
        /// <param name="Y">Y坐标(像素)</param>
        public override void OnMouseMove(int Button, int Shift, int X, int Y)
        {
            // The rubber band exists only between the first and second clicks, so the cursor is
            // tracked only then.
            if (null != this.m_pNewLineFeedBack)
            {
                IPoint pPoint = clMapControl.ToMapPoint(X, Y);
                this.m_pNewLineFeedBack.MoveTo(pPoint);
            }
        }

        /// <summary>
        /// 定义键盘按键弹起的事件
        /// </summary>
        /// <param name="keyCode">按键代码</param>
        /// <param name="Shift">较高键</param>
        public override void OnKeyUp(int keyCode, int Shift)
        {
            // Escape abandons the current line: with the feedback dropped and the count at 0, the
            // next click starts over.
            if (keyCode == (int)System.Windows.Forms.Keys.Escape)
            {
                this.m_pNewLineFeedBack = null;
                this.m_PointCount = 0;
                // Redraws the foreground phase to erase the rubber band that was left on screen.
                clMapControl.Refresh(esriViewDrawPhase.esriViewForeground, null, clMapControl.Extent);
            }
        }

        /// <summary>
        /// 工具是否被选取
        /// </summary>
        public override bool Checked
        {
            get
            {
                // Only the subtype that was clicked last shows as checked, since OnClick
                // overwrites Global.CheckButtonName.
                if (Global.CheckButtonName == this.m_New)
                    return true;
                else
                    return false;
            }
        }

        #endregion

        #region ICommandSubType 成员

        public int GetCount()
        {
            // Two subtypes, numbered 1 and 2 by SetSubType.
            return 2;
        }

        public void SetSubType(int SubType)
        {
            // SubType 1 gives 2 clicks (view window); SubType 2 gives 3 clicks (labelled on the
            // map).
            this.m_Num = SubType + 1;
            switch (SubType)
            {
                case 1:
                    this.m_name = "横断面分析（视图）";
                    break;
                case 2:
                    this.m_name = "横断面分析";
                    break;
            }
        }

        #endregion


        /// <summary>
        /// 带率线（销掉画的两个点）
        /// </summary>
        /// <param name="mtRoadPline">道路线</param>
        /// <param name="mtPline">所画的线</param>
        /// <param name="mtPoint">道路线上的交点</param>
        /// <returns>垂直于道路的横断面线</returns>
        private IPolyline ChargeLine(IPolyline mtRoadPline, IPolyline mtPline, IPoint mtPoint, IPoint LaberPoint, out IPoint TowPoint)
        {
            // Builds a line perpendicular to the road, centred on the road point and as long as
            // the drawn line, then draws it. The road point's position is passed with asRatio
            // true, so it is read as a fraction of the road's length. The normal is half the drawn
            // length; with a drawn line of 40, the normal runs 20 from the road point.
            IPolyline pPolyline1 = new PolylineClass();
            ILine pLine = new LineClass();
            IPoint pfrompoint = new PointClass();

            //得到马路上垂点 在马路线上的长度
            double disalongcurve = Global.GetDisAlongCurve(mtRoadPline, mtPoint);
            //马路上与该长度垂直的线
            mtRoadPline.QueryNormal(esriSegmentExtension.esriNoExtension, disalongcurve, true, mtPline.Length / 2, pLine);
            //计算垂线起始点坐标
            pLine.QueryPoint(esriSegmentExtension.esriExtendTangents, -1, true, pfrompoint);
            // A ratio of -1 with tangents extended gives a point one full normal length behind its
            // start, on the other side of the road. The line from there to the normal's end is
            // therefore 40 long, with 20 on each side.
            pPolyline1.FromPoint = pfrompoint;
            pPolyline1.ToPoint = pLine.ToPoint;

            IRgbColor red = new RgbColorClass();
            ISimpleLineSymbol mPolyLineSymbol = new SimpleLineSymbolClass();
            mPolyLineSymbol.Color = red;
            mPolyLineSymbol.Style = esriSimpleLineStyle.esriSLSSolid;   // 实线
            ILineElement mPolyLineElement = new LineElementClass();
            IElement mLineElement = mPolyLineElement as IElement;
            mPolyLineSymbol.Width = 1.0;
            mPolyLineElement.Symbol = mPolyLineSymbol;
            mLineElement.Geometry = pPolyline1;
            IElementProperties pEleProp = mLineElement as IElementProperties;
            // Labelled mode gives the line the section's numbered name. View mode reuses one fixed
            // name for every section.
            if (this.m_New == "HdmNew")
            {
                pEleProp.Name = "FixedRefSpaceHDMGroup_" + this.m_Count.ToString();
            }
            else
            {
                pEleProp.Name = "HDMlm078";
            }
            IGraphicsContainer pGraphicsContainer = clMapControl.Map as IGraphicsContainer;
            pGraphicsContainer.AddElement(mLineElement, 0);
            IPoint point = new PointClass();
            // Because the line is symmetric about the road point, this midpoint is the road point
            // itself; the leader line starts here.
            point.X = (pPolyline1.FromPoint.X + pPolyline1.ToPoint.X) / 2;
            point.Y = (pPolyline1.FromPoint.Y + pPolyline1.ToPoint.Y) / 2;
            TowPoint = point;

            return pPolyline1;
        }

        /// <summary>
        /// 不带率线（销掉画的两个点）.
        /// </summary>
        /// <param name="HDMPline">横断面线</param>
        /// <param name="LaberPoint">标注点</param>
        /// <param name="TowPoint">横断面线的中点</param>
        private void NoChargeLine(IPolyline HDMPline, IPoint LaberPoint, out IPoint TowPoint)
        {
            // Draws the drawn line unchanged when no usable road was found, using the same style
            // and naming as ChargeLine, and returns its midpoint as the leader line's start.
            IRgbColor red = new RgbColorClass();
            ISimpleLineSymbol mPolyLineSymbol = new SimpleLineSymbolClass();
            mPolyLineSymbol.Color = red;
            mPolyLineSymbol.Style = esriSimpleLineStyle.esriSLSSolid;   // 实线
            ILineElement mPolyLineElement = new LineElementClass();
            IElement mLineElement = mPolyLineElement as IElement;
            mPolyLineSymbol.Width = 1.0;
            mPolyLineElement.Symbol = mPolyLineSymbol;
            mLineElement.Geometry = HDMPline;
            IElementProperties pEleProp = mLineElement as IElementProperties;
            if (this.m_New == "HdmNew")
            {
                pEleProp.Name = "FixedRefSpaceHDMGroup_" + this.m_Count.ToString();
            }
            else
            {
                pEleProp.Name = "HDMlm078";
            }
            IGraphicsContainer pGraphicsContainer = clMapControl.Map as IGraphicsContainer;
            pGraphicsContainer.AddElement(mLineElement, 0);
            IPoint point = new PointClass();
            point.X = (HDMPline.FromPoint.X + HDMPline.ToPoint.X) / 2;
            point.Y = (HDMPline.FromPoint.Y + HDMPline.ToPoint.Y) / 2;
            TowPoint = point;
        }

        /// <summary>
        /// 画出拖线
        /// </summary>
        /// <param name="FromPoint"></param>
        /// <param name="ToPoint"></param>
        private void DrawTowLine(IPoint FromPoint, IPoint ToPoint)
        {
            // Adds the leader line only in labelled mode; in view mode the diagram is not on the
            // map, so nothing is drawn.
            IRgbColor red = new RgbColorClass();
            if (m_New == "HdmNew")
            {
                IPolyline TowLine = new PolylineClass();
                TowLine.FromPoint = FromPoint;
                TowLine.ToPoint = ToPoint;
                IElement mElement = Global.AddLineElement(TowLine, "TowLineRefSpaceHDMGroup_" + this.m_Count.ToString(), esriSimpleLineStyle.esriSLSSolid, 1,red );
                IGraphicsContainer pGraphicsContainer = clMapControl.Map as IGraphicsContainer;
                pGraphicsContainer.AddElement(mElement, 0);
            }

        }

        /// <summary>
        /// 分析道路结构的数据并返回道路结构的数据
        /// </summary>
        /// <param name="roadFeature"></param>
        /// <param name="InterPoint"></param>
        /// <param name="LayerName"></param>
        /// <returns></returns>
        private RoadInfo1 AnalystRoad(IFeature roadFeature, IPoint InterPoint, string LayerName, string melvatia)
        {
            // Fills a RoadInfo1 from per-part width fields of the road feature. A null or empty
            // field counts as width 0, so missing parts shrink the road instead of failing.
            RoadInfo1 pRoadInfo1 = new RoadInfo1();
            string RoadName = ""; //道路名称
            string LeftAutoLayerName = ""; //机动车道
            string LeftNoAutoLayerName = "";  //非机动车道
            string LeftSideWalkLayerName = ""; //左侧人行道
            string RightAutoLayerName = ""; //机动车道
            string RightNoAutoLayerName = ""; //非机动车道
            string RightSideWalkLayerName = "";  //右侧人行道
            string ZDLayerName = ""; //中央隔离带
            string RightAutoAndNoAutoLayerLayerName = ""; //两侧分区(右侧隔离灰土/白灰线)
            string LeftAutoAndNoAutoLayerLayerName = ""; //两侧分区(左侧隔离灰土/白灰线)  

            pRoadInfo1.InterX = InterPoint.X;
            pRoadInfo1.InterY = InterPoint.Y;

            if (roadFeature.get_Value(roadFeature.Fields.FindField(LeftAutoLayerName)) == System.DBNull.Value || roadFeature.get_Value(roadFeature.Fields.FindField(LeftAutoLayerName)).ToString() == "")
            { pRoadInfo1.LeftAutoWidth = 0; }
            else
            { pRoadInfo1.LeftAutoWidth = Convert.ToDouble(roadFeature.get_Value(roadFeature.Fields.FindField(LeftAutoLayerName))); }

            if (roadFeature.get_Value(roadFeature.Fields.FindField(LeftNoAutoLayerName)) == System.DBNull.Value || roadFeature.get_Value(roadFeature.Fields.FindField(LeftNoAutoLayerName)).ToString() == "")
            { pRoadInfo1.LeftNoAutoWidth = 0; }
            else
            { pRoadInfo1.LeftNoAutoWidth = Convert.ToDouble(roadFeature.get_Value(roadFeature.Fields.FindField(LeftNoAutoLayerName))); }

            if (roadFeature.get_Value(roadFeature.Fields.FindField(LeftSideWalkLayerName)) == System.DBNull.Value || roadFeature.get_Value(roadFeature.Fields.FindField(LeftSideWalkLayerName)).ToString() == "")
            { pRoadInfo1.LeftSideWalkWidth = 0; }
            else
            { pRoadInfo1.LeftSideWalkWidth = Convert.ToDouble(roadFeature.get_Value(roadFeature.Fields.FindField(LeftSideWalkLayerName))); }

            if (roadFeature.get_Value(roadFeature.Fields.FindField(RightAutoLayerName)) == System.DBNull.Value || roadFeature.get_Value(roadFeature.Fields.FindField(RightAutoLayerName)).ToString() == "")
            { pRoadInfo1.RightAutoWidth = 0; }
            else
            { pRoadInfo1.RightAutoWidth = Convert.ToDouble(roadFeature.get_Value(roadFeature.Fields.FindField(RightAutoLayerName))); }

            if (roadFeature.get_Value(roadFeature.Fields.FindField(RightNoAutoLayerName)) == System.DBNull.Value || roadFeature.get_Value(roadFeature.Fields.FindField(RightNoAutoLayerName)).ToString() == "")
            { pRoadInfo1.RightNoAutoWidth = 0; }
            else
            { pRoadInfo1.RightNoAutoWidth = Convert.ToDouble(roadFeature.get_Value(roadFeature.Fields.FindField(RightNoAutoLayerName))); }

            if (roadFeature.get_Value(roadFeature.Fields.FindField(RightSideWalkLayerName)) == System.DBNull.Value || roadFeature.get_Value(roadFeature.Fields.FindField(RightSideWalkLayerName)).ToString() == "")
            { pRoadInfo1.RightSideWalkWidth = 0; }
            else
            { pRoadInfo1.RightSideWalkWidth = Convert.ToDouble(roadFeature.get_Value(roadFeature.Fields.FindField(RightSideWalkLayerName))); }

            if (roadFeature.get_Value(roadFeature.Fields.FindField(ZDLayerName)) == System.DBNull.Value || roadFeature.get_Value(roadFeature.Fields.FindField(ZDLayerName)).ToString() == "")
            { pRoadInfo1.ZfgdWidth = 0; }
            else
            { pRoadInfo1.ZfgdWidth = Convert.ToDouble(roadFeature.get_Value(roadFeature.Fields.FindField(ZDLayerName))); }

            if (roadFeature.get_Value(roadFeature.Fields.FindField(RightAutoAndNoAutoLayerLayerName)) == System.DBNull.Value || roadFeature.get_Value(roadFeature.Fields.FindField(RightAutoAndNoAutoLayerLayerName)).ToString() == "")
            { pRoadInfo1.RightAutoAndNoAutoWidth = 0; }
            else
            { pRoadInfo1.RightAutoAndNoAutoWidth = Convert.ToDouble(roadFeature.get_Value(roadFeature.Fields.FindField(RightAutoAndNoAutoLayerLayerName))); }

            if (roadFeature.get_Value(roadFeature.Fields.FindField(LeftAutoAndNoAutoLayerLayerName)) == System.DBNull.Value || roadFeature.get_Value(roadFeature.Fields.FindField(LeftAutoAndNoAutoLayerLayerName)).ToString() == "")
            { pRoadInfo1.LeftAutoAndNoAutoWidth = 0; }
            else
            { pRoadInfo1.LeftAutoAndNoAutoWidth = Convert.ToDouble(roadFeature.get_Value(roadFeature.Fields.FindField(LeftAutoAndNoAutoLayerLayerName))); }
            //总宽
            pRoadInfo1.RoadWidth = pRoadInfo1.LeftAutoWidth + pRoadInfo1.LeftNoAutoWidth + pRoadInfo1.LeftSideWalkWidth + pRoadInfo1.RightAutoWidth
                + pRoadInfo1.RightNoAutoWidth + pRoadInfo1.RightSideWalkWidth + pRoadInfo1.ZfgdWidth + pRoadInfo1.RightAutoAndNoAutoWidth + pRoadInfo1.LeftAutoAndNoAutoWidth;

            if (roadFeature.get_Value(roadFeature.Fields.FindField(RoadName)) == System.DBNull.Value || roadFeature.get_Value(roadFeature.Fields.FindField(RoadName)).ToString() == "")
            { pRoadInfo1.RoadName = ""; }
            else
            { pRoadInfo1.RoadName = roadFeature.get_Value(roadFeature.Fields.FindField(RoadName)).ToString(); }

            // Each side gets its own parts plus half the central median. For example, a median of
            // 2 with left parts 7 + 3 + 2 gives a LeftRoadWidth of 13.
            pRoadInfo1.LeftRoadWidth = pRoadInfo1.LeftAutoWidth + pRoadInfo1.LeftNoAutoWidth + pRoadInfo1.LeftSideWalkWidth + pRoadInfo1.LeftAutoAndNoAutoWidth + pRoadInfo1.ZfgdWidth / 2;
            pRoadInfo1.RightRoadWidth = pRoadInfo1.RightAutoWidth + pRoadInfo1.RightNoAutoWidth + pRoadInfo1.RightSideWalkWidth + pRoadInfo1.RightAutoAndNoAutoWidth + pRoadInfo1.ZfgdWidth / 2;

            //主要求左上标注的位置坐标
            IPolyline pPolyline = roadFeature.Shape as IPolyline;
            ILine pLine = new LineClass();
            IPoint ptpoint = new PointClass();              //过垂点的两点
            double disalongcurve = Global.GetDisAlongCurve(pPolyline, InterPoint);
            // The normal starts at the road point and is 100 long. The next query takes a point
            // 100 behind it, on the opposite side of the road.
            pPolyline.QueryNormal(esriSegmentExtension.esriNoExtension, disalongcurve, true, 100, pLine);//过垂点垂直的线
            pLine.QueryPoint(esriSegmentExtension.esriExtendTangents, -pLine.Length, false, ptpoint);

            // Moving the end point makes the line run from the road point 100 units to the
            // opposite side. The width below is measured along that direction; with no extension,
            // widths over 100 stop at the line's end.
            pLine.ToPoint = ptpoint;
            pLine.QueryPoint(esriSegmentExtension.esriNoExtension, pRoadInfo1.LeftRoadWidth, false, ptpoint);
            pRoadInfo1.LeftRoadX = ptpoint.X; //左上突起标注位置
            pRoadInfo1.LeftRoadY = ptpoint.Y;
            //求交点角度
            ILine gline = new LineClass();
            pPolyline.QueryTangent(esriSegmentExtension.esriNoExtension, disalongcurve, true, 1, gline);
            // The tangent's angle at the road point, in radians from the x axis, gives the road's
            // direction where the section crosses it.
            pRoadInfo1.Angle = gline.Angle;

            return pRoadInfo1;
        }

        /// <summary>
        /// 分析道路结构的数据并返回道路结构的数据
        /// </summary>
        /// <param name="roadFeature"></param>
        /// <param name="InterPoint"></param>
        /// <param name="LayerName"></param>
        /// <returns></returns>
        private RoadInfo AnalystRoad(ESRI.ArcGIS.Geodatabase.IFeature roadFeature, IPoint InterPoint, string LayerName)
        {
            // Maps the layer's browse name to its database id and English layer name, then looks
            // up which fields hold the road name and the section structure.
            string layerEngName = LayerName.ToUpper().Replace(ComClass.SdeSeverPre, "");
            string userDataFieldId = Chi2EngConversion.GetInstance.GetDatabaseIdFromLayerFullName(layerEngName);
            LayerName = Chi2EngConversion.GetInstance.GetLayerCustomInfo(layerEngName, "LAYERENGNAME");
            RoadInfo RoadInfo = new RoadInfo();

            System.Collections.Generic.List<comboItem> listCombo = new System.Collections.Generic.List<comboItem>();

            double roadWidth = 0.0;

            string roadName = "";

            //获得字段对应的SDE库字段
            string roadNameField = Chi2EngConversion.GetInstance.GetS2UserDataFieldName("道路名称", LayerName, userDataFieldId);
            string roadSectionInfoField;
            roadSectionInfoField = Chi2EngConversion.GetInstance.GetS2UserDataFieldName("道路断面结构", LayerName, userDataFieldId);

            RoadInfo.InterX = InterPoint.X;
            RoadInfo.InterY = InterPoint.Y;

            try
            {
                // A null or empty road name becomes an empty string, which is used in the messages
                // below.
                if (roadFeature.get_Value(roadFeature.Fields.FindField(roadNameField)) == System.DBNull.Value || roadFeature.get_Value(roadFeature.Fields.FindField(roadNameField)).ToString() == "")
                { RoadInfo.RoadName = ""; }
                else
                { RoadInfo.RoadName = roadFeature.get_Value(roadFeature.Fields.FindField(roadNameField)).ToString(); }

                // A road without a section structure cannot be drawn. InterX = 0 tells the caller
                // to proceed without the road.
                if (roadFeature.get_Value(roadFeature.Fields.FindField(roadSectionInfoField)) == System.DBNull.Value || roadFeature.get_Value(roadFeature.Fields.FindField(roadSectionInfoField)).ToString() == "")
                {
                    //检查道路断面
                    XtraMessageBox.Show(RoadInfo.RoadName + "的道路结构为空,不符合标准!", "注意", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    RoadInfo.InterX = 0;
                    return RoadInfo;
                }
                else
                {
                    // Lower-cased and trimmed so that getSectionList sees only lower-case part
                    // letters.
                    string RoadModeInfo = roadFeature.get_Value(roadFeature.Fields.FindField(roadSectionInfoField)).ToString().ToLower().Trim();
                    // The first character must be a known part letter. This also guarantees that
                    // getSectionList never appends digits before it has created an item.
                    string noChargeLine = RoadModeInfo.Substring(0, 1);
                    if (noChargeLine != "a" && noChargeLine != "p" && noChargeLine != "b" && noChargeLine != "g")
                    {
                        XtraMessageBox.Show(RoadInfo.RoadName + "的道路结构为" + RoadModeInfo + ",不符合标准!", "注意", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        RoadInfo.InterX = 0;
                        return RoadInfo;
                    }

                    listCombo = getSectionList(RoadModeInfo);
                    RoadInfo.RoadSections = listCombo;
                    for (int i = 0; i < listCombo.Count; i++)
                    {
                        // The total width is the sum of the numbers after each part letter. For
                        // "a7p3.5", the widths are 7 + 3.5 = 10.5.
                        roadWidth = roadWidth + double.Parse(listCombo[i].memoStr);
                    }
                }

                RoadInfo.RoadWidth = roadWidth;
                // This structure string has no left/right split, so the width is divided equally:
                // 10.5 gives 5.25 per side.
                RoadInfo.LeftRoadWidth = RoadInfo.RoadWidth / 2;
                RoadInfo.RightRoadWidth = RoadInfo.RoadWidth / 2;
                IPolyline pPolyline = roadFeature.Shape as IPolyline;
                ILine pLine = new LineClass();
                IPoint ptpoint = new PointClass();              //过垂点的两点
                //得到垂点在线上的位置
                double disalongcurve = Global.GetDisAlongCurve(pPolyline, InterPoint);
                // Same construction as in the other overload: the label point lies LeftRoadWidth
                // from the road point, on the side opposite the normal.
                pPolyline.QueryNormal(esriSegmentExtension.esriNoExtension, disalongcurve, true, 100, pLine);//过垂点垂直的线
                pLine.QueryPoint(esriSegmentExtension.esriExtendTangents, -pLine.Length, false, ptpoint);

                pLine.ToPoint = ptpoint;
                pLine.QueryPoint(esriSegmentExtension.esriNoExtension, RoadInfo.LeftRoadWidth, false, ptpoint);
                RoadInfo.LeftRoadX = ptpoint.X; //左上突起标注位置
                RoadInfo.LeftRoadY = ptpoint.Y;
                //求交点角度
                ILine gline = new LineClass();
                pPolyline.QueryTangent(esriSegmentExtension.esriNoExtension, disalongcurve, true, 1, gline);
                RoadInfo.Angle = gline.Angle;
            }
            catch
            {
                // Any failure here leaves the road unused, as the checks above do (InterX = 0).
                XtraMessageBox.Show("请检查配置库的表pipefields中SDELAYERNAME的值为roadline的配置");
                // Any failure in the lookups or the parsing, such as a width that double.Parse
                // rejects, marks the road unusable in the same way.
                RoadInfo.InterX = 0;
            }

            return RoadInfo;

        }

        /// <summary>
        /// This collects every pipe feature on visible pipe polyline layers that crosses the
        /// section line, with one display colour per feature. Slot 0 of the result stays free,
        /// because the index g passed to DataDis starts at 1.
        /// </summary>
        /// <summary>The pipes DoPipe found (its result is ordered along the section line, not as these).</summary>
        private List<IFeature> m_PipeFeatures;

        /// <summary>The found pipe a section entry shows: of the entry's layer, the nearest to where it crosses the line.</summary>
        private IFeature PipeFeature(PipeHDMInfo pInfo)
        {
            // Matches on the layer name first, then on the shortest distance from the entry's
            // crossing point. The strict comparison keeps the first of equally near features. The
            // result is null when no found feature belongs to the entry's layer.
            IPoint pCross = new PointClass();
            pCross.PutCoords(pInfo.x, pInfo.y);
            IFeature pNearest = null;
            double dNearest = double.MaxValue;
            foreach (IFeature pFeature in m_PipeFeatures)
            {
                if ((pFeature.Class as IDataset).BrowseName.ToUpper().Replace(ComClass.SdeSeverPre, "") != pInfo.LayerName)
                    continue;
                double d = (pFeature.Shape as IProximityOperator).ReturnDistance(pCross);
                if (d < dNearest)
                {
                    dNearest = d;
                    pNearest = pFeature;
                }
            }
            return pNearest;
        }

        /// <summary>
        /// Builds the section entries for all crossed pipes. The result has one slot per found
        /// feature plus the unused slot 0; DataDis fills it and may hand back the array to use. It
        /// also sets the two pipe-type flags.
        /// </summary>
        private PipeHDMInfo[] DoPipe(IFeature pRoadFeature, IPolyline pHDMLine, RoadInfo pRoadInfo)
        {
            //管线
            IFeatureLayer pFLayer;
            IFeatureClass pFeatCla;
            IFeature pFeature;
            IFeatureSelection pFSelection;
            ISelectionSet pSST;
            IDataset pDataS;
            ISpatialFilter pSF = new SpatialFilterClass();
            string Layername ="";

            pSF.Geometry = pHDMLine;
            pSF.GeometryField = "shape";
            pSF.SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;
            pSF.WhereClause = Global.CurVersionWhereClause;

            List<IFeature> ls = new List<IFeature>();
            // The same list object that is filled below, so after this call PipeFeature searches
            // exactly the features found for the current section.
            m_PipeFeatures = ls;
            ESRI.ArcGIS.esriSystem.UID uid = new ESRI.ArcGIS.esriSystem.UIDClass();
            uid.Value = "{40A9E885-5533-11d0-98BE-00805F7CED21}";
            IEnumLayer pEnumLayer = clMapControl.Map.get_Layers(uid, true);
            IMapLayers layers = clMapControl.Map as IMapLayers;

            IRgbColor rgbcolor = new RgbColorClass();
            string color = "";
            List<string> colorList = new List<string>();


            pEnumLayer.Reset();
            pFLayer = pEnumLayer.Next() as IFeatureLayer;

            while (pFLayer != null)
            {
                pFeatCla = pFLayer.FeatureClass;
                pDataS = pFLayer as IDataset;
                Layername = pDataS.BrowseName.ToUpper().Replace(ComClass.SdeSeverPre, "");
                // Only visible polyline layers that the name mapping classes as pipe layers are
                // searched.
                if (pFeatCla != null && pFeatCla.ShapeType == esriGeometryType.esriGeometryPolyline && layers.IsLayerVisible(pFLayer) && Chi2EngConversion.GetInstance.isPipeLine(Layername))
                {
                    pFSelection = pFLayer as IFeatureSelection;
                    pFSelection.SelectFeatures(pSF, esriSelectionResultEnum.esriSelectionResultNew, true);
                    pSST = pFSelection.SelectionSet;

                    IEnumIDs pEnumIDs = pSST.IDs;
                    pEnumIDs.Reset();
                    int id = pEnumIDs.Next();

                    // The display colour is read from the layer's renderer as "R/G/B", e.g.
                    // "255/0/0". Simple renderers and unique-value renderers with simple or
                    // multi-layer line symbols are handled.
                    if (pSST.Count > 0)
                    {
                        //获取管线在地图中显示的颜色
                        IGeoFeatureLayer pGeoFeatureLayer = (IGeoFeatureLayer)pFLayer;
                        if (pGeoFeatureLayer.Renderer is ISimpleRenderer)
                        {
                            ISimpleRenderer pSR = (ISimpleRenderer)pGeoFeatureLayer.Renderer;
                            if (pSR.Symbol is ISimpleLineSymbol)
                            {
                                ISimpleLineSymbol pSimpleLineSymbol = (ISimpleLineSymbol)pSR.Symbol;
                                rgbcolor.RGB = pSimpleLineSymbol.Color.RGB;
                                color = rgbcolor.Red + "/" + rgbcolor.Green + "/" + rgbcolor.Blue;
                            }
                            else if (pSR.Symbol is IMultiLayerLineSymbol)
                            {
                                IMultiLayerLineSymbol pMultiLayerLineSymbol = (IMultiLayerLineSymbol)pSR.Symbol;
                                rgbcolor.RGB = pMultiLayerLineSymbol.Color.RGB;
                                color = rgbcolor.Red + "/" + rgbcolor.Green + "/" + rgbcolor.Blue;
                            }  
                        }
                        else if (pGeoFeatureLayer.Renderer is IUniqueValueRenderer)
                        {
                            IUniqueValueRenderer pUniqueValueRenderer = (IUniqueValueRenderer)pGeoFeatureLayer.Renderer;
                            // For a unique-value renderer, only the symbol of its first value is
                            // used, so every feature of the layer gets that one colour.
                            if (pUniqueValueRenderer.get_Symbol(pUniqueValueRenderer.get_Value(0)) is ISimpleLineSymbol)
                            {
                                ISimpleLineSymbol pSimpleLineSymbol = (ISimpleLineSymbol)pUniqueValueRenderer.get_Symbol(pUniqueValueRenderer.get_Value(0));
                                rgbcolor.RGB = pSimpleLineSymbol.Color.RGB;
                                color = rgbcolor.Red + "/" + rgbcolor.Green + "/" + rgbcolor.Blue;
                            }
                            else if (pUniqueValueRenderer.get_Symbol(pUniqueValueRenderer.get_Value(0)) is IMultiLayerLineSymbol)
                            {
                                IMultiLayerLineSymbol pMultiLayerLineSymbol = (IMultiLayerLineSymbol)pUniqueValueRenderer.get_Symbol(pUniqueValueRenderer.get_Value(0));
                                rgbcolor.RGB = pMultiLayerLineSymbol.Color.RGB;
                                color = rgbcolor.Red + "/" + rgbcolor.Green + "/" + rgbcolor.Blue;
                            }
                        }                       
                    }
                    
                    // colorList and ls grow together, so colorList[i] is always the colour of
                    // ls[i].
                    while (id != -1)
                    {
                        pFeature = pFeatCla.GetFeature(id);
                        colorList.Add(color);
                        ls.Add(pFeature);
                        id = pEnumIDs.Next();
                    }
                }
                pFLayer = pEnumLayer.Next() as IFeatureLayer;
            }
            HDMDataDiss ss = new HDMDataDiss();

            PipeHDMInfo[] pPipeHDMInfo;
            pPipeHDMInfo = new PipeHDMInfo[ls.Count + 1];
            int g = 0;
            for (int i = 0; i < ls.Count; i++)
            {
                // g runs from 1 to ls.Count, so the slot index given to DataDis skips slot 0.
                g++;
                pPipeHDMInfo = ss.DataDis(pRoadFeature, ls[i], pHDMLine, g, pRoadInfo, pPipeHDMInfo, colorList[i]);
                // Once a flag is true it stays true. The layer name is looked up only while at
                // least one flag could still change.
                if (!m_HasBasePipe || !m_HasPressurePipe)
                {
                    pDataS = ls[i].Class as IDataset;
                    // Here the dataset Name is used, not the BrowseName used elsewhere, to test
                    // the pipe type.
                    Layername = pDataS.Name.ToUpper().Replace(ComClass.SdeSeverPre, "");
                }
                if (!m_HasBasePipe)
                {
                    m_HasBasePipe = Chi2EngConversion.GetInstance.isdrain(Layername);
                }
                if (!this.m_HasPressurePipe)
                {
                    m_HasPressurePipe = Chi2EngConversion.GetInstance.isRQ(Layername);
                }
            }

            return pPipeHDMInfo;
        }

        /// <summary>
        /// 获取道路结构的方法
        /// </summary>
        /// <param name="RoadModeInfo">道路断面结构字符串</param>
        /// <returns>道路结构</returns>
        private System.Collections.Generic.List<comboItem> getSectionList(string RoadModeInfo)
        {
            // Splits a lower-case structure string into parts: each letter from a to z starts a
            // new item, and every other character is added to the current item's number text. For
            // example, "a7p3.5" gives a motor lane with "7" and a sidewalk with "3.5". Letters
            // other than a, p, b and g start an item with no tag.
            System.Collections.Generic.List<comboItem> li = new System.Collections.Generic.List<comboItem>();
            // Starts at -1 so the first letter makes it 0. Any non-letter before the first letter
            // would index -1, which the caller's first-character check rules out.
            int no = - 1;
            for (int i = 0; i < RoadModeInfo.Length; i++)
            {
                if (RoadModeInfo[i].CompareTo('a') >=0 && RoadModeInfo[i].CompareTo('z') <=0)
                {
                    no++;
                    comboItem cb = new comboItem();
                    li.Add(cb);
                    if (RoadModeInfo[i].ToString() == "a")
                    {
                        li[no].tagStr = "机动车道";
                    }
                    else if (RoadModeInfo[i].ToString() == "p")
                    {
                        li[no].tagStr = "人行道";
                    }
                    else if (RoadModeInfo[i].ToString() == "b")
                    {
                        li[no].tagStr = "非机动车道";
                    }
                    else if (RoadModeInfo[i].ToString() == "g")
                    {
                        li[no].tagStr = "绿化带";
                    }
                }
                else
                {
                    // String concatenation treats a null memoStr as empty, so the first digit of a
                    // part simply starts its number text.
                    li[no].memoStr = li[no].memoStr + RoadModeInfo[i].ToString();
                }
            }
            return li;
        }
        
    }
}
