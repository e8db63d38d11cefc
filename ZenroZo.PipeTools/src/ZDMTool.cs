/*
 * Map tool that lets the user pick connected pipe features with the mouse and turns them into a
 * ZDMElement section graphic. A plain left click picks one pipe from the first visible pipe-line
 * layer under the cursor and builds the section at once. Holding Ctrl lets further clicks add
 * pipes whose ends meet the chain, and releasing a key builds the section. Picking fills
 * m_ListFeature, the combined polyline clCombinePline and the order string m_LineSequence.
 * GetResult then gathers per-pipe data and end nodes into arrays, places the graphic beside the
 * chain's middle, and either adds it to the map (mode "ZdmNew") or shows it in a frmDM window,
 * then clears the chain.
 */
using System;
using System.Collections.Generic;
using ESRI.ArcGIS.ADF.BaseClasses;
using ZenroZo.FrameWork;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ZenroZo.Utility;
using ESRI.ArcGIS.SystemUI;
using ESRI.ArcGIS.esriSystem;
using ComStructEnumLib;

namespace ZenroZo.PipeTools
{
    public partial class ZDMTool : BaseTool
    {
        // The map control that OnCreate takes from the hook, and the pipes picked for the section.
        private ESRI.ArcGIS.Controls.IMapControlDefault clMapControl;
        /// <summary>
        /// Pipes in the order they were picked; entry i is handed index i+1 when the section arrays
        /// are filled. OnClick, and every finished or failed build, replace this with an empty
        /// list.
        /// </summary>
        private System.Collections.Generic.List<ESRI.ArcGIS.Geodatabase.IFeature> m_ListFeature;
        /// <summary>
        /// NewOrOld becomes m_New, which chooses the output mode in GetResult and DrawIndication.
        /// It is also the key that Checked compares with Global.CheckButtonName, so instances built
        /// with different strings behave as separate buttons.
        /// </summary>
        public ZDMTool(string NewOrOld)
        {
            clMapControl = null;
            this.m_caption = "纵断面分析";  // localizable text 
            this.m_category = "ZenroZo.PipeTools"; //localizable text
            this.m_message = "纵断面分析";  //localizable text
            this.m_name = "纵断面分析";   //unique id, non-localizable
            this.m_toolTip = "纵断面分析";  //localizable text 
            // The cursor is read from a resource embedded in the assembly, looked up relative to
            // this type's namespace.
            this.m_cursor = new System.Windows.Forms.Cursor(this.GetType(), "资源.hand.cur");
            m_New = NewOrOld;
        }

        #region Overriden Class Methods

        /// <summary>
        /// Caption returns this fixed text, not the m_caption value set in the constructor.
        /// </summary>
        public override string Caption
        {
            get
            {
                return "ZDMToolClass";
            }
        }

        //私有量域

        private IFeatureLayer clCurrentFeaLayer = null;
        /// <summary>
        /// Clears the selection before each first pick. It is created and hooked to the map control
        /// in OnCreate, so OnCreate must run before the first click.
        /// </summary>
        private ControlsClearSelectionCommand clClearCmd;
        /// <summary>
        /// Geometry of the whole chain: the first pipe's shape, plus one straight from-to segment
        /// added at either end for each pipe joined later. DrawIndication places the section from
        /// it.
        /// </summary>
        private IPolyline clCombinePline = null;//组合道路
        /// <summary>
        /// Number of sections built by this instance. After each increment it becomes the shared
        /// suffix of the group, marker and connector element names; for example, the third build
        /// gives RefSpaceZDMGroup_3.
        /// </summary>
        private int m_Count = 0;
        /// <summary>
        /// Chain order as pick numbers, each followed by '/'. A first pick gives "1/", a second
        /// pipe joined at the end gives "1/2/", and a third joined at the start gives "3/1/2/".
        /// </summary>
        private string m_LineSequence;
        /// <summary>
        /// One node per pipe end: slots 0 and 1 hold the first pipe's ends, and slot k holds the
        /// new end brought by the k-th pipe. GetResult sizes the array before each build.
        /// </summary>
        private PipePoint[] m_pipePoint = null;
        private string m_New;
        /// <summary>
        /// Set to 1 once the first SelectLine finds a pipe, so later clicks extend the chain
        /// instead of starting a new one. GetResult sets it back to 0.
        /// </summary>
        private int m_Start = 0;
        /// <summary>
        /// True while Ctrl is held; any key release clears it.
        /// </summary>
        private bool m_Shift;

