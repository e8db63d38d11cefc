/*
 * Map-driven fire analysis form: the user sets a fire point by clicking the map or typing X and Y,
 * then finds nearby point features and station features and draws a road route from a chosen
 * station to the fire. Buttons only set m_ShapeType and clear the map tool, and
 * m_MapEvents_OnMouseDown then acts on the next left click according to that mode. Most steps read
 * the shared m_FirePoint, so it has to be set first. Searches fill m_ListPoint or m_ListXFZPoint,
 * Filter sorts them by distance to the fire point and trims them, and the fill methods write them
 * into the two list views. Map graphics carry element names, so each step can clear its own
 * earlier drawings before adding new ones.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ZenroZo.FrameWork;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ZenroZo.Utility;
using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.SystemUI;
using ESRI.ArcGIS.NetworkAnalysis;
using System.Runtime.InteropServices;

namespace ZenroZo.PipeTools
{
    public partial class frmXFS : DevExpress.XtraEditors.XtraForm
    {
        public frmXFS()
        {
            InitializeComponent();
        } 
    
        #region Private Varible

        /// <summary>
        /// 地图控件事件
        /// </summary>
        IMapControlEvents2_Event m_MapEvents;
        /// <summary>
        /// 地图画面事件
        /// </summary>
        IActiveViewEvents_Event m_AVEvent;

        /// <summary>
        /// Mode read by m_MapEvents_OnMouseDown to decide what a left click on the map does; Null
        /// makes that handler ignore clicks.
        /// </summary>
        enum ShapeType : int
        {
            Null = 0,
            Point,
            Polygon,
            XHZ,//消防栓
            Fire//着火点
        }

        /// <summary>
        /// Starts as Null, so map clicks do nothing until a select or polygon button sets a mode;
        /// no handler resets it after a click, so the same mode repeats on every later left click.
        /// </summary>
        private ShapeType m_ShapeType = ShapeType.Null;

        /// <summary>
        /// Last search area, either a drawn polygon or the final ring from btnPointQuery_Click;
        /// pAVEvent_AfterDraw redraws it, and button_Clear_Click sets it to null to stop that.
        /// </summary>
        IGeometry m_Geometry;

        /// <summary>
        /// Feature class searched by serchLocation, whose extent also ends the ring growth in
        /// btnPointQuery_Click; it must be non-null before either runs.
        /// </summary>
        IFeatureClass m_JSPointClass;//构筑物图层

        /// <summary>
        /// Shared fire location, set by a map click in Fire mode, by Enter in either coordinate
        /// box, or by button_QueryXFZ_Click from the box text; Filter and both list views measure
        /// every distance from it.
        /// </summary>
        IPoint m_FirePoint;//火灾点

        IPoint m_XHZPoint;//消防站点

        /// <summary>
        /// Compared against the code field in serchLocation's where clause; a null value is treated
        /// as an empty string there.
        /// </summary>
        string m_PointCode;//构筑物编码

        /// <summary>
        /// Passed with a Chinese field key to Chi2EngConversion to look up the real field names in
        /// serchLocation and FillListView.
        /// </summary>
        string m_layerFullName;//构筑物图层全名

        /// <summary>
        /// When null, searchXFZ shows a message and returns, and button_QueryXFZ_Click stops its
        /// ring loop.
        /// </summary>
        IFeatureLayer m_XHZLayer;//消防站图层

        string m_RoadName;//道路名称

        /// <summary>
        /// Road layer queried by serchRoad; button_Path_Click shows a message and returns while it
        /// is null.
        /// </summary>
        IFeatureLayer m_RoadLayer;//道路图层

        /// <summary>
        /// Created on the first route request and reused afterwards, so the road network dataset is
        /// opened only once per form.
        /// </summary>
        NetWorkAnalyse m_NetWorkAnalyse;//道路网打网格

        #endregion

        #region 地图控件事件

        /// <summary>
        /// 鼠标按键事件
        /// </summary>
        private void m_MapEvents_OnMouseDown(int button, int shift, int x, int y, double mapX, double mapY)
        {
            // Clicks are ignored when no mode is set, when the map control has an active tool, or
            // for any button other than 1, the left button.
            if (m_ShapeType == ShapeType.Null) return;
            if (m_AxMapControl.CurrentTool != null) return;
            if (button != 1)
                return;                      

            switch (m_ShapeType)
            {
                case ShapeType.Null:
                    break;
                case ShapeType.XHZ:
                    // A null polygon from TrackPolygon skips the search, so the previous station
                    // list and labels stay as they were.
                    IGeometry geometry = m_AxMapControl.TrackPolygon();
                    if (geometry != null)
                    {
                        searchXFZ(geometry);
                        // Filter sorts by distance to m_FirePoint and keeps only the requested
                        // count, so the fire point has to be set first. button_SelectXHZ_Click
                        // checks for that.
                        m_ListXFZPoint = Filter(m_ListXFZPoint, numericUpDown_XFZ.Value);
                        FillListXFZView();
                    }                    
                    break;
                case ShapeType.Fire:
                   // The clicked map coordinates become the new fire point; the 00.000 format
                   // keeps at least two integer digits and three decimals, e.g. 5.12345 shows as
                   // 05.123.
                   IPoint pPoint = new PointClass();
                   pPoint.X = mapX;
                   pPoint.Y = mapY;
                   m_FirePoint = pPoint;
                   textBox_X.Text = pPoint.X.ToString("00.000");
                   textBox_Y.Text = pPoint.Y.ToString("00.000");                  

                   // DrawAccident only adds the marker, so the two refresh calls that follow are
                   // what make it appear.
                   DrawAccident(pPoint);
                   m_AxMapControl.ActiveView.PartialRefresh(esriViewDrawPhase.esriViewGraphics, null, m_AxMapControl.Extent);
                   m_AxMapControl.Refresh(esriViewDrawPhase.esriViewForeground, null, m_AxMapControl.Extent);
                   break;
                case ShapeType.Polygon:
                   // The drawn polygon is kept in m_Geometry so pAVEvent_AfterDraw redraws it;
                   // unlike btnPointQuery_Click no Filter is applied, so every match inside the
                   // polygon is labelled and listed.
                   m_Geometry = m_AxMapControl.TrackPolygon();
                   serchLocation(m_Geometry);
                   if (m_ListPoint.Count == 0)
                   {
                       DevExpress.XtraEditors.XtraMessageBox.Show("范围内没有搜索到相应的消防栓！", "注意",
                           MessageBoxButtons.OK, MessageBoxIcon.Information);
                   }
                   LaberXFS();//标注
                   FillListView();//添加列表
                   break;                
            }
            // Written after every handled click, even when the station polygon was cancelled.
            Global.OutputMessage(this, "消防栓分析：本次分析结束");                       
        }

        /// <summary>
        /// 当前视图刷新事件
        /// </summary>
        private void pAVEvent_AfterDraw(IDisplay Display, esriViewDrawPhase phase)
        {
            // Draws only in the foreground phase, only when a search area exists, and only when
            // the scale denominator exceeds 1000; at 1:1000 or closer nothing is drawn.
            if (phase != esriViewDrawPhase.esriViewForeground || m_Geometry == null || m_AxMapControl.MapScale <= 1000)
                return;

            Global.DrawSymbol(m_Geometry);
        }

        #endregion

        #region 私有方法

        /// <summary>
        /// 组合条件搜索消防栓
        /// </summary>        
        private void button_QueryXFZ_Click(object sender, EventArgs e)
        {
            double x, y;
            // The fire point is rebuilt from the text boxes rather than taken from m_FirePoint, so
            // typed values never confirmed with Enter are still used here and replace the stored
            // point.
            if(!double.TryParse(textBox_X.Text, out x) || !double.TryParse(textBox_Y.Text, out y))
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("请先选择着火点位置！", "注意",
                           MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            m_FirePoint = new PointClass();
            m_FirePoint.X  = x;
            m_FirePoint.Y = y;

            int stationCount = 0;
            int ring = 0;
            ITopologicalOperator op = (ITopologicalOperator)m_FirePoint;
            // The search ring grows by 1000 map units each pass (1000, 2000, 3000...) until at
            // least the requested number of stations is found. A count of 0 skips the loop; without
            // the station layer (searchXFZ says so) it stops. If the layer holds fewer stations
            // than requested, it stops once the ring holds the layer's whole extent.
            // Each searchXFZ call replaces m_ListXFZPoint, so only the last ring counts.
            while (stationCount < numericUpDown_XFZ.Value)
            {
                ring++;
                IGeometry searchArea = op.Buffer(1000 * ring);
                searchXFZ(searchArea);
                if (m_XHZLayer == null) break;
                stationCount = m_ListXFZPoint.Count;
                if (((IRelationalOperator)searchArea).Contains(((IGeoDataset)m_XHZLayer.FeatureClass).Extent)) break;
            }
            m_ListXFZPoint = Filter(m_ListXFZPoint, numericUpDown_XFZ.Value);
            FillListXFZView();
        }

        private void btnPointQuery_Click(object sender, EventArgs e)
        {
            // Unlike button_QueryXFZ_Click this uses the stored m_FirePoint and ignores
            // unconfirmed text in the coordinate boxes.
            if (m_FirePoint == null)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("请先选择着火点位置！", "注意",
                           MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            int hydrantCount = 0; 
            int ring = 0;
            ITopologicalOperator op = (ITopologicalOperator)m_FirePoint;

            // Rings grow by 100 map units per pass (100, 200, 300...) until at least
            // numericUpDown1.Value features are found or the ring holds the whole extent of
            // m_JSPointClass; a value of 0 skips the loop.
            while (hydrantCount < numericUpDown1.Value)
            {
                m_ListPoint = new List<IFeature>();
                m_ListPoint.Clear();
                ring++;
                // m_Geometry keeps the last ring, so pAVEvent_AfterDraw goes on drawing it until
                // button_Clear_Click.
                m_Geometry = op.Buffer(100 * ring);
                serchLocation(m_Geometry);
                hydrantCount = m_ListPoint.Count;
                if (((IRelationalOperator)m_Geometry).Contains(((IGeoDataset)m_JSPointClass).Extent)) break;
            }
            // Keeps only the nearest ones, e.g. asking for 3 when the 300-unit ring returned 5
            // leaves the 3 closest to the fire point.
            m_ListPoint = Filter(m_ListPoint, numericUpDown1.Value);

            //标注   
            LaberXFS();
            //添加列表
            FillListView();
            
        }

        private void button_Clear_Click(object sender, EventArgs e)
        {
            // Clearing m_Geometry stops pAVEvent_AfterDraw from redrawing the search area;
            // Global.CleanElement gets SpaceXFS, a substring of every element name this form
            // assigns, and only the first list view is emptied, not listView1.
            m_Geometry = null;
            Global.CleanElement("SpaceXFS");
            lstviewPassPoint.Items.Clear();
            m_AxMapControl.ActiveView.PartialRefresh(esriViewDrawPhase.esriViewGraphics, null, m_AxMapControl.Extent);
            m_AxMapControl.Refresh(esriViewDrawPhase.esriViewForeground, null, m_AxMapControl.Extent);
        }

        private void btnPolygonQuery_Click(object sender, EventArgs e)
        {
            if (m_FirePoint == null)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("请先选择着火点位置！", "注意",
                           MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            Global.OutputMessage(this, "消防栓分析：鼠标左键画多边形，选择消防栓范围");
            m_ShapeType = ShapeType.Polygon;
            // With the mode set and CurrentTool cleared, the next left click reaches the polygon
            // branch of m_MapEvents_OnMouseDown, which returns while any tool is active.
            m_AxMapControl.CurrentTool = null;
        }

        private void button_SelectXHZ_Click(object sender, EventArgs e)
        {
            // Both the stored point and non-blank boxes are required because the XHZ click branch
            // calls Filter, which measures from m_FirePoint.
            if (m_FirePoint == null || textBox_X.Text.Trim() == "" || textBox_Y.Text.Trim() == "")
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("请先选择着火点位置！", "注意",
                           MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            Global.OutputMessage(this, "消防栓分析：鼠标左键画多边形，选择消防站位置");
            m_ShapeType = ShapeType.XHZ;
            m_AxMapControl.CurrentTool = null;
        }

        private void button_SelectFire_Click(object sender, EventArgs e)
        {
            Global.OutputMessage(this, "消防栓分析：鼠标左键点击，选择事故位置");
            // Any earlier mode is replaced, so a pending polygon or station selection gives way to
            // picking the fire point.
            m_ShapeType = ShapeType.Fire;
            m_AxMapControl.CurrentTool = null;
        }

        private void button_Quit_Click(object sender, EventArgs e)
        {
            // Esc also performs this click, because the button is the form's CancelButton; closing
            // then runs frmXFS_FormClosing.
            Close();
        }

        private void lstviewPassPoint_DoubleClick(object sender, EventArgs e)
        {
            if (lstviewPassPoint.SelectedItems.Count > 0)
            {
                IPoint pPoint = new PointClass();
                // Columns 2 and 3 hold X and Y written with the 00.00 format, so the flashed point
                // is the feature position rounded to hundredths, e.g. 512345.678 flashes at
                // 512345.68.
                pPoint.X = double.Parse(lstviewPassPoint.SelectedItems[0].SubItems[2].Text);
                pPoint.Y = double.Parse(lstviewPassPoint.SelectedItems[0].SubItems[3].Text);
                Global.FlashPoint(pPoint, 100, true);
            }
        }

        private void listView1_DoubleClick(object sender, EventArgs e)
        {
            // Same column layout as lstviewPassPoint, as filled by FillListXFZView.
            if (listView1.SelectedItems.Count > 0)
            {
                IPoint pPoint = new PointClass();
                pPoint.X = double.Parse(listView1.SelectedItems[0].SubItems[2].Text);
                pPoint.Y = double.Parse(listView1.SelectedItems[0].SubItems[3].Text);
                Global.FlashPoint(pPoint, 100, true);
            }
        }

        private void button_Path_Click(object sender, EventArgs e)
        {
            // The earlier route graphic is removed first, so even a click that stops at a warning
            // below leaves no old route on the map.
            Global.CleanElement("FixedSpaceXFSPath");
            if (listView1.SelectedItems.Count == 0)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("请先选择消防站!", "提示",
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (m_FirePoint == null)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("请先选择着火点!", "提示",
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (m_RoadLayer == null)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("请加载道路图层!", "提示",
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // The wait form is closed on the empty-path return and at the end; the warnings above
            // all return before it is shown.
            ZenroZo.Utility.FormWait frmWait = new ZenroZo.Utility.FormWait();
            frmWait.Owner = Global.SysMainFrm;
            frmWait.Show();

            #region 获取结点
            List<IFeature> listroad = new List<IFeature>();
            int ring = 0;//缓冲区计数
            ITopologicalOperator op = (ITopologicalOperator)m_FirePoint;
            // Rings grow by 15 map units per pass (15, 30, 45...) until at least one road
            // intersects; MinDisRoad then picks the road closest to the fire point.
            while (listroad.Count == 0)
            {
                ring++;
                IGeometry searchArea = op.Buffer(15 * ring);
                listroad = serchRoad(searchArea);
            }
            //获取距离近的道路对象
            IFeature fireRoad = MinDisRoad(m_FirePoint, listroad);
            Application.DoEvents();
            IPoint stationPoint = new PointClass();
            // Station coordinates come from the selected row's text, so they carry the list's
            // two-decimal rounding.
            stationPoint.X = double.Parse(listView1.SelectedItems[0].SubItems[2].Text);
            stationPoint.Y = double.Parse(listView1.SelectedItems[0].SubItems[3].Text);
            
            listroad.Clear();
            ring = 0;//缓冲区计数
            op = (ITopologicalOperator)stationPoint;
            while (listroad.Count == 0)
            {
                ring++;
                IGeometry searchArea = op.Buffer(15 * ring);
                listroad = serchRoad(searchArea);
            }
            //获取距离近的道路对象
            IFeature stationRoad = MinDisRoad(stationPoint, listroad);
            Application.DoEvents();
            // Type.Missing fills the optional before and after arguments of AddPoint, which then
            // appends each stop in call order.
            object miss = Type.Missing;
            #endregion

            #region 打网格
            if (m_NetWorkAnalyse == null)
            {
                // The geodatabase path is fixed under the application folder, and the dataset name
                // comes from the RoadDataSet system value; this block runs only on the first route
                // request.
                IWorkspace m_CurWorkspace = GetWorkspace(Application.StartupPath + "\\ROADNET\\ROADNET.gdb");
                IFeatureWorkspace m_CurFWorkspace = m_CurWorkspace as IFeatureWorkspace;
                IFeatureDataset m_CurFDataset = m_CurFWorkspace.OpenFeatureDataset(OperateSysValueSetClass.get_SysValueSet("RoadDataSet"));

                m_NetWorkAnalyse = new NetWorkAnalyse();
                m_NetWorkAnalyse.SetOrGetMap = m_AxMapControl.Map;
                Application.DoEvents();
                m_NetWorkAnalyse.OpenFeatureDatasetNetwork(m_CurFDataset);
            }
            Application.DoEvents();
            #endregion

            #region 路径分析
            // A new multipoint replaces the stops of any earlier route; the station stop is added
            // first and the fire stop second.
            m_NetWorkAnalyse.StopPoints = new MultipointClass();

            IPolyline stationRoadLine = stationRoad.Shape as IPolyline;
            IPolyline fireRoadLine = fireRoad.Shape as IPolyline;
            // Each stop is the point Global.GetPointPointToLine returns for the chosen road line
            // and the original point.
            IPoint stationStop = Global.GetPointPointToLine(stationRoadLine, stationPoint);
            IPoint fireStop = Global.GetPointPointToLine(fireRoadLine, m_FirePoint);
            m_NetWorkAnalyse.StopPoints.AddPoint(stationStop, ref miss, ref miss);
            m_NetWorkAnalyse.StopPoints.AddPoint(fireStop, ref miss, ref miss);
            

            m_NetWorkAnalyse.SolvePath("Weight");
            m_NetWorkAnalyse.FindPath();
            IPolyline m_PathLine = m_NetWorkAnalyse.PathPolyLine();
            #endregion

            // An empty polyline is reported as unconnected roads and ends the request after
            // closing the wait form.
            if (m_PathLine.IsEmpty)
            {
                frmWait.Close();
                DevExpress.XtraEditors.XtraMessageBox.Show("道路间未正确联通，请检查道路数据的正确性");
                return;
            }

            Application.DoEvents();
            #region 复杂路径的简化
            m_PathLine.SimplifyNetwork();
            #endregion

            #region 修正点位置

            IPoint fromPoint = new PointClass();
            IPoint toPoint = new PointClass();
            IPolyline XiuLine = new PolylineClass();
            ILine xiuline = new LineClass();
            IPoint pt = new PointClass();
            //修正起点到最近的线要素上            
            double d = Global.GetDisAlongCurve(stationRoadLine, stationStop);           
            // QueryNormal builds a normal of length 1 at position d on the station road, and
            // QueryPoint at -1 with asRatio true extends back from its start by one line length,
            // so XiuLine runs from one unit on one side of the road to one unit on the other,
            // crossing at the stop.
            stationRoadLine.QueryNormal(esriSegmentExtension.esriNoExtension, d, true, 1, xiuline);
            xiuline.QueryPoint(esriSegmentExtension.esriExtendAtFrom, -1, true, pt);
            XiuLine.FromPoint = pt;
            XiuLine.ToPoint = xiuline.ToPoint;

          
            IGeometry pOut1, pOut2;            
            ITopologicalOperator2 pTop = m_PathLine as ITopologicalOperator2;
            // Setting IsKnownSimple_2 to false makes Simplify really run on both the route and the
            // cutter before Cut uses them.
            pTop.IsKnownSimple_2 = false;
            pTop.Simplify();
            ITopologicalOperator2 pTop2 = XiuLine as ITopologicalOperator2;
            pTop2.IsKnownSimple_2 = false;
            pTop2.Simplify();         
            // Cut splits the route where XiuLine crosses it, separating the stretch beyond the
            // station stop from the rest.
            pTop.Cut(XiuLine, out pOut1, out pOut2);   

            // fireStop is re-projected onto the route itself so it can be tested against the cut
            // pieces.
            fireStop = Global.GetPointPointToLine(m_PathLine, m_FirePoint);
            IRelationalOperator ro = pOut1 as IRelationalOperator;
            IPolyline cutPiece = pOut1 as IPolyline;
            // A zero-length pOut1 means the cutter did not split the route, so it is kept whole;
            // otherwise the piece that touches or contains the fire stop is kept.
            if (cutPiece.Length != 0)
            {
                if (ro.Touches(fireStop) ||
                          ro.Contains(fireStop))
                    m_PathLine = pOut1 as IPolyline;
                else
                    m_PathLine = pOut2 as IPolyline;
            }

            //终点
            d = Global.GetDisAlongCurve(m_PathLine, fireStop);
            // The same two-unit cutter is now built at fireStop's position along the trimmed
            // route, to cut off any stretch beyond the fire end.
            m_PathLine.QueryNormal(esriSegmentExtension.esriNoExtension, d, true, 1, xiuline);
            xiuline.QueryPoint(esriSegmentExtension.esriExtendAtFrom, -1, true, pt);
            XiuLine.FromPoint = pt;
            XiuLine.ToPoint = xiuline.ToPoint;            
            pTop = m_PathLine as ITopologicalOperator2;
            pTop2 = XiuLine as ITopologicalOperator2;
            pTop2.IsKnownSimple_2 = false;
            pTop2.Simplify();
            pTop.Cut(XiuLine, out pOut1, out pOut2);            
            cutPiece = pOut1 as IPolyline;
            // stationStop is re-projected onto the trimmed route only when this cut happens,
            // otherwise it keeps its projection onto the station road; the piece that touches,
            // contains or is not disjoint from it is kept.
            if (cutPiece.Length != 0)
            {
                //判断短线方位
                stationStop = Global.GetPointPointToLine(m_PathLine, stationPoint);
                ro = pOut1 as IRelationalOperator; //被切开线
                if (ro.Touches(stationStop) ||
                    ro.Contains(stationStop) ||
                    (!ro.Disjoint(stationStop)))
                    m_PathLine = pOut1 as IPolyline;
                else
                    m_PathLine = pOut2 as IPolyline;
            }

            // Adds the short leg from the road stop to the station point itself, simplifying both
            // geometries before Union.
            IPolyline line1 = new PolylineClass();
            line1.FromPoint = stationStop;
            line1.ToPoint = stationPoint;
            pTop = m_PathLine as ITopologicalOperator2;
            pTop.IsKnownSimple_2 = false;
            pTop.Simplify();
            pTop2 = line1 as ITopologicalOperator2;
            pTop2.IsKnownSimple_2 = false;
            pTop2.Simplify();
            m_PathLine = pTop.Union(line1) as IPolyline;


            // Adds the leg from the route's fire stop to the fire point, so the drawn line reaches
            // both off-road points.
            IPolyline line2 = new PolylineClass();
            line2.FromPoint = fireStop;
            line2.ToPoint = m_FirePoint;

            pTop = m_PathLine as ITopologicalOperator2;
            pTop.IsKnownSimple_2 = false;
            pTop.Simplify();
            pTop2 = line2 as ITopologicalOperator2;
            pTop2.IsKnownSimple_2 = false;
            pTop2.Simplify();
            m_PathLine = pTop.Union(line2) as IPolyline;
            #endregion

            #region 绘制
            IRgbColor pRgbcolor = new RgbColorClass();
            pRgbcolor.Blue = 128;
            IElement m_Elem = Global.AddLineElement(m_PathLine, "",
                esriSimpleLineStyle.esriSLSSolid, 2.5, pRgbcolor);
            IElementProperties m_ElemPro = m_Elem as IElementProperties;
            // The FixedSpaceXFSPath name is what the next button_Path_Click passes to
            // Global.CleanElement at its start.
            m_ElemPro.Name = "FixedSpaceXFSPath";
            (m_AxMapControl.Map as IGraphicsContainer).AddElement(m_Elem, 0);

            m_AxMapControl.ActiveView.PartialRefresh(esriViewDrawPhase.esriViewGraphics, null, m_AxMapControl.Extent);
            m_AxMapControl.Refresh(esriViewDrawPhase.esriViewForeground, null, m_AxMapControl.Extent);
            #endregion
            frmWait.Close();
        }

        /// <summary>
        /// 着火点坐标键盘事件
        /// </summary>
        private void textBox_X_KeyUp(object sender, KeyEventArgs e)
        {
            // Only on Enter is the typed coordinate applied, centred on and marked.
            if (e.KeyValue == (int)Keys.Enter)
            {
                double x, y;
                // Both boxes must parse; otherwise Enter does nothing and m_FirePoint keeps its
                // previous value.
                if (double.TryParse(textBox_X.Text, out x) && double.TryParse(textBox_Y.Text, out y))
                {
                    IPoint pPoint = new PointClass();
                    pPoint.X = x;
                    pPoint.Y = y;
                    m_FirePoint = pPoint;
                    // CenterAt moves the view to the new point before the marker is added and the
                    // view refreshed.
                    m_AxMapControl.CenterAt(m_FirePoint);
                    DrawAccident(pPoint);
                    m_AxMapControl.ActiveView.PartialRefresh(esriViewDrawPhase.esriViewGraphics, null, m_AxMapControl.Extent);
                    m_AxMapControl.Refresh(esriViewDrawPhase.esriViewForeground, null, m_AxMapControl.Extent);
                }
            }
        }

        /// <summary>
        /// 着火点坐标键盘事件
        /// </summary>
        private void textBox_Y_KeyUp(object sender, KeyEventArgs e)
        {
            // Same handling as textBox_X_KeyUp, so Enter in either box applies both coordinates
            // together.
            if (e.KeyValue == (int)Keys.Enter)
            {
                double x, y;
                if (double.TryParse(textBox_X.Text, out x) && double.TryParse(textBox_Y.Text, out y))
                {
                    IPoint pPoint = new PointClass();
                    pPoint.X = x;
                    pPoint.Y = y;
                    m_FirePoint = pPoint;
                    m_AxMapControl.CenterAt(m_FirePoint);
                    DrawAccident(pPoint);
                    m_AxMapControl.ActiveView.PartialRefresh(esriViewDrawPhase.esriViewGraphics, null, m_AxMapControl.Extent);
                    m_AxMapControl.Refresh(esriViewDrawPhase.esriViewForeground, null, m_AxMapControl.Extent);
                }
            }
        }

        #region 构筑物分析
        /// <summary>
        /// 空间搜索构筑物
        /// </summary>
        /// <param name="Geometry">构筑物范围</param>        
        private void serchLocation(IGeometry Geometry)
        {
            // m_ListPoint is replaced with a new list on each call, so results never pile up
            // across rings or polygons.
            m_ListPoint = new List<IFeature>();
            //空间查询
            ISpatialFilter pSFilter = new SpatialFilterClass();
            pSFilter.Geometry = Geometry;
            pSFilter.GeometryField = "shape";
            pSFilter.SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;
            string m_FieldCode = Chi2EngConversion.GetInstance.GetS2UserDataFieldName("要素编码", m_layerFullName);
            // Apostrophes in m_PointCode are doubled for the SQL literal, e.g. A'1 becomes 'A''1';
            // the code match is joined by AND with Global.CurVersionWhereClause.
            pSFilter.WhereClause = m_FieldCode + "='" + (m_PointCode ?? string.Empty).Replace("'", "''") + "' and " + Global.CurVersionWhereClause;
            // A non-recycling cursor (false) gives each row its own feature object, which the list
            // needs because the features outlive the cursor.
            IFeatureCursor pFCursor = m_JSPointClass.Search(pSFilter, false);
            IFeature pFea = pFCursor.NextFeature();
            while (pFea != null)
            {
                m_ListPoint.Add(pFea);
                pFea = pFCursor.NextFeature();
            }
            // Releases the cursor's COM reference right away instead of leaving it to garbage
            // collection.
            ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pFCursor);
        }

        //对选取到的元素填充列表
        private void FillListView()
        {
            //物探点号
            string m_FieldCode = Chi2EngConversion.GetInstance.GetS2UserDataFieldName("物探点号", m_layerFullName);
            double distance = 0;
            IPoint m_pPoint = new PointClass();
            lstviewPassPoint.Items.Clear();
            foreach (IFeature pFeature in m_ListPoint)
            {
                m_pPoint = pFeature.Shape as IPoint;
                // The first column is the point-number field looked up through Chi2EngConversion;
                // distance, X and Y follow, all in the 00.00 format, e.g. 7.5 shows as 07.50.
                ListViewItem item = lstviewPassPoint.Items.Add(pFeature.get_Value(pFeature.Fields.FindField(m_FieldCode)).ToString());
                // Distances are measured from m_FirePoint, so it must be set before this runs.
                distance = Global.Distance(m_pPoint.X, m_pPoint.Y, m_FirePoint.X, m_FirePoint.Y);
                item.SubItems.Add(distance.ToString("00.00"));
                item.SubItems.Add(m_pPoint.X.ToString("00.00"));
                item.SubItems.Add(m_pPoint.Y.ToString("00.00"));
            }
        }

        //标注
        private void LaberXFS()
        {
            // The FixedSpaceXFS1 name is passed to Global.CleanElement before the new labels with
            // that name are added.
            Global.CleanElement("FixedSpaceXFS1");
            IRgbColor m_RgbColor = new RgbColorClass();
            m_RgbColor.Blue = 255;

            IGraphicsContainer m_FeaturesContainer = m_AxMapControl.ActiveView as IGraphicsContainer;
            IElement m_Element;
            foreach (IFeature m_Feature in m_ListPoint)
            {
                m_Element = Global.AddTextElement(m_Feature.Shape as IPoint, "消", "FixedSpaceXFS1",
                    15, m_RgbColor,
                    esriTextHorizontalAlignment.esriTHACenter, 0, false);
                m_FeaturesContainer.AddElement(m_Element, 0);
            }
            // The view is refreshed only when something was labelled.
            if (m_ListPoint.Count > 0)
            {
                m_AxMapControl.ActiveView.PartialRefresh(esriViewDrawPhase.esriViewGraphics, null, m_AxMapControl.Extent);
                m_AxMapControl.Refresh(esriViewDrawPhase.esriViewForeground, null, m_AxMapControl.Extent);
            }
        }

        /// <summary>绘制着火点</summary>
        private void DrawAccident(IPoint pPoint)
        {
            // The FixedSpaceXFSSGD name is passed to Global.CleanElement before the new marker
            // with that name is added; callers refresh the view afterwards.
            Global.CleanElement("FixedSpaceXFSSGD");
            IRgbColor m_RgbColor = new RgbColorClass();
            m_RgbColor.Red = 255;
            IGraphicsContainer m_FeaturesContainer = m_AxMapControl.ActiveView as IGraphicsContainer;
            IElement m_Element;

            m_Element = Global.AddTextElement(pPoint, "火", "FixedSpaceXFSSGD",
                15, m_RgbColor,
                esriTextHorizontalAlignment.esriTHACenter, 0, false);
            m_FeaturesContainer.AddElement(m_Element, 0);
            
        }
        #endregion

        #region 消防站分析
        private void searchXFZ(IGeometry Geometry)
        {
            // Returning here leaves m_ListXFZPoint as it was; button_QueryXFZ_Click checks
            // m_XHZLayer after each call to stop its loop.
            if(m_XHZLayer == null)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("请加载消防站图层!", "提示",
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // Labels from the previous search are cleaned first, and each station found is
            // labelled while the cursor is read, so the map shows every station in the area, not
            // only those Filter keeps.
            Global.CleanElement("FixedSpaceXFSXFZ");

            m_ListXFZPoint = new List<IFeature>();
            ISpatialFilter pSFilter = new SpatialFilterClass();
            pSFilter.Geometry = Geometry;
            pSFilter.GeometryField = "shape";
            pSFilter.SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;

            IPoint m_pPoint = new PointClass();

            IFeatureCursor pFCursor = m_XHZLayer.FeatureClass.Search(pSFilter, false);
            IFeature pFea = pFCursor.NextFeature();
            while (pFea != null)
            {               
                m_ListXFZPoint.Add(pFea);               

                m_pPoint = pFea.Shape as IPoint;
                DrawXFZ(m_pPoint);
                
                pFea = pFCursor.NextFeature();
            }

            ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pFCursor);
        }

        private void FillListXFZView()
        {           
            // The name field comes from the XFZName system value, upper-cased before FindField.
            string m_FieldCode = OperateSysValueSetClass.get_SysValueSet("XFZName").ToUpper();
            double distance = 0;
            IPoint m_pPoint = new PointClass();
            listView1.Items.Clear();
            foreach (IFeature pFeature in m_ListXFZPoint)
            {
                m_pPoint = pFeature.Shape as IPoint;
                ListViewItem item = listView1.Items.Add(pFeature.get_Value(pFeature.Fields.FindField(m_FieldCode)).ToString());
                distance = Global.Distance(m_pPoint.X, m_pPoint.Y, m_FirePoint.X, m_FirePoint.Y);
                item.SubItems.Add(distance.ToString("00.00"));
                item.SubItems.Add(m_pPoint.X.ToString("00.00"));
                item.SubItems.Add(m_pPoint.Y.ToString("00.00"));
            }
            // Every caller runs Filter first, so the selected first row is the nearest station and
            // gives button_Path_Click a default choice.
            if (listView1.Items.Count > 0)
                listView1.Items[0].Selected = true;
        }

        private void DrawXFZ(IPoint pPoint)
        {
            IGraphicsContainer m_FeaturesContainer = m_AxMapControl.ActiveView as IGraphicsContainer;
            IElement m_Element;

            // A null colour is passed to Global.AddTextElement, unlike the red fire marker and
            // blue labels; nothing is refreshed here.
            m_Element = Global.AddTextElement(pPoint, "站", "FixedSpaceXFSXFZ",
                15, null,
                esriTextHorizontalAlignment.esriTHACenter, 0, false);
            m_FeaturesContainer.AddElement(m_Element, 0);
        }
        #endregion

        #region 路径分析

        /// <summary>
        /// Returns a new list of road features intersecting the area and matching
        /// Global.CurVersionWhereClause; an area with no roads gives an empty list, which keeps
        /// button_Path_Click's ring loop growing.
        /// </summary>
        private List<IFeature> serchRoad(IGeometry Geometry)
        {
            List<IFeature> tempList = new List<IFeature>();
            //空间查询
            ISpatialFilter pSFilter = new SpatialFilterClass();
            pSFilter.Geometry = Geometry;
            pSFilter.GeometryField = "shape";
            pSFilter.SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;
            pSFilter.WhereClause =  Global.CurVersionWhereClause;
            IFeatureCursor pFCursor = m_RoadLayer.FeatureClass.Search(pSFilter, false);
            IFeature pFea = pFCursor.NextFeature();
            while (pFea != null)
            {
                tempList.Add(pFea);
                pFea = pFCursor.NextFeature();
            }
            ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pFCursor);
            return tempList;
        }

        private IFeature MinDisRoad(IPoint pPoint, List<IFeature> ListRoad)
        {
            double distance = 0;
            // With a starting minimum of 99999, the first road closer than that wins, ties keep
            // the earlier road because the test is strict, and if none is closer index 0 is
            // returned.
            double MinDis = 99999;
            IPolyline pLine;

            int minIndex = 0;
            for (int i = 0; i < ListRoad.Count; i++)
            {
                pLine = ListRoad[i].Shape as IPolyline;
                distance = Global.GetPointToLine(pLine, pPoint);
                if (MinDis > distance)
                {
                    minIndex = i;
                    MinDis = distance;
                }
            }
            return ListRoad[minIndex];
        }
        #endregion

        /// <summary>
        /// 按距离过滤要素
        /// </summary>
        /// <param name="features">过滤要素</param>
        /// <param name="maxCount">设定值</param>
        /// <returns>满足条件的结果要素集合</returns>
        private List<IFeature> Filter(List<IFeature> features, decimal maxCount)
        {
            // Each feature's distance to m_FirePoint goes into a parallel list, and the sort below
            // swaps distances and features together so they stay aligned.
            List<double> distances = new List<double>();
            double distance = 0;
            IPoint pPoint;
            foreach (IFeature pFeature in features)
            {
                pPoint = pFeature.Shape as IPoint;
                distance = Global.Distance(m_FirePoint.X, m_FirePoint.Y, pPoint.X, pPoint.Y);
                distances.Add(distance);
            }
            // Bubble sort ascending in place, so the caller's list itself is reordered, e.g.
            // distances 30, 10, 20 become 10, 20, 30 with their features moved alike.
            for (int i = 0; i < distances.Count; i++)
            {
                for (int j = 0; j < distances.Count - 1; j++)
                {
                    if (distances[j] > distances[j + 1])
                    {
                        distance = distances[j];
                        distances[j] = distances[j + 1];
                        distances[j + 1] = distance;

                        IFeature pFeature = features[j];
                        features[j] = features[j + 1];
                        features[j + 1] = pFeature;
                    }
                }
            }
            // Walking backward removes every index at or past maxCount: with 5 features and
            // maxCount 3, indexes 4 and 3 go; maxCount 0 empties the list; a count above the list
            // size removes nothing.
            for (int j = features.Count -1; j >=0; j--)
            {              
                if (j >= maxCount)
                {
                    features.RemoveAt(j);
                }
            }
            // The same list object that came in is returned, now sorted and trimmed.
            return features;
        }

        private void frmXFS_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cleanup is handed to Dispose2 on every close, including one started with Esc.
            Dispose2();
        }

        private void textBox_Y_TextChanged(object sender, EventArgs e)
        {

        }

        #endregion

        #region 打网格函数

        //根据连接线数据集创建几何网
        public void CreateGeometricNetwork(IWorkspace _pWorkspace, IFeatureDatasetName _pFeatureDatasetName, string _pGeometricName)
        {            
            // Builds a utility geometric network in the given feature dataset under the given
            // name.
            ESRI.ArcGIS.NetworkAnalysis.INetworkLoader2 netWorkLoader = new NetworkLoaderClass();
            netWorkLoader.NetworkName = _pGeometricName;
            netWorkLoader.NetworkType = esriNetworkType.esriNTUtilityNetwork;
            netWorkLoader.FeatureDatasetName = _pFeatureDatasetName as IDatasetName;

            // Each class is added only when the loader reports it valid, SDE.ROADLINE as simple
            // edges and SDE.ROADPOINT as simple junctions; an invalid one is skipped without a
            // message.
            if (netWorkLoader.CanUseFeatureClass("SDE.ROADLINE") == esriNetworkLoaderFeatureClassCheck.esriNLFCCValid)
            {
                netWorkLoader.AddFeatureClass("SDE.ROADLINE", esriFeatureType.esriFTSimpleEdge, null, false);
            }
            if (netWorkLoader.CanUseFeatureClass("SDE.ROADPOINT") == esriNetworkLoaderFeatureClassCheck.esriNLFCCValid)
            {
                netWorkLoader.AddFeatureClass("SDE.ROADPOINT", esriFeatureType.esriFTSimpleJunction, null, false);
            }

            ESRI.ArcGIS.NetworkAnalysis.INetworkLoaderProps netWorkProps = (ESRI.ArcGIS.NetworkAnalysis.INetworkLoaderProps)netWorkLoader;
            // With PreserveEnabledValues false the loader does not keep any existing enabled-field
            // values.
            netWorkLoader.PreserveEnabledValues = false;
            try
            {
                // A load failure is shown as the exception text in a message box and not passed on
                // to the caller.
                netWorkLoader.LoadNetwork();                
            }
            catch (Exception e)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(e.ToString());
            }
        }

        //通过连接线图层获得工作空间
        public IWorkspace GetWorkspace(string _pGDBName)
        {
            // Opens a file geodatabase by path with window handle 0; button_Path_Click uses it for
            // ROADNET.gdb under the startup folder.
            IWorkspaceFactory workspaceFactory = new FileGDBWorkspaceFactoryClass();
            IWorkspace workspace = workspaceFactory.OpenFromFile(_pGDBName, 0);
            return workspace;
        }
        #endregion
    }
}
