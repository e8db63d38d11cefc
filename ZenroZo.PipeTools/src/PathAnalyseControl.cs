/*
 * Runs shortest-path, connectivity and burst (valve) analyses on a pipe network from a three-tab
 * WinForms control over an ArcGIS map control. Pick buttons set m_MouseType and clear the map
 * tool; the map mouse-down handler finds a feature in the selected network's point or line layer,
 * drops a named marker and writes the picked ID into the tab's text box. Analysis buttons read
 * those IDs, run the analysis on m_NetWorkManager, which the network combo sets, and draw results
 * as named graphics elements. Clear buttons remove graphics by name prefix; burst results also
 * keep a buffer in m_Geometry that AfterDraw repaints.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.esriSystem;


using System.Reflection;
using System.Collections.Generic;
using ComStructEnumLib;

using ZenroZo.Utility;
using ZenroZo.FrameWork;
using System.Data;
using System.Runtime.InteropServices;
using DevExpress.XtraEditors;


namespace ZenroZo.PipeTools
{
    public partial class PathAnalyseControl : System.Windows.Forms.UserControl
    {
        #region 变量

        /// <summary>
        /// Typed as the active view event interface; pAVEvent_AfterDraw below has the AfterDraw
        /// signature of that interface.
        /// </summary>
        ESRI.ArcGIS.Carto.IActiveViewEvents_Event m_AVEvent;
        /// <summary>
        /// Typed as the map control event interface; m_MapEvents_OnMouseDown has the OnMouseDown
        /// signature of that interface.
        /// </summary>
        private ESRI.ArcGIS.Controls.IMapControlEvents2_Event m_MapEvents;
        /// <summary>
        /// Current pick mode read by the mouse-down handler. Pick buttons and the point radio
        /// button set it, and nothing in this class sets it back to Null, so a mode stays armed for
        /// repeated clicks until another button changes it.
        /// </summary>
        private MouseType m_MouseType = MouseType.Null;
        /// <summary>
        /// Starts as EventByLine, which matches radioButton_Line being checked when the control is
        /// built.
        /// </summary>
        private EventType m_AnalyseType = EventType.EventByLine;
        /// <summary>
        /// Last shortest-path result, the end of a ParentPt chain. RemarkPathLine builds its
        /// polyline from this field rather than from a parameter.
        /// </summary>
        private PathAnalysePointData ThePtData;


        /// <summary>
        /// Set only when the network combo selection matches a network key. Every analysis
        /// dereferences it, so a network has to be chosen before any analysis runs.
        /// </summary>
        private NetworkManager m_NetWorkManager;
        /// <summary>
        /// Point IDs, as strings, of valves the user unchecked. A first burst analysis clears the
        /// list and a second pass grows it; AnalyseValve feeds it to PutPtToInvalidation and
        /// RemarkValves2 draws it.
        /// </summary>
        private ArrayList m_InvalidValveList = new ArrayList();
        /// <summary>
        /// Valve values loaded when the burst tab opens. AnalyseValve adds each of them to the
        /// valve filter, so the tab has to be opened before an analysis runs.
        /// </summary>
        private string[] m_ArrValve;
        /// <summary>
        /// Keyed by the same valve values as m_ArrValve; FillValveListView uses it to turn a
        /// point's Type into the text of the type column.
        /// </summary>
        private Dictionary<string, string> m_ValveCEType;
        /// <summary>
        /// Color for start, end and connect markers and for found valves.
        /// </summary>
        private IRgbColor m_RgbColor1;
        /// <summary>
        /// Color for off points, the incident marker and valves marked invalid.
        /// </summary>
        private IRgbColor m_RgbColor2;
        /// <summary>
        /// Color for the shortest path and for the burst and connectivity result lines.
        /// </summary>
        private IRgbColor m_RgbColor3;
        /// <summary>
        /// Buffer around the pipes affected by a burst, set by RemarkVolveLine and set back to null
        /// by the valve clear button.
        /// </summary>
        private IGeometry m_Geometry;
        /// <summary>
        /// Most recent result list of either the burst or the connectivity analysis; each run
        /// replaces it, even with a null or empty result.
        /// </summary>
        private DCIC_PointDataS m_ValvesP = new DCIC_PointDataS();

        /// <summary>
        /// Pick modes for a map click. Each mode chooses the marker name, the color and the text
        /// box that receives the picked ID.
        /// </summary>
        public enum MouseType
        {
            Null,  //不选择
            Start_Point,  //起点
            End_Point,  //终点
            Off_Point,  //不可选点
            Event_Point,//事故点点
            Event_Line, //事故点线
            Connect_Point //连通判断点
        }
        /// <summary>
        /// Chooses how AnalyseValve reads txtEventID: one point ID, or a "start/end" pair taken
        /// from a pipe.
        /// </summary>
        public enum EventType
        {
            EventByLine,
            EventByPoint
        }
        /// <summary>
        /// Container that Dispose releases when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region 构造函数
        /// <summary>
        /// Builds only the child controls; the colors, the network and the map event hookup are not
        /// set here.
        /// </summary>
        public PathAnalyseControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 响应地图点击事件
        /// </summary>
        /// <param name="button"></param>
        /// <param name="shift"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="mapX"></param>
        /// <param name="mapY"></param>
        private void m_MapEvents_OnMouseDown(int button, int shift, int x, int y, double mapX, double mapY)
        {
            if (m_MouseType == MouseType.Null) return;
            // Picking only runs with no map tool active, which is why every pick button sets
            // CurrentTool to null before arming m_MouseType.
            if (m_AxMapControl.CurrentTool != null) return;
            // Only button 1 starts a pick; other buttons leave the current mode armed.
            if (button != 1) return;

            // The tracked rectangle is tried first; if it hits nothing, a 5 map-unit buffer around
            // the clicked point is tried, so a plain click with no drag can still pick a feature.
            IGeometry pGeometry = m_AxMapControl.TrackRectangle();
            IFeature pFeature = null;
            // The network item selected in the combo decides which layers are searched and which
            // field names are looked up for this click.
            comboItem pCombIttem = comboBoxEdit_NetType.SelectedItem as comboItem;
            // The point ID field is looked up on the point layer (memoStr), while the pipe start
            // and end fields below are looked up on the line layer (tagStr).
            string m_PropertyName = Chi2EngConversion.GetInstance.GetS2UserDataFieldName("物探点号", pCombIttem.memoStr);
            string m_PropertyName_S = Chi2EngConversion.GetInstance.GetS2UserDataFieldName("起点点号", pCombIttem.tagStr);
            string m_PropertyName_E = Chi2EngConversion.GetInstance.GetS2UserDataFieldName("终点点号", pCombIttem.tagStr);

            // Takes only the first intersecting feature found, so when several features overlap
            // the rectangle a single one is picked.
            pFeature = this.SelectFeature(pGeometry);
            if (pFeature == null)
            {
                IPoint pHitPoint = new ESRI.ArcGIS.Geometry.PointClass();
                pHitPoint.X = mapX;
                pHitPoint.Y = mapY;
                // The buffer is built around the clicked map coordinates, not the screen
                // coordinates x and y.
                IGeometry pHitGeometry = (pHitPoint as ITopologicalOperator).Buffer(5);
                pFeature = SelectFeature(pHitGeometry);
                // If neither the rectangle nor the buffer hits a feature, the mode stays armed and
                // nothing is redrawn.
                if (pFeature == null) return;
            }
            switch (m_MouseType)
            {
                case MouseType.Start_Point:  //起点
                    // The analysis button reads the ID from txtStartPoint; the feature itself is
                    // only used here for its shape.
                    m_StartPoint = pFeature;
                    // Each pick replaces the previous marker of the same name, so only one start
                    // marker exists at a time.
                    Global.CleanElement("SpacePathNet_StartPoint");
                    // The point layer is searched in this mode, so the shape can be used as a
                    // point.
                    RemarkPoint(m_StartPoint.Shape as IPoint, "SpacePathNet_StartPoint", m_RgbColor1, 80, 10);
                    // The ID is read from the point layer's ID field; this text is what
                    // ShortestPathAnalyse later receives as the start.
                    this.txtStartPoint.Text = m_StartPoint.get_Value(m_StartPoint.Fields.FindField(m_PropertyName)).ToString();
                    break;
                case MouseType.End_Point://终点
                    m_EndPoint = pFeature;
                    Global.CleanElement("SpacePathNet_EndPoint");
                    RemarkPoint(m_EndPoint.Shape as IPoint, "SpacePathNet_EndPoint", m_RgbColor1, 80, 10);
                    // Same as the start pick, but fills the end ID that the analysis button also
                    // requires.
                    this.txtEndPoint.Text = m_EndPoint.get_Value(m_EndPoint.Fields.FindField(m_PropertyName)).ToString();
                    break;
                case MouseType.Off_Point:   //不可选点
                    // Off points are never cleared here; each one gets its own element name with
                    // the point ID appended, so one can be removed later without touching the
                    // others.
                    string pValue = pFeature.get_Value(pFeature.Fields.FindField(m_PropertyName)).ToString();
                    lstOffPoints.Items.Add(pValue);
                    RemarkPoint(pFeature.Shape as IPoint, "SpacePathNet_offPoint" + pValue, m_RgbColor2, 80, 10);
                    break;
                case MouseType.Event_Point://事故点点
                    Global.CleanElement("SpaceValveNet_EventPoint");
                    // Point and line incidents share one element name, so a new pick of either
                    // kind replaces the old marker.
                    RemarkPoint(pFeature.Shape as IPoint, "SpaceValveNet_EventPoint", m_RgbColor2, 73, 10);
                    // A point incident stores a single ID, which AnalyseValve passes to
                    // ValveAnalyseByPoint.
                    this.txtEventID.Text = pFeature.get_Value(pFeature.Fields.FindField(m_PropertyName)).ToString();
                    break;
                case MouseType.Event_Line://事故点线
                    Global.CleanElement("SpaceValveNet_EventPoint");
                    // A line incident is marked at the midpoint of the pipe's two end points, not
                    // at the clicked spot.
                    IPoint pCenterPt = GetCenterPointFromTwoPoint((pFeature.Shape as IPolyline).FromPoint, (pFeature.Shape as IPolyline).ToPoint);
                    RemarkPoint(pCenterPt, "SpaceValveNet_EventPoint", m_RgbColor2, 73, 10);

                    // For a line incident the text holds "startID/endID"; AnalyseValve later
                    // splits it on "/" and needs both parts.
                    this.txtEventID.Text = pFeature.get_Value(pFeature.Fields.FindField(m_PropertyName_S)).ToString()
                                            + "/" + pFeature.get_Value(pFeature.Fields.FindField(m_PropertyName_E)).ToString();
                    break;
                case MouseType.Connect_Point:  //连通判断点
                    Global.CleanElement("SpaceConnectNet_ConnectPoint");
                    // Same shape and ID reading as a start pick, with a smaller marker of size 5.
                    RemarkPoint(pFeature.Shape as IPoint, "SpaceConnectNet_ConnectPoint", m_RgbColor1, 80, 5);
                    this.textEdit_ConnectPoint.Text = pFeature.get_Value(pFeature.Fields.FindField(m_PropertyName)).ToString();
                    break;
                default:
                    break;
            }


            // Only the graphics phase is redrawn, because the pick changed only markers.
            m_AxMapControl.Refresh(ESRI.ArcGIS.Carto.esriViewDrawPhase.esriViewGraphics, null, m_AxMapControl.Extent);


        }

        /// <summary>
        /// 重绘选中的图形
        /// </summary>
        /// <param name="Display"></param>
        /// <param name="phase"></param>
        void pAVEvent_AfterDraw(ESRI.ArcGIS.Display.IDisplay Display, ESRI.ArcGIS.Carto.esriViewDrawPhase phase)
        {
            // The stored burst buffer is drawn again on every foreground pass, so it stays visible
            // after pans and zooms until m_Geometry is set to null.
            if (phase == ESRI.ArcGIS.Carto.esriViewDrawPhase.esriViewForeground && !(m_Geometry == null))
            {
                // Runs only while m_Geometry is set, so after a clear the buffer no longer appears
                // on the next redraw.
                Global.DrawSymbol(m_Geometry);
            }
        }
        /// <summary>
        /// 切换分析网络
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBoxEdit_NetType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Picks the network whose key matches the line layer name of the selected item; if
            // none matches, m_NetWorkManager keeps its old value.
            foreach (var tmp in AnalyseComClass.NetWorkManager)
            {
                // The selected item is read inside the loop and compared with every network key
                // until one matches.
                comboItem selecctItem = comboBoxEdit_NetType.SelectedItem as comboItem;

                // Keys are compared by exact string against the line layer name held in tagStr.
                if (tmp.Key == selecctItem.tagStr)
                {
                    m_NetWorkManager = tmp.Value;
                    // Switching network also changes which layers are visible. Earlier picks,
                    // lists and markers stay in place, and valve settings are only reloaded when
                    // the burst tab is entered again.
                    FilterLayer(selecctItem.tagStr);
                    break;
                }
            }
        }
        /// <summary>
        /// 选项卡切换初始化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void xtraTabControl1_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            // Valve settings are loaded only when the burst tab opens. They are read for the
            // current user and the point layer of the selected network.
            if (xtraTabControl1.SelectedTabPage.Text == "爆管分析")
            {
                // If no network key matches the selected item, nothing is loaded and m_ArrValve
                // and m_ValveCEType keep their earlier values.
                foreach (var tmp in AnalyseComClass.NetWorkManager)
                {
                    comboItem selecctItem = comboBoxEdit_NetType.SelectedItem as comboItem;

                    if (tmp.Key == selecctItem.tagStr)
                    {
                        //根据000类型取得阀体的数组列表
                        string sql = "select valve,valveType from pipe_netset where sysuser='" + (Global.CurUser.UserName ?? "").Replace("'", "''") + "' and layerfullname='" + (selecctItem.memoStr ?? "").Replace("'", "''") + "'";
                        DataTable dt = DbUtil.GetInstance.GetDBTable(sql);
                        // With no valve types configured the burst tab cannot run, so the user is
                        // sent back to the first tab.
                        if (dt.Rows.Count == 0)
                        {
                            XtraMessageBox.Show("请在网络分析设置中，先设置阀门类型！", "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                            // Changing the page raises this handler again, but page 0 is not the
                            // burst tab, so that second call does nothing.
                            xtraTabControl1.SelectedTabPage = xtraTabControl1.TabPages[0];
                            return;
                        }
                        // m_ArrValve sets the valve filter for AnalyseValve, and m_ValveCEType
                        // maps a point type to the type name shown in the valve list. A valve
                        // value repeated across rows makes Dictionary.Add throw.
                        m_ArrValve = new string[dt.Rows.Count];
                        m_ValveCEType = new Dictionary<string, string>(dt.Rows.Count);
                        // Row order sets the order of m_ArrValve and so the order in which
                        // AnalyseValve adds values to the valve filter.
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            m_ArrValve[i] = dt.Rows[i]["valve"].ToString();
                            m_ValveCEType.Add(dt.Rows[i]["valve"].ToString(), dt.Rows[i]["valveType"].ToString());
                        }
                        break;
                    }
                }
            }
        }


        //最短路径分析
        #region

        private void simpleButton_StartPoint_Click(object sender, EventArgs e)
        {
            // The next left click on the map, with no tool active, sets the start point.
            m_MouseType = MouseType.Start_Point;
            m_AxMapControl.CurrentTool = null;
        }

        private void simpleButton_End_Point_Click(object sender, EventArgs e)
        {
            // The next left click on the map sets the end point.
            m_MouseType = MouseType.End_Point;
            m_AxMapControl.CurrentTool = null;
        }

        private void simpleButton_Analysis_Click(object sender, EventArgs e)
        {
            // Only the two read-only text boxes are checked; they are filled only by map picks.
            if (txtStartPoint.Text.Trim() == "" || txtEndPoint.Text.Trim() == "")
            {
                XtraMessageBox.Show("请指定起点或终点！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // Created before the try block so that the catch block can close it.
            FormWait wait = new FormWait();
            try
            {
                cJokeLaber pNeiborC = new cJokeLaber(m_AxMapControl.ActiveView);
                PathAnalysePointData pPt, pLastPt;
                // A new analysis object is built for each run, on the graph and user settings of
                // the selected network.
                AStarPathAnalyse analyse = new AStarPathAnalyse(m_NetWorkManager.NetWork, m_NetWorkManager.UserAnalyse);
                // Off points are passed in list order. Only the first call gets true and the rest
                // get false, so the call order sets how the filter is built.
                for (int i = 0; i < lstOffPoints.Items.Count; i++)
                {
                    //在选择中不能用用户否决点设置
                    if (i == 0)
                    {
                        analyse.PutPtToOFF(lstOffPoints.Items[i].ToString(), true);

                    }
                    else
                    {
                        analyse.PutPtToOFF(lstOffPoints.Items[i].ToString(), false);
                    }

                }
                // DoEvents lets the wait form paint before the blocking search runs on the UI
                // thread.
                wait.Show();
                Application.DoEvents();
                // The result is the end of a chain of ParentPt links, or null when no path exists.
                pPt = analyse.ShortestPathAnalyse(txtStartPoint.Text, txtEndPoint.Text, false) as PathAnalysePointData;
                // The wait form is closed before any result is drawn or any message is shown.
                wait.Close();
                // Runs before the null check; with no path it just leaves the pass-point list
                // empty.
                FillListView(pPt);
                double Dis;
                double DisSum = 0;
                if (pPt != null)
                {
                    pLastPt = pPt;
                    DCIC_PointData pLastdp = new DCIC_PointData();
                    pLastdp.X = pLastPt.X;
                    pLastdp.Y = pLastPt.Y;
                    pLastdp.Z = pLastPt.Z;
                    pLastdp.PointID = pLastPt.PointID;
                    pLastdp.Type = pLastPt.Type;
                    // Sums straight-line segment lengths along the parent chain. For example,
                    // links (0,0)->(3,4)->(3,10) give 5 + 6 = 11.
                    while (pLastPt.ParentPt != null)
                    {
                        Dis = DistanceOfTwoPoint(pLastPt, pLastPt.ParentPt);
                        DisSum = DisSum + Dis;
                        pLastPt = pLastPt.ParentPt;

                        DCIC_PointData pdp = new DCIC_PointData();
                        pdp.X = pLastPt.X;
                        pdp.Y = pLastPt.Y;
                        pdp.Z = pLastPt.Z;
                        pdp.PointID = pLastPt.PointID;
                        pdp.Type = pLastPt.Type;

                    }

                    // The summary text is built but not shown.
                    string MatterInfo = "起点: " + txtStartPoint.Text + "/r";
                    MatterInfo = MatterInfo + "终点: " + txtEndPoint.Text + "/r";
                    MatterInfo = MatterInfo + "总长：" + (DisSum).ToString("0.###") + "米";

                    IPoint pInforPoint = new ESRI.ArcGIS.Geometry.PointClass();
                    // This point is built from the result coordinates and is not passed on to any
                    // later call in this method.
                    pInforPoint.PutCoords(pPt.Y, pPt.X);

                    // ThePtData must be set before RemarkPathLine, because that method builds the
                    // polyline from this field.
                    ThePtData = pPt;

                    // Replaces any earlier path line of the same name.
                    this.RemarkPathLine("SpacePathNet_Line");
                    // A full refresh so that the new path element appears, since RemarkPathLine
                    // adds it without redrawing.
                    m_AxMapControl.ActiveView.Refresh();
                }
                else  //没有找到连通路径
                {
                    // The old path line is removed, so a stale path is not left on the map next to
                    // the message.
                    Global.CleanElement("SpacePathNet_Line");
                    XtraMessageBox.Show("没有找到连通路径!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            }
            catch
            {
                // Any error only closes the wait form; no message is shown and the map keeps what
                // it had before.
                wait.Close();
            }
            return;

        }



        private void simpleButton_AddOffPoint_Click(object sender, EventArgs e)
        {
            // Trim makes input of only spaces count as empty, so nothing is added.
            if (textEdit_OffPoint.Text.Trim() != "")
            {
                // A point ID already in the list is ignored, so each off point is added and marked
                // only once.
                for (int i = 0; i < lstOffPoints.Items.Count; i++)
                {
                    // The comparison is exact and case-sensitive, so IDs that differ only in case
                    // are both kept.
                    if (lstOffPoints.Items[i].ToString() == textEdit_OffPoint.Text.Trim())
                    {
                        return;
                    }
                }
                string pValue = textEdit_OffPoint.Text.Trim();
                // The ID is added to the list even when no feature matches it; then only the
                // marker is skipped.
                lstOffPoints.Items.Add(pValue);
                // Searches the layer chosen by the current m_MouseType, as a map pick does.
                IFeature pFeature = SelectFeature(pValue);
                if (pFeature == null) return;
                // Typed off points get size 15 markers, larger than the size 10 used for picked
                // ones.
                RemarkPoint(pFeature.Shape as IPoint, "SpacePathNet_offPoint" + pValue, m_RgbColor2, 80, 15);
            }
        }

        private void simpleButton_Move_Click(object sender, EventArgs e)
        {
            if (lstOffPoints.SelectedIndex >= 0)
            {
                // The element name is the off point prefix plus the ID, matching the name set when
                // the marker was drawn.
                Global.CleanElement("SpacePathNet_offPoint" + lstOffPoints.SelectedItem.ToString());
                // The element name is read from the selected item before the item is removed,
                // because removal clears the selection.
                lstOffPoints.Items.RemoveAt(lstOffPoints.SelectedIndex);
            }
        }

        private void simpleButton_MoveAll_Click(object sender, EventArgs e)
        {
            // Clearing by the bare prefix relies on CleanElement matching names that start with
            // it, so every per-point marker is removed.
            Global.CleanElement("SpacePathNet_offPoint");
            // The list empties with the markers, so the next shortest-path run sends no off
            // points.
            lstOffPoints.Items.Clear();
        }

        private void simpleButton_SelectAdd_Click(object sender, EventArgs e)
        {
            // Every later left click on the map adds one more off point until another pick button
            // changes the mode.
            m_MouseType = MouseType.Off_Point;
            m_AxMapControl.CurrentTool = null;
        }

        private void simpleButton_Clear_Click(object sender, EventArgs e)
        {
            // The "SpacePathNet" prefix removes the start, end, off point and path line graphics
            // together.
            ZenroZo.FrameWork.Global.CleanElement("SpacePathNet");
            // Clears both off points and the pass-point results together with the graphics.
            this.lstOffPoints.Items.Clear();
            this.lstviewPassPoint.Items.Clear();
            // Empty start and end IDs make the analysis button stop with a message until new
            // points are picked.
            this.txtStartPoint.Text = "";
            this.txtEndPoint.Text = "";
        }

        private void lstviewPassPoint_DoubleClick(object sender, EventArgs e)
        {
            if (lstviewPassPoint.SelectedItems.Count > 0)
            {
                ESRI.ArcGIS.Geometry.IPoint pPoint = new ESRI.ArcGIS.Geometry.PointClass();

                // Columns 1 and 2 hold the X and Y text written by FillListView; a value that does
                // not parse throws.
                pPoint.X = double.Parse(lstviewPassPoint.SelectedItems[0].SubItems[1].Text);
                pPoint.Y = double.Parse(lstviewPassPoint.SelectedItems[0].SubItems[2].Text);

                // Flashes the point of the double-clicked row.
                Global.FlashPoint(pPoint, 50, true);
                // Redraws the view after the flash.
                m_AxMapControl.ActiveView.Refresh();
            }
        }



        #endregion

        //爆管分析
        #region

        private void simpleButton_EventPoint_Click(object sender, EventArgs e)
        {
            // The pick mode follows the chosen incident type: a line incident picks pipes, a point
            // incident picks points.
            if (m_AnalyseType == EventType.EventByLine)
            {
                // The next pick searches the line layer and stores "start/end" IDs.
                m_MouseType = MouseType.Event_Line;
            }
            else
            {
                // The next pick searches the point layer and stores one ID.
                m_MouseType = MouseType.Event_Point;
            }

            m_AxMapControl.CurrentTool = null;
        }

        private void simpleButton_AnalyseEvent_Click(object sender, EventArgs e)
        {
            // Only an empty check; the text is filled by a map pick in the current incident mode.
            if (txtEventID.Text == "")
            {
                XtraMessageBox.Show("请选择事故点，再进行分析！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // A fresh analysis forgets valves marked invalid by earlier second passes.
            m_InvalidValveList.Clear();
            // Runs with no invalid valves, giving the full set of valves around the incident.
            AnalyseValve();
        }

        private void radioButton_Point_CheckedChanged(object sender, EventArgs e)
        {
            // This handler is attached only to the point button. Since the two radio buttons are
            // grouped, unchecking it means the line button is on.
            if (radioButton_Point.Checked)
            {
                // Changing the radio button also arms the matching pick mode, so the next map
                // click picks an incident of the new kind.
                m_AnalyseType = EventType.EventByPoint;
                m_MouseType = MouseType.Event_Point;
            }
            else
            {
                m_AnalyseType = EventType.EventByLine;
                m_MouseType = MouseType.Event_Line;
            }
        }

        private void simpleButton_SecontAnalyseValve_Click(object sender, EventArgs e)
        {
            // The warning label is hidden before the list is read and shown again only if nothing
            // is excluded.
            labelControl5.Visible = false;

            // Every unchecked valve joins the invalid list, with duplicates skipped. The list
            // grows across second passes until a new first analysis clears it.
            for (int i = 0; i < lstvValveList.Items.Count; i++)
            {
                // Rows start checked in FillValveListView, so only the rows the user unchecked
                // count here.
                if (!lstvValveList.Items[i].Checked)
                {
                    bool bExist = false;
                    for (int j = 0; j < m_InvalidValveList.Count; j++)
                    {
                        // Item Text is column 0, the point ID, which is the same value that
                        // PutPtToInvalidation and GetPointByID receive.
                        if (lstvValveList.Items[i].Text == m_InvalidValveList[j].ToString())
                        {
                            bExist = true;
                            break;
                        }
                    }
                    if (!bExist)
                        m_InvalidValveList.Add(lstvValveList.Items[i].Text);
                }

            }
            // With no valve unchecked there is nothing to exclude, so the warning label is shown
            // and no analysis runs.
            if (m_InvalidValveList.Count <= 0)
            {
                labelControl5.Visible = true;
                return;
            }

            if (m_InvalidValveList.Count > 0)
                AnalyseValve();
        }

        private void simpleButton_ClearValve_Click(object sender, EventArgs e)
        {
            // CleanElement clears by name prefix, as the off point clearing relies on, so this one
            // name also covers the invalid-valve markers that start with the same text.
            Global.CleanElement("SpaceValveNet");
            // The invalid valve list is kept here; the next first analysis clears it.
            this.lstvValveList.Items.Clear();
            this.txtEventID.Text = "";
            // Clearing m_Geometry stops AfterDraw from drawing the burst buffer.
            m_Geometry = null;
        }

        private void lstvValveList_DoubleClick(object sender, EventArgs e)
        {
            if (lstvValveList.SelectedItems.Count > 0)
            {
                ESRI.ArcGIS.Geometry.IPoint pPoint = new ESRI.ArcGIS.Geometry.PointClass();

                // The valve list has the type in column 1, so the coordinates sit in columns 2 and
                // 3.
                pPoint.X = double.Parse(lstvValveList.SelectedItems[0].SubItems[2].Text);
                pPoint.Y = double.Parse(lstvValveList.SelectedItems[0].SubItems[3].Text);

                // Unlike the pass-point list, the view is not refreshed after the flash.
                Global.FlashPoint(pPoint, 50, true);
            }

        }

        #endregion

        #endregion
        #region  公共函数

        #region 基础操作-----------------------------

        /// <summary>
        /// 过滤地图中的图层
        /// </summary>
        /// <param name="LayerName"></param>
        private void FilterLayer(string LayerName)
        {
            string strPName = "";
            List<string> listP = new List<string>();
            // The road layer name comes from a system setting and is kept visible next to the
            // network layers.
            string road_layername = OperateSysValueSetClass.get_SysValueSet("RoadLayerName");

            // The point layer name comes from the line layer name by swapping the line tag for the
            // point tag. Only the line, point and road layers stay visible.
            strPName = LayerName.Replace(ComStructEnumLib.ComClass.LineLayerLag, ComStructEnumLib.ComClass.PointLayerLag);
            listP.Add(LayerName);
            listP.Add(strPName);
            listP.Add(road_layername);
            UID mUID = new UIDClass();
            // The UID limits the enumeration to layers of the kind it names, and the true argument
            // also walks into group layers.
            mUID.Value = "{40A9E885-5533-11d0-98BE-00805F7CED21}";
            IDataset pDataSet;

            IEnumLayer pEnumLayer = m_AxMapControl.Map.get_Layers(mUID, true);
            pEnumLayer.Reset();
            ILayer pLayer = pEnumLayer.Next();
            while (pLayer != null)
            {
                pDataSet = pLayer as IDataset;
                // Layer names are compared in upper case with the server prefix removed, so the
                // stored names must use the same form.
                if (listP.Contains(pDataSet.BrowseName.ToUpper().Replace(ComStructEnumLib.ComClass.SdeSeverPre, "")))
                {
                    // A matching layer is made visible even if the user had hidden it before.
                    pLayer.Visible = true;
                }
                else
                {
                    pLayer.Visible = false;
                }
                pLayer = pEnumLayer.Next();
            }
            // One refresh after all visibility changes instead of one per layer.
            m_AxMapControl.ActiveView.Refresh();
        }

        /// <summary>
        /// 地图图层还原
        /// </summary>
        private void Resore()
        {
            // Walks the same layer set as FilterLayer.
            UID mUID = new UIDClass();
            mUID.Value = "{40A9E885-5533-11d0-98BE-00805F7CED21}";
            IEnumLayer pEnumLayer = m_AxMapControl.Map.get_Layers(mUID, true);
            pEnumLayer.Reset();
            ILayer pLayer = pEnumLayer.Next();
            while (pLayer != null)
            {
                // Makes every layer visible again, not only those hidden by FilterLayer.
                if (!pLayer.Visible) pLayer.Visible = true;
                pLayer = pEnumLayer.Next();
            }
            m_AxMapControl.ActiveView.Refresh();

        }

        #endregion

        #region 查询定位相关------------------------
        /// <summary>
        /// 根据物探点号查询要素
        /// </summary>
        /// <param name="xExpNofilter"></param>
        /// <returns></returns>
        private IFeature SelectFeature(string xExpNofilter)
        {
            comboItem pCombIttem = comboBoxEdit_NetType.SelectedItem as comboItem;
            // The ID field name is looked up for the point layer, whichever layer the search below
            // uses.
            string m_PropertyName = Chi2EngConversion.GetInstance.GetS2UserDataFieldName("物探点号", pCombIttem.memoStr);
            IFeatureLayer pFLayer;
            IFeatureClass pFClass;

            string strFcName = "";
            IDataset dataSet;
            IQueryFilter pQF = new QueryFilterClass();
            // Quotes in the ID are doubled so the value stays one SQL string literal.
            pQF.WhereClause = m_PropertyName + "='" + (xExpNofilter ?? "").Replace("'", "''") + "'";
            UID mUID = new UIDClass();
            mUID.Value = "{40A9E885-5533-11d0-98BE-00805F7CED21}";
            IEnumLayer pEnumLayer = m_AxMapControl.Map.get_Layers(mUID, true);
            pEnumLayer.Reset();
            // The loop runs until Next, cast to IFeatureLayer, gives null.
            pFLayer = pEnumLayer.Next() as IFeatureLayer;

            while (pFLayer != null)
            {
                pFClass = pFLayer.FeatureClass;
                dataSet = pFLayer as IDataset;
                // Names are reduced to the same form as in FilterLayer before being compared with
                // the combo item's names.
                strFcName = dataSet.BrowseName.ToUpper().Replace(ComStructEnumLib.ComClass.SdeSeverPre, "");
                // When picking a pipe for a line incident, only the line layer is searched; every
                // other mode searches only the point layer.
                if ((this.m_MouseType == MouseType.Event_Line && pCombIttem.tagStr == strFcName) || (this.m_MouseType != MouseType.Event_Line && pCombIttem.memoStr == strFcName))
                {
                    try
                    {


                        // With recycling off, every feature the cursor returns is its own object,
                        // so the returned feature stays valid after the search.
                        IFeatureCursor pFCursor = pFLayer.Search(pQF, false);
                        IFeature pFeat = pFCursor.NextFeature();
                        // The body returns at once, so at most one feature is taken from the
                        // cursor.
                        while (pFeat != null)
                        {
                            // Returns the first match; the cursor is not released on this path.
                            return pFeat;
                        }
                        // Reached only when the cursor is empty; the search then goes on to the
                        // next layer.
                        ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pFCursor);
                    }
                    catch (Exception ex)
                    {
                        // A search error gives null, the same as no match, so callers cannot tell
                        // the two apart.
                        return null;
                    }
                }
                pFLayer = pEnumLayer.Next() as IFeatureLayer;
            }
            // No layer matched the network's names, or no layer held the ID.
            return null;
        }

        /// <summary>
        /// 根据几何对象查询要素
        /// </summary>
        /// <param name="pGeometry"></param>
        /// <returns></returns>
        private IFeature SelectFeature(IGeometry pGeometry)
        {
            comboItem pCombIttem = comboBoxEdit_NetType.SelectedItem as comboItem;

            IFeatureLayer pFLayer;
            IFeatureClass pFClass;
            string strFcName = "";
            IDataset dataSet;
            ISpatialFilter pSpFilter = new SpatialFilterClass();
            pSpFilter.Geometry = pGeometry;
            // The geometry field is named "shape" for every layer searched.
            pSpFilter.GeometryField = "shape";
            pSpFilter.SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;
            // Spatial order applies the spatial test before the where clause.
            pSpFilter.SearchOrder = esriSearchOrder.esriSearchOrderSpatial;
            // Only features whose end-time field holds this fixed value can be picked; others are
            // filtered out.
            pSpFilter.WhereClause = ComStructEnumLib.ComClass.p_endtime + "='99999999999999'";
            UID mUID = new UIDClass();
            mUID.Value = "{40A9E885-5533-11d0-98BE-00805F7CED21}";
            IEnumLayer pEnumLayer = m_AxMapControl.Map.get_Layers(mUID, true);
            pEnumLayer.Reset();
            pFLayer = pEnumLayer.Next() as IFeatureLayer;

            while (pFLayer != null)
            {
                pFClass = pFLayer.FeatureClass;
                dataSet = pFLayer as IDataset;
                strFcName = dataSet.BrowseName.ToUpper().Replace(ComStructEnumLib.ComClass.SdeSeverPre, "");
                if ((this.m_MouseType == MouseType.Event_Line && pCombIttem.tagStr == strFcName) || (this.m_MouseType != MouseType.Event_Line && pCombIttem.memoStr == strFcName))
                {
                    try
                    {
                        IFeatureCursor pFCursor = pFLayer.Search(pSpFilter, false);
                        IFeature pFeat = pFCursor.NextFeature();
                        while (pFeat != null)
                        {
                            return pFeat;
                        }
                        // Reached only when nothing intersects in this layer, so the search moves
                        // on.
                        ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pFCursor);
                    }
                    catch (Exception ex)
                    {
                        // Errors give null, the same as finding nothing; the click then falls back
                        // to the buffer or ends.
                        return null;
                    }
                }
                pFLayer = pEnumLayer.Next() as IFeatureLayer;
            }
            return null;
        }
        #endregion

        #region 添加元素函数---------------------

        /// <summary>
        /// Adds a named marker at the point. The name lets CleanElement find and remove it later.
        /// Sytle is accepted but not applied to the symbol.
        /// </summary>
        private void RemarkPoint(IPoint pPoint, string ElementName, IRgbColor pRGBClr, int Sytle, int Size)
        {
            IElement pElement;
            IElementProperties pElementPos;
            IMarkerElement pMarkerElement;
            //Create new symbol        
            IMarkerSymbol pMarkerSymbol = new SimpleMarkerSymbolClass();
            // Size is the marker size; callers pass 10 for picks, 5 for the connect point and 15
            // for valves and typed off points.
            pMarkerSymbol.Size = Size;
            pMarkerSymbol.Color = pRGBClr;

            //Create new MarkerElement    
            pMarkerElement = new MarkerElementClass();

            ///Associate the simple marker symbol with the marker element    
            pMarkerElement.Symbol = pMarkerSymbol;

            // Set the element’s geometry using the input geometry   
            pElement = pMarkerElement as IElement;
            pElement.Geometry = pPoint;

            pElementPos = pElement as IElementProperties;
            // Callers either reuse one name, so each new marker replaces the old, or share it
            // across many markers that one CleanElement call removes together.
            pElementPos.Name = ElementName;

            //Add to active view and refresh    
            m_AxMapControl.ActiveView.GraphicsContainer.AddElement(pElement, 0);
            // Adds at index 0 and redraws the geography phase over the current extent.
            m_AxMapControl.Refresh(ESRI.ArcGIS.Carto.esriViewDrawPhase.esriViewGeography, null, m_AxMapControl.Extent);
        }

        /// <summary>
        /// 绘制最短路径
        /// </summary>
        /// <param name="ElementName"></param>
        private void RemarkPathLine(string ElementName)
        {
            // Removes the old path line so that only one path is shown.
            ZenroZo.FrameWork.Global.CleanElement(ElementName);

            // Uses ThePtData, so the analysis must set that field before calling this method.
            IPolyline pPolyline = this.CreatePolyline(ThePtData);
            IElement pElement;
            IElementProperties pElementPos;
            ESRI.ArcGIS.Carto.ILineElement pLineElement;

            // Create a line symbol to apply to the new line element    
            ESRI.ArcGIS.Display.ISimpleLineSymbol pLineSymbol = new ESRI.ArcGIS.Display.SimpleLineSymbolClass();
            pLineSymbol.Style = ESRI.ArcGIS.Display.esriSimpleLineStyle.esriSLSSolid;
            // The path is drawn 2.5 wide, a bit wider than the width 2 used for valve and
            // connectivity result lines.
            pLineSymbol.Width = 2.5;
            pLineSymbol.Color = m_RgbColor3;


            // Create a new line element and associate it with the Line symbol  
            pLineElement = new ESRI.ArcGIS.Carto.LineElementClass();
            pLineElement.Symbol = pLineSymbol;


            // Set the geometry of the line element using the input line (which is polyline1)    
            pElement = (ESRI.ArcGIS.Carto.IElement)pLineElement;
            pElement.Geometry = pPolyline;

            pElementPos = pElement as IElementProperties;
            // No refresh here; the caller refreshes the active view after this returns.
            pElementPos.Name = ElementName;
            // Add the line element to the map’s graphic container    
            m_AxMapControl.ActiveView.GraphicsContainer.AddElement((ESRI.ArcGIS.Carto.IElement)pLineElement, 1);
        }

        /// <summary>
        /// 填充结果列表
        /// </summary>
        /// <param name="Pt"></param>
        private void FillListView(PathAnalysePointData Pt)
        {
            // Rows run from the end of the chain back through ParentPt, so the list starts at the
            // last point found.
            this.lstviewPassPoint.Items.Clear();
            // Walks from the result back to the chain's first point, adding one row per point,
            // with ID, X and Y.
            while (Pt != null)
            {
                ListViewItem objLI = this.lstviewPassPoint.Items.Add(Pt.PointID);
                // Default number formatting, which the double-click handler parses back with
                // double.Parse under the same culture.
                objLI.SubItems.Add(Pt.X.ToString());
                objLI.SubItems.Add(Pt.Y.ToString());
                Pt = Pt.ParentPt;
            }
        }

        /// <summary>
        /// 构建折线
        /// </summary>
        /// <param name="pts"></param>
        /// <returns></returns>
        private ESRI.ArcGIS.Geometry.IPolyline CreatePolyline(PathAnalysePointData pts)
        {
            // Create a polyline class that holds the geometry for the polyline    
            ESRI.ArcGIS.Geometry.IPolyline pLine;


            ESRI.ArcGIS.Geometry.IPoint pFromPoint, pToPoint;
            ESRI.ArcGIS.Geometry.ISegmentCollection pPath = new ESRI.ArcGIS.Geometry.PolylineClass();
            ESRI.ArcGIS.Geometry.ISegment pSegment;
            object missing = System.Reflection.Missing.Value;

            // One segment is made per parent link. A chain of n points gives n-1 segments; a
            // single point gives an empty polyline.
            while (pts.ParentPt != null)
            {
                pFromPoint = new ESRI.ArcGIS.Geometry.PointClass();
                // Only X and Y are used, so the path is two-dimensional.
                pFromPoint.PutCoords(pts.X, pts.Y);
                pToPoint = new ESRI.ArcGIS.Geometry.PointClass();
                pToPoint.PutCoords(pts.ParentPt.X, pts.ParentPt.Y);
                pSegment = new ESRI.ArcGIS.Geometry.LineClass();
                pSegment.FromPoint = pFromPoint;
                pSegment.ToPoint = pToPoint;
                // Missing for the before and after arguments appends each segment at the end, in
                // chain order from the result back toward its first point.
                pPath.AddSegment(pSegment, ref missing, ref missing);
                pts = pts.ParentPt;
            }



            // Casting will create the polyline based on the segment collection                  
            pLine = pPath as ESRI.ArcGIS.Geometry.IPolyline;
            // A single point with no parent returns an empty polyline.
            return pLine;
        }

        /// <summary>
        /// 计算两点间距离
        /// </summary>
        /// <returns></returns>
        private double DistanceOfTwoPoint(PathAnalysePointData pt1, PathAnalysePointData pt2)
        {
            // Planar distance in map units; Z is ignored.
            double Result = Math.Sqrt((pt2.X - pt1.X) * (pt2.X - pt1.X) + (pt2.Y - pt1.Y) * (pt2.Y - pt1.Y));
            // For example, (1,1) and (4,5) give a distance of 5.
            return Result;
        }

        #endregion

        #region 爆管分析相关---------------
        /// <summary>
        /// 进行阀门分析
        /// </summary>
        private void AnalyseValve()
        {
            // The list is cleared first, so a failed or empty run leaves it empty.
            this.lstvValveList.Items.Clear();
            FormWait wait = new FormWait();
            try
            {
                // Clears the off points left on the shared network by a shortest path run, so they
                // do not block the valve trace.
                m_NetWorkManager.NetWork.PtFilter = new MyPtFilter(); //重置用户否决点为空
                ValveAnalyse analyse = new ValveAnalyse(this.m_NetWorkManager.NetWork, this.m_NetWorkManager.UserAnalyse);
                DCIC_Pt_Filter vValveInvalidationPoints = new DCIC_Pt_Filter();
                // Every configured valve value goes into the filter that tells the analysis what
                // counts as a valve.
                for (int i = 0; i < m_ArrValve.Length; i++)
                {
                    // A valve value that is not in the settings is never added, so points of that
                    // type do not count as valves.
                    vValveInvalidationPoints.Add(m_ArrValve[i]);
                }
                analyse.ValveFilter = vValveInvalidationPoints;
                // Valves marked invalid are excluded so the trace goes past them to the next
                // valves.
                for (int i = 0; i < m_InvalidValveList.Count; i++)
                {
                    analyse.PutPtToInvalidation(m_InvalidValveList[i].ToString(), false);
                }
                analyse.AdditionAnalyse = false;//是否调用除去阀门之外的点
                analyse.m_Type = 1; //1是找出该设施的所有阀门，包括首次和二次
                DCIC_PointDataS pValvesPoints = new DCIC_PointDataS();
                // Owned by the main frame, so the wait form stays above it during the run.
                wait.Owner = Global.SysMainFrm;
                wait.Show();
                if (m_AnalyseType == EventType.EventByLine)
                {
                    // Both IDs come from the "start/end" text set by a line pick.
                    string[] strP = this.txtEventID.Text.Split("/".ToCharArray());
                    // strP[0] is the pipe's start ID and strP[1] its end ID, in the order the line
                    // pick wrote them.
                    pValvesPoints = analyse.ValveAnalyseByLine(strP[0], strP[1]);
                }
                else
                {
                    pValvesPoints = analyse.ValveAnalyseByPoint(this.txtEventID.Text);
                }
                // Kept even when null or empty.
                m_ValvesP = pValvesPoints;
                if (pValvesPoints != null && pValvesPoints.Count() > 0)
                {

                    // The burst name is the one that makes RemarkVolveLine build the 200-unit
                    // buffer into m_Geometry.
                    RemarkVolveLine(analyse.LineDraws, "SpaceValveNet_Line");
                    // Every returned point's Type must be a key of m_ValveCEType.
                    FillValveListView(pValvesPoints);
                    // Valve markers are redrawn in the first color under one name, replacing the
                    // markers of the last run.
                    this.RemarkValves(pValvesPoints);
                    // Invalid valves are drawn in the second color so they stand apart from the
                    // valves to close.
                    this.RemarkValves2(m_InvalidValveList);

                    // Zooms to the valves found; the burst buffer made in RemarkVolveLine stays in
                    // m_Geometry for AfterDraw.
                    ValveAllExtent(pValvesPoints);
                }
                else
                {

                    XtraMessageBox.Show("分析不到事故涉及的阀门!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                }
                // Closed on both the found and the not-found paths, after any message box has been
                // dismissed.
                wait.Close();
            }
            catch (Exception ex)
            {
                if (wait != null)
                {
                    wait.Close();
                }
                // Any error in the analysis or in drawing ends up here, with the exception text in
                // the message.
                XtraMessageBox.Show("分析中遇到错误: " + ex.Message + "/r 请检查数据逻辑关系正确性！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

        }

        /// <summary>
        /// 绘制爆管影响到的图形
        /// </summary>
        /// <param name="VLineDraws"></param>
        /// <param name="LaberName"></param>
        private void RemarkVolveLine(ArrayList VLineDraws, string LaberName)
        {
            // Each segment is drawn as its own element under one name, so one CleanElement call
            // removes them all.
            ZenroZo.FrameWork.Global.CleanElement(LaberName);

            IPolyline pLine;
            IPoint pFromPoint;
            DCIC_LineDraw pLineDraw;

            // The bag gathers each affected pipe so they can be merged into one outline below.
            IGeometryCollection pGeoCollection = new GeometryBagClass();
            object missing = Type.Missing;
            // Each entry becomes one two-point polyline from (X1,Y1) to (X2,Y2).
            for (int i = 0; i < VLineDraws.Count; i++)
            {
                pLineDraw = VLineDraws[i] as DCIC_LineDraw;
                pFromPoint = new ESRI.ArcGIS.Geometry.PointClass();
                pFromPoint.PutCoords(pLineDraw.X1, pLineDraw.Y1);
                pLine = new ESRI.ArcGIS.Geometry.PolylineClass();
                pLine.FromPoint = pFromPoint;
                // The same point object is reused for both ends, so this relies on the FromPoint
                // setter copying its coordinates.
                pFromPoint.PutCoords(pLineDraw.X2, pLineDraw.Y2);
                pLine.ToPoint = pFromPoint;
                // Each line is added with a width 2 symbol and no redraw; the caller's extent
                // change shows them.
                this.RemarkGxLine(pLine, LaberName);
                // Only the burst result builds a union; the connectivity result draws lines only.
                if (LaberName == "SpaceValveNet_Line")
                    pGeoCollection.AddGeometry(pLine, ref missing, ref missing);
            }
            if (LaberName == "SpaceValveNet_Line")
            {
                IGeometryBag pG = pGeoCollection as IGeometryBag;
                IEnumGeometry pEG = new GeometryBagClass();
                pEG = pG as IEnumGeometry;
                // A new, empty polyline is the target; ConstructUnion fills it with the union of
                // every line in the bag.
                ITopologicalOperator pTo = new PolylineClass();
                // The affected pipes are unioned and simplified before a 200 map-unit buffer is
                // made, giving one outline instead of overlapping ones.
                pTo.ConstructUnion(pEG);
                pTo.Simplify();
                // The burst outline lives only in m_Geometry; it is not a graphics element, so it
                // is not among the elements named for this result.
                this.m_Geometry = pTo.Buffer(200);
            }
        }

        /// <summary>
        /// 绘制分析结果线
        /// </summary>
        /// <param name="pLine"></param>
        /// <param name="ElementName"></param>
        private void RemarkGxLine(IPolyline pLine, string ElementName)
        {
            IElement pElement;
            IElementProperties pElementPos;

            ESRI.ArcGIS.Display.ISimpleLineSymbol pLineSymbol = new ESRI.ArcGIS.Display.SimpleLineSymbolClass();

            // Only color and width are set, so the line keeps the symbol's default solid style.
            pLineSymbol.Color = this.m_RgbColor3;
            pLineSymbol.Width = 2;


            // Create a new line element and associate it with the Line symbol  
            ESRI.ArcGIS.Carto.ILineElement pLineElement = new ESRI.ArcGIS.Carto.LineElementClass();
            pLineElement.Symbol = pLineSymbol;


            // Set the geometry of the line element using the input line (which is polyline1)    
            pElement = (ESRI.ArcGIS.Carto.IElement)pLineElement;
            pElement.Geometry = pLine;

            pElementPos = pElement as IElementProperties;
            // All segments of one result share this name, so one CleanElement call removes them
            // together.
            pElementPos.Name = ElementName;
            // Add the line element to the map’s graphic container    
            m_AxMapControl.ActiveView.GraphicsContainer.AddElement(pElement, 0);
        }

        /// <summary>
        /// 填充阀门列表
        /// </summary>
        /// <param name="Pts"></param>
        private void FillValveListView(DCIC_PointDataS Pts)
        {
            // Rows are in the order the analysis returned the points.
            this.lstvValveList.Items.Clear();
            DCIC_PointData pPt;

            for (int i = 0; i < Pts.Count(); i++)
            {
                pPt = Pts.GetByIndex(i);
                // Column 0 holds the point ID, which the second pass reads back from item Text.
                ListViewItem objLI = lstvValveList.Items.Add(pPt.PointID);
                // Every valve type the analysis returns must be a key loaded from the settings, or
                // the lookup throws.
                string strValveType = m_ValveCEType[pPt.Type];
                objLI.SubItems.Add(strValveType);
                objLI.SubItems.Add(pPt.X.ToString());
                objLI.SubItems.Add(pPt.Y.ToString());
                // Rows start checked; unchecking one marks that valve invalid for the second pass.
                objLI.Checked = true;
            }
        }

        /// <summary>
        /// 绘制阀门列表
        /// </summary>
        /// <param name="ValvesPoints"></param>
        private void RemarkValves(DCIC_PointDataS ValvesPoints)
        {
            // Valve markers of the last run are removed first, so only the current result is
            // marked.
            ZenroZo.FrameWork.Global.CleanElement("SpaceValveNet_Point");
            for (int i = 0; i < ValvesPoints.Count(); i++)
            {
                DCIC_PointData pPt = ValvesPoints.GetByIndex(i);
                IPoint pPoint = new PointClass();
                pPoint.PutCoords(pPt.X, pPt.Y);
                // RemarkPoint refreshes the view after each marker it adds.
                this.RemarkPoint(pPoint, "SpaceValveNet_Point", m_RgbColor1, 78, 15);
            }
        }
        /// <summary>
        /// 绘制前端否决点
        /// </summary>
        /// <param name="ValvesPoints"></param>
        private void RemarkValves2(ArrayList ValvesPoints)
        {
            // Invalid valves use their own name, so they can be cleared apart from the found
            // valves.
            ZenroZo.FrameWork.Global.CleanElement("SpaceValveNet2_Point");
            for (int i = 0; i < ValvesPoints.Count; i++)
            {
                // Valve IDs are resolved through the network, so an ID missing from it gives no
                // point to draw.
                DCIC_PointData pPt = m_NetWorkManager.NetWork.GetPointByID(ValvesPoints[i].ToString());
                IPoint pPoint = new PointClass();
                pPoint.PutCoords(pPt.X, pPt.Y);
                // Drawn over the found-valve markers in the second color, with the same size and
                // style.
                this.RemarkPoint(pPoint, "SpaceValveNet2_Point", m_RgbColor2, 78, 15);
            }
        }

        private IPoint GetCenterPointFromTwoPoint(IPoint FromPoint, IPoint ToPoint)
        {
            IPoint pPoint = new ESRI.ArcGIS.Geometry.PointClass();
            // Midpoint; for example, (0,0) and (10,4) give (5,2).
            pPoint.PutCoords(ToPoint.X + (FromPoint.X - ToPoint.X) / 2, ToPoint.Y + (FromPoint.Y - ToPoint.Y) / 2);
            return pPoint;

        }

        /// <summary>
        /// 重绘地图，显示分析出来的范围
        /// </summary>
        /// <param name="pts"></param>
        private void ValveAllExtent(DCIC_PointDataS pts)
        {

            IPoint pPoint;
            // Gathered in a multipoint so that its envelope bounds every valve.
            IPointCollection pPointCollection = new ESRI.ArcGIS.Geometry.MultipointClass();
            DCIC_PointData pDataPoint;
            for (int i = 0; i < pts.Count(); i++)
            {
                pDataPoint = pts.GetByIndex(i);
                pPoint = new ESRI.ArcGIS.Geometry.PointClass();
                pPoint.PutCoords(pDataPoint.X, pDataPoint.Y);
                object missing = System.Reflection.Missing.Value;
                pPointCollection.AddPoint(pPoint, ref missing, ref missing);
            }


            IMultipoint pmPoint = pPointCollection as IMultipoint;
            // Callers pass only non-empty results, so the envelope always holds at least one
            // point.
            ESRI.ArcGIS.Geometry.IEnvelope pExt = pmPoint.Envelope;
            // A single valve or a straight row gives a flat extent, so a fixed 10-unit margin is
            // used. Otherwise each side grows by a tenth of its size; for example, width 500 grows
            // by 50.
            if (pExt.Width == 0 || pExt.Height == 0)
                pExt.Expand(10, 10, false);
            else
                pExt.Expand(pExt.Width / 10, pExt.Height / 10, false);
            // Setting the extent zooms the map to the enlarged box.
            m_AxMapControl.Extent = pExt;
        }


        #endregion

        #region 连通性分析相关---------------
        /// <summary>
        /// 清除地图符号
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void simpleButton_ClearConnect_Click(object sender, EventArgs e)
        {
            // The prefix also removes the connect point marker along with the result lines.
            ZenroZo.FrameWork.Global.CleanElement("SpaceConnectNet");
            this.listConnectPointView.Items.Clear();
            // The connect point has to be picked again before the next run.
            this.textEdit_ConnectPoint.Text = "";
        }
        /// <summary>
        /// 连通分析点
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void simpleButton_ConnectPoint_Click(object sender, EventArgs e)
        {
            // The next left click on the map sets the point whose connections are traced.
            m_MouseType = MouseType.Connect_Point;
            m_AxMapControl.CurrentTool = null;
        }
        /// <summary>
        /// 开始分析
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void simpleButton_AnalyseConnect_Click(object sender, EventArgs e)
        {

            // Only the result lines are cleared, so the picked connect point marker stays in
            // place.
            ZenroZo.FrameWork.Global.CleanElement("SpaceConnectNet_Line");
            this.listConnectPointView.Items.Clear();
            FormWait wait = new FormWait();
            try
            {
                m_NetWorkManager.NetWork.PtFilter = new MyPtFilter(); //重置用户否决点为空
                // The same analysis class as for bursts; here the empty valve filter is what turns
                // it into a connectivity trace.
                ValveAnalyse analyse = new ValveAnalyse(this.m_NetWorkManager.NetWork, this.m_NetWorkManager.UserAnalyse);
                DCIC_Pt_Filter vValveInvalidationPoints = new DCIC_Pt_Filter();

                // An empty valve filter means no point stops the trace, so it returns everything
                // reachable from the point.
                analyse.ValveFilter = vValveInvalidationPoints;
                analyse.AdditionAnalyse = false;//是否调用除去阀门之外的点
                // When checked, the analysis returns the points not connected, and their lines
                // come from NoLineDraws.
                analyse.NoConncet = this.checkEdit_NoConnect.Checked;//用来判断是否非连通分析
                DCIC_PointDataS pValvesPoints = new DCIC_PointDataS();
                wait.Owner = Global.SysMainFrm;
                wait.Show();
                // The connect point ID is read straight from the text box that the map pick fills.
                pValvesPoints = analyse.ValveAnalyseByPoint(this.textEdit_ConnectPoint.Text);
                // Replaces any burst result kept from the other tab.
                m_ValvesP = pValvesPoints;
                // An empty result shows no message; the lists stay cleared.
                if (pValvesPoints != null && pValvesPoints.Count() > 0)
                {
                    if (!this.checkEdit_NoConnect.Checked)//用来判断是否非连通分析
                    {
                        this.RemarkVolveLine(analyse.LineDraws, "SpaceConnectNet_Line");
                    }
                    else
                    {
                        // The lines come from the list of unconnected parts; both cases draw under
                        // the same name, so one clear removes either.
                        this.RemarkVolveLine(analyse.NoLineDraws, "SpaceConnectNet_Line");

                    }


                    FillConnectListView(pValvesPoints);

                    // Zooms to every returned point, connected or not depending on the check box.
                    ValveAllExtent(pValvesPoints);
                }
                wait.Close();
            }
            catch (Exception ex)
            {
                if (wait != null)
                {
                    wait.Close();
                }
                XtraMessageBox.Show("分析中遇到错误: " + ex.Message + "/r 请检查数据逻辑关系正确性！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        /// <summary>
        /// Flashes the point of the selected row from columns 1 and 2, which FillConnectListView
        /// writes; the view is not refreshed afterwards.
        /// </summary>
        private void listConnectPointView_DoubleClick(object sender, EventArgs e)
        {
            if (listConnectPointView.SelectedItems.Count > 0)
            {
                ESRI.ArcGIS.Geometry.IPoint pPoint = new ESRI.ArcGIS.Geometry.PointClass();

                pPoint.X = double.Parse(listConnectPointView.SelectedItems[0].SubItems[1].Text);
                pPoint.Y = double.Parse(listConnectPointView.SelectedItems[0].SubItems[2].Text);

                Global.FlashPoint(pPoint, 50, true);

            }
        }


        /// <summary>
        /// Same columns as the path list: ID, X, Y.
        /// </summary>
        private void FillConnectListView(DCIC_PointDataS Pts)
        {
            this.listConnectPointView.Items.Clear();
            DCIC_PointData pPt;

            for (int i = 0; i < Pts.Count(); i++)
            {
                pPt = Pts.GetByIndex(i);
                ListViewItem objLI = listConnectPointView.Items.Add(pPt.PointID);
                objLI.SubItems.Add(pPt.X.ToString());
                objLI.SubItems.Add(pPt.Y.ToString());
                // The connect list does not turn on CheckBoxes, so this flag is not shown to the
                // user.
                objLI.Checked = true;
            }
        }


        #endregion
        #endregion

        #region 组件设计器生成的代码

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; the map and active view event fields
            // are not released.
            if (disposing && (components != null))
            {
                // Only the components container is disposed here; the child controls are released
                // by base.Dispose.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out three tabs in the order shortest path, connectivity and burst. The burst tab's
        /// text must stay equal to the text that SelectedPageChanged compares, or its valve
        /// settings are never loaded.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.txtStartPoint = new DevExpress.XtraEditors.TextEdit();
            this.simpleButton_StartPoint = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton_End_Point = new DevExpress.XtraEditors.SimpleButton();
            this.txtEndPoint = new DevExpress.XtraEditors.TextEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.simpleButton_MoveAll = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton_Move = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton_SelectAdd = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton_AddOffPoint = new DevExpress.XtraEditors.SimpleButton();
            this.textEdit_OffPoint = new DevExpress.XtraEditors.TextEdit();
            this.lstOffPoints = new DevExpress.XtraEditors.ListBoxControl();
            this.simpleButton_Clear = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton_Analysis = new DevExpress.XtraEditors.SimpleButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.lstviewPassPoint = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxEdit_NetType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.xtraTabPage3 = new DevExpress.XtraTab.XtraTabPage();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.checkEdit_NoConnect = new DevExpress.XtraEditors.CheckEdit();
            this.simpleButton_AnalyseConnect = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton_ClearConnect = new DevExpress.XtraEditors.SimpleButton();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.listConnectPointView = new System.Windows.Forms.ListView();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.textEdit_ConnectPoint = new DevExpress.XtraEditors.TextEdit();
            this.simpleButton_ConnectPoint = new DevExpress.XtraEditors.SimpleButton();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.simpleButton_ClearValve = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton_SecontAnalyseValve = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton_AnalyseEvent = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.lstvValveList = new System.Windows.Forms.ListView();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.txtEventID = new DevExpress.XtraEditors.TextEdit();
            this.simpleButton_EventPoint = new DevExpress.XtraEditors.SimpleButton();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.radioButton_Line = new System.Windows.Forms.RadioButton();
            this.radioButton_Point = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.txtStartPoint.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEndPoint.Properties)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_OffPoint.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstOffPoints)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit_NetType.Properties)).BeginInit();
            this.xtraTabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_NoConnect.Properties)).BeginInit();
            this.groupBox7.SuspendLayout();
            this.groupBox6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_ConnectPoint.Properties)).BeginInit();
            this.xtraTabPage2.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtEventID.Properties)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(14, 49);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(36, 14);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "起点：";
            // 
            // txtStartPoint
            // 
            this.txtStartPoint.Location = new System.Drawing.Point(12, 69);
            this.txtStartPoint.Name = "txtStartPoint";
            this.txtStartPoint.Properties.ReadOnly = true;
            this.txtStartPoint.Size = new System.Drawing.Size(100, 21);
            this.txtStartPoint.TabIndex = 1;
            // 
            // simpleButton_StartPoint
            // 
            this.simpleButton_StartPoint.Location = new System.Drawing.Point(128, 68);
            this.simpleButton_StartPoint.Name = "simpleButton_StartPoint";
            this.simpleButton_StartPoint.Size = new System.Drawing.Size(75, 23);
            this.simpleButton_StartPoint.TabIndex = 1;
            this.simpleButton_StartPoint.Text = "拾取";
            this.simpleButton_StartPoint.Click += new System.EventHandler(this.simpleButton_StartPoint_Click);
            // 
            // simpleButton_End_Point
            // 
            this.simpleButton_End_Point.Location = new System.Drawing.Point(128, 110);
            this.simpleButton_End_Point.Name = "simpleButton_End_Point";
            this.simpleButton_End_Point.Size = new System.Drawing.Size(75, 23);
            this.simpleButton_End_Point.TabIndex = 2;
            this.simpleButton_End_Point.Text = "拾取";
            this.simpleButton_End_Point.Click += new System.EventHandler(this.simpleButton_End_Point_Click);
            // 
            // txtEndPoint
            // 
            this.txtEndPoint.Location = new System.Drawing.Point(12, 111);
            this.txtEndPoint.Name = "txtEndPoint";
            this.txtEndPoint.Properties.ReadOnly = true;
            this.txtEndPoint.Size = new System.Drawing.Size(100, 21);
            this.txtEndPoint.TabIndex = 4;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(14, 93);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(36, 14);
            this.labelControl2.TabIndex = 3;
            this.labelControl2.Text = "终点：";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.simpleButton_MoveAll);
            this.groupBox1.Controls.Add(this.simpleButton_Move);
            this.groupBox1.Controls.Add(this.simpleButton_SelectAdd);
            this.groupBox1.Controls.Add(this.simpleButton_AddOffPoint);
            this.groupBox1.Controls.Add(this.textEdit_OffPoint);
            this.groupBox1.Controls.Add(this.lstOffPoints);
            this.groupBox1.Location = new System.Drawing.Point(12, 138);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(193, 182);
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "不可通点设置";
            // 
            // simpleButton_MoveAll
            // 
            this.simpleButton_MoveAll.Location = new System.Drawing.Point(108, 142);
            this.simpleButton_MoveAll.Name = "simpleButton_MoveAll";
            this.simpleButton_MoveAll.Size = new System.Drawing.Size(75, 23);
            this.simpleButton_MoveAll.TabIndex = 6;
            this.simpleButton_MoveAll.Text = "移除所有";
            this.simpleButton_MoveAll.Click += new System.EventHandler(this.simpleButton_MoveAll_Click);
            // 
            // simpleButton_Move
            // 
            this.simpleButton_Move.Location = new System.Drawing.Point(108, 113);
            this.simpleButton_Move.Name = "simpleButton_Move";
            this.simpleButton_Move.Size = new System.Drawing.Size(75, 23);
            this.simpleButton_Move.TabIndex = 5;
            this.simpleButton_Move.Text = "移除";
            this.simpleButton_Move.Click += new System.EventHandler(this.simpleButton_Move_Click);
            // 
            // simpleButton_SelectAdd
            // 
            this.simpleButton_SelectAdd.Location = new System.Drawing.Point(108, 83);
            this.simpleButton_SelectAdd.Name = "simpleButton_SelectAdd";
            this.simpleButton_SelectAdd.Size = new System.Drawing.Size(75, 23);
            this.simpleButton_SelectAdd.TabIndex = 4;
            this.simpleButton_SelectAdd.Text = "拾取添加";
            this.simpleButton_SelectAdd.Click += new System.EventHandler(this.simpleButton_SelectAdd_Click);
            // 
            // simpleButton_AddOffPoint
            // 
            this.simpleButton_AddOffPoint.Location = new System.Drawing.Point(108, 52);
            this.simpleButton_AddOffPoint.Name = "simpleButton_AddOffPoint";
            this.simpleButton_AddOffPoint.Size = new System.Drawing.Size(75, 23);
            this.simpleButton_AddOffPoint.TabIndex = 3;
            this.simpleButton_AddOffPoint.Text = "添加";
            this.simpleButton_AddOffPoint.Click += new System.EventHandler(this.simpleButton_AddOffPoint_Click);
            // 
            // textEdit_OffPoint
            // 
            this.textEdit_OffPoint.Location = new System.Drawing.Point(108, 20);
            this.textEdit_OffPoint.Name = "textEdit_OffPoint";
            this.textEdit_OffPoint.Size = new System.Drawing.Size(75, 21);
            this.textEdit_OffPoint.TabIndex = 3;
            // 
            // lstOffPoints
            // 
            this.lstOffPoints.Location = new System.Drawing.Point(6, 20);
            this.lstOffPoints.Name = "lstOffPoints";
            this.lstOffPoints.Size = new System.Drawing.Size(92, 150);
            this.lstOffPoints.TabIndex = 0;
            // 
            // simpleButton_Clear
            // 
            this.simpleButton_Clear.Location = new System.Drawing.Point(30, 326);
            this.simpleButton_Clear.Name = "simpleButton_Clear";
            this.simpleButton_Clear.Size = new System.Drawing.Size(71, 27);
            this.simpleButton_Clear.TabIndex = 8;
            this.simpleButton_Clear.Text = "清除分析";
            this.simpleButton_Clear.Click += new System.EventHandler(this.simpleButton_Clear_Click);
            // 
            // simpleButton_Analysis
            // 
            this.simpleButton_Analysis.Location = new System.Drawing.Point(120, 326);
            this.simpleButton_Analysis.Name = "simpleButton_Analysis";
            this.simpleButton_Analysis.Size = new System.Drawing.Size(77, 27);
            this.simpleButton_Analysis.TabIndex = 7;
            this.simpleButton_Analysis.Text = "分析";
            this.simpleButton_Analysis.Click += new System.EventHandler(this.simpleButton_Analysis_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.lstviewPassPoint);
            this.groupBox2.Location = new System.Drawing.Point(12, 360);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(194, 160);
            this.groupBox2.TabIndex = 12;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "经过点：";
            // 
            // lstviewPassPoint
            // 
            this.lstviewPassPoint.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.lstviewPassPoint.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstviewPassPoint.FullRowSelect = true;
            this.lstviewPassPoint.HideSelection = false;
            this.lstviewPassPoint.Location = new System.Drawing.Point(3, 17);
            this.lstviewPassPoint.MultiSelect = false;
            this.lstviewPassPoint.Name = "lstviewPassPoint";
            this.lstviewPassPoint.Size = new System.Drawing.Size(188, 140);
            this.lstviewPassPoint.TabIndex = 10;
            this.lstviewPassPoint.UseCompatibleStateImageBehavior = false;
            this.lstviewPassPoint.View = System.Windows.Forms.View.Details;
            this.lstviewPassPoint.DoubleClick += new System.EventHandler(this.lstviewPassPoint_DoubleClick);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "管点编号";
            this.columnHeader1.Width = 90;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "X坐标";
            this.columnHeader2.Width = 70;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Y坐标";
            this.columnHeader3.Width = 70;
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControl1.HeaderLocation = DevExpress.XtraTab.TabHeaderLocation.Left;
            this.xtraTabControl1.Location = new System.Drawing.Point(0, 0);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPage1;
            this.xtraTabControl1.Size = new System.Drawing.Size(243, 531);
            this.xtraTabControl1.TabIndex = 15;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1,
            this.xtraTabPage3,
            this.xtraTabPage2});
            this.xtraTabControl1.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.xtraTabControl1_SelectedPageChanged);
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Controls.Add(this.labelControl3);
            this.xtraTabPage1.Controls.Add(this.comboBoxEdit_NetType);
            this.xtraTabPage1.Controls.Add(this.txtStartPoint);
            this.xtraTabPage1.Controls.Add(this.labelControl1);
            this.xtraTabPage1.Controls.Add(this.groupBox2);
            this.xtraTabPage1.Controls.Add(this.simpleButton_StartPoint);
            this.xtraTabPage1.Controls.Add(this.simpleButton_Analysis);
            this.xtraTabPage1.Controls.Add(this.labelControl2);
            this.xtraTabPage1.Controls.Add(this.simpleButton_Clear);
            this.xtraTabPage1.Controls.Add(this.txtEndPoint);
            this.xtraTabPage1.Controls.Add(this.simpleButton_End_Point);
            this.xtraTabPage1.Controls.Add(this.groupBox1);
            this.xtraTabPage1.Name = "xtraTabPage1";
            this.xtraTabPage1.Size = new System.Drawing.Size(216, 525);
            this.xtraTabPage1.Text = "最短路径分析";
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(13, 21);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(60, 14);
            this.labelControl3.TabIndex = 14;
            this.labelControl3.Text = "网络类型：";
            // 
            // comboBoxEdit_NetType
            // 
            this.comboBoxEdit_NetType.Location = new System.Drawing.Point(73, 18);
            this.comboBoxEdit_NetType.Name = "comboBoxEdit_NetType";
            this.comboBoxEdit_NetType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEdit_NetType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEdit_NetType.Size = new System.Drawing.Size(122, 21);
            this.comboBoxEdit_NetType.TabIndex = 0;
            this.comboBoxEdit_NetType.SelectedIndexChanged += new System.EventHandler(this.comboBoxEdit_NetType_SelectedIndexChanged);
            // 
            // xtraTabPage3
            // 
            this.xtraTabPage3.Controls.Add(this.labelControl6);
            this.xtraTabPage3.Controls.Add(this.checkEdit_NoConnect);
            this.xtraTabPage3.Controls.Add(this.simpleButton_AnalyseConnect);
            this.xtraTabPage3.Controls.Add(this.simpleButton_ClearConnect);
            this.xtraTabPage3.Controls.Add(this.groupBox7);
            this.xtraTabPage3.Controls.Add(this.groupBox6);
            this.xtraTabPage3.Name = "xtraTabPage3";
            this.xtraTabPage3.Size = new System.Drawing.Size(216, 525);
            this.xtraTabPage3.Text = "连通性分析";
            // 
            // labelControl6
            // 
            this.labelControl6.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.labelControl6.Location = new System.Drawing.Point(14, 15);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(84, 14);
            this.labelControl6.TabIndex = 17;
            this.labelControl6.Text = "非连通性分析：";
            // 
            // checkEdit_NoConnect
            // 
            this.checkEdit_NoConnect.Location = new System.Drawing.Point(100, 13);
            this.checkEdit_NoConnect.Name = "checkEdit_NoConnect";
            this.checkEdit_NoConnect.Properties.Caption = "";
            this.checkEdit_NoConnect.Size = new System.Drawing.Size(20, 19);
            this.checkEdit_NoConnect.TabIndex = 11;
            // 
            // simpleButton_AnalyseConnect
            // 
            this.simpleButton_AnalyseConnect.Location = new System.Drawing.Point(114, 488);
            this.simpleButton_AnalyseConnect.Name = "simpleButton_AnalyseConnect";
            this.simpleButton_AnalyseConnect.Size = new System.Drawing.Size(67, 23);
            this.simpleButton_AnalyseConnect.TabIndex = 14;
            this.simpleButton_AnalyseConnect.Text = "开始分析";
            this.simpleButton_AnalyseConnect.Click += new System.EventHandler(this.simpleButton_AnalyseConnect_Click);
            // 
            // simpleButton_ClearConnect
            // 
            this.simpleButton_ClearConnect.Location = new System.Drawing.Point(18, 488);
            this.simpleButton_ClearConnect.Name = "simpleButton_ClearConnect";
            this.simpleButton_ClearConnect.Size = new System.Drawing.Size(67, 23);
            this.simpleButton_ClearConnect.TabIndex = 15;
            this.simpleButton_ClearConnect.Text = "清除分析";
            this.simpleButton_ClearConnect.Click += new System.EventHandler(this.simpleButton_ClearConnect_Click);
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.listConnectPointView);
            this.groupBox7.Location = new System.Drawing.Point(5, 91);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(203, 388);
            this.groupBox7.TabIndex = 13;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "经过点：";
            // 
            // listConnectPointView
            // 
            this.listConnectPointView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader6,
            this.columnHeader7,
            this.columnHeader8});
            this.listConnectPointView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listConnectPointView.FullRowSelect = true;
            this.listConnectPointView.HideSelection = false;
            this.listConnectPointView.Location = new System.Drawing.Point(3, 17);
            this.listConnectPointView.Name = "listConnectPointView";
            this.listConnectPointView.Size = new System.Drawing.Size(197, 368);
            this.listConnectPointView.TabIndex = 13;
            this.listConnectPointView.UseCompatibleStateImageBehavior = false;
            this.listConnectPointView.View = System.Windows.Forms.View.Details;
            this.listConnectPointView.DoubleClick += new System.EventHandler(this.listConnectPointView_DoubleClick);
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "管点编号";
            this.columnHeader6.Width = 90;
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "X坐标";
            this.columnHeader7.Width = 70;
            // 
            // columnHeader8
            // 
            this.columnHeader8.Text = "Y坐标";
            this.columnHeader8.Width = 70;
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.textEdit_ConnectPoint);
            this.groupBox6.Controls.Add(this.simpleButton_ConnectPoint);
            this.groupBox6.Location = new System.Drawing.Point(5, 38);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(203, 50);
            this.groupBox6.TabIndex = 5;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "连通点";
            // 
            // textEdit_ConnectPoint
            // 
            this.textEdit_ConnectPoint.Location = new System.Drawing.Point(13, 17);
            this.textEdit_ConnectPoint.Name = "textEdit_ConnectPoint";
            this.textEdit_ConnectPoint.Properties.ReadOnly = true;
            this.textEdit_ConnectPoint.Size = new System.Drawing.Size(96, 21);
            this.textEdit_ConnectPoint.TabIndex = 2;
            // 
            // simpleButton_ConnectPoint
            // 
            this.simpleButton_ConnectPoint.Location = new System.Drawing.Point(129, 15);
            this.simpleButton_ConnectPoint.Name = "simpleButton_ConnectPoint";
            this.simpleButton_ConnectPoint.Size = new System.Drawing.Size(67, 23);
            this.simpleButton_ConnectPoint.TabIndex = 12;
            this.simpleButton_ConnectPoint.Text = "拾取";
            this.simpleButton_ConnectPoint.Click += new System.EventHandler(this.simpleButton_ConnectPoint_Click);
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.Controls.Add(this.groupBox5);
            this.xtraTabPage2.Controls.Add(this.simpleButton_AnalyseEvent);
            this.xtraTabPage2.Controls.Add(this.labelControl4);
            this.xtraTabPage2.Controls.Add(this.lstvValveList);
            this.xtraTabPage2.Controls.Add(this.groupBox4);
            this.xtraTabPage2.Controls.Add(this.groupBox3);
            this.xtraTabPage2.Name = "xtraTabPage2";
            this.xtraTabPage2.Size = new System.Drawing.Size(216, 525);
            this.xtraTabPage2.Text = "爆管分析";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.labelControl5);
            this.groupBox5.Controls.Add(this.simpleButton_ClearValve);
            this.groupBox5.Controls.Add(this.simpleButton_SecontAnalyseValve);
            this.groupBox5.Location = new System.Drawing.Point(6, 442);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(200, 76);
            this.groupBox5.TabIndex = 8;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "阀门分析结果再处理";
            // 
            // labelControl5
            // 
            this.labelControl5.Appearance.ForeColor = System.Drawing.Color.Red;
            this.labelControl5.Location = new System.Drawing.Point(14, 56);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(140, 14);
            this.labelControl5.TabIndex = 10;
            this.labelControl5.Text = "注意:请先选择废弃的阀门!";
            this.labelControl5.Visible = false;
            // 
            // simpleButton_ClearValve
            // 
            this.simpleButton_ClearValve.Location = new System.Drawing.Point(13, 26);
            this.simpleButton_ClearValve.Name = "simpleButton_ClearValve";
            this.simpleButton_ClearValve.Size = new System.Drawing.Size(67, 23);
            this.simpleButton_ClearValve.TabIndex = 22;
            this.simpleButton_ClearValve.Text = "清除分析";
            this.simpleButton_ClearValve.Click += new System.EventHandler(this.simpleButton_ClearValve_Click);
            // 
            // simpleButton_SecontAnalyseValve
            // 
            this.simpleButton_SecontAnalyseValve.Location = new System.Drawing.Point(117, 26);
            this.simpleButton_SecontAnalyseValve.Name = "simpleButton_SecontAnalyseValve";
            this.simpleButton_SecontAnalyseValve.Size = new System.Drawing.Size(67, 23);
            this.simpleButton_SecontAnalyseValve.TabIndex = 21;
            this.simpleButton_SecontAnalyseValve.Text = "二次分析";
            this.simpleButton_SecontAnalyseValve.Click += new System.EventHandler(this.simpleButton_SecontAnalyseValve_Click);
            // 
            // simpleButton_AnalyseEvent
            // 
            this.simpleButton_AnalyseEvent.Location = new System.Drawing.Point(135, 110);
            this.simpleButton_AnalyseEvent.Name = "simpleButton_AnalyseEvent";
            this.simpleButton_AnalyseEvent.Size = new System.Drawing.Size(67, 23);
            this.simpleButton_AnalyseEvent.TabIndex = 19;
            this.simpleButton_AnalyseEvent.Text = "分析阀门";
            this.simpleButton_AnalyseEvent.Click += new System.EventHandler(this.simpleButton_AnalyseEvent_Click);
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(7, 115);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(108, 14);
            this.labelControl4.TabIndex = 6;
            this.labelControl4.Text = "涉及切断设施列表：";
            // 
            // lstvValveList
            // 
            this.lstvValveList.CheckBoxes = true;
            this.lstvValveList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader4,
            this.columnHeader5,
            this.columnHeader9,
            this.columnHeader10});
            this.lstvValveList.FullRowSelect = true;
            this.lstvValveList.HideSelection = false;
            this.lstvValveList.Location = new System.Drawing.Point(4, 111);
            this.lstvValveList.MultiSelect = false;
            this.lstvValveList.Name = "lstvValveList";
            this.lstvValveList.Size = new System.Drawing.Size(203, 325);
            this.lstvValveList.TabIndex = 20;
            this.lstvValveList.UseCompatibleStateImageBehavior = false;
            this.lstvValveList.View = System.Windows.Forms.View.Details;
            this.lstvValveList.DoubleClick += new System.EventHandler(this.lstvValveList_DoubleClick);
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "管点编号";
            this.columnHeader4.Width = 100;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "设施类型";
            this.columnHeader5.Width = 65;
            // 
            // columnHeader9
            // 
            this.columnHeader9.Text = "X坐标";
            // 
            // columnHeader10
            // 
            this.columnHeader10.Text = "Y坐标";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.txtEventID);
            this.groupBox4.Controls.Add(this.simpleButton_EventPoint);
            this.groupBox4.Location = new System.Drawing.Point(6, 49);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(203, 50);
            this.groupBox4.TabIndex = 4;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "事故点";
            // 
            // txtEventID
            // 
            this.txtEventID.Location = new System.Drawing.Point(13, 17);
            this.txtEventID.Name = "txtEventID";
            this.txtEventID.Properties.ReadOnly = true;
            this.txtEventID.Size = new System.Drawing.Size(96, 21);
            this.txtEventID.TabIndex = 2;
            // 
            // simpleButton_EventPoint
            // 
            this.simpleButton_EventPoint.Location = new System.Drawing.Point(129, 15);
            this.simpleButton_EventPoint.Name = "simpleButton_EventPoint";
            this.simpleButton_EventPoint.Size = new System.Drawing.Size(67, 23);
            this.simpleButton_EventPoint.TabIndex = 18;
            this.simpleButton_EventPoint.Text = "拾取";
            this.simpleButton_EventPoint.Click += new System.EventHandler(this.simpleButton_EventPoint_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.radioButton_Line);
            this.groupBox3.Controls.Add(this.radioButton_Point);
            this.groupBox3.Location = new System.Drawing.Point(5, 3);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(203, 43);
            this.groupBox3.TabIndex = 0;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "事故类型";
            // 
            // radioButton_Line
            // 
            this.radioButton_Line.AutoSize = true;
            this.radioButton_Line.Checked = true;
            this.radioButton_Line.Location = new System.Drawing.Point(118, 20);
            this.radioButton_Line.Name = "radioButton_Line";
            this.radioButton_Line.Size = new System.Drawing.Size(59, 16);
            this.radioButton_Line.TabIndex = 17;
            this.radioButton_Line.TabStop = true;
            this.radioButton_Line.Text = "线事故";
            this.radioButton_Line.UseVisualStyleBackColor = true;
            // 
            // radioButton_Point
            // 
            this.radioButton_Point.AutoSize = true;
            this.radioButton_Point.Location = new System.Drawing.Point(14, 20);
            this.radioButton_Point.Name = "radioButton_Point";
            this.radioButton_Point.Size = new System.Drawing.Size(59, 16);
            this.radioButton_Point.TabIndex = 16;
            this.radioButton_Point.Text = "点事故";
            this.radioButton_Point.UseVisualStyleBackColor = true;
            this.radioButton_Point.CheckedChanged += new System.EventHandler(this.radioButton_Point_CheckedChanged);
            // 
            // PathAnalyseControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.xtraTabControl1);
            this.Name = "PathAnalyseControl";
            this.Size = new System.Drawing.Size(243, 531);
            ((System.ComponentModel.ISupportInitialize)(this.txtStartPoint.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEndPoint.Properties)).EndInit();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_OffPoint.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstOffPoints)).EndInit();
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            this.xtraTabPage1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit_NetType.Properties)).EndInit();
            this.xtraTabPage3.ResumeLayout(false);
            this.xtraTabPage3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_NoConnect.Properties)).EndInit();
            this.groupBox7.ResumeLayout(false);
            this.groupBox6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_ConnectPoint.Properties)).EndInit();
            this.xtraTabPage2.ResumeLayout(false);
            this.xtraTabPage2.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtEventID.Properties)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);

        }

        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.SimpleButton simpleButton_StartPoint;
        private DevExpress.XtraEditors.SimpleButton simpleButton_End_Point;
        /// <summary>
        /// Read-only; only the end pick fills it.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit txtEndPoint;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private System.Windows.Forms.GroupBox groupBox1;
        private DevExpress.XtraEditors.SimpleButton simpleButton_MoveAll;
        private DevExpress.XtraEditors.SimpleButton simpleButton_Move;
        private DevExpress.XtraEditors.SimpleButton simpleButton_SelectAdd;
        private DevExpress.XtraEditors.SimpleButton simpleButton_AddOffPoint;
        private DevExpress.XtraEditors.TextEdit textEdit_OffPoint;
        /// <summary>
        /// Holds off point IDs; each entry's text is also the suffix of its marker's element name.
        /// </summary>
        private DevExpress.XtraEditors.ListBoxControl lstOffPoints;
        private DevExpress.XtraEditors.SimpleButton simpleButton_Clear;
        private DevExpress.XtraEditors.SimpleButton simpleButton_Analysis;
        private System.Windows.Forms.GroupBox groupBox2;
        /// <summary>
        /// Read-only; only the start pick fills it.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit txtStartPoint;
        /// <summary>
        /// Columns ID, X and Y, as filled by FillListView and read by its double-click handler.
        /// </summary>
        private System.Windows.Forms.ListView lstviewPassPoint;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        /// <summary>
        /// The burst tab, third in order, whose entry loads the valve settings.
        /// </summary>
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private System.Windows.Forms.GroupBox groupBox3;
        private DevExpress.XtraEditors.SimpleButton simpleButton_EventPoint;
        /// <summary>
        /// Read-only; holds one point ID or a "start/end" pair, depending on the incident type.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit txtEventID;
        /// <summary>
        /// Checked at start and has no handler of its own; its state is seen through
        /// radioButton_Point's CheckedChanged event.
        /// </summary>
        private System.Windows.Forms.RadioButton radioButton_Line;
        private System.Windows.Forms.RadioButton radioButton_Point;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        /// <summary>
        /// CheckBoxes is on; the check state of each row decides which valves the second pass marks
        /// invalid.
        /// </summary>
        private System.Windows.Forms.ListView lstvValveList;
        private System.Windows.Forms.GroupBox groupBox4;
        private DevExpress.XtraEditors.SimpleButton simpleButton_AnalyseEvent;
        /// <summary>
        /// Text editing is off, so only listed comboItem entries can be chosen; tagStr gives the
        /// line layer and memoStr the point layer.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit_NetType;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.GroupBox groupBox5;
        private DevExpress.XtraEditors.SimpleButton simpleButton_ClearValve;
        private DevExpress.XtraEditors.SimpleButton simpleButton_SecontAnalyseValve;
        /// <summary>
        /// The connectivity tab, second in order.
        /// </summary>
        private DevExpress.XtraTab.XtraTabPage xtraTabPage3;
        private DevExpress.XtraEditors.SimpleButton simpleButton_ClearConnect;
        private System.Windows.Forms.GroupBox groupBox7;
        /// <summary>
        /// Columns ID, X and Y, the same layout as the pass-point list.
        /// </summary>
        private System.Windows.Forms.ListView listConnectPointView;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.ColumnHeader columnHeader7;
        private System.Windows.Forms.ColumnHeader columnHeader8;
        private System.Windows.Forms.GroupBox groupBox6;
        private DevExpress.XtraEditors.TextEdit textEdit_ConnectPoint;
        private DevExpress.XtraEditors.SimpleButton simpleButton_ConnectPoint;
        private DevExpress.XtraEditors.SimpleButton simpleButton_AnalyseConnect;
        private System.Windows.Forms.ColumnHeader columnHeader9;
        private System.Windows.Forms.ColumnHeader columnHeader10;
        /// <summary>
        /// Red warning, hidden at start; shown when a second pass finds no unchecked valve.
        /// </summary>
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        /// <summary>
        /// When checked, the connectivity run returns and draws the points and lines that are not
        /// connected.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit checkEdit_NoConnect;

        #endregion

    }
}