        public override void OnCreate(object hook)
        {
            clMapControl = hook as IMapControlDefault;
            clClearCmd = new ControlsClearSelectionCommandClass();
            clClearCmd.OnCreate(clMapControl);
        }

        /// <summary>
        /// Activating the tool starts an empty chain and marks this instance as the checked button.
        /// </summary>
        public override void OnClick()
        {
            if (m_New == "ZdmNew")
            {
                Global.OutputMessage(this, "纵断面分析（标注）： 鼠标左键单击管线进行分析（可按CTRL键，连续选择同类管线进行分析）");
            }
            else
            {
                Global.OutputMessage(this, "纵断面分析（视图）： 鼠标左键单击管线进行分析（可按CTRL键，连续选择同类管线进行分析）");
            }
            clCurrentFeaLayer = null;
            clCombinePline = null;
            this.m_ListFeature = new List<IFeature>();
            m_pipePoint = null;
            Global.CheckButtonName = m_New;
        }
        /// <summary>
        /// Only the instance whose m_New matches the most recently activated button name shows as
        /// checked.
        /// </summary>
        public override bool Checked
        {
            get
            {
                if (Global.CheckButtonName == m_New)
                    return true;
                else
                    return false;
            }
        }
        #endregion
        public override void OnKeyDown(int keyCode, int Shift)
        {
            // Only Ctrl on its own (mask 2) turns chaining on; Ctrl together with Shift or Alt
            // gives a different value and is ignored.
            if (Shift == 2) // Ctrl
            {
                m_Shift = true;
            }
        }

