/*
 * Implements a map tool that builds a longitudinal pipe profile. A left click picks a visible
 * pipeline polyline, and while Ctrl is held, further clicks add pipes from the same layer that
 * touch either end of the run. SelectLine fills m_ListFeature, grows clCombinePline and records
 * each pick's position in m_LineSequence. GetResult then derives the pipe colour, gathers per-pipe
 * data through getPipeZDMInfo and per-node branch data through GetPoint and AddBranchPoint, and
 * hands them to ZDMElement. Subtype 2 places the resulting group element on the map and subtype 1
 * shows it in a frmDM window; releasing any key or clicking without Ctrl ends the run.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DevExpress.XtraCharts;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;
using ZenroZo.FrameWork;
using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.SystemUI;
using ZenroZo.Utility;
using ESRI.ArcGIS.esriSystem;
using ComStructEnumLib;
using ESRI.ArcGIS.Output;

namespace ZenroZo.PipeTools
{
    public partial class ZDMToolNew : ESRI.ArcGIS.ADF.BaseClasses.BaseTool, ESRI.ArcGIS.SystemUI.ICommandSubType
    {
        // The map control that OnCreate takes from the hook, and the pipes picked for the section.
        private ESRI.ArcGIS.Controls.IMapControlDefault clMapControl;
        private System.Collections.Generic.List<ESRI.ArcGIS.Geodatabase.IFeature> m_ListFeature;
        /// <summary>
        /// Layer of the first pick; later picks and the node search in AddBranchPoint use only this
        /// layer, and a null value tells GetResult that nothing was picked.
        /// </summary>
        private ESRI.ArcGIS.Carto.IFeatureLayer clCurrentFeaLayer;
        /// <summary>
        /// Clear-selection command bound to the map control in OnCreate.
        /// </summary>
        private ESRI.ArcGIS.Controls.ControlsClearSelectionCommand clClearCmd;
        /// <summary>
        /// Combined polyline of the run, started from the first pipe's shape and grown one straight
        /// segment at a time at either end.
        /// </summary>
        private IPolyline clCombinePline;
        /// <summary>
        /// Also used as the name suffix shared by all elements of one analysis.
        /// </summary>
        private int m_Count = 0; //记录纵断面分析的次数
        /// <summary>
        /// Holds 1-based pick numbers each followed by a slash, ordered along the line, e.g.
        /// 2/1/3/.
        /// </summary>
        private string m_LineSequence; //记录管线的位置
        /// <summary>
        /// One slot per node of the run (Count+1 for Count pipes), filled by GetPoint.
        /// </summary>
        private PipePoint[] m_pipePoint;
        /// <summary>
        /// Set by SetSubType: ZdmNew places the profile on the map, ZdmOld opens it in a window.
        /// </summary>
        private string m_New; //用于区分是视图还是标注
        /// <summary>
        /// 1 while a run is in progress; GetResult resets it to 0.
        /// </summary>
        private int m_Start = 0;
        /// <summary>
        /// True while Ctrl alone is held; set in OnKeyDown and cleared on any key release.
        /// </summary>
        private bool m_Shift = false;

        /// <summary>
        /// Sets the tool's texts and loads the cursor from a resource embedded in this assembly;
        /// the map control stays null until OnCreate.
        /// </summary>
        public ZDMToolNew()
        {
            clMapControl = null;

            m_caption = "纵断面分析";
            m_category = "ZenroZo.PipeTools";

            m_message = "纵断面分析";
            m_toolTip = "纵断面分析";
            m_cursor = new System.Windows.Forms.Cursor(GetType(), "资源.hand.cur");
        }

        /// <summary>
        /// Reports a fixed caption, independent of the subtype name stored by SetSubType.
        /// </summary>
        public override string Caption
        {
            get { return "ZDMToolClass"; }
        }

        public override void OnCreate(object hook)
        {
            #region NONE
            // The hook is cast with as, so a hook that is not an IMapControlDefault leaves
            // clMapControl null; the clear-selection command is bound to the same control.
            clMapControl = hook as ESRI.ArcGIS.Controls.IMapControlDefault;
            clClearCmd = new ControlsClearSelectionCommand();
            clClearCmd.OnCreate(clMapControl);
            #endregion
        }

        public override void OnKeyDown(int keyCode, int Shift)
        {
            // Shift is the ArcObjects modifier mask, in which 2 is Ctrl; only Ctrl on its own sets
            // the flag, so Ctrl together with Shift (mask 3) does not.
            if (Shift == 2)
            {
                m_Shift = true;
            }
        }

        public override void OnKeyUp(int keyCode, int Shift)
        {
            // Releasing any key clears the Ctrl flag and ends the run, so letting go of Ctrl after
            // several picks produces the profile; with nothing picked, GetResult only resets
            // m_Start.
            m_Shift = false;
            GetResult();
        }

        public override void OnMouseDown(int Button, int Shift, int X, int Y)
        {
            if (Button == 1)
            {
                // With no run pending, this starts a new run in whichever pipeline layer is hit;
                // during a run (m_Start is 1) a click adds a pipe only while Ctrl is held.
                if (m_Start != 1)
                {
                    clCurrentFeaLayer = SelectLine(clMapControl.ToMapPoint(X, Y), clMapControl);
                }
                else
                {
                    if (m_Shift == true)
                    {
                        SelectLine(clMapControl.ToMapPoint(X, Y), clMapControl, clCurrentFeaLayer);
                    }
                }
                // A click without Ctrl ends the run at once, so a single click gives a one-pipe
                // profile.
                if (m_Shift == false)
                {
                    GetResult();
                }
            }
        }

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
            // Resets the pick state so a new run starts empty; m_pipePoint is cleared here but not
            // in GetResult.
            clCurrentFeaLayer = null;
            clCombinePline = null;
            m_ListFeature = new List<IFeature>();
            m_pipePoint = null;
            // Storing m_New as the active button name makes Checked true only for the subtype
            // clicked last.
            ZenroZo.FrameWork.Global.CheckButtonName = m_New;
        }

        public override bool Checked
        {
            get
            {
                if (Global.CheckButtonName == m_New) return true;
                else return false;
            }
        }

        /// <summary>
        /// The framework creates one command per subtype from this count and calls SetSubType with
        /// 1 and 2.
        /// </summary>
        public int GetCount()
        {
            return 2;
        }

        public void SetSubType(int SubType)
        {
            // Values other than 1 and 2 leave m_New and the name unset.
            switch (SubType)
            {
                case 1:
                    this.m_New = "ZdmOld";
                    this.m_name = "纵断面分析（视图）";
                    break;
                case 2:
                    this.m_New = "ZdmNew";
                    this.m_name = "纵断面分析";
                    break;
            }
        }

        #region 私有方法

        /// <summary>
        /// Builds and places the profile for the current run, then resets the pick state; on an
        /// exception the same state is reset and the message is shown, so a failed run leaves no
        /// picks behind for the next one.
        /// </summary>
        private void GetResult()
        {
            try
            {
                // A null layer means the last click hit no pipeline (for example empty map), so
                // only m_Start is reset below.
                if (clCurrentFeaLayer != null)
                {
                    ESRI.ArcGIS.Display.IRgbColor _RGBColor = new ESRI.ArcGIS.Display.RgbColorClass();
                    string PipeColor = "";

                    ESRI.ArcGIS.Carto.IGeoFeatureLayer pGeoFeaLayer = clCurrentFeaLayer as IGeoFeatureLayer;
                    // The colour comes from the layer's renderer: the single symbol of a simple
                    // renderer, or the symbol of the first value of a unique-value renderer, when
                    // it is a simple or multilayer line symbol. For any other renderer or symbol
                    // PipeColor stays empty; otherwise it reads red/green/blue, e.g. 255/0/0.
                    if (pGeoFeaLayer.Renderer is ISimpleRenderer)
                    {
                        ISimpleRenderer pBaseRender = pGeoFeaLayer.Renderer as ISimpleRenderer;
                        if (pBaseRender.Symbol is ISimpleLineSymbol)
                        {
                            ISimpleLineSymbol pSimpleLineSymbol = (ESRI.ArcGIS.Display.ISimpleLineSymbol)pBaseRender.Symbol;
                            _RGBColor.RGB = pSimpleLineSymbol.Color.RGB;
                            PipeColor = _RGBColor.Red + "/" + _RGBColor.Green + "/" + _RGBColor.Blue;
                        }
                        else if (pBaseRender.Symbol is IMultiLayerLineSymbol)
                        {
                            IMultiLayerLineSymbol pSimpleLineSymbol = (ESRI.ArcGIS.Display.IMultiLayerLineSymbol)pBaseRender.Symbol;
                            _RGBColor.RGB = pSimpleLineSymbol.Color.RGB;
                            PipeColor = _RGBColor.Red + "/" + _RGBColor.Green + "/" + _RGBColor.Blue;
                        }
                    }
                    else if (pGeoFeaLayer.Renderer is IUniqueValueRenderer)
                    {
                        IUniqueValueRenderer pBaseRender = pGeoFeaLayer.Renderer as IUniqueValueRenderer;
                        if (pBaseRender.get_Symbol(pBaseRender.get_Value(0)) is ISimpleLineSymbol)
                        {
                            ISimpleLineSymbol pSimpleLineSymbol = pBaseRender.get_Symbol(pBaseRender.get_Value(0)) as ISimpleLineSymbol;
                            _RGBColor.RGB = pSimpleLineSymbol.Color.RGB;
                            PipeColor = _RGBColor.Red + "/" + _RGBColor.Green + "/" + _RGBColor.Blue;
                        }
                        else if (pBaseRender.get_Symbol(pBaseRender.get_Value(0)) is IMultiLayerLineSymbol)
                        {
                            IMultiLayerLineSymbol pSimpleLineSymbol = pBaseRender.get_Symbol(pBaseRender.get_Value(0)) as IMultiLayerLineSymbol;
                            _RGBColor.RGB = pSimpleLineSymbol.Color.RGB;
                            PipeColor = _RGBColor.Red + "/" + _RGBColor.Green + "/" + _RGBColor.Blue;
                        }
                    }

                    //获得管线的附属信息及管点信息
                    getPipeZDMInfo pPipeZDMInfo = new getPipeZDMInfo();
                    // A run of n pipes has n+1 nodes, so both arrays get Count+1 slots; pipes are
                    // passed with 1-based positions, and GetPoint fills nodes 0 and 1 from the
                    // first pipe and one more node for each later pipe.
                    PipeZDMInfo[] pPipeDisplayInfo = new PipeZDMInfo[m_ListFeature.Count + 1];
                    m_pipePoint = new PipePoint[m_ListFeature.Count + 1];

                    for (int i = 0; i < m_ListFeature.Count; i++)
                    {
                        pPipeDisplayInfo = pPipeZDMInfo.DataDis(m_ListFeature[i], pPipeDisplayInfo, i + 1);
                        GetPoint(m_ListFeature[i], i + 1);
                    }
                    // m_Count is raised before any element is named, so every element of this run
                    // carries the same new suffix; the third run, for example, names its group
                    // RefSpaceZDMGroup_3.
                    m_Count++;

                    IPoint FromTowPoint = new PointClass();
                    IPoint FromPoint1 = new PointClass();
                    // DrawIndication returns the far end of a short normal from the middle of the
                    // combined line, which anchors the profile element, and gives the normal's
                    // foot on the line through the out parameter.
                    FromPoint1 = DrawIndication(out FromTowPoint);
                    ZDMElement pZDMElement = new ZDMElement(m_Count, FromPoint1, 100, 68, m_LineSequence, pPipeDisplayInfo, m_pipePoint, PipeColor);
                    ESRI.ArcGIS.Carto.IGroupElement pGroupE = pZDMElement.getZDMElement();
                    ESRI.ArcGIS.Carto.IElement pElement = pGroupE as ESRI.ArcGIS.Carto.IElement;
                    ESRI.ArcGIS.Carto.IElementProperties pEleProperties = pElement as ESRI.ArcGIS.Carto.IElementProperties;
                    pEleProperties.Name = "RefSpaceZDMGroup_" + m_Count.ToString();

                    // Annotation mode: a leader is drawn from the foot on the pipe to the
                    // element's upper-left point, then the group is added to the active view's
                    // graphics container and the global scale-element count is raised.
                    if (m_New == "ZdmNew")
                    {
                        //画两点之距连线
                        DrawTowLine(FromTowPoint, pZDMElement.m_LeftUpPoint);

                        ESRI.ArcGIS.Carto.IGraphicsContainer pGraContainer = clMapControl.ActiveView as IGraphicsContainer;
                        pGraContainer.AddElement(pGroupE as IElement, 0);
                        Global.ScaleElementCount++;
                    }
                    else
                    {
                        // View mode: the group is passed to frmDM with an envelope 120 by 80 map
                        // units centred on the anchor point.
                        ESRI.ArcGIS.Geometry.IEnvelope pEnv = new ESRI.ArcGIS.Geometry.Envelope();
                        pEnv.PutCoords(FromPoint1.X - 60, FromPoint1.Y - 40, FromPoint1.X + 60, FromPoint1.Y + 40);
                        frmDM pfrmDM = new frmDM(pGroupE, pEnv);
                        pfrmDM.m_FormName = "纵断面分析—视图浏览";
                        pfrmDM.Show();
                    }
                    // Clearing the run here lets the next click start fresh; m_pipePoint keeps
                    // this run's nodes until OnClick or the next GetResult replaces it.
                    clCurrentFeaLayer = null;
                    clCombinePline = null;
                    m_ListFeature = new List<IFeature>();
                    clMapControl.ActiveView.Refresh();
                }
                // Reached on both the picked and the empty path, so the next click always starts a
                // new run.
                m_Start = 0;
            }
            catch (System.Exception ex)
            {
                clCurrentFeaLayer = null;
                clCombinePline = null;
                m_ListFeature = new List<IFeature>();
                m_Start = 0;
                Global.OutputMessage(this, ex.Message);
            }
        }

        /// <summary>
        /// Starts a run: clears the selection, then walks the visible polyline layers whose names
        /// are recognised as pipelines and takes the first feature within the click tolerance from
        /// the first layer that has one. It returns that layer; when no layer has a hit the loop
        /// runs to its end and null is returned. Exceptions are swallowed.
        /// </summary>
        private ESRI.ArcGIS.Carto.IFeatureLayer SelectLine(ESRI.ArcGIS.Geometry.IPoint prClickPnt, ESRI.ArcGIS.Controls.IMapControlDefault prMapControl)
        {
            ESRI.ArcGIS.Carto.IFeatureLayer prReFeaLayer = null;
            try
            {
                prMapControl.Map.ClearSelection();

                // FromPoints turns 4 screen points into a map distance, so the pick tolerance
                // keeps the same size on screen at any scale.
                double dis = prMapControl.ActiveView.ScreenDisplay.DisplayTransformation.FromPoints(4);

                ESRI.ArcGIS.Geometry.IGeometry pGeom = ((ESRI.ArcGIS.Geometry.ITopologicalOperator)prClickPnt).Buffer(dis);
                ISpatialFilter pSpatialFilter = new SpatialFilterClass();
                pSpatialFilter.Geometry = pGeom;
                pSpatialFilter.GeometryField = "shape";
                pSpatialFilter.SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;
                pSpatialFilter.WhereClause = Global.CurVersionWhereClause;
                clClearCmd.OnClick();
                UIDClass pUIDClass = new UIDClass();
                // Only layers matching this UID are enumerated, including layers nested in group
                // layers because the recursive flag is true.
                pUIDClass.Value = "{40A9E885-5533-11d0-98BE-00805F7CED21}";
                IMapLayers pMapLayers = prMapControl.Map as IMapLayers;
                IEnumLayer pEnumLayer = prMapControl.Map.get_Layers(pUIDClass, true);
                prReFeaLayer = pEnumLayer.Next() as ESRI.ArcGIS.Carto.IFeatureLayer;
                while (prReFeaLayer != null)
                {
                    IDataset prDs = prReFeaLayer as IDataset;
                    // The server prefix is removed from the upper-cased browse name before the
                    // name is checked as a pipeline layer.
                    string szLayerName = prDs.BrowseName.ToUpper().Replace(ComClass.SdeSeverPre, "");
                    if (Chi2EngConversion.GetInstance.isPipeLine(szLayerName) && pMapLayers.IsLayerVisible(prReFeaLayer) && prReFeaLayer.FeatureClass.ShapeType == ESRI.ArcGIS.Geometry.esriGeometryType.esriGeometryPolyline)
                    {
                        IFeatureCursor pCursor = prReFeaLayer.Search(pSpatialFilter, false);
                        IFeature prFeature = pCursor.NextFeature();
                        if (prFeature != null)
                        {
                            // m_Start 1 marks a run in progress; the sequence restarts at 1/ and
                            // the combined line starts as this pipe's shape, which the other
                            // SelectLine overload grows.
                            m_Start = 1;
                            m_ListFeature.Add(prFeature);
                            m_LineSequence = "1/";
                            prMapControl.Map.SelectFeature(prReFeaLayer, prFeature);
                            clCombinePline = prReFeaLayer.FeatureClass.GetFeature(prFeature.OID).Shape as IPolyline;
                            break;
                        }
                        ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pCursor);
                    }
                    prReFeaLayer = pEnumLayer.Next() as ESRI.ArcGIS.Carto.IFeatureLayer;
                }
                prMapControl.Refresh(esriViewDrawPhase.esriViewGeoSelection, null, prMapControl.ActiveView.FullExtent);
            }
            catch
            {
            }
            return prReFeaLayer;
        }

        /// <summary>
        /// Adds one pipe to the run. Among features of the run's layer near the click, it skips
        /// those already picked (compared by OID) and takes the first one whose either end lies
        /// within 0.01 map units of the start or end of the combined line. If none qualifies, the
        /// cursor runs out, prFeature ends null and nothing changes.
        /// </summary>
        private void SelectLine(ESRI.ArcGIS.Geometry.IPoint prClickPnt, ESRI.ArcGIS.Controls.IMapControlDefault prMapControl, ESRI.ArcGIS.Carto.IFeatureLayer prFeaLayer)
        {
            if (prFeaLayer == null) return;
            object missing = System.Reflection.Missing.Value;
            double dis = prMapControl.ActiveView.ScreenDisplay.DisplayTransformation.FromPoints(4);

            ESRI.ArcGIS.Geometry.IGeometry pGeom = ((ESRI.ArcGIS.Geometry.ITopologicalOperator)prClickPnt).Buffer(dis);
            ISpatialFilter pSpatialFilter = new SpatialFilterClass();
            pSpatialFilter.Geometry = pGeom;
            pSpatialFilter.GeometryField = "shape";
            pSpatialFilter.SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;
            pSpatialFilter.WhereClause = Global.CurVersionWhereClause;
            IFeatureCursor pCursor = prFeaLayer.Search(pSpatialFilter, false);

            IFeature prFeature = pCursor.NextFeature();

            while (prFeature != null)
            {
                bool prPicked = false;
                foreach (IFeature prListed in m_ListFeature)
                {
                    if (prListed.OID == prFeature.OID) prPicked = true;
                }
                if (prPicked)
                {
                    prFeature = pCursor.NextFeature();
                    continue;
                }
                // Only the pipe's two end points are added, as one straight segment, so the pipe's
                // intermediate vertices do not appear in clCombinePline.
                IPolyline prReLine = prFeature.Shape as IPolyline;
                ISegment prSeg = new LineClass();
                prSeg.FromPoint = prReLine.FromPoint;
                prSeg.ToPoint = prReLine.ToPoint;

                ISegmentCollection pSegColl = clCombinePline as ISegmentCollection;
                double adb = 0.01;
                // The four cases keep clCombinePline a continuous chain: a pipe meeting the start
                // is inserted at index 0 and a pipe meeting the end is appended, with the segment
                // reversed where needed so its direction follows the chain. The number written is
                // the pick order; with 1/ stored, a second pipe at the start gives 2/1/ and at the
                // end 1/2/.
                if ((clCombinePline.FromPoint as IProximityOperator).ReturnDistance(prReLine.FromPoint) < adb)
                {
                    m_LineSequence = Convert.ToString(m_ListFeature.Count + 1) + "/" + m_LineSequence;
                    prReLine.ReverseOrientation();
                    prSeg.ReverseOrientation();
                    object missA = 0;
                    pSegColl.AddSegment(prSeg, ref missA, ref missing);
                    break;
                }
                else if ((clCombinePline.FromPoint as IProximityOperator).ReturnDistance(prReLine.ToPoint) < adb)
                {
                    m_LineSequence = Convert.ToString(m_ListFeature.Count + 1) + "/" + m_LineSequence;
                    object missA = 0;
                    pSegColl.AddSegment(prSeg, ref missA, ref missing);
                    break;
                }
                else if ((clCombinePline.ToPoint as IProximityOperator).ReturnDistance(prReLine.FromPoint) < adb)
                {
                    m_LineSequence = m_LineSequence + Convert.ToString(m_ListFeature.Count + 1) + "/";
                    pSegColl.AddSegment(prSeg, ref missing, ref missing);
                    break;
                }
                else if ((clCombinePline.ToPoint as IProximityOperator).ReturnDistance(prReLine.ToPoint) < adb)
                {
                    m_LineSequence = m_LineSequence + Convert.ToString(m_ListFeature.Count + 1) + "/";
                    prReLine.ReverseOrientation();
                    prSeg.ReverseOrientation();
                    pSegColl.AddSegment(prSeg, ref missing, ref missing);
                    break;
                }
                prFeature = pCursor.NextFeature();
            }

            // After a break prFeature is the joined pipe; m_ListFeature keeps pick order, while
            // m_LineSequence keeps the position along the line.
            if (prFeature != null)
            {
                prMapControl.Map.SelectFeature(prFeaLayer, prFeature);
                m_ListFeature.Add(prFeature);
                prMapControl.Refresh(esriViewDrawPhase.esriViewGeoSelection, null, prMapControl.ActiveView.FullExtent);
            }
        }

        /// <summary>
        /// In annotation mode, also adds the combined line as a solid width-1 line element named
        /// FixedRefSpaceZDMGroup_n to the map's graphics container.
        /// </summary>
        private IPoint DrawIndication(out  IPoint FromTowPoint)
        {
            RgbColorClass _RGBColorCM = new ESRI.ArcGIS.Display.RgbColorClass();
            ISimpleLineSymbol pSimpleLineSymbol = new SimpleLineSymbolClass();
            pSimpleLineSymbol.Color = _RGBColorCM;
            pSimpleLineSymbol.Style = esriSimpleLineStyle.esriSLSSolid;

            if (m_New == "ZdmNew")
            {
                ILineElement pLineE = new LineElementClass();
                IElement pElement = pLineE as IElement;
                pSimpleLineSymbol.Width = 1;
                pLineE.Symbol = pSimpleLineSymbol;
                pElement.Geometry = clCombinePline;
                IElementProperties pEleProperties = pElement as IElementProperties;
                pEleProperties.Name = "FixedRefSpaceZDMGroup_" + m_Count.ToString();

                IGraphicsContainer pGraContainer = clMapControl.Map as IGraphicsContainer;
                pGraContainer.AddElement(pElement, 0);
            }

            //获得第一点
            ILine pCombLine = new LineClass();
            IPoint FromPoint = new PointClass();
            double pos = 0;
            double dis = 0;
            bool IsRight = true;
            IPoint pQueryPoint = new PointClass();
            // The midpoint of the straight chord between the combined line's ends is projected
            // onto the line; for a bent line the chord midpoint can lie off the line, and the
            // nearest point on it is used.
            pQueryPoint.X = (clCombinePline.FromPoint.X + clCombinePline.ToPoint.X) / 2.0;
            pQueryPoint.Y = (clCombinePline.FromPoint.Y + clCombinePline.ToPoint.Y) / 2.0;
            clCombinePline.QueryPointAndDistance(esriSegmentExtension.esriNoExtension, pQueryPoint, true, FromPoint, ref pos, ref dis, ref IsRight);
            // With asRatio true, pos is a fraction of the line length, and a 30 map-unit normal is
            // built there. Example: a line from (0,0) to (100,0) gives query point (50,0), pos
            // 0.5, and a normal starting at (50,0) whose end lies 30 units off the line.
            clCombinePline.QueryNormal(esriSegmentExtension.esriNoExtension, pos, true, 30, pCombLine);
            FromTowPoint = pCombLine.FromPoint;

            return pCombLine.ToPoint;
        }

        /// <summary>
        /// Draws the leader as a solid width-1 line named TowLineRefSpaceZDMGroup_n, sharing the
        /// run's suffix with the group and the fixed line.
        /// </summary>
        private void DrawTowLine(IPoint FromPoint, IPoint ToPoint)
        {
            ESRI.ArcGIS.Display.IRgbColor _RGBColor = new ESRI.ArcGIS.Display.RgbColorClass();
            IPolyline pLinePolyline = new PolylineClass();
            pLinePolyline.FromPoint = FromPoint;
            pLinePolyline.ToPoint = ToPoint;

            ESRI.ArcGIS.Carto.IElement pLineElement = Global.AddLineElement(pLinePolyline, "TowLineRefSpaceZDMGroup_" + m_Count.ToString(), ESRI.ArcGIS.Display.esriSimpleLineStyle.esriSLSSolid, 1, _RGBColor);
            IGraphicsContainer pGraContainer = clMapControl.Map as ESRI.ArcGIS.Carto.IGraphicsContainer;
            pGraContainer.AddElement(pLineElement, 0);
        }

        /// <summary>
        /// Fills node slots: the first pipe supplies nodes 0 and 1, and each later pipe k supplies
        /// node k, its end opposite the one that touches an already stored node (within 0.01 map
        /// units). Example: pipe 1 from A to B gives nodes A and B; pipe 2 from C to A touches A
        /// with its to point, so node 2 is C. Nodes follow pick order, and slot k stays unfilled
        /// when pipe k touches no stored node.
        /// </summary>
        private void GetPoint(IFeature pFeature, int LineCount)
        {
            IPolyline pLine = pFeature.Shape as IPolyline;
            if (LineCount == 1)  //如果统计的第一条管线
            {
                AddBranchPoint(LineCount - 1, pLine.FromPoint);
                AddBranchPoint(LineCount, pLine.ToPoint);
            }
            else  //不止一条管线的情况
            {
                double adb;
                for (int i = 0; i < LineCount; i++)
                {
                    // Only slots 0 to LineCount-1 are checked; earlier calls have filled them
                    // because GetResult calls this in pick order.
                    adb = Global.Distance(m_pipePoint[i].Point.X, m_pipePoint[i].Point.Y, pLine.FromPoint.X, pLine.FromPoint.Y);
                    if (adb < 0.01)
                    {
                        AddBranchPoint(LineCount, pLine.ToPoint);
                        break;
                    }
                    adb = Global.Distance(m_pipePoint[i].Point.X, m_pipePoint[i].Point.Y, pLine.ToPoint.X, pLine.ToPoint.Y);
                    if (adb < 0.01)
                    {
                        AddBranchPoint(LineCount, pLine.FromPoint);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Records a node and, for every polyline of the run's layer within 0.2 map units of it,
        /// one end point of that pipe, two depth values and its OID as text. The run's own pipes
        /// are included in this list.
        /// </summary>
        private void AddBranchPoint(int pPosition, IPoint InsertPoint)
        {
            m_pipePoint[pPosition].Point = InsertPoint;

            string FromE, ToE;
            double oPointElev = 0, movePointElev = 0;
            m_pipePoint[pPosition].branchPortList = new ArrayList();
            m_pipePoint[pPosition].oPointElevList = new ArrayList();
            m_pipePoint[pPosition].movePointElevList = new ArrayList();
            m_pipePoint[pPosition].FeaturePID = new ArrayList();
            //找埋深对应的字段
            IDataset dataset = clCurrentFeaLayer.FeatureClass as IDataset;
            string szLayerName = dataset.BrowseName.ToUpper().Replace(ComClass.SdeSeverPre, "");
            string szLayerEngName = Chi2EngConversion.GetInstance.GetLayerCustomInfo(szLayerName, "LAYERENGNAME");
            string szDatabaseName = Chi2EngConversion.GetInstance.GetDatabaseIdFromLayerFullName(szLayerName);
            // The start-depth and end-depth attribute names are resolved for this layer and
            // database through Chi2EngConversion.
            FromE = Chi2EngConversion.GetInstance.GetS2UserDataFieldName("起点埋深", szLayerEngName, szDatabaseName);
            ToE = Chi2EngConversion.GetInstance.GetS2UserDataFieldName("终点埋深", szLayerEngName, szDatabaseName);
            //一定范围内管点
            ITopologicalOperator pPoint = InsertPoint as ITopologicalOperator;
            IGeometry pGeometry = pPoint.Buffer(0.2);
            ESRI.ArcGIS.Geodatabase.ISpatialFilter pToSpatialFilter = new SpatialFilterClass();
            pToSpatialFilter.Geometry = pGeometry;
            pToSpatialFilter.GeometryField = clCurrentFeaLayer.FeatureClass.ShapeFieldName;
            pToSpatialFilter.SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;
            pToSpatialFilter.WhereClause = Global.CurVersionWhereClause;
            // The cursor is a recycling one, and the whole feature class is searched, not only the
            // picked features.
            IFeatureCursor pToFeatureCursor = clCurrentFeaLayer.FeatureClass.Search(pToSpatialFilter, true);
            IFeature pToFeature = pToFeatureCursor.NextFeature();
            while (pToFeature != null)
            {
                if (pToFeature.Shape.GeometryType == esriGeometryType.esriGeometryPolyline)
                {
                    // A null or empty depth is skipped, so the value from the previous feature in
                    // this loop is kept, or 0 for the first feature.
                    if (pToFeature.get_Value(pToFeature.Fields.FindField(FromE)) != System.DBNull.Value && pToFeature.get_Value(pToFeature.Fields.FindField(FromE)).ToString() != "")
                    {
                        oPointElev = Convert.ToDouble(pToFeature.get_Value(pToFeature.Fields.FindField(FromE)));
                    }
                    if (pToFeature.get_Value(pToFeature.Fields.FindField(ToE)) != System.DBNull.Value && pToFeature.get_Value(pToFeature.Fields.FindField(ToE)).ToString() != "")
                    {
                        movePointElev = Convert.ToDouble(pToFeature.get_Value(pToFeature.Fields.FindField(ToE)));
                    }

                    IPoint branchPort; //埋深点坐标
                    double branchPortElev; //埋深点埋深
                    double otherPortElev; //另一端埋深
                    IPolyline prLine = pToFeature.Shape as IPolyline;
                    branchPort = prLine.FromPoint;
                    // If the pipe's start lies at the node (within 0.01 in X and Y), the stored
                    // point is its end and the depth pair is (start depth, end depth). Otherwise
                    // the stored point is its start and the pair is (end depth, start depth).
                    // Either way, when one end of the pipe lies at the node, the first value is
                    // the depth at that end.
                    if (Math.Abs(branchPort.X - InsertPoint.X) < 0.01 && Math.Abs(branchPort.Y - InsertPoint.Y) < 0.01)
                    {
                        branchPort = prLine.ToPoint;
                        branchPortElev = oPointElev;
                        otherPortElev = movePointElev;
                    }
                    else
                    {
                        branchPortElev = movePointElev;
                        otherPortElev = oPointElev;
                    }

                    m_pipePoint[pPosition].branchPortList.Add(branchPort);
                    m_pipePoint[pPosition].oPointElevList.Add(branchPortElev);
                    m_pipePoint[pPosition].movePointElevList.Add(otherPortElev);
                    m_pipePoint[pPosition].FeaturePID.Add(pToFeature.OID.ToString());
                }
                pToFeature = pToFeatureCursor.NextFeature();
            }
            // With two or fewer entries, the point list is set to null, marking the node as having
            // no branch; the depth and OID lists stay filled.
            if (m_pipePoint[pPosition].branchPortList.Count <= 2) m_pipePoint[pPosition].branchPortList = null;
            if (pToFeatureCursor != null) ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pToFeatureCursor);
        }
        #endregion
    }
}
