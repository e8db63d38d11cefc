/*
 * Draws flow-direction arrows on drainage pipe lines that fall inside a polygon the user traces on
 * the map. FlowCustomTool is the map tool. Clicking it marks it checked through
 * Global.CheckButtonName, and each mouse press lets the user trace a polygon that it hands to
 * DoFlowOld.GetFlowData. Both GetFlowData methods walk the map's feature layers and keep those
 * that Chi2EngConversion.isdrain accepts. They query the features intersecting the polygon and
 * call their own DrowFlow once per feature, which adds an arrow element to the active view's
 * graphics container. DoFlowOld draws a filled triangle and reports the outcome in a message box,
 * while DoFlow draws an open V-shaped line and shows no message.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using System.Runtime.InteropServices;
using ZenroZo.Utility;
using ZenroZo.FrameWork;
using ComStructEnumLib;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Display;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;

namespace ZenroZo.PipeTools
{
    public partial class FlowCustomTool : ESRI.ArcGIS.ADF.BaseClasses.BaseTool
    {
        // The map control that OnCreate takes from the hook.
        private ESRI.ArcGIS.Controls.IMapControlDefault m_pMapControl;
        /// <summary>
        /// Leaves the map control null until OnCreate runs, and OnMouseDown uses it directly, so
        /// the tool must be created with a hook before any mouse press.
        /// </summary>
        public FlowCustomTool()
        {
            this.m_pMapControl = null;
        }
        public override void OnCreate(object hook)
        {
            // m_name is the base tool's name field; the as-cast below leaves the map control null
            // when the hook is not an IMapControlDefault.
            this.m_name = "FlowCustomTool";
            // Get the IMapControl from the hook.
            m_pMapControl = hook as IMapControlDefault;
        }

        public override void OnClick()
        {
            Global.OutputMessage(this, "流向分析： 绘制多边形，对范围内的排水类管线进行流向分析");
            // Checked reads this shared name, so the tool stays shown as checked until other code
            // stores a different name there.
            Global.CheckButtonName = "FlowCustomTool";
        }

        public override void OnMouseDown(int Button, int Shift, int X, int Y)
        {
            IGeometry pGeometry;
            // TrackPolygon lets the user sketch a polygon on the map and returns it once the
            // sketch is finished; any mouse button starts it.
            pGeometry = this.m_pMapControl.TrackPolygon();
            // Each press runs a new DoFlowOld, and nothing here removes arrows drawn by earlier
            // presses.
            DoFlowOld pFlow = new DoFlowOld();
            pFlow.GetFlowData(this.m_pMapControl, pGeometry);

        }

        #region overrides

        public override bool Checked
        {
            get
            {
                // True only while Global.CheckButtonName holds exactly this tool's name.
                if (Global.CheckButtonName == "FlowCustomTool")
                    return true;
                else
                    return false;
            }
        }
        #endregion

    }

    /// <summary>
    /// 显示流向
    /// </summary>
    public class DoFlowOld
    {
        /// <summary>
        /// Searches each visible drainage layer with the drawn polygon and draws one arrow per
        /// feature found, then shows one of three messages depending on pipeFlag and checkVi.
        /// </summary>
        public void GetFlowData(IMapControlDefault pMapControl, IGeometry pGeometry)
        {

            IGraphicsContainer pActiveGraphicsContainer = pMapControl.ActiveView as IGraphicsContainer; //此处代码初始化图形容器，防止增加修改符号时报错（125 行错误）
            UID pUID = new UIDClass();
            pUID.Value = "{40A9E885-5533-11d0-98BE-00805F7CED21}"; //FeatureLayer
            ISpatialFilter pSpatialFilter = new SpatialFilterClass();//空间过滤器

            pSpatialFilter.Geometry = pGeometry;
            // Only rows whose ComClass.p_endtime column equals this fixed literal pass, and the
            // spatial rule then keeps those that intersect the polygon.
            pSpatialFilter.WhereClause = ComClass.p_endtime + "='99999999999999'";
            //设置SpatialFilter的空间查询方式为EsriSpatialRelIntersects 
            pSpatialFilter.SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;

            // Turns false as soon as any drainage layer is hidden, even if other drainage layers
            // are visible and searched.
            bool checkVi = true;//判断排水图层选中是否可见 bLin
            // Set once any search returns at least one feature, whether or not DrowFlow manages to
            // draw that feature's arrow.
            bool pipeFlag = false;//需要双向的管线栅格绘制 isPaint

            IMapLayers pLayers = pMapControl.Map as IMapLayers;
            string LayerFullName = "";
            IFeatureLayer pFeatureLayer;
            IDataset pDataset;
            // The second argument asks for recursive enumeration, so feature layers nested inside
            // group layers are visited too.
            IEnumLayer pEnumLayer = pMapControl.Map.get_Layers(pUID, true); ;
            pEnumLayer.Reset();
            pFeatureLayer = (IFeatureLayer)pEnumLayer.Next();
            while (pFeatureLayer != null)
            {
                pDataset = pFeatureLayer as IDataset;
                // The browse name with ComClass.SdeSeverPre removed is the key passed to every
                // Chi2EngConversion lookup, both here and in DrowFlow.
                LayerFullName = pDataset.BrowseName.Replace(ComClass.SdeSeverPre, "");

                if (Chi2EngConversion.GetInstance.isdrain(LayerFullName))
                {
                    if (pLayers.IsLayerVisible(pFeatureLayer))
                    {

                        IGeoFeatureLayer pGeoFeatureLayer = (IGeoFeatureLayer)pFeatureLayer;
                        // Passing true gives a recycling cursor that refills the same feature
                        // object on each NextFeature, so DrowFlow must read what it needs before
                        // the next call and must not keep the feature.
                        IFeatureCursor pFeatureCursor = pFeatureLayer.Search(pSpatialFilter, true);

                        IFeature pFeature = pFeatureCursor.NextFeature();
                        while (pFeature != null)
                        {
                            pipeFlag = true; //表示查询方位内至少存在一根管线进行栅格绘制，不需要提示没有需展绘的对象
                            this.DrowFlow(pFeature, LayerFullName, pActiveGraphicsContainer, pGeoFeatureLayer);
                            pFeature = pFeatureCursor.NextFeature();
                        }
                        // Releases the cursor at once rather than waiting for garbage collection,
                        // before the next layer is searched.
                        ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pFeatureCursor);
                    }
                    else
                    {
                        checkVi = false;
                    }
                }
                pFeatureLayer = (IFeatureLayer)pEnumLayer.Next();
            }

            // Redraws the geography phase over the whole map extent once all arrows have been
            // added.
            pMapControl.ActiveView.PartialRefresh(esriViewDrawPhase.esriViewGeography, null, pMapControl.ActiveView.FullExtent);

            // Example: with two drainage layers, one hidden and the other visible but returning
            // nothing, pipeFlag and checkVi are both false, so the hidden-layer message appears;
            // if both are visible and empty, the no-data message appears instead.
            if (pipeFlag)
                DevExpress.XtraEditors.XtraMessageBox.Show("流向分析完成，已在排水类管线上添加流向符号！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);

            else
            {
                if (!checkVi)
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("排水图层已被关闭！", "注意", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("没有可供分析排水管线数据！", "注意", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }



        }


        /// <summary>
        /// 绘制流向
        /// </summary>
        /// <param name="pFeature"></param>
        /// <param name="LayerFullName"></param>
        /// <param name="pGraphicsContainer"></param>
        private void DrowFlow(IFeature pFeature, string LayerFullName, IGraphicsContainer pGraphicsContainer, IGeoFeatureLayer pGeoFeatureLayer)
        {
            // Works only from the polyline's first and last vertices, so bends in between do not
            // change the arrow. Any exception, such as a null shape when the feature is not a
            // polyline, ends the method quietly and that feature gets no arrow.
            try
            {
                // The English layer name and the database id from these lookups select the real
                // name of the flow field that is read further down.
                string layerfullnameEn = Chi2EngConversion.GetInstance.GetLayerCustomInfo( LayerFullName, "LAYERENGNAME");
                string sDataId = Chi2EngConversion.GetInstance.GetDatabaseIdFromLayerFullName(LayerFullName);

                IPolyline pLinePoint = pFeature.Shape as IPolyline;
                double lineG, lineGct;
                double[] lineG2P = new double[4];
                lineG2P[0] = pLinePoint.FromPoint.X;
                lineG2P[1] = pLinePoint.FromPoint.Y;
                lineG2P[2] = pLinePoint.ToPoint.X;
                lineG2P[3] = pLinePoint.ToPoint.Y;

                // A vertical line has no finite slope, so it takes 1 here to keep the division
                // away from zero; its arrow points are set directly further down.
                if (lineG2P[2] == lineG2P[0])
                {
                    lineG = 1;
                }
                else
                {
                    lineG = (lineG2P[3] - lineG2P[1]) / (lineG2P[2] - lineG2P[0]);
                }
                // lineGct is the perpendicular slope -1/lineG, and it is 0 for horizontal lines.
                if (lineG != 0)
                {
                    lineGct = -1 / lineG;
                }
                else
                    lineGct = 0;
                //记录中点
                double xp2 = (lineG2P[0] + lineG2P[2]) / 2;
                double yp2 = (lineG2P[1] + lineG2P[3]) / 2;

                // Because p1x equals xp2, the product is zero and p1y equals yp2, so the point
                // stays at the midpoint.
                double p1x = xp2;
                double p1y = yp2 + (p1x - xp2) * lineGct;
                xp2 = p1x;
                yp2 = p1y;
                //计算2个通水方向的箭头坐标2,3
                p1x = xp2 - System.Math.Sqrt(4 / (1 + (lineG * lineG)));
                p1y = yp2 + (p1x - xp2) * lineG;
                double p2x = xp2 + System.Math.Sqrt(4 / (1 + (lineG * lineG)));
                double p2y = yp2 + (p2x - xp2) * lineG;
                // Vertical lines instead get points 2 below and 2 above the midpoint.
                if (lineG2P[2] == lineG2P[0])
                {
                    p1x = xp2;
                    p1y = yp2 - 2;
                    p2x = xp2;
                    p2y = yp2 + 2;
                }
                //判断箭头流向
                if (p1x != p2x)
                {
                    if (!(((p1x - p2x) > 0 && (lineG2P[0] - lineG2P[2]) > 0) || ((p1x - p2x) < 0 && (lineG2P[0] - lineG2P[2]) < 0)))
                    {
                        xp2 = p1x;
                        yp2 = p1y;
                        p1x = p2x;
                        p1y = p2y;
                        p2x = xp2;
                        p2y = yp2;
                    }
                }
                else
                {
                    if (!(((p1y - p2y) > 0 && (lineG2P[1] - lineG2P[3]) > 0) || ((p1y - p2y) < 0 && (lineG2P[1] - lineG2P[3]) < 0)))
                    {
                        xp2 = p1x;
                        yp2 = p1y;
                        p1x = p2x;
                        p1y = p2y;
                        p2x = xp2;
                        p2y = yp2;
                    }
                }
                //判断所在的流向；值为1方向反
                int pos1 = pFeature.Fields.FindField( Chi2EngConversion.GetInstance.GetS2UserDataFieldName("流向", layerfullnameEn, sDataId));
                // After the earlier step p2 lies toward ToPoint; a stored "1" swaps the ends again
                // so the tip lies toward FromPoint, and any other value keeps it toward ToPoint.
                if (pFeature.get_Value(pos1).ToString().Trim() == "1")
                {
                    //方向互换
                    xp2 = p1x;
                    yp2 = p1y;
                    p1x = p2x;
                    p1y = p2y;
                    p2x = xp2;
                    p2y = yp2;
                }
                // Despite its name, this colour takes the layer symbol's RGB when the renderer is
                // a simple or unique-value renderer with a simple or multilayer line symbol;
                // otherwise it keeps the starting value of RgbColorClass.
                IRgbColor white = new RgbColorClass();

                if (pGeoFeatureLayer.Renderer is ISimpleRenderer)
                {
                    ISimpleRenderer pSymbolLyr = (ISimpleRenderer)pGeoFeatureLayer.Renderer;
                    if (pSymbolLyr.Symbol is ISimpleLineSymbol)
                    {
                        ISimpleLineSymbol pLineSymbol = (ISimpleLineSymbol)pSymbolLyr.Symbol;
                        white.RGB = pLineSymbol.Color.RGB;
                    }
                    else if (pSymbolLyr.Symbol is IMultiLayerLineSymbol)
                    {
                        IMultiLayerLineSymbol pLineSymbol = (IMultiLayerLineSymbol)pSymbolLyr.Symbol;
                        white.RGB = pLineSymbol.Color.RGB;
                    }
                }
                else if (pGeoFeatureLayer.Renderer is IUniqueValueRenderer)
                {
                    IUniqueValueRenderer pSymbolLyr = (IUniqueValueRenderer)pGeoFeatureLayer.Renderer;
                    // Only the symbol of the first unique value is read, so every arrow in this
                    // layer shares that colour whatever class the feature itself belongs to.
                    if (pSymbolLyr.get_Symbol(pSymbolLyr.get_Value(0)) is ISimpleLineSymbol)
                    {
                        ISimpleLineSymbol pLineSymbol = (ISimpleLineSymbol)pSymbolLyr.get_Symbol(pSymbolLyr.get_Value(0));
                        white.RGB = pLineSymbol.Color.RGB;
                    }
                    else if (pSymbolLyr.get_Symbol(pSymbolLyr.get_Value(0)) is IMultiLayerLineSymbol)
                    {
                        IMultiLayerLineSymbol pLineSymbol = (IMultiLayerLineSymbol)pSymbolLyr.get_Symbol(pSymbolLyr.get_Value(0));
                        white.RGB = pLineSymbol.Color.RGB;
                    }
                }

                IPoint pFromPoint = new PointClass();
                pFromPoint.PutCoords(p1x, p1y);
                IPoint pToPoint = new PointClass();
                pToPoint.PutCoords(p2x, p2y);

                ISegment psegment;
                ISegmentCollection pPath;
                // Builds a one-segment polyline from p1 to the tip p2, which with the points above
                // is 4 units long and centred on the chord's midpoint.
                ILine pLine = new LineClass();
                pLine.FromPoint = pFromPoint;
                pLine.ToPoint = pToPoint;
                psegment = pLine;
                pPath = new ESRI.ArcGIS.Geometry.Polyline() as ISegmentCollection;
                object m = Type.Missing;
                pPath.AddSegment(psegment, ref m, ref m);
                ICurve pSCspline = ((ICurve)pPath);
                IPoint pEndPoint = pToPoint;//箭头的尖端

                ILine pTangent = new LineClass();
                // QueryNormal at half the length, 2 units in and so at the midpoint, fills
                // pTangent with a line of length 1 that is perpendicular to the arrow segment and
                // starts at that midpoint.
                pSCspline.QueryNormal(esriSegmentExtension.esriExtendAtTo, pSCspline.Length / 2, false, 1, pTangent);

                //根据目标、线的角度值计算出箭头尾部的坐标值
                ICurve pcurve = pTangent;
                double dList = pcurve.Length;
                IPoint fPoint = new PointClass();
                // fPoint lies 0.5 along the normal from the midpoint, and tpoint, queried at -0.5
                // with extension at the From end, lies 0.5 on the other side. Together they give a
                // triangle base 1 unit wide through the midpoint, with the tip 2 units ahead.
                pcurve.QueryPoint(esriSegmentExtension.esriNoExtension, dList / 2, false, fPoint);

                IPoint tpoint = new PointClass();
                pcurve.QueryPoint(esriSegmentExtension.esriExtendAtFrom, -dList / 2, false, tpoint);


                //绘制箭头

                IPointCollection pptCollection = new PolygonClass();
                pptCollection.AddPoint(pEndPoint, ref m, ref m);//添加箭头的尖端到点集合
                pptCollection.AddPoint(fPoint, ref m, ref m);//目标线, 左部坐标
                pptCollection.AddPoint(tpoint, ref m, ref m);//目标线, 右部坐标                

                // The element gets the name SpaceFlow and the layer colour for both colour
                // arguments.
                IElement pTriangleElement2 = Global.AddPolygonElement((IPolygon)pptCollection, "SpaceFlow", 255,
                     white, 1, white);
                // Adds the triangle at zero depth to the active view's graphics container; nothing
                // in this class removes arrows added by earlier runs.
                pGraphicsContainer.AddElement(pTriangleElement2, 0);

            }
            catch (System.Exception)
            {
            }
        }
    }


    /// <summary>
    /// Differs from DoFlowOld in that it skips non-line layers and does not check layer visibility.
    /// It also draws an open arrowhead from the first segment's angle and shows no message.
    /// </summary>
    public class DoFlow
    {
        public void GetFlowData(IMapControlDefault pMapControl, IGeometry pGeometry)
        {
            // Any exception stops the walk over the remaining layers and is swallowed, so the
            // refresh steps after the loop are skipped as well.
            try
            {
                IGraphicsContainer pActiveGraphicsContainer = pMapControl.ActiveView as IGraphicsContainer; //此处代码初始化图形容器，防止增加修改符号时报错（125 行错误）
                UID pUID = new UIDClass();
                pUID.Value = "{40A9E885-5533-11d0-98BE-00805F7CED21}"; //FeatureLayer 
                ISpatialFilter pSpatialFilter = new SpatialFilterClass();//空间过滤器

                pSpatialFilter.Geometry = pGeometry;
                pSpatialFilter.WhereClause = ComClass.p_endtime + "='99999999999999'";
                pSpatialFilter.SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;

                string LayerFullName = "";
                IFeature pFeature;
                IDataset pDataset;
                IFeatureLayer pFeatureLayer;
                IEnumLayer pEnumLayer = pMapControl.Map.get_Layers(pUID, true);
                pEnumLayer.Reset();
                pFeatureLayer = (IFeatureLayer)pEnumLayer.Next();
                while (null != pFeatureLayer)
                {
                    // Layers whose feature class is not a polyline type are skipped before the
                    // drainage check, and the enumerator must advance before continue or the loop
                    // would never end.
                    if (pFeatureLayer.FeatureClass.ShapeType != esriGeometryType.esriGeometryPolyline)
                    {
                        pFeatureLayer = (IFeatureLayer)pEnumLayer.Next();
                        continue;
                    }
                    IGeoFeatureLayer pGeoFeatureLayer = (IGeoFeatureLayer)pFeatureLayer;
                    pDataset = pFeatureLayer as IDataset;
                    // Unlike DoFlowOld, the name is upper-cased and ComClass.SdeDefault is
                    // removed, so the lookup key can differ from the one DoFlowOld builds for the
                    // same layer.
                    LayerFullName = pDataset.BrowseName.ToUpper().Replace(ComClass.SdeDefault, "");
                    if (Chi2EngConversion.GetInstance.isdrain(LayerFullName))
                    {
                        IFeatureCursor pFeatureCursor = pFeatureLayer.Search(pSpatialFilter, true);

                        pFeature = pFeatureCursor.NextFeature();
                        while (null != pFeature)
                        {
                            DrowFlow(pFeature, LayerFullName, pActiveGraphicsContainer, pGeoFeatureLayer);
                            pFeature = pFeatureCursor.NextFeature();
                        }
                        ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pFeatureCursor);
                    }
                    pFeatureLayer = (IFeatureLayer)pEnumLayer.Next();

                }
                // DoEvents lets pending window messages run before the selection is cleared; the
                // selection and graphics phases are then redrawn, and the graphics redraw shows
                // the new arrow elements.
                System.Windows.Forms.Application.DoEvents();
                pMapControl.Map.ClearSelection();
                pMapControl.Refresh(esriViewDrawPhase.esriViewGeoSelection, null, pMapControl.ActiveView.FullExtent);
                pMapControl.Refresh(esriViewDrawPhase.esriViewGraphics, null, pMapControl.ActiveView.FullExtent);
            }
            catch
            {
            }
        }



        /// <summary>
        /// 绘制流向
        /// </summary>
        /// <param name="pFeature"></param>
        /// <param name="LayerFullName"></param>
        /// <param name="pGraphicsContainer"></param>
        private void DrowFlow(IFeature pFeature, string LayerFullName, IGraphicsContainer pGraphicsContainer, IGeoFeatureLayer pGeoFeatureLayer)
        {
            try
            {
                string layerfullnameEn = Chi2EngConversion.GetInstance.GetLayerCustomInfo(LayerFullName, "LAYERENGNAME");
                string sDataId = Chi2EngConversion.GetInstance.GetDatabaseIdFromLayerFullName(LayerFullName);
                string uasDate = Chi2EngConversion.GetInstance.GetS2UserDataFieldName("流向", layerfullnameEn, sDataId);
                int pos = pFeature.Fields.FindField(uasDate);
                string uas = pFeature.get_Value(pos).ToString().Trim();
                // Only a trimmed flow value of exactly "0" or "1" gets an arrow, so empty values
                // and any other codes are skipped.
                if (uas != "1" && uas != "0")
                {
                    return;
                }

                IPolyline pLinePoint = pFeature.Shape as IPolyline;
                IGeometry geometry = pLinePoint;
                ISegmentCollection segmentCollection = (ISegmentCollection)geometry;
                // The direction comes from the first segment only; the cast to ILine throws for a
                // curved first segment, and the catch turns that into a skipped feature.
                ILine line = (ILine)segmentCollection.get_Segment(0);
                // ILine.Angle is the segment's direction in radians, measured from the positive x
                // axis.
                double angle = line.Angle;
                // ha approximates π, so adding it for a value of "1" turns the arrow to point from
                // the segment's end back toward its start.
                double ha = 3.1415926;
                if (uas == "1")
                {
                    angle += ha;
                }
                object m = Type.Missing;
                // Arrows are drawn only when the first segment is longer than 2 coordinate units;
                // shorter features are skipped silently.
                if (line.Length > 2)
                {
                    IPoint arrowTip = new PointClass();
                    // The arrow is centred on the midpoint of the polyline's FromPoint and
                    // ToPoint, not of the first segment. The tip sits 1 unit ahead along angle,
                    // and each wing sits 0.25 units to the side at angle ± ha/2. Example: angle 0
                    // and midpoint (10,10) give tip (11,10) and wings (10,10.25) and (10,9.75).
                    arrowTip.X = (pLinePoint.FromPoint.X + pLinePoint.ToPoint.X) / 2 + Math.Cos(angle) * 1;
                    arrowTip.Y = (pLinePoint.FromPoint.Y + pLinePoint.ToPoint.Y) / 2 + Math.Sin(angle) * 1;
                    IPoint leftWing = new PointClass();
                    IPoint rightWing = new PointClass();
                    leftWing.X = (pLinePoint.FromPoint.X + pLinePoint.ToPoint.X) / 2 + Math.Cos(angle + ha / 2) * 1 / 4;
                    leftWing.Y = (pLinePoint.FromPoint.Y + pLinePoint.ToPoint.Y) / 2 + Math.Sin(angle + ha / 2) * 1 / 4;
                    rightWing.X = (pLinePoint.FromPoint.X + pLinePoint.ToPoint.X) / 2 + Math.Cos(angle - ha / 2) * 1 / 4;
                    rightWing.Y = (pLinePoint.FromPoint.Y + pLinePoint.ToPoint.Y) / 2 + Math.Sin(angle - ha / 2) * 1 / 4;
                    //可选中存在的管线绘制颜色设置
                    IRgbColor white = new RgbColorClass();

                    // Chooses the colour the same way as DoFlowOld, including reading only the
                    // first unique value's symbol.
                    if (pGeoFeatureLayer.Renderer is ISimpleRenderer)
                    {
                        ISimpleRenderer pSymbolLyr = (ISimpleRenderer)pGeoFeatureLayer.Renderer;

                        if (pSymbolLyr.Symbol is ISimpleLineSymbol)
                        {
                            ISimpleLineSymbol pLineSymbol = (ISimpleLineSymbol)pSymbolLyr.Symbol;
                            white.RGB = pLineSymbol.Color.RGB;
                        }
                        else if (pSymbolLyr.Symbol is IMultiLayerLineSymbol)
                        {
                            IMultiLayerLineSymbol pLineSymbol = (IMultiLayerLineSymbol)pSymbolLyr.Symbol;
                            white.RGB = pLineSymbol.Color.RGB;
                        }
                    }
                    else if (pGeoFeatureLayer.Renderer is IUniqueValueRenderer)
                    {
                        IUniqueValueRenderer pSymbolLyr = (IUniqueValueRenderer)pGeoFeatureLayer.Renderer;
                        if (pSymbolLyr.get_Symbol(pSymbolLyr.get_Value(0)) is ISimpleLineSymbol)
                        {
                            ISimpleLineSymbol pLineSymbol = (ISimpleLineSymbol)pSymbolLyr.get_Symbol(pSymbolLyr.get_Value(0));
                            white.RGB = pLineSymbol.Color.RGB;
                        }
                        else if (pSymbolLyr.get_Symbol(pSymbolLyr.get_Value(0)) is IMultiLayerLineSymbol)
                        {
                            IMultiLayerLineSymbol pLineSymbol = (IMultiLayerLineSymbol)pSymbolLyr.get_Symbol(pSymbolLyr.get_Value(0));
                            white.RGB = pLineSymbol.Color.RGB;
                        }
                    }
                    //绘制箭头
                    IPointCollection pptCollection = new PolylineClass();

                    pptCollection.AddPoint(leftWing, ref m, ref m);
                    pptCollection.AddPoint(arrowTip, ref m, ref m);
                    pptCollection.AddPoint(rightWing, ref m, ref m);

                    // Global.AddLineElement gets the name SpaceFlow, a solid line style and the
                    // layer colour.
                    IElement pTriangleElement2 = Global.AddLineElement((IPolyline)pptCollection, "SpaceFlow",

                        esriSimpleLineStyle.esriSLSSolid, 1, white);
                    // Each element is added at zero depth, and the graphics refresh at the end of
                    // GetFlowData brings the arrows on screen.
                    pGraphicsContainer.AddElement(pTriangleElement2, 0);

                }





            }
            catch (System.Exception)
            {
            }
        }



    }



}