        public override void OnKeyUp(int keyCode, int Shift)
        {
            // Any key release ends chaining and builds the section from the pipes picked so far.
            // If no layer was picked, GetResult only resets m_Start.
            m_Shift = false;
            GetResult();
        }
        public override void OnMouseDown(int Button, int Shift, int X, int Y)
        {
            if (Button == 1)
            {
                // With no chain started, the click picks the first pipe and fixes the layer that
                // later picks are limited to. Once a chain is started, a click adds a pipe only
                // while Ctrl is held.
                if (m_Start != 1)
                {
                    clCurrentFeaLayer = SelectLine(clMapControl.ToMapPoint(X, Y), clMapControl);
                }
                else
                {
                    if (m_Shift)
                    {
                        SelectLine(clMapControl.ToMapPoint(X, Y), clMapControl, clCurrentFeaLayer);
                    }
                }
                // A click without Ctrl builds at once, so a single click yields a one-pipe
                // section; with Ctrl held the build waits for the key release.
                if (!m_Shift)
                {
                    GetResult();
                }
            }
        }
        /// <summary>
        /// GetResult builds the section from m_ListFeature. It does nothing if no layer was picked.
        /// A failure clears the chain and reports its message.
        /// </summary>
        private void GetResult()
        {
            try
            {
                if (clCurrentFeaLayer != null)
                {
                    IRgbColor RGBColor = new RgbColorClass();
                    // LineRGB becomes "R/G/B" from the layer's line colour, for example "255/0/0".
                    // With any other renderer or symbol type it stays empty.
                    string LineRGB = "";
                    //根据管线选择所设置的颜色绘制图形
                    IGeoFeatureLayer Layer = (IGeoFeatureLayer)clCurrentFeaLayer;
                    if (Layer.Renderer is ISimpleRenderer)
                    {
                        ISimpleRenderer pSimRen = (ISimpleRenderer)Layer.Renderer;
                        if (pSimRen.Symbol is ISimpleLineSymbol)
                        {
                            ISimpleLineSymbol LineSymbol = (ISimpleLineSymbol)pSimRen.Symbol;
                            RGBColor.RGB = LineSymbol.Color.RGB;
                            LineRGB = RGBColor.Red + "/" + RGBColor.Green + "/" + RGBColor.Blue;
                        }
                        else if (pSimRen.Symbol is IMultiLayerLineSymbol)
                        {
                            IMultiLayerLineSymbol LineSymbol = (IMultiLayerLineSymbol)pSimRen.Symbol;
                            RGBColor.RGB = LineSymbol.Color.RGB;
                            LineRGB = RGBColor.Red + "/" + RGBColor.Green + "/" + RGBColor.Blue;
                        }
                    }
                    else if (Layer.Renderer is IUniqueValueRenderer)
                    {
                        IUniqueValueRenderer pSimRen = (IUniqueValueRenderer)Layer.Renderer;
                        // For a unique value renderer only the symbol of the first value is read,
                        // so every pipe in the section takes that one colour.
                        if (pSimRen.get_Symbol(pSimRen.get_Value(0)) is ISimpleLineSymbol)
                        {
                            ISimpleLineSymbol LineSymbol = (ISimpleLineSymbol)pSimRen.get_Symbol(pSimRen.get_Value(0));
                            RGBColor.RGB = LineSymbol.Color.RGB;
                            LineRGB = RGBColor.Red + "/" + RGBColor.Green + "/" + RGBColor.Blue;
                        }
                        else if (pSimRen.get_Symbol(pSimRen.get_Value(0)) is IMultiLayerLineSymbol)
                        {
                            IMultiLayerLineSymbol LineSymbol = (IMultiLayerLineSymbol)pSimRen.get_Symbol(pSimRen.get_Value(0));
                            RGBColor.RGB = LineSymbol.Color.RGB;
                            LineRGB = RGBColor.Red + "/" + RGBColor.Green + "/" + RGBColor.Blue;
                        }
                    }
                    //根据图形要素进行起终点判断和显示图形绘制
                    getPipeZDMInfo GetPipeInfo = new getPipeZDMInfo();
                    // Both arrays get one slot more than there are pipes, because N pipes have N+1
                    // ends. Two pipes therefore use m_pipePoint slots 0 to 2, and they are handed
                    // indexes 1 and 2.
                    PipeZDMInfo[] ListZDM = new PipeZDMInfo[m_ListFeature.Count + 1];
                    m_pipePoint = new PipePoint[m_ListFeature.Count + 1];
                    for (int i = 0; i < m_ListFeature.Count; i++)
                    {
                        ListZDM = GetPipeInfo.DataDis(m_ListFeature[i], ListZDM, i + 1);
                        // GetPoint must run in list order, because each pipe after the first looks
                        // for its shared end among the nodes already stored.
                        GetPoint(m_ListFeature[i], i + 1);
                    }
                    // Incremented before DrawIndication and DrawTowLine, which name their elements
                    // with the new value.
                    m_Count++;
                    IPoint FromTowPoint = new PointClass();
                    IPoint ToPoint = new PointClass();
                    // ToPoint, 30 units off the chain's middle, anchors the section. FromTowPoint
                    // is the point on the chain where that normal starts.
                    ToPoint = DrawIndication(out FromTowPoint);
                    //创建剖面图对象
                    ZDMElement Element = new ZDMElement(m_Count, ToPoint, 100, 68, m_LineSequence, ListZDM, m_pipePoint, LineRGB);
                    IGroupElement gElement = Element.getZDMElement();
                    IElement pElment = gElement as IElement;
                    IElementProperties pElePro = pElment as IElementProperties;
                    // The group name carries the same m_Count suffix as the marker line and
                    // connector from this build.
                    pElePro.Name = "RefSpaceZDMGroup_" + m_Count.ToString();
                    if (m_New == "ZdmNew")
                    {
                        // In ZdmNew mode a connector joins the chain to the section's upper-left
                        // point, the group stays in the active view's graphics, and
                        // Global.ScaleElementCount counts it.
                        DrawTowLine(FromTowPoint, Element.m_LeftUpPoint);
                        IGraphicsContainer pContainer = clMapControl.ActiveView as IGraphicsContainer;
                        pContainer.AddElement(gElement as IElement, 0);
                        Global.ScaleElementCount++;
                    }
                    else
                    {
                        IEnvelope ViewEnv = new EnvelopeClass();
                        ////绘制剖面视图
                        ViewEnv.PutCoords(ToPoint.X - 60, ToPoint.Y - 40, ToPoint.X + 60, ToPoint.Y + 40);
                        frmDM frmView = new frmDM(gElement, ViewEnv);
                        frmView.m_FormName = "纵断面分析—视图浏览";
                        frmView.Show();
                    }
                    // A successful build empties the chain so the next click starts a new one.
                    clCurrentFeaLayer = null;
                    clCombinePline = null;
                    this.m_ListFeature = new List<IFeature>();
                    clMapControl.ActiveView.Refresh();
                }
                // Reached even when no layer was picked, so a click that hits nothing still clears
                // the started state.
                m_Start = 0;
            }
            catch (Exception ex)
            {
                // Any failure drops the whole chain and only reports the message. Elements already
                // added to the graphics before the failure stay where they are.
                clCurrentFeaLayer = null;
                clCombinePline = null;
                this.m_ListFeature = new List<IFeature>();
                m_Start = 0;
                Global.OutputMessage(this, ex.Message);
            }
        }
        #region 鼠标点击选择管线

