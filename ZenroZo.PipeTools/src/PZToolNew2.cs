/*
 * Runs a pipe clearance check on pipes inside a polygon that the user draws on a map control.
 * After OnClick makes the tool current, OnMouseDown tracks the polygon. selectPipe then collects
 * the intersecting features of visible pipe layers into m_ListFeature. selectPipe2 gives each of
 * those features a FeatureGroup entry listing nearby pipes from any visible pipe layer, leaving
 * out same-layer pipes reported as connected. PZ_Analyse measures each pair against a code value
 * and lists the failing pairs in a frmPZNew window. SetSubType picks the mode in m_New: horizontal
 * clearance for pairs that do not cross, or vertical clearance at the crossing point for pairs
 * that do.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ESRI.ArcGIS.ADF.CATIDs;
using ESRI.ArcGIS.ADF.BaseClasses;
using ZenroZo.Utility;
using ZenroZo.FrameWork;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.DataSourcesGDB;

namespace ZenroZo.PipeTools
{
    public partial class PZToolNew2 : BaseTool, ESRI.ArcGIS.SystemUI.ICommandSubType
    {
        // The map control that OnCreate takes from the hook.
        private ESRI.ArcGIS.Controls.IMapControlDefault m_pMapControl;
        //1.获取框选范围内的管线
        private List<NameAndFeature> m_ListFeature;
        /// <summary>
        /// Maps each reference pipe to the nearby pipes found for it by selectPipe2, and PZ_Analyse
        /// walks it key by key. It is rebuilt on every mouse press, and Dictionary.Add throws if
        /// the same feature reference is added twice.
        /// </summary>
        private Dictionary<IFeature, List<IFeature>> FeatureGroup;
        /// <summary>
        /// Keyed by the row counter h, with one pipenode per entry holding the start points of a
        /// pair, so that a pair already reported with the roles swapped can be recognised.
        /// </summary>
        private Dictionary<int, List<pipenode>> ListPipeNode;
        /// <summary>
        /// Set by selectPipe to the layer name of the last feature it collected; selectPipe2 reads
        /// a parameter of the same name instead.
        /// </summary>
        private string m_LayerName;
        /// <summary>
        /// Search distance in map units around each reference pipe; it is set only in OnClick, so
        /// it stays 0 until the tool has been clicked once.
        /// </summary>
        private double m_Buffer;
        /// <summary>
        /// Mode code: "CZJJFX" selects vertical analysis, and any other value, including the empty
        /// default, gives horizontal analysis.
        /// </summary>
        private string m_New;

      
        public PZToolNew2()
        {
            m_pMapControl = null;
            // Until SetSubType runs, the empty code makes PZ_Analyse do horizontal analysis.
            m_New = "";
        }
        public override void OnCreate(object hook)
        {
            // The as-cast gives null when the hook is not a map control, and OnMouseDown then
            // returns at once.
            m_pMapControl = hook as ESRI.ArcGIS.Controls.IMapControlDefault;
        }
        public override void OnClick()
        {
            Global.OutputMessage(this, "碰撞分析： 鼠标左键框选范围选择管线，进行分析");

            // Reset on every click; selectPipe2 buffers each reference pipe by this distance.
            m_Buffer = 8.0;
            // Checked compares against this shared name, so the tool reports itself as checked
            // until something else changes the name.
            Global.CheckButtonName = "PZTool";

        }

        public override bool Checked
        {
            get
            {
                if (Global.CheckButtonName == "PZTool")
                    return true;
                else
                    return false;
            }
        }

        public override void OnMouseDown(int Button, int Shift, int X, int Y)
        {                                                                  
            if (m_pMapControl == null)
                return;
            // Blocks while the user draws. The result is kept in shared Global state, and a null
            // result ends the handler below.
            Global.QueryGeometry = m_pMapControl.TrackPolygon();

            ESRI.ArcGIS.Display.ISymbol pSymbol = null;
            ESRI.ArcGIS.Display.IRgbColor pColor = new ESRI.ArcGIS.Display.RgbColorClass();
            // Only the red channel is set, so green and blue keep the class defaults.
            pColor.Red = 220;
            if (Global.QueryGeometry == null)
            {
                return;
            }
            else
            {
                // The flash symbol is matched to the geometry type; for any other type pSymbol
                // stays null.
                if (Global.QueryGeometry.GeometryType == esriGeometryType.esriGeometryPoint)
                {
                    ESRI.ArcGIS.Display.ICharacterMarkerSymbol pMarkSymbol = new ESRI.ArcGIS.Display.CharacterMarkerSymbolClass();
                    pMarkSymbol.Color = pColor;
                    pMarkSymbol.Size = 10;
                    pSymbol = pMarkSymbol as ESRI.ArcGIS.Display.ISymbol;
                }
                else if (Global.QueryGeometry.GeometryType == esriGeometryType.esriGeometryPolyline)
                {
                    ESRI.ArcGIS.Display.ILineSymbol pLineSymbol = new ESRI.ArcGIS.Display.SimpleLineSymbolClass();
                    pLineSymbol.Color = pColor;
                    pLineSymbol.Width = 5;
                    pSymbol = pLineSymbol as ESRI.ArcGIS.Display.ISymbol;
                }
                else if (Global.QueryGeometry.GeometryType == esriGeometryType.esriGeometryPolygon)
                {
                    ESRI.ArcGIS.Display.ISimpleFillSymbol pFillSymbol = new ESRI.ArcGIS.Display.SimpleFillSymbolClass();
                    pFillSymbol.Color = pColor;
                    pSymbol = pFillSymbol as ESRI.ArcGIS.Display.ISymbol;
                }
                // With asRatio false, Expand grows the envelope additively by 5 map units on each
                // side, which leaves a margin around the drawn area.
                IEnvelope pEnvelope = Global.QueryGeometry.Envelope.Envelope;
                pEnvelope.Expand(5.0, 5.0, false);
                m_pMapControl.Extent = pEnvelope;
                // Lets the control redraw at the new extent before the shape flashes 3 times for
                // 300 ms each.
                Application.DoEvents();
                m_pMapControl.FlashShape(Global.QueryGeometry, 3, 300, pSymbol);
                if (Global.QueryGeometry != null)
                {
                    // The query geometry takes the map's spatial reference before it becomes the
                    // filter geometry in selectPipe.
                    Global.QueryGeometry.SpatialReference = m_pMapControl.Map.SpatialReference;
                }


                PipeAnalyseTools.frmProgressBar frm = new PipeAnalyseTools.frmProgressBar();
                frm.Show();
                frm.StepIt("开始进行碰撞分析，请稍等...");
            
            frm.StepIt("正在获取用户框选范围内的管线...");
            // Fills m_ListFeature, which the loop below and PZ_Analyse both read, so it must run
            // first.
            selectPipe(Global.QueryGeometry);
            // Built fresh for each press because selectPipe2 only adds to it.
            FeatureGroup = new Dictionary<IFeature, List<IFeature>>();
            int FPos = 0;
            int FLenth = m_ListFeature.Count;
            // The loop visits every selected pipe, so each one gets a FeatureGroup entry and is
            // analysed as a reference pipe.
            for (int k = 0; k < m_ListFeature.Count; k++)
            {
                FPos++;
                frm.SetLength(FLenth);
                frm.SetPosition(FPos);
                frm.StepIt("正在获取第" + FPos + "/" + FLenth + "根管线相关联的管线");
                selectPipe2(m_ListFeature[k].Name, m_ListFeature[k].PFeature);
            }
            // With no selected pipes PZ_Analyse opens no result window. An exception from it
            // leaves this method before the progress form is hidden.
            PZ_Analyse(frm);

            // Redraws only the selection phase, over the full extent.
            m_pMapControl.Refresh(esriViewDrawPhase.esriViewGeoSelection, null,
                m_pMapControl.ActiveView.FullExtent);
            frm.StepIt("碰撞分析结束");
            frm.Hide(); 
            }

        }
        /// <summary>
        /// 第一步：选择用户框选范围内的所有管线对象
        /// </summary>
        /// <param name="pGeometry"></param>
        private void  selectPipe(IGeometry pGeometry)
        {
              // Replaced on every call, so only the pipes of the latest polygon remain.
              m_ListFeature = new List<NameAndFeature>();
            IGeometry pinGeometry = pGeometry;
            ISpatialFilter pSpatialFilter = new SpatialFilterClass();
            pSpatialFilter.Geometry = pinGeometry;
            pSpatialFilter.GeometryField = "shape";
            pSpatialFilter.SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;

            UID uidfl = new UIDClass();
            uidfl.Value = "{40A9E885-5533-11d0-98BE-00805F7CED21}";  //esri.arcgis.fealuer
            // With recursive set to true, the enumeration also returns layers nested inside group
            // layers.
            IEnumLayer pLayerList = m_pMapControl.Map.get_Layers(uidfl, true);

            IMapLayers pLayers = m_pMapControl.Map as IMapLayers;
            pLayerList.Reset();
            IFeatureLayer pLayer = (IFeatureLayer)pLayerList.Next();
            while (pLayer != null)
            {
                IFeatureClass pFclass = pLayer.FeatureClass;
                IDataset pSdeDataset = pLayer as IDataset;
                // Uppercased, with every occurrence of ComClass.SdeSeverPre removed. selectPipe2
                // builds its names the same way, so same-layer tests compare equal strings.
                string layerName = pSdeDataset.BrowseName.ToUpper().Replace(ComStructEnumLib.ComClass.SdeSeverPre, "");

                //判断图层是否是管线图层
                if (pFclass.ShapeType == esriGeometryType.esriGeometryPolyline
                    && pLayers.IsLayerVisible(pLayer)
                    && Chi2EngConversion.GetInstance.isPipeLine(layerName) )
                {
                    // With recycling off, each returned feature is its own object and stays valid
                    // after the cursor moves on, which the list relies on.
                    IFeatureCursor pFcur = pLayer.Search(pSpatialFilter, false);
                  
                    IFeature pFeature = pFcur.NextFeature();
                    while (pFeature != null)
                    {
                        m_LayerName = layerName;
                        NameAndFeature name_feature;
                        name_feature= new NameAndFeature();
                        name_feature.Name = m_LayerName;
                        name_feature.PFeature = pFeature;
                        m_ListFeature.Add(name_feature);
                        pFeature = pFcur.NextFeature();
                    }
                    // Each layer's cursor is released once its features have been read.
                    ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pFcur); 


                }
                pLayer = (IFeatureLayer)pLayerList.Next();
            }
        }

        /// <summary>
        /// 获取与指定管线相邻且不相连的管线
        /// </summary>
        /// <param name="m_LayerName"></param>
        /// <param name="m_Feature"></param>
        private void selectPipe2(string m_LayerName,IFeature m_Feature)
        {
            // Collects the neighbours of m_Feature that are not reported as connected to it.
            List<IFeature> AndFeature = new List<IFeature>();
            bool isconnect = false;
            IGeometry pinGeometry = m_Feature.Shape;
            IGeometry inGeometry;
            ITopologicalOperator pTopo = pinGeometry as ITopologicalOperator;
            // Simplify runs first because ITopologicalOperator.Buffer expects simple geometry.
            pTopo.Simplify();
            inGeometry = pTopo.Buffer(m_Buffer);
            ISpatialFilter pSpatialFilter = new SpatialFilterClass();
            pSpatialFilter.Geometry = inGeometry;

            pSpatialFilter.GeometryField = "shape";
            pSpatialFilter.SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;
            // Spatial search order returns rows grouped by location rather than by object ID.
            pSpatialFilter.SearchOrder = esriSearchOrder.esriSearchOrderSpatial;

            UID uidfl = new UIDClass();
            uidfl.Value = "{40A9E885-5533-11d0-98BE-00805F7CED21}";  //esri.arcgis.fealuer
            IEnumLayer pLayerList = m_pMapControl.Map.get_Layers(uidfl, true);

            IMapLayers pLayers = m_pMapControl.Map as IMapLayers;
            pLayerList.Reset();
            IFeatureLayer pLayer = (IFeatureLayer)pLayerList.Next();
            while (pLayer != null)
            {
                IFeatureClass pFclass = pLayer.FeatureClass;
                IDataset pSdeDataset = pLayer as IDataset;
                string layerName = pSdeDataset.BrowseName.ToUpper().Replace(ComStructEnumLib.ComClass.SdeSeverPre, "");

                //判断图层是否是管线图层
                if (pFclass.ShapeType == esriGeometryType.esriGeometryPolyline
                    && pLayers.IsLayerVisible(pLayer)
                    && Chi2EngConversion.GetInstance.isPipeLine(layerName))
                {
                    IFeatureCursor pFcur = pLayer.Search(pSpatialFilter, false);

                    IFeature pFeature = pFcur.NextFeature();
                    while (pFeature != null)
                    {
                        isconnect = false;
                        // Connectivity is only tested inside the same layer, so a pipe from
                        // another layer is always kept because isconnect stays false.
                        if (m_LayerName == layerName)
                        {
                                isconnect = AnalyseComClass.IsConnect(m_Feature, pFeature, layerName);
                        }

                            if(!isconnect)
                                AndFeature.Add(pFeature);
                        
               
                        pFeature = pFcur.NextFeature();
                    }
                    ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pFcur);


                }
                isconnect = false;
                pLayer = (IFeatureLayer)pLayerList.Next();
            }

                // Adds one entry per call, even when AndFeature is empty.
                FeatureGroup.Add(m_Feature,AndFeature);
                  }
        

        /// <summary>
        /// 第二步：对压占分析和净距分析结果进行显示
        /// </summary>
        /// <param name="progressbar"></param>
        private void PZ_Analyse(PipeAnalyseTools.frmProgressBar  progressbar)
        {
            // An empty selection does nothing here: no result window is created or shown.
            if (m_ListFeature.Count == 0)
            {
            }
            else
            {
                try
                {
                    //节点集合
                    ListPipeNode = new Dictionary<int, List<pipenode>>();
                    frmPZNew frmResult = new frmPZNew(m_pMapControl);

                    getPipeJJInfo pipejj = new getPipeJJInfo();
                    // One row buffer serves every pair. Columns: 0 running conflict count, 1-3
                    // reference pipe kind and start/end points, 4-6 the same for the other pipe, 7
                    // analysis kind, 8 measured clearance, 9 code value, 10 verdict.
                    string[] row = new string[11];
                    // h keys ListPipeNode and grows with every row built. Num counts conflicts and
                    // data errors across all reference pipes, not per pipe. i numbers the
                    // reference pipes for the progress text.
                    int h = 0;
                    int Num = 0;
                    int i = 0;
                    foreach (IFeature Rfeature in FeatureGroup.Keys)
                   {
                       i++;
                       List<IFeature> featurelist=FeatureGroup[Rfeature];
                       PipeJJInfo pipeinfo= pipejj.DataDis(Rfeature);

                    double elevOut1, elevOut2;
                    string jhgg = "";
                    double minDis = 9999999.0;
                    IPoint minPoint1 = new PointClass();
                    IPoint minPoint2 = new PointClass();
                    bool xgfx = true;
                    IGeometry minGeometry = null;
                    IPolyline newLine = new PolylineClass();
                    IGeometry RGeometry = Rfeature.Shape;
                    IGeometry JZGeometry = null;
                    int k = 0;
                    int l = featurelist.Count;
                    // Num at the start of this reference pipe; comparing against it after the
                    // inner loop tells whether this pipe added any failures.
                    int startNum = Num;

                    for (int j = 0; j < featurelist.Count; j++)
                    {
                        k++;
                        progressbar.SetPosition(k);
                        progressbar.StepIt("正在处理第[" + i + "]根管线，该管线共与" + l + "根管线关联，分析与第" + k + "根碰撞结果");
                        PipeJJInfo pipeinfo2 = pipejj.DataDis(featurelist[j]);

                        // Pairs where either pipe has no Chinese layer name get no row and leave
                        // Num unchanged.
                        if (pipeinfo2.LayerNameChin == null || pipeinfo.LayerNameChin == null)
                            continue;

                        // Crossing point of the two polylines, or null when they do not cross; the
                        // null test drives the mode filter below.
                        IPoint InterPoint = Global.getPointInter(Rfeature.Shape as IPolyline, featurelist[j].Shape as IPolyline);
                        // In vertical mode only crossing pipes are examined. In horizontal mode
                        // only non-crossing pipes are examined. A pipe that fails its mode's test
                        // is skipped without building a row.
                        if ((m_New == "CZJJFX") != (InterPoint != null))
                            continue;
                        // Because of the skip above, InterPoint is always non-null inside this
                        // branch and always null in the else branch.
                        if (m_New == "CZJJFX")
                        {
                            if (InterPoint != null)    //如果相交，则垂直净距分析
                            {
                                // Height is signed. Its sign decides which pipe's data feed A and
                                // the argument order of GetCZGJGF.
                                double Height = pipejj.IntersetPointElevDis(Rfeature, featurelist[j],pipeinfo, pipeinfo2, InterPoint, out elevOut1, out elevOut2);
                                JZGeometry = InterPoint;
                                minGeometry = featurelist[j].Shape;

                                double A = 0;
                                // For positive Height, A removes the reference pipe's height
                                // unless it is a drain, and removes the other pipe's height only
                                // if it is a drain. The else branch mirrors this with the roles
                                // swapped.
                                if (Height > 0)
                                {
                                    if (!Chi2EngConversion.GetInstance.isdrain(pipeinfo.LayerNameChin))                            
                                    {
                                        A = -pipeinfo.PipeHight;
                                    }
                                    if (Chi2EngConversion.GetInstance.isdrain(pipeinfo2.LayerNameChin))
                                    {
                                        A = A - pipeinfo2.PipeHight;
                                    }
                                    jhgg = pipejj.GetCZGJGF(pipeinfo.ParentKind, pipeinfo.D_Type, pipeinfo2.ParentKind, pipeinfo2.D_Type);//垂直净距
                                }
                                else
                                {
                                    if (!Chi2EngConversion.GetInstance.isdrain(pipeinfo2.LayerNameChin))
                                    {
                                        A = -pipeinfo2.PipeHight;
                                    }
                                    if (Chi2EngConversion.GetInstance.isdrain(pipeinfo.LayerNameChin))
                                    {
                                        A = A - pipeinfo.PipeHight;
                                    }
                                    jhgg = pipejj.GetCZGJGF(pipeinfo2.ParentKind, pipeinfo2.D_Type, pipeinfo.ParentKind, pipeinfo.D_Type);//垂直净距
                                }

                                row[7] = "垂直净距";
                                // The clearance is the absolute elevation gap plus A, where A
                                // subtracts the pipe heights. Example: Height 1.2, PipeHight 0.3
                                // and 0.2 give A = -0.5, so the result is 0.700. row[8] shows the
                                // magnitude; the "数据错误" branch below tests the signed value.
                                row[8] = Math.Abs(Convert.ToDouble(Math.Abs(Height) + A)).ToString("0.000");
                                // This code value accepts any clearance, so the pair passes
                                // whatever was measured.
                                if (jhgg == "可以为任意")
                                {
                                    row[10] = "符合规范";
                                    xgfx = true;
                                }
                                else if (Math.Abs(Height) + A < 0)
                                {
                                    row[10] = "数据错误";
                                    xgfx = false;
                                    Num++;
                                }
                                else if (double.Parse(row[8]) < double.Parse(jhgg))
                                {
                                    row[10] = "冲突";
                                    xgfx = false;
                                    Num++;
                                }

                                else
                                {
                                    row[10] = "符合规范";
                                    xgfx = true;
                                }
                            }
                        }
                        else //计算水平净距
                        {
                            if (InterPoint == null) //管线无交点进行水平距离分析
                            {

                                pipejj.AnalysePointWithPolyLine((Rfeature.Shape as IPolyline), (featurelist[j].Shape as IPolyline), out minPoint1, out minPoint2, out minDis);
                                // The returned distance equals the 9999999.0 sentinel, meaning no
                                // distance was found, so the pair is skipped.
                                if (minDis == 9999999.0)
                                {
                                    continue;
                                }
                                // The segment between the closest points is handed to the result
                                // window to show the gap.
                                newLine.FromPoint = minPoint1;
                                newLine.ToPoint = minPoint2;
                                JZGeometry = null;
                                minGeometry = featurelist[j].Shape;

                                //水平净距=最小距离-管径/2-管径/2
                                minDis = minDis - pipeinfo.PipeWight / 2 - pipeinfo2.PipeWight / 2;
                                // The clearance is edge to edge: a centre gap of 2.0 with widths
                                // 0.4 and 0.6 gives 2.0 - 0.2 - 0.3 = 1.5. Unlike the vertical
                                // branch, the checks below use the unrounded value.
                                jhgg = pipejj.GetSPGJGF(pipeinfo, pipeinfo2);

                                row[7] = "水平净距";
                                row[8] = Math.Abs(minDis).ToString("0.00");
                                if (jhgg == "可以为任意")
                                {
                                    row[10] = "符合规范";
                                    xgfx = true;
                                }
                                else if (minDis < 0)
                                {
                                    row[10] = "数据错误";
                                    xgfx = false;
                                    Num++;
                                }
                                else if (minDis < double.Parse(jhgg))
                                {
                                    row[10] = "冲突";
                                    xgfx = false;
                                    Num++;
                                }
                                else
                                {
                                    row[10] = "符合规范";
                                    xgfx = true;
                                }
                            }
                        }
                        // Shows the running count, so the number carries on across reference
                        // pipes.
                        row[0] = Num.ToString();
                        row[1] = pipeinfo.PipeKind;
                        row[2] = pipeinfo.S_Point;
                        row[3] = pipeinfo.E_Point;
                        row[4] = pipeinfo2.PipeKind;
                        row[5] = pipeinfo2.S_Point;
                        row[6] = pipeinfo2.E_Point;
                        row[9] = jhgg;

                        // Records the pair by its two start points.
                        pipenode pl = new pipenode();
                        pl.pipenode1 = row[2];
                        pl.pipenode2 = row[5];
                        List<pipenode> listpipe = new List<pipenode>();
                        listpipe.Add(pl);
                        // h rises after every row, so each key is new and Add cannot collide.
                        ListPipeNode.Add(h, listpipe);
                                
                        if (ListPipeNode.Count > 1)
                        {
                            foreach (int key in  ListPipeNode.Keys)
                            {
                                List<pipenode> list = new List<pipenode>();
                                list = ListPipeNode[key];
                   
                                    // Finds an earlier entry for the same pair with roles swapped.
                                    // Example: A (start J1) against B (J2) stored (J1, J2); later
                                    // B against A has row[2] J2 and row[5] J1, matches it, and
                                    // xgfx becomes true so no second row is added. The entry just
                                    // added only matches when both start points are equal.
                                    if (row[5] == list[0].pipenode1)
                                    {
                                        if (row[2] == list[0].pipenode2)
                                        {
                                            xgfx = true;
                                        }
                                    }
                            }
                        }
                        h++;
                        // Only failing pairs, conflicts or data errors, reach the result window.
                        if (!xgfx)
                        {
                            frmResult.AddRow(row, RGeometry, minGeometry, JZGeometry, newLine);
                        }
                        // A new polyline for every row, so rows already added do not share the
                        // next segment.
                        newLine = new PolylineClass();
                    }
                        
                     frmResult.PipeKind = pipeinfo.PipeKind;
                     frmResult.SPoint = pipeinfo.S_Point;
                     frmResult.EPoint = pipeinfo.E_Point;
                     
                     // The verdict depends on whether any conflict was counted for this reference
                     // pipe. The frmResult summary
                     // fields are overwritten for each reference pipe, so after the loop they
                     // describe the last one.
                     if (Num == startNum)
                     {
                         frmResult.Result = "该条管线符合国家规范！";
                     }
                     else
                     {
                         frmResult.Result = "该条管线不符合国家规范，可能数据有问题！";
                     }
                }

                 // Ties the window to the main form, so it stays with it instead of standing
                 // alone.
                 frmResult.Owner = Global.SysMainFrm;
                 frmResult.Show();
                }
               
                  catch (System.Exception ex)
                  {
                    // Rethrows to OnMouseDown, whose remaining steps are then skipped.
                    throw ex;
                 }
        }
        }
        //ICommandSubType 成员

        public int GetCount()
        {
            // Two subtypes: 1 for horizontal analysis and 2 for vertical.
            return 2;
        }

        public void SetSubType(int SubType)
        {
            // Any other value leaves both the mode and the caption unchanged.
            switch (SubType)
            {
                case 1:
                    m_New = "SPJJFX";
                    // m_name is the caption that this subtype shows.
                    this.m_name = "水平净距分析";
                    break;
                case 2:
                    m_New = "CZJJFX";
                    this.m_name = "垂直净距分析";
                    break;
            }

        }
    }
}
