/*
 * Lets the user define a project outline as a polygon held in m_Geometry, and lists its vertices
 * as X/Y rows in lstviewPassPoint. The outline can be traced on the map after the 多边形 button sets
 * m_MouseType. It can also be the first closed CAD entity found in a chosen .dwg file. Otherwise
 * the rows themselves are rebuilt into a polygon when a row is edited or removed. Each of these
 * paths refreshes the map's foreground phase, where pAVEvent_AfterDraw draws m_Geometry. The CAD
 * path opens the drawing through AutoCAD automation, turns polylines, light polylines and circles
 * into ArcObjects segments, and orders their rings by area so the largest ring becomes the
 * exterior.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using ESRI.ArcGIS.ADF;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Controls;
using Autodesk.AutoCAD.Interop;
using Autodesk.AutoCAD.Interop.Common;
using Elredex.GIS.Desktop.Utility;
using Elredex.Framework;
using Elredex.Framework.Win;
using ZenroZo.FrameWork;
using Elredex.Pipe.BaseBusiness;

namespace Elredex.Pipe.BusinessModules
{
    public partial class frmCreatProject : XtraForm
    {
        #region 类变量...

        /// <summary>
        /// Map control event source; the m_MapEvents_ handlers below match its mouse-event
        /// signatures.
        /// </summary>
        private IMapControlEvents2_Event m_MapEvents;
        /// <summary>
        /// Active-view event source; pAVEvent_AfterDraw matches its AfterDraw signature.
        /// </summary>
        private IActiveViewEvents_Event m_AVEvent;
        /// <summary>
        /// Drawing mode: null until the 多边形 button stores "POINT", after which a left click on the
        /// map starts polygon tracing.
        /// </summary>
        string m_MouseType;
        string m_FeatureClassName;
        /// <summary>
        /// The current outline, shared by every handler: set by map tracing, by the modify button
        /// and by CAD reading, set to null by the clear and remove buttons, and drawn by
        /// pAVEvent_AfterDraw.
        /// </summary>
        ESRI.ArcGIS.Geometry.IGeometry m_Geometry;

        #endregion

        /// <summary>
        /// Write-only; the value is stored in m_FeatureClassName and cannot be read back through
        /// the property.
        /// </summary>
        public string FeatureClassName
        {
            set { m_FeatureClassName = value; }
        }

        /// <summary>
        /// On a left click in polygon mode, the user traces a polygon on the map, and its vertices
        /// replace the list rows.
        /// </summary>
        private void m_MapEvents_OnMouseDown(int button, int shift, int x, int y, double mapX, double mapY)
        {
            // button 1 is the left mouse button; an active map tool would take the click itself,
            // so tracing starts only when no tool is set.
            if (m_MouseType != null && m_AxMapControl.CurrentTool == null && button == 1)
            {
                // TrackPolygon returns only after the user finishes the shape, so the list is
                // cleared and refilled from the finished polygon.
                m_Geometry = m_AxMapControl.TrackPolygon();
                lstviewPassPoint.Items.Clear();
                ESRI.ArcGIS.Geometry.IPointCollection pPointCollection = m_Geometry as ESRI.ArcGIS.Geometry.IPointCollection;
                ESRI.ArcGIS.Geometry.IPoint pPoint = new ESRI.ArcGIS.Geometry.PointClass();
                // A polygon stores its first vertex again as its closing point, so stopping at
                // PointCount - 1 lists each vertex once; for example, a traced triangle has 4
                // points and gives 3 rows.
                for (int i = 0; i < pPointCollection.PointCount - 1; i++)
                {
                    pPoint = pPointCollection.get_Point(i);
                    System.Windows.Forms.ListViewItem li = lstviewPassPoint.Items.Add(pPoint.X.ToString("0.00"));
                    li.SubItems.Add(pPoint.Y.ToString("0.00"));
                }
                // Redrawing only the foreground phase triggers AfterDraw, which paints the new
                // m_Geometry without redrawing the map layers.
                m_AxMapControl.Refresh(ESRI.ArcGIS.Carto.esriViewDrawPhase.esriViewForeground);
            }
        }

        private void m_MapEvents_OnDoubleClick(int button, int shift, int x, int y, double mapX, double mapY)
        {
        }

        private void m_MapEvents_OnMouseMove(int button, int shift, int x, int y, double mapX, double mapY)
        {
        }

        /// <summary>
        /// Paints the outline on top of the map each time the foreground phase is drawn, so the
        /// outline survives every refresh.
        /// </summary>
        private void pAVEvent_AfterDraw(ESRI.ArcGIS.Display.IDisplay Display, ESRI.ArcGIS.Carto.esriViewDrawPhase phase)
        {
            // Both conditions are evaluated; only the foreground phase with an existing outline
            // draws.
            if (phase == ESRI.ArcGIS.Carto.esriViewDrawPhase.esriViewForeground & m_Geometry != null)
            {
                Global.DrawSymbol(m_Geometry);
            }
        }

        #region 界面

        private void simpleButton_Quit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Handler of the 修改 button, also called by Enter in either text box and by the remove
        /// button. It writes the typed X/Y into the selected row, then rebuilds m_Geometry from all
        /// rows.
        /// </summary>
        private void simpleButton_Add_Click(object sender, EventArgs e)
        {
            double r = 0.0;
            // The parsed value in r is discarded; the parse only checks that the box holds a
            // number before anything is changed.
            if (!Double.TryParse(textEdit_X.Text.Trim(), out r))
            {
                XtraMessageBox.Show("请输入正确的X坐标", "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                return;
            }
            if (!Double.TryParse(textEdit_Y.Text.Trim(), out r))
            {
                XtraMessageBox.Show("请输入正确的Y坐标", "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                return;
            }
            // Without a selected row there is nothing to edit, so the outline is left as it was.
            if (lstviewPassPoint.SelectedItems.Count == 0)
                return;
            // The trimmed text is stored as typed, not reformatted to two decimals like traced or
            // CAD-read rows.
            lstviewPassPoint.SelectedItems[0].Text = textEdit_X.Text.Trim();
            lstviewPassPoint.SelectedItems[0].SubItems[1].Text = textEdit_Y.Text.Trim();
            // Missing for both optional before/after arguments makes AddPoint append at the end of
            // the collection.
            object Other = System.Reflection.Missing.Value;
            ESRI.ArcGIS.Geometry.IPoint pPoint = new ESRI.ArcGIS.Geometry.PointClass();
            ESRI.ArcGIS.Geometry.IPointCollection pPointCollection = new ESRI.ArcGIS.Geometry.PolygonClass();
            // Two rows are taken as opposite corners of an axis-aligned rectangle. For example,
            // rows (0,0) and (10,5) give (0,0), (10,0), (10,5), (0,5).
            if (lstviewPassPoint.Items.Count == 2)
            {
                pPoint.X = double.Parse(lstviewPassPoint.Items[0].SubItems[0].Text);
                pPoint.Y = double.Parse(lstviewPassPoint.Items[0].SubItems[1].Text);
                pPointCollection.AddPoint(pPoint, ref Other, ref Other);

                pPoint.X = double.Parse(lstviewPassPoint.Items[1].SubItems[0].Text);
                pPoint.Y = double.Parse(lstviewPassPoint.Items[0].SubItems[1].Text);
                pPointCollection.AddPoint(pPoint, ref Other, ref Other);

                pPoint.X = double.Parse(lstviewPassPoint.Items[1].SubItems[0].Text);
                pPoint.Y = double.Parse(lstviewPassPoint.Items[1].SubItems[1].Text);
                pPointCollection.AddPoint(pPoint, ref Other, ref Other);

                pPoint.X = double.Parse(lstviewPassPoint.Items[0].SubItems[0].Text);
                pPoint.Y = double.Parse(lstviewPassPoint.Items[1].SubItems[1].Text);
                pPointCollection.AddPoint(pPoint, ref Other, ref Other);
            }
            else
            {
                // With any other row count, each row becomes a vertex in list order. A row's Text
                // is its first column, the X value.
                for (int i = 0; i < lstviewPassPoint.Items.Count; i++)
                {
                    pPoint.X = double.Parse(lstviewPassPoint.Items[i].Text);
                    pPoint.Y = double.Parse(lstviewPassPoint.Items[i].SubItems[1].Text);
                    pPointCollection.AddPoint(pPoint, ref Other, ref Other);
                }
                // The first row is appended again to close the ring, matching how traced polygons
                // store their closing point.
                pPoint.X = double.Parse(lstviewPassPoint.Items[0].Text);
                pPoint.Y = double.Parse(lstviewPassPoint.Items[0].SubItems[1].Text);
                pPointCollection.AddPoint(pPoint, ref Other, ref Other);
            }
            // The rebuilt polygon replaces the previous outline, and the refresh redraws it
            // through AfterDraw.
            m_Geometry = pPointCollection as ESRI.ArcGIS.Geometry.IGeometry;
            m_AxMapControl.Refresh(ESRI.ArcGIS.Carto.esriViewDrawPhase.esriViewForeground);
        }

        private void textEdit_X_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Enter applies the typed coordinates like the modify button.
            if (e.KeyValue == (int)System.Windows.Forms.Keys.Enter)
            {
                simpleButton_Add_Click(null, null);
            }
        }

        private void textEdit_Y_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyValue == (int)System.Windows.Forms.Keys.Enter)
            {
                simpleButton_Add_Click(null, null);
            }
        }

        /// <summary>
        /// Clears the boxes, outline and rows together, so the map and the list stay in step.
        /// </summary>
        private void simpleButton_MoveAll_Click(object sender, EventArgs e)
        {
            textEdit_X.Text = "";
            textEdit_Y.Text = "";
            m_Geometry = null;
            m_AxMapControl.Refresh(ESRI.ArcGIS.Carto.esriViewDrawPhase.esriViewForeground);
            lstviewPassPoint.Items.Clear();
        }

        /// <summary>
        /// Removes the selected row and redraws the outline from the rows that are left.
        /// </summary>
        private void simpleButton_Move_Click(object sender, EventArgs e)
        {
            // Walking the selection backwards lets items be removed while indexing it. MultiSelect
            // is off, so this normally removes one row.
            for (int i =lstviewPassPoint.SelectedItems.Count - 1; i >= 0;i--)
            {
                lstviewPassPoint.Items.Remove(lstviewPassPoint.SelectedItems[i]);  
            }
            // Selecting row 0 raises SelectedIndexChanged, which copies that row into the boxes.
            // The modify call below then rewrites row 0 with its own values and rebuilds the
            // outline from the remaining rows.
            if(lstviewPassPoint.Items.Count>0)
                lstviewPassPoint.Items[0].Selected = true;
            else
            {
                // With every point removed no outline is left, as after 清除所有.
                m_Geometry = null;
                m_AxMapControl.Refresh(ESRI.ArcGIS.Carto.esriViewDrawPhase.esriViewForeground);
                return;
            }
            // Reuses the modify handler to rebuild m_Geometry and refresh the map.
            simpleButton_Add_Click(null, null);
        }

        /// <summary>
        /// Arms polygon tracing: the next left click on the map runs m_MapEvents_OnMouseDown's
        /// tracing branch.
        /// </summary>
        private void simpleButton_SelectPoint_Click(object sender, EventArgs e)
        {
            m_MouseType = "POINT";
            // Clearing the current tool is required, because the mouse-down handler traces only
            // when no tool is set.
            m_AxMapControl.CurrentTool = null;
            Global.OutputMessage(this, "创建项目：请在地图上，选择一点");
        }

        /// <summary>
        /// Lets the user pick a .dwg file and takes the first closed polygon, polyline or circle
        /// among its entities as the outline.
        /// </summary>
        private void simpleButton_SelectCAD_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.OpenFileDialog dialog = new System.Windows.Forms.OpenFileDialog();
            dialog.ValidateNames = true;
            dialog.Filter = "CAD文件（*.dwg）|*.dwg";
            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                AcadApplication acadApp = null;
                // Records whether this handler launched AutoCAD, so that the finally block quits
                // only an instance it created.
                bool acadStarted = false;
                AcadDocument acadDoc = null;
                ZenroZo.Utility.FormWait Wait = null;
                try
                {
                    Wait = new ZenroZo.Utility.FormWait();
                    Wait.Owner = Global.SysMainFrm;
                    Wait.Show();

                    // 创建打开AutoCAD应用程序
                    String prjId = "AutoCAD.Application";
                    try
                    {
                        // Attaches to a running AutoCAD through its COM ProgID; when none is
                        // registered as running, this throws and the catch starts a new instance.
                        acadApp = (AcadApplication)System.Runtime.InteropServices.Marshal.GetActiveObject(prjId);
                    }
                    catch
                    {
                        acadApp = new AcadApplication();//此句创建新的AutoCAD实例
                        acadStarted = true;
                    }
                    // The second argument opens the drawing read-only.
                    acadDoc = (AcadDocument)acadApp.Documents.Open(dialog.FileName, true);
                    //**********过滤出CAD中的符合的实体对象
                    AcadSelectionSet addrw5 = getCadEntitys(acadDoc, "*");
                    // "*" as the layer filter matches every layer, so the set holds all entities
                    // in the drawing.
                    if (addrw5.Count > 0)
                    {
                        bool bHave = false;
                        ESRI.ArcGIS.Geometry.IGeometry shpGeometry = null;
                        // Stops at the first entity that converts to a closed outline; later
                        // entities are not looked at.
                        for (int i = 0; i < addrw5.Count; i++)
                        {
                            AcadEntity entity = addrw5.Item(i);
                            shpGeometry = CreateShpFromCadEntity(entity);
                            if (shpGeometry != null)
                            {
                                bHave = true;
                                break;
                            }
                        }
                        if (!bHave)
                        {
                            XtraMessageBox.Show("您选的CAD文件中不含闭合的面图形，请重新选择！该CAD文件共有" + addrw5.Count + "个实体", "提示");
                        }
                        else
                        {
                            // The CAD outline replaces any traced or edited outline, and its
                            // vertices replace the rows, as in map tracing.
                            m_Geometry = shpGeometry;
                            Global.DrawSymbol(shpGeometry);
                            lstviewPassPoint.Items.Clear();
                            ESRI.ArcGIS.Geometry.IPointCollection pPointCollection = m_Geometry as ESRI.ArcGIS.Geometry.IPointCollection;
                            ESRI.ArcGIS.Geometry.IPoint pPoint = new ESRI.ArcGIS.Geometry.PointClass();
                            // As with tracing, the repeated closing point is left out. For
                            // multi-ring results, this lists the points of all rings in one
                            // sequence.
                            for (int i = 0; i < pPointCollection.PointCount - 1; i++)
                            {
                                pPoint = pPointCollection.get_Point(i);
                                System.Windows.Forms.ListViewItem li = lstviewPassPoint.Items.Add(pPoint.X.ToString("0.00"));
                                li.SubItems.Add(pPoint.Y.ToString("0.00"));
                            }
                            // Zooms the map to the new outline before the foreground refresh draws
                            // it.
                            AoUtility.Zoom2Geometry(m_AxMapControl.ActiveView, m_Geometry);
                            m_AxMapControl.Refresh(ESRI.ArcGIS.Carto.esriViewDrawPhase.esriViewForeground);
                        }
                    }
                    else
                    {
                        XtraMessageBox.Show("您选的CAD文件中不含闭合的面图形，请重新选择！", "提示");
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    // 关闭AutoCAD的应用程序
                    // 注意：Quit()方法是AutoCAD程序的方法
                    if (acadApp != null)
                    {
                        // Only an instance that this dialog started is ended; one that was running
                        // before it attached stays open.
                        if (acadStarted)
                            acadApp.Quit();

                        // 强制释放进程
                        int generation = System.GC.GetGeneration(acadApp);
                        // Releases the COM reference to AutoCAD, then collects the generation the
                        // wrapper was in, so the interop object is freed now rather than at a
                        // later collection.
                        ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(acadApp);
                        acadApp = null;
                        System.GC.Collect(generation);
                    }

                    if (Wait != null)
                        Wait.Close();
                }
            }
        }

        #endregion

        /// <summary>
        /// Copies the selected row into the X/Y boxes for editing. The event also fires when the
        /// selection is cleared, so an empty selection leaves the boxes as they are.
        /// </summary>
        private void lstviewPassPoint_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lstviewPassPoint.SelectedItems.Count == 0)
                return;
            textEdit_X.Text = lstviewPassPoint.SelectedItems[0].Text;
            textEdit_Y.Text = lstviewPassPoint.SelectedItems[0].SubItems[1].Text;
        }

        /// <summary>
        /// Flashes the double-clicked vertex on the map so the user can see where the row lies.
        /// </summary>
        private void lstviewPassPoint_DoubleClick(object sender, EventArgs e)
        {
            if (lstviewPassPoint.SelectedItems.Count > 0)
            {
                ESRI.ArcGIS.Geometry.IPoint pPt = new ESRI.ArcGIS.Geometry.PointClass();
                pPt.X = double.Parse(lstviewPassPoint.SelectedItems[0].Text);
                pPt.Y = double.Parse(lstviewPassPoint.SelectedItems[0].SubItems[1].Text);
                ZenroZo.FrameWork.Global.FlashPoint(pPt, 50, false);
            }
        }

        #region Cad部分...
        /// <summary>
        /// Stands in for omitted optional arguments in ArcObjects calls such as AddSegment and
        /// AddGeometry.
        /// </summary>
        private static object clMissing = System.Type.Missing;

        /// <summary>
        /// Builds an AutoCAD selection set of all entities on layers matching CassLayerName, and
        /// returns null when there is no document.
        /// </summary>
        private AcadSelectionSet getCadEntitys(AcadDocument mtAcadDoc, string CassLayerName)
        {
            if (mtAcadDoc != null)
            {
                AcadSelectionSets acadSelectionSets = mtAcadDoc.SelectionSets;

                // Removes the existing selection sets in the drawing before the named set is added
                // again.
                for (int i = 0; i < acadSelectionSets.Count; i++)
                {
                    acadSelectionSets.Item(i).Delete();
                }

                // The selection set name is fixed, which is why earlier sets are deleted first.
                AcadSelectionSet addrw5 = acadSelectionSets.Add("DCISelSet");
                // 添加过滤项
                short[] gpcode = new short[1];
                object[] gpvalue = new object[1];

                // DXF group code 8 filters on layer name, and its value is paired by index in
                // gpvalue.
                gpcode[0] = 8;//图层

                gpvalue[0] = CassLayerName;
                // 创建选择集
                addrw5.Select(AcSelect.acSelectionSetAll, null, null, gpcode, gpvalue);
                return addrw5;
            }
            else
                return null;
        }

        /// <summary>
        /// 根据cad实体创建shp对象
        /// </summary>
        private ESRI.ArcGIS.Geometry.IGeometry CreateShpFromCadEntity(AcadEntity prAcadEnt)
        {
            // Converts one CAD entity to an ArcObjects polygon. It returns null for entity types
            // other than polyline, light polyline and circle, and for outlines that are not
            // closed.
            ESRI.ArcGIS.Geometry.IGeometry shpGeometry = null;
            // Polylines and light polylines are drawn into an empty polygon as segments by the
            // Dis* helpers below.
            if ((prAcadEnt as AcadEntity) is AcadPolyline)
            {
                AcadPolyline pAcadPLine = (prAcadEnt as AcadEntity) as AcadPolyline;
                ESRI.ArcGIS.Geometry.ISegmentCollection shpSegColl = new ESRI.ArcGIS.Geometry.PolygonClass();
                DisPolyline((prAcadEnt as AcadEntity) as AcadPolyline, shpSegColl);

                shpGeometry = (shpSegColl as ESRI.ArcGIS.Geometry.IGeometry);
            }
            else if ((prAcadEnt as AcadEntity) is IAcadLWPolyline)
            {
                AcadLWPolyline pAcadLWPLine = (prAcadEnt as AcadEntity) as AcadLWPolyline;
                ESRI.ArcGIS.Geometry.ISegmentCollection shpSegColl = new ESRI.ArcGIS.Geometry.PolygonClass();
                DisLWPolyline(pAcadLWPLine, shpSegColl);
                shpGeometry = (shpSegColl as ESRI.ArcGIS.Geometry.IGeometry);
            }
            else if ((prAcadEnt as AcadEntity) is IAcadCircle)
            {
                // A circle becomes a polygon with one full-circle arc, centred on the CAD centre's
                // X and Y with the same radius.
                IAcadCircle pAcadCircle = (prAcadEnt as AcadEntity) as IAcadCircle;
                double[] center = pAcadCircle.Center as double[];
                ESRI.ArcGIS.Geometry.IPoint curP = new ESRI.ArcGIS.Geometry.PointClass();
                curP.X = center[0];
                curP.Y = center[1];
                ESRI.ArcGIS.Geometry.IConstructCircularArc pArc = new ESRI.ArcGIS.Geometry.CircularArcClass();
                // true builds the circle counterclockwise.
                pArc.ConstructCircle(curP, pAcadCircle.Radius, true);
                ESRI.ArcGIS.Geometry.ISegmentCollection shpSegColl = new ESRI.ArcGIS.Geometry.PolygonClass();
                shpSegColl.AddSegment(pArc as ESRI.ArcGIS.Geometry.ISegment, ref clMissing, ref clMissing);
                shpGeometry = (shpSegColl as ESRI.ArcGIS.Geometry.IGeometry);
            }

            // Only a closed outline (its last vertex back at its first) is a polygon.
            if (shpGeometry == null || !(shpGeometry as ESRI.ArcGIS.Geometry.ICurve).IsClosed)
                return null;
            // Rings are cleaned of very short segments, sorted by area, and given orientations so
            // the largest ring is exterior and all others are holes.
            if (shpGeometry is ESRI.ArcGIS.Geometry.IPolygon)
            {
                ESRI.ArcGIS.Geometry.IGeometryCollection pNewPolygonGeo = shpGeometry as ESRI.ArcGIS.Geometry.IGeometryCollection;
                ESRI.ArcGIS.Geometry.IRing pRing;
                List<ESRI.ArcGIS.Geometry.IRing> ringList = new List<ESRI.ArcGIS.Geometry.IRing>();
                System.Collections.ArrayList areaArray = new System.Collections.ArrayList();
                // Two sentinels bound the sorted area list: a very negative area below any
                // absolute area, and a very large one above it. Each real ring then always has a
                // slot between two neighbours.
                ringList.Add(null);
                areaArray.Add(Double.MinValue / 2);
                ringList.Add(null);
                areaArray.Add(Double.MaxValue / 2);
                // Each ring is rebuilt from its segments, then insertion-sorted by absolute area
                // into areaArray, with ringList kept in the same order.
                for (int i = 0; i < pNewPolygonGeo.GeometryCount; i++)
                {
                    pRing = pNewPolygonGeo.get_Geometry(i) as ESRI.ArcGIS.Geometry.IRing;
                    ESRI.ArcGIS.Geometry.IArea pAreaEnvelope = pNewPolygonGeo.get_Geometry(i) as ESRI.ArcGIS.Geometry.IArea;
                    ESRI.ArcGIS.Geometry.ISegmentCollection pSegmentColl = pRing as ESRI.ArcGIS.Geometry.ISegmentCollection;
                    ESRI.ArcGIS.Geometry.ISegmentCollection clonedPath = new ESRI.ArcGIS.Geometry.RingClass();

                    // Segments that are empty or no longer than 0.002 map units are dropped from
                    // the rebuilt ring.
                    for (int j = 0; j < pSegmentColl.SegmentCount; j++)
                    {                        
                        //去除超短线
                        if (!pSegmentColl.get_Segment(j).IsEmpty && pSegmentColl.get_Segment(j).Length > 0.002)
                        {
                            clonedPath.AddSegment(pSegmentColl.get_Segment(j), ref clMissing, ref clMissing);
                        }
                        else
                        {
                            continue;
                        }
                    }
                    pRing = clonedPath as ESRI.ArcGIS.Geometry.IRing;
                    
                    double dArea = System.Math.Abs((pRing as ESRI.ArcGIS.Geometry.IArea).Area);
                    // The ring is inserted before the first stored area that exceeds it. For
                    // example, areas 5 then 20 give [low, 5, 20, high]; an equal area goes after
                    // its match.
                    for (int k = 0; k < areaArray.Count - 1; k++)
                    {
                        if (dArea >= double.Parse(areaArray[k].ToString()) && dArea < double.Parse(areaArray[k + 1].ToString()))
                        {
                            areaArray.Insert(k + 1, dArea);
                            ringList.Insert(k + 1, pRing);
                            break;
                        }
                    }

                }
                // Dropping both sentinels leaves only the real rings, in ascending area order.
                ringList.RemoveAt(0);
                areaArray.RemoveAt(0);
                ringList.RemoveAt(ringList.Count - 1);
                areaArray.RemoveAt(areaArray.Count - 1);

                // The last ring has the largest area and is made exterior; every smaller ring is
                // reversed if needed to become interior.
                for (int i = 0; i < ringList.Count; i++)
                {
                    pRing = ringList[i];
                    if (i == ringList.Count - 1)
                    {
                        if (!pRing.IsExterior)
                        {
                            pRing.ReverseOrientation();
                        }
                    }
                    else
                    {
                        if (pRing.IsExterior)
                        {
                            pRing.ReverseOrientation();
                        }
                    }
                }
                // A new polygon is assembled from the rings in ascending area order, replacing the
                // converted geometry.
                ESRI.ArcGIS.Geometry.IGeometryCollection pNewGeoColl = new ESRI.ArcGIS.Geometry.PolygonClass();
                for (int i = 0; i < ringList.Count; i++)
                {
                    pRing = ringList[i];
                    pNewGeoColl.AddGeometry(pRing as ESRI.ArcGIS.Geometry.IGeometry, ref clMissing, ref clMissing);
                }
                shpGeometry = pNewGeoColl as ESRI.ArcGIS.Geometry.IPolygon;
            }
            return shpGeometry;
        }

        #region 处理闭合图元
        /// <summary>
		/// Add the segments of the CAD LWPolyline entity to a segment collection
		/// </summary>
		/// <param name="prAcadLWPLine">a CAD LWPolyline entity</param>
		/// <param name="prSegColl">the segment collection to fill</param>
		/// 线构面,对于2004版本的cad实体
		private void DisLWPolyline(AcadLWPolyline prAcadLWPLine, ESRI.ArcGIS.Geometry.ISegmentCollection prSegColl)
		{
			//create the segments of the shape
			double[] adCoord = (double[])((IAcadLWPolyline)prAcadLWPLine).Coordinates;
          
			//create the points of the shape
			ESRI.ArcGIS.Geometry.IPoint[] pPointAry = new ESRI.ArcGIS.Geometry.PointClass[adCoord.Length / 2];
			// Coordinates are flat X,Y pairs, two doubles per vertex; for example, 8 values give 4
			// points.
			for (int i = 0; i < pPointAry.Length; i++)
			{
				pPointAry[i] = new ESRI.ArcGIS.Geometry.PointClass();
				pPointAry[i].X = adCoord[2 * i];
				pPointAry[i].Y = adCoord[2 * i + 1];
			}          

			//judge the arctype of the segments

			//search the AcadLWPolyline bulge
			//>0 : anticlockwise ; <0 : clockwise ; =0 : the line segment
			double dBulge = 0;

			//build the segments in the polyline
			ESRI.ArcGIS.Geometry.ISegment           pSeg;
			ESRI.ArcGIS.Geometry.IPoint             pPoint;
			//if AcadLWPolyline is closed,the segments will equal to the points,
			//while AcadLWPolyline will only get pPointAry.Length-1 segments
			//the reason is that many last points are the same to the first point
			int nLoopTimes = ((IAcadLWPolyline)prAcadLWPLine).Closed ? pPointAry.Length : pPointAry.Length - 1;
			// A closed polyline has one segment per vertex, the last returning to vertex 0; an
			// open one has one segment fewer.
			for (int i = 0; i < nLoopTimes; i++)
			{
				//get the bulge of the current AcadLWPolyline
				dBulge = ((IAcadLWPolyline)prAcadLWPLine).GetBulge(i);

				//the next point 
				//especially when AcadLWPolyline closed,the next of the last one is the first one
				if (i == pPointAry.Length - 1)  
				{
					// Only reached on a closed polyline's last segment, which ends at the first
					// vertex.
					pPoint = pPointAry[0];
				}
				else
				{
					pPoint = pPointAry[i + 1];
				}

				// Bulge 0 means a straight segment between the two vertices.
				if (dBulge == 0)
				{
					pSeg = new ESRI.ArcGIS.Geometry.LineClass();
					pSeg.FromPoint = pPointAry[i];
					pSeg.ToPoint = pPoint;                
				}
				else
				{
					// A positive bulge runs counterclockwise and a negative one clockwise.
					ESRI.ArcGIS.Geometry.IConstructCircularArc pArc = new ESRI.ArcGIS.Geometry.CircularArcClass();
					bool isCounterClockwise = dBulge > 0 ? true : false;
					// Bulge is the tangent of a quarter of the arc's included angle, so
					// 4·atan(|bulge|) gives the angle; bulge 1 gives π, a half circle.
					double dAngle = System.Math.Atan(System.Math.Abs(dBulge)) * 4;
					pArc.ConstructEndPointsAngle(pPointAry[i], pPoint, isCounterClockwise, dAngle);
					pSeg = (ESRI.ArcGIS.Geometry.ISegment)pArc;
				}  
				// Segments are appended in vertex order, so the collection traces the polyline.
				prSegColl.AddSegment(pSeg, ref clMissing, ref clMissing);
			}
        }

        /// <summary>
        /// Add the segments of the CAD Polyline entity to a segment collection
        /// </summary>
        /// <param name="prAcadPLine">a CAD Polyline entity</param>
        /// <param name="prSegColl">the segment collection to fill</param>
        /// 线构面,对于2002版本的cad实体
        private void DisPolyline(AcadPolyline prAcadPLine, ESRI.ArcGIS.Geometry.ISegmentCollection prSegColl)
        {
            //create the segments of the shape
            double[] adCoord = (double[])((IAcadPolyline)prAcadPLine).Coordinates;

            //create the points of the shape
            ESRI.ArcGIS.Geometry.IPoint[] pPointAry = new ESRI.ArcGIS.Geometry.PointClass[adCoord.Length / 3];
            // Old-style polyline coordinates hold X,Y,Z triples; Z is dropped and only X and Y are
            // kept.
            for (int i = 0; i < pPointAry.Length; i++)
            {
                pPointAry[i] = new ESRI.ArcGIS.Geometry.PointClass();
                pPointAry[i].X = adCoord[3 * i];
                pPointAry[i].Y = adCoord[3 * i + 1];
            }

            //judge the arctype of the segments
            if (((IAcadPolyline)prAcadPLine).Type == AcPolylineType.acSimplePoly)       //simple polyline
            {
                //search the AcadPolyline bulge
                //>0 : anticlockwise ; <0 : clockwise ; =0 : the line segment
                double dBulge = 0;

                //build the segments in the polyline
                ESRI.ArcGIS.Geometry.ISegment pSeg;
                ESRI.ArcGIS.Geometry.IPoint pPoint;
                // Same segment count rule as for light polylines: the number of vertices when
                // closed, one fewer when open.
                int nLoopTimes = ((IAcadPolyline)prAcadPLine).Closed ? pPointAry.Length : pPointAry.Length - 1;
                for (int i = 0; i < nLoopTimes; i++)
                {
                    dBulge = ((IAcadPolyline)prAcadPLine).GetBulge(i);

                    if (i == pPointAry.Length - 1)
                    {
                        pPoint = pPointAry[0];
                    }
                    else
                    {
                        pPoint = pPointAry[i + 1];
                    }

                    if (dBulge == 0)
                    {
                        pSeg = new ESRI.ArcGIS.Geometry.LineClass();
                        pSeg.FromPoint = pPointAry[i];
                        pSeg.ToPoint = pPoint;
                    }
                    else
                    {
                        ESRI.ArcGIS.Geometry.IConstructCircularArc pArc = new ESRI.ArcGIS.Geometry.CircularArcClass();
                        // Same bulge-to-angle conversion as in DisLWPolyline, with direction taken
                        // from the bulge sign.
                        double dAngle = System.Math.Atan(System.Math.Abs(dBulge)) * 4;
                        pArc.ConstructEndPointsAngle(pPointAry[i], pPoint, dBulge > 0, dAngle);
                        pSeg = (ESRI.ArcGIS.Geometry.ISegment)pArc;
                    }
                    prSegColl.AddSegment(pSeg, ref clMissing, ref clMissing);
                }
            }
            else                                                 //2d-polyline
            {
                //add the points to the ring              

                ESRI.ArcGIS.Geometry.IPointCollection pPointColl = prSegColl as ESRI.ArcGIS.Geometry.IPointCollection;
                // Polyline types other than simple ones are added vertex by vertex, with no bulge
                // arcs, then smoothed.
                for (int i = 0; i < pPointAry.Length; i++)
                {
                    pPointColl.AddPoint(pPointAry[i], ref clMissing, ref clMissing);
                }

                // A closed polyline repeats its first vertex so the point sequence ends where it
                // began.
                if (((IAcadPolyline)prAcadPLine).Closed)
                {
                    pPointColl.AddPoint(pPointAry[0], ref clMissing, ref clMissing);
                }

                //smooth the ring               
                if (pPointColl is ESRI.ArcGIS.Geometry.IPath)
                {
                    (pPointColl as ESRI.ArcGIS.Geometry.IPath).Smooth(0);
                }
                else
                {
                    (pPointColl as ESRI.ArcGIS.Geometry.IPolycurve).Smooth(0);
                }
            }
        }
        #endregion
        #endregion
    }
}