        //选择管线
        private IFeatureLayer SelectLine(IPoint prClickPnt, IMapControlDefault prMapControl)
        {
            // Returns the layer holding the picked feature, or null when no qualifying layer has a
            // feature under the click.
            IFeatureLayer pRet = null;
            try
            {
                prMapControl.Map.ClearSelection();
                //选择合适容差点坐标
                double linearUnit = prMapControl.ActiveView.ScreenDisplay.DisplayTransformation.FromPoints(4);
                IGeometry geo = ((ITopologicalOperator)prClickPnt).Buffer(linearUnit);

                //创建查询过滤器
                ISpatialFilter queryFilter = new SpatialFilterClass();
                queryFilter.Geometry = geo;
                queryFilter.GeometryField = "shape";
                queryFilter.SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;
                // Only features that pass Global.CurVersionWhereClause can be picked.
                queryFilter.WhereClause = Global.CurVersionWhereClause;
                //查询并选择要素
                clClearCmd.OnClick();
                UIDClass id = new UIDClass();
                id.Value = "{40A9E885-5533-11d0-98BE-00805F7CED21}";
                IMapLayers pmap = prMapControl.Map as IMapLayers;
                // Layers are listed through a UID filter, with recursion into group layers turned
                // on.
                IEnumLayer mEnumLayer = prMapControl.Map.get_Layers(id, true);
                pRet = mEnumLayer.Next() as IFeatureLayer;
                IDataset nDataset;
                string LayerName = "";
                while (pRet != null)
                {
                    nDataset = pRet as IDataset;
                    // Layer names are checked upper-cased, with the ComClass.SdeSeverPre prefix
                    // removed.
                    LayerName = nDataset.BrowseName.ToUpper().Replace(ComClass.SdeSeverPre, "");
                    if (Chi2EngConversion.GetInstance.isPipeLine(LayerName) == true && pmap.IsLayerVisible(pRet) == true && pRet.FeatureClass.ShapeType == esriGeometryType.esriGeometryPolyline)//地下管线
                    {
                        IFeatureCursor pCursor = pRet.Search(queryFilter, false);
                        IFeature pFeature = pCursor.NextFeature();
                        if (pFeature != null)
                        {
                            // The first feature found wins. When several pipes lie under the
                            // click, layer order and then cursor order decide which one is taken.
                            m_Start = 1;
                            this.m_ListFeature.Add(pFeature);
                            m_LineSequence = "1/";
                            prMapControl.Map.SelectFeature(pRet, pFeature);
                            // The chain geometry is read again by OID from the feature class, and
                            // later joins add their segments to this polyline.
                            clCombinePline = pRet.FeatureClass.GetFeature(pFeature.OID).Shape as IPolyline;
                            // break leaves pRet on this layer, which becomes the return value.
                            break;
                        }
                        else
                        {
                            ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pCursor);
                        }
                    }
                    pRet = mEnumLayer.Next() as IFeatureLayer;
                }
                prMapControl.Refresh(esriViewDrawPhase.esriViewGeography, null, prMapControl.ActiveView.FullExtent);
            }
            catch
            {
            }
            return pRet;
        }
        private void SelectLine(IPoint prClickPnt, IMapControlDefault prMapControl, IFeatureLayer prFeaLayer)
        {
            // Adds to the chain the first feature of prFeaLayer under the click that is not yet
            // listed and has an end within 0.01 of either chain end. A click that meets no such
            // feature changes nothing.
            if (prFeaLayer == null) return;
            object Nothing = Type.Missing;
            //选择合适容差点坐标
            double linearUnit = prMapControl.ActiveView.ScreenDisplay.DisplayTransformation.FromPoints(4);
            IGeometry geo = ((ITopologicalOperator)prClickPnt).Buffer(linearUnit);
            //创建查询过滤器
            ISpatialFilter queryFilter = new SpatialFilterClass();
            queryFilter.Geometry = geo;
            queryFilter.GeometryField = "shape";
            queryFilter.SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;
            queryFilter.WhereClause = Global.CurVersionWhereClause;
            //查询并选择要素
            IFeatureCursor pCursor = prFeaLayer.Search(queryFilter, false);
            IFeature pFeature = pCursor.NextFeature();
            IPolyline pPline;
            ISegment pSegment;
            double Tolerance = 0.01;
            while (pFeature != null)
            {
                bool picked = false;
                // Pipes already picked are skipped by OID, so the same pipe cannot enter the chain
                // twice.
                foreach (IFeature listed in m_ListFeature)
                {
                    if (listed.OID == pFeature.OID) picked = true;
                }
                if (picked)
                {
                    pFeature = pCursor.NextFeature();
                    continue;
                }
                pPline = pFeature.Shape as IPolyline;
                // Only a straight segment between the pipe's two end points is added to the chain
                // geometry, not its full shape.
                pSegment = new LineClass();
                pSegment.FromPoint = pPline.FromPoint;
                pSegment.ToPoint = pPline.ToPoint;
                ISegmentCollection pSegmentCollect = clCombinePline as ISegmentCollection;
                object Before;
                // Four end pairings are tested in order. A pipe that joins at the chain's start is
                // inserted at index 0 and its number goes in front of m_LineSequence; one that
                // joins at the end is appended and its number goes last.
                if (((IProximityOperator)clCombinePline.FromPoint).ReturnDistance(pPline.FromPoint) < Tolerance)
                {
                    // m_ListFeature.Count + 1 is the number this pipe will have once it is added
                    // below. For example, with "1/2/" already built, this prepends "3/".
                    m_LineSequence = Convert.ToString(m_ListFeature.Count + 1) + "/" + m_LineSequence;
                    // The pipe's start meets the chain's start, so the segment is reversed to run
                    // into the chain's first point before it is inserted.
                    pPline.ReverseOrientation();
                    pSegment.ReverseOrientation();
                    Before = 0;
                    pSegmentCollect.AddSegment(pSegment, ref Before, ref Nothing);
                    break;
                }
                else if (((IProximityOperator)clCombinePline.FromPoint).ReturnDistance(pPline.ToPoint) < Tolerance)
                {
                    m_LineSequence = Convert.ToString(m_ListFeature.Count + 1) + "/" + m_LineSequence;
                    Before = 0;
                    pSegmentCollect.AddSegment(pSegment, ref Before, ref Nothing);
                    break;
                }
                else if (((IProximityOperator)clCombinePline.ToPoint).ReturnDistance(pPline.FromPoint) < Tolerance)
                {
                    m_LineSequence = m_LineSequence + Convert.ToString(m_ListFeature.Count + 1) + "/";
                    pSegmentCollect.AddSegment(pSegment, ref Nothing, ref Nothing);
                    break;
                }
                else if (((IProximityOperator)clCombinePline.ToPoint).ReturnDistance(pPline.ToPoint) < Tolerance)
                {
                    m_LineSequence = m_LineSequence + Convert.ToString(m_ListFeature.Count + 1) + "/";
                    pPline.ReverseOrientation();
                    pSegment.ReverseOrientation();
                    pSegmentCollect.AddSegment(pSegment, ref Nothing, ref Nothing);
                    break;
                }
                else
                {
                    // No shared end, so the next feature under the click is tried. When the cursor
                    // runs out, pFeature is null and nothing is added.
                    pFeature = pCursor.NextFeature();
                }
            }
            // A non-null pFeature here means one of the cases above matched and broke out of the
            // loop.
            if (pFeature != null)
            {
                prMapControl.Map.SelectFeature(prFeaLayer, pFeature);
                this.m_ListFeature.Add(pFeature);
                prMapControl.Refresh(esriViewDrawPhase.esriViewGeography, null, prMapControl.ActiveView.FullExtent);
            }
        }
        #endregion
        private IPoint DrawIndication(out IPoint FromTowPoint)
        {
            //Symbol Line
            IRgbColor pColor = new RgbColorClass();
            ISimpleLineSymbol pLineSymbol = new SimpleLineSymbolClass();
            pLineSymbol.Color = pColor;
            pLineSymbol.Style = esriSimpleLineStyle.esriSLSSolid;
            // In ZdmNew mode the chain outline is also added to the map graphics, named with the
            // build's m_Count.
            if (m_New == "ZdmNew")
            {
                ILineElement pLineElement = new LineElementClass();
                IElement pElement = pLineElement as IElement;
                pLineSymbol.Width = 1;
                pLineElement.Symbol = pLineSymbol;
                pElement.Geometry = clCombinePline;
                IElementProperties pElemPro = pElement as IElementProperties;
                pElemPro.Name = "FixedRefSpaceZDMGroup_" + m_Count.ToString();
                (clMapControl.Map as IGraphicsContainer).AddElement(pElement, 0);
            }
            ILine pLine = new LineClass();
            IPoint pPoint = new PointClass();
            double Array = 0;
            double Offset = 0;
            bool Right = true;
            IPoint MidPoint = new PointClass();
            // Midpoint of the straight line between the chain's two ends, not the midpoint along
            // the chain; QueryPointAndDistance then snaps it onto the chain.
            MidPoint.X = (clCombinePline.FromPoint.X + clCombinePline.ToPoint.X) / 2;
            MidPoint.Y = (clCombinePline.FromPoint.Y + clCombinePline.ToPoint.Y) / 2;
            // With asRatio true, Array receives the snapped point's position as a fraction of the
            // chain length; for example, 0.5 for a straight chain from (0,0) to (100,0).
            clCombinePline.QueryPointAndDistance(esriSegmentExtension.esriNoExtension, MidPoint, true, pPoint, ref Array, ref Offset, ref Right);
            // The normal is taken at that same fraction with length 30. Its start lies on the
            // chain and its end is returned as the section anchor.
            clCombinePline.QueryNormal(esriSegmentExtension.esriNoExtension, Array, true, 30, pLine);
            FromTowPoint = pLine.FromPoint;
            return pLine.ToPoint;
        }
        //Draw Tow Line
        private void DrawTowLine(IPoint FromPoint, IPoint ToPoint)
        {
            IRgbColor pCor = new RgbColorClass();
            // Straight connector between the two points, named with the same m_Count suffix as the
            // rest of the build.
            IPolyline pPolyline = new PolylineClass();
            pPolyline.FromPoint = FromPoint;
            pPolyline.ToPoint = ToPoint;
            IElement pLineElement = Global.AddLineElement(pPolyline, "TowLineRefSpaceZDMGroup_" + m_Count.ToString(), esriSimpleLineStyle.esriSLSSolid, 1, pCor);
            (clMapControl.Map as IGraphicsContainer).AddElement(pLineElement, 0);
        }
        //获取管线起终点
        private void GetPoint(IFeature pFeature, int LineCount)
        {
            IPolyline pPolyline = pFeature.Shape as IPolyline;//管线
            // The first pipe fills slot 0 with its start and slot 1 with its end. For example, a
            // pipe from P0 to P1 gives slots 0 and 1; a second pipe from P1 to P2 then matches
            // slot 1 by its start and puts P2 in slot 2.
            if (LineCount == 1)
            {
                AddBranchPoint(LineCount - 1, pPolyline.FromPoint);
                AddBranchPoint(LineCount, pPolyline.ToPoint);
            }
            else
            {
                double dis;
                // Slots 0 to LineCount-1 are searched, and the first node within 0.01 of either
                // end decides which end is new. If neither end meets a stored node, slot LineCount
                // is left unfilled.
                for (int i = 0; i < LineCount; i++)
                {
                    dis = Global.Distance(m_pipePoint[i].Point.X, m_pipePoint[i].Point.Y, pPolyline.FromPoint.X, pPolyline.FromPoint.Y);
                    if (dis < 0.01)
                    {
                        AddBranchPoint(LineCount, pPolyline.ToPoint);
                        break;
                    }
                    dis = Global.Distance(m_pipePoint[i].Point.X, m_pipePoint[i].Point.Y, pPolyline.ToPoint.X, pPolyline.ToPoint.Y);
                    if (dis < 0.01)
                    {
                        AddBranchPoint(LineCount, pPolyline.FromPoint);
                        break;
                    }
                }
            }
        }
        //查询空间连通部件
        private void AddBranchPoint(int pPosition, IPoint InsertPoint)
        {
            // The node's four lists are reset before every polyline of the current layer that
            // touches the node is collected.
            m_pipePoint[pPosition].Point = InsertPoint;
            m_pipePoint[pPosition].branchPortList = new System.Collections.ArrayList();
            m_pipePoint[pPosition].oPointElevList = new System.Collections.ArrayList();
            m_pipePoint[pPosition].movePointElevList = new System.Collections.ArrayList();
            m_pipePoint[pPosition].FeaturePID = new System.Collections.ArrayList();
            // The depth values carry over between loop passes. When a feature's field is null or
            // empty, the value read for the previous feature is kept, and it is 0 before any value
            // has been read.
            string dBstartField, dEstartField; double dBdepth = 0, dEdepth = 0;
            IDataset pDataset = clCurrentFeaLayer.FeatureClass as IDataset;
            string FeaLayName = pDataset.BrowseName.ToUpper().Replace(ComClass.SdeSeverPre, "");
            string LayerName = Chi2EngConversion.GetInstance.GetLayerCustomInfo(FeaLayName, "LAYERENGNAME");
            string DataBaseId = Chi2EngConversion.GetInstance.GetDatabaseIdFromLayerFullName(FeaLayName);
            // The field names are looked up through Chi2EngConversion from the layer's custom
            // English name and its database id.
            dBstartField = Chi2EngConversion.GetInstance.GetS2UserDataFieldName("起点埋深", LayerName, DataBaseId);
            dEstartField = Chi2EngConversion.GetInstance.GetS2UserDataFieldName("终点埋深", LayerName, DataBaseId);

            ITopologicalOperator pTopo = InsertPoint as ITopologicalOperator;
            // Features within 0.2 units of the node count as connected; this is wider than the
            // 0.01 used to tell which end touches it.
            IGeometry pferGeometry = pTopo.Buffer(0.2);
            ISpatialFilter UpBuffer = new SpatialFilterClass();
            UpBuffer.Geometry = pferGeometry;
            UpBuffer.GeometryField = clCurrentFeaLayer.FeatureClass.ShapeFieldName;
            UpBuffer.SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;
            UpBuffer.WhereClause = Global.CurVersionWhereClause;
            IFeatureCursor pFcursor = clCurrentFeaLayer.FeatureClass.Search(UpBuffer, true);
            IFeature pFe = pFcursor.NextFeature();
            while (pFe != null)
            {
                if (pFe.Shape.GeometryType == esriGeometryType.esriGeometryPolyline)
                {
                    if (pFe.get_Value(pFe.Fields.FindField(dBstartField)) != System.DBNull.Value && pFe.get_Value(pFe.Fields.FindField(dBstartField)).ToString() != "")
                    {
                        dBdepth = Convert.ToDouble(pFe.get_Value(pFe.Fields.FindField(dBstartField)));
                    }
                    if (pFe.get_Value(pFe.Fields.FindField(dEstartField)) != System.DBNull.Value && pFe.get_Value(pFe.Fields.FindField(dEstartField)).ToString() != "")
                    {
                        dEdepth = Convert.ToDouble(pFe.get_Value(pFe.Fields.FindField(dEstartField)));
                    }

                    IPoint pPoint;
                    double eleval, moveval;
                    IPolyline polyline = pFe.Shape as IPolyline;

                    pPoint = polyline.FromPoint;
                    // A feature starting at the node (within 0.01 in X and Y) contributes its end
                    // point, with the start field going to oPointElevList and the end field to
                    // movePointElevList. Any other feature contributes its start point, with the
                    // two values swapped.
                    if (Math.Abs(pPoint.X - InsertPoint.X) < 0.01 && Math.Abs(pPoint.Y - InsertPoint.Y) < 0.01)
                    {
                        pPoint = polyline.ToPoint;
                        eleval = dBdepth;
                        moveval = dEdepth;
                    }
                    else
                    {
                        eleval = dEdepth;
                        moveval = dBdepth;
                    }
                    // The four lists stay parallel: entry j in each one describes the same
                    // feature.
                    m_pipePoint[pPosition].branchPortList.Add(pPoint);
                    m_pipePoint[pPosition].oPointElevList.Add(eleval);
                    m_pipePoint[pPosition].movePointElevList.Add(moveval);
                    m_pipePoint[pPosition].FeaturePID.Add(pFe.OID.ToString());
                }
                pFe = pFcursor.NextFeature();
            }
            // With two or fewer connected pipes there are no side branches, so branchPortList
            // becomes null while the other three lists keep their entries.
            if (m_pipePoint[pPosition].branchPortList.Count <= 2)//只查到当前一个管点
            {
                m_pipePoint[pPosition].branchPortList = null;
            }
            // The cursor is released only after all features have been read.
            if (pFcursor != null)
                ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pFcursor);//释放列表
        }
    }
}
