/*
 * Backs a map-side panel for planned pipelines with three jobs. It cuts a user-drawn polygon down
 * by the clearance buffers of the pipes it crosses, it collects clicked points for a planned line,
 * and it moves planned line and point features into another SDE geodatabase. The buttons set
 * m_ShapeType, and the map mouse handlers act on that mode. Clicked points and their point numbers
 * build up in two parallel lists, which the after-draw handler replays as a red line on each
 * redraw. The coordinate form can then correct the most recent point. Most operations depend on
 * the planned classes held in m_GHLineClass and m_GHPointClass.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.DataSourcesGDB;
using ComStructEnumLib;
using ZenroZo.Utility;
using ZenroZo.FrameWork;
using DevExpress.XtraEditors;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Display;
using System.Data;
using System.Runtime.InteropServices;


namespace ZenroZo.PipeTools.辅助设计
{
    public partial class AssistDesign : UserControl
    {
        /// <summary>
        /// Drawing mode that the map mouse handlers act on; Null means clicks on the map are
        /// ignored by this panel.
        /// </summary>
        enum ShapeType
        {
            Null = 0,
            Polyline = 1,
            Polygon = 2,

        }

        public AssistDesign()
        {
            InitializeComponent();
            // The panel starts idle, so map clicks do nothing until a button picks a mode.
            this.m_ShapeType = ShapeType.Null;
        }

        private IMapControlEvents2_Event m_MapEvents;
        private IActiveViewEvents_Event m_AVEvent;
        /// <summary>
        /// Set by the polygon and polyline buttons, and put back to Null after a polygon analysis
        /// finishes.
        /// </summary>
        private ShapeType m_ShapeType;
        /// <summary>
        /// Analysis area, drawn in the foreground phase by the after-draw handler; CutArea replaces
        /// it with smaller shapes and the clear button sets it to null.
        /// </summary>
        private IGeometry m_Geometry;
        /// <summary>
        /// Red rubber-band line for the planned line; it is created on the first clicked point and
        /// rebuilt on every redraw.
        /// </summary>
        private INewLineFeedback m_pNewLineFeedBack = null;

        /// <summary>
        /// Points of the planned line in click order. It holds entries parallel to m_ExpNo, so
        /// index i of each list describes the same vertex, and both are added to and removed from
        /// together.
        /// </summary>
        private List<IPoint> m_Point;
        private List<string> m_ExpNo;

        private IFeatureClass m_GHLineClass = null;
        private IFeatureClass m_GHPointClass = null;

        /// <summary>
        /// Most recently placed vertex and its number; the coordinate form callback uses them to
        /// find and replace that vertex.
        /// </summary>
        private IPoint m_CurPoint;
        private string m_CurExpNo;

        /// <summary>
        /// Coordinate entry form; it is reused while it stays open and is recreated once disposed.
        /// </summary>
        private frmCoordinate frm;
        /// <summary>
        /// Fills the pipe-type combo with one item per checkable layer and the burial-type combo
        /// with code rows for the planned line class. Any exception is swallowed, so the combos
        /// keep whatever was added before the failure.
        /// </summary>
        private void initComBoBox()
        {
            try
            {
                comboBoxEdit_PipeType.Properties.Items.Clear();
                comboBoxEdit_DType.Properties.Items.Clear();
                List<string> ListLayer = Chi2EngConversion.GetInstance.GetPipeCheckLayerName();
                string ParentCode = ""; string PipeKindCode = ""; string PipeKind = "";
                string GHPipeLayerName = OperateSysValueSetClass.get_SysValueSet("GHLineName").ToUpper();
                string dbid = "";
                foreach (string s in ListLayer)
                {
                    // The planned line layer itself and any point layer are left out, so only
                    // existing pipe line layers can be chosen as the type.
                    if (s == GHPipeLayerName || s.Contains(ComClass.PointLayerLag))
                    {
                        continue;
                    }
                    // dbid is overwritten on each layer, so the burial-type lookup below uses the
                    // database id of the last layer handled in the loop.
                    dbid = Chi2EngConversion.GetInstance.GetDatabaseIdFromLayerFullName(s);
                    PipeKindCode = Chi2EngConversion.GetInstance.GetPipeKindCustomInfo(s, "PIPEKINDCODE");
                    PipeKind = Chi2EngConversion.GetInstance.GetPipeKindCustomInfo(s, "PIPEKIND");
                    ParentCode = Chi2EngConversion.GetInstance.GetPipeParentCode(s);
                    comboItem pArt = new comboItem();
                    pArt.msgStr = PipeKind;
                    pArt.tagStr = PipeKindCode;
                    // keyStr holds the parent code that the pipe-type change handler tests, and
                    // memoStr holds the full layer name.
                    pArt.keyStr = ParentCode;
                    pArt.memoStr = s;
                    this.comboBoxEdit_PipeType.Properties.Items.Add(pArt);
                }
                // Selecting index 0 raises SelectedIndexChanged, which sets whether the pressure
                // box is enabled for the first type.
                this.comboBoxEdit_PipeType.SelectedIndex = 0;

                IDataset pDtabase = m_GHLineClass as IDataset;
                string ClassName = pDtabase.BrowseName.ToUpper().Replace(ComClass.SdeSeverPre, "");
                string AttName = Chi2EngConversion.GetInstance.GetS2UserDataFieldName("埋设方式", ClassName);
                // Code rows are picked by the field name used for burial method in the planned
                // line class, together with the database id.
                DataRow[] dr = Chi2EngConversion.GetInstance.AttCodeConversionTab.Select("ATTNAME='" + AttName + "' and databaseid='" + dbid + "'");
                foreach (DataRow drtemp in dr)
                {
                    comboItem pArt = new comboItem();
                    pArt.msgStr = drtemp["kind"].ToString();
                    pArt.tagStr = drtemp["code"].ToString();
                    this.comboBoxEdit_DType.Properties.Items.Add(pArt);
                }
                this.comboBoxEdit_DType.SelectedIndex = 0;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Handles left clicks only, and only while a drawing mode is active and no other map tool
        /// is set, so that a map tool keeps its own clicks.
        /// </summary>
        private void m_MapEvents_OnMouseDown(int button, int shift, int x, int y, double mapX, double mapY)
        {
            if (m_ShapeType==ShapeType.Null||m_AxMapControl.CurrentTool!=null||button!=1)
            {
                return;
            }

            switch (m_ShapeType)
            {
                case ShapeType.Null:
                    break;
                // Polygon mode is a one-shot: the user tracks a polygon, the pipes it touches are
                // collected, and the area is cut. The mode then goes back to Null, and the
                // foreground refresh makes the after-draw handler draw the result.
                case ShapeType.Polygon:
                    m_Geometry = m_AxMapControl.TrackPolygon();
                    selectPipe();
                    CutArea();
                    m_ShapeType = ShapeType.Null;
                    m_AxMapControl.Refresh(esriViewDrawPhase.esriViewForeground, null, null);
                    break;
                case ShapeType.Polyline:
                    IPoint pPoint = m_AxMapControl.ToMapPoint(x, y);
                    // A click within the snap radius of an existing planned point uses that
                    // point's own geometry; otherwise the clicked location is kept and the
                    // coordinate form opens so the user can type exact values.
                    IFeature ExistFeature = PointExist(pPoint);
                    if (ExistFeature == null)
                    {
                        if (frm == null || frm.IsDisposed)
                        {
                            frm = new frmCoordinate();
                            frm.Owner = Global.SysMainFrm;
                        }
                        if (pPoint != m_CurPoint)
                        {
                            m_CurPoint = pPoint;
                            // Coordinates are rounded to two decimals by formatting and parsing
                            // again; for example 123.456 becomes "123.46", then 123.46.
                            frm.X = double.Parse(m_CurPoint.X.ToString("0.00"));
                            frm.Y = double.Parse(m_CurPoint.Y.ToString("0.00"));
                            frm.changeValue();
                        }
                        
                        frm.Show();
                        frm.SelectMessage += new frmCoordinate.OKEventHandler(frm_SelectMessage);
                    }
                    else
                    {
                        m_CurPoint = ExistFeature.Shape as IPoint;
                    }
                    // For a snapped point the number is read from the feature; with no feature it
                    // comes from the server time string (see GetGHExpNo).
                    m_CurExpNo = GetGHExpNo(ExistFeature);
                                        
                    m_Point.Add(m_CurPoint);
                    m_ExpNo.Add(m_CurExpNo);
                    // The first point starts the red feedback line, and each later point extends
                    // it.
                    if (m_pNewLineFeedBack == null)
                    {
                        m_pNewLineFeedBack = new NewLineFeedbackClass();
                        IRgbColor pColor = new RgbColorClass();
                        pColor.Red = 255;
                        pColor.Blue = 0;
                        pColor.Green = 0;
                        ISimpleLineSymbol pSimpleLineSymbol = m_pNewLineFeedBack.Symbol as ISimpleLineSymbol;
                        pSimpleLineSymbol.Color = pColor;
                        m_pNewLineFeedBack.Display = m_AxMapControl.ActiveView.ScreenDisplay;
                        m_pNewLineFeedBack.Start(m_CurPoint);
                    }
                    else
                    {
                        m_pNewLineFeedBack.AddPoint(m_CurPoint);
                    }
                    m_AxMapControl.Refresh(esriViewDrawPhase.esriViewForeground, null, null);
                    
                    break;
                default:
                    break;
            }
          
        }

        /// <summary>
        /// While a line is in progress, the loose end of the feedback follows the cursor.
        /// </summary>
        private void m_MapEvents_OnMouseMove(int button, int shift, int x, int y, double mapX, double mapY)
        {
            if (m_pNewLineFeedBack != null)
            {
                IPoint mPoint = m_AxMapControl.ToMapPoint(x, y);
                m_pNewLineFeedBack.MoveTo(mPoint);
            }
        }
        /// <summary>
        /// A redraw can wipe the feedback, so on each draw phase it is rebuilt from every stored
        /// point, first point first. Only the foreground phase draws the analysis geometry, so it
        /// lands on top of the map.
        /// </summary>
        private void pAVEvent_AfterDraw(IDisplay Display, esriViewDrawPhase phase)
        {

           if (this.m_Point != null && this.m_Point.Count > 0)
            {
                m_pNewLineFeedBack = new NewLineFeedbackClass();
                IRgbColor pColor = new RgbColorClass();
                pColor.Red = 255;
                pColor.Blue = 0;
                pColor.Green = 0;
                ISimpleLineSymbol pSimpleLineSymbol = m_pNewLineFeedBack.Symbol as ISimpleLineSymbol;
                pSimpleLineSymbol.Color = pColor;
                m_pNewLineFeedBack.Display = m_AxMapControl.ActiveView.ScreenDisplay;
                m_pNewLineFeedBack.Start(m_Point[0]);
                for (int i = 1; i < m_Point.Count; i++)
                {
                    m_pNewLineFeedBack.AddPoint(m_Point[i]);
                }
            }
            if (phase == esriViewDrawPhase.esriViewForeground&&m_Geometry!=null)
            {
                Global.DrawSymbol(m_Geometry);
            }
        }


        /// <summary>
        /// Enters polygon mode and clears the current tool so the panel's mouse handler receives
        /// the click. It also starts a new feature list, because selectPipe only appends to it.
        /// </summary>
        private void simpleButton_Rect_Click(object sender, EventArgs e)
        {
            Global.OutputMessage(this, "在需要分析的区域，绘制多边形，进行分析");
            this.m_ShapeType = ShapeType.Polygon;
            this.m_AxMapControl.CurrentTool = null;
            this.m_ListFeature = new List<IFeature>();

        }

        /// <summary>
        /// Prepares line drawing: editing is started if needed, and the planned line layer becomes
        /// the current layer, matched by the class alias name. If that layer is not in the map, a
        /// message is shown and drawing mode is not entered.
        /// </summary>
        private void simpleButton_DrawPolyline_Click(object sender, EventArgs e)
        {
            if (!ZenroZo.CydeTix.Common.IsStartEdit)
            {
                ZenroZo.CydeTix.Common.StartEdit(m_AxMapControl, Global.SdeFeatureWorkspace, false);
            }
            if (Global.CurrentFeatureLayer == null ||
                Global.CurrentFeatureLayer.FeatureClass.AliasName != m_GHLineClass.AliasName)
            {
                IDataset pDtabase = m_GHLineClass as IDataset;
                IFeatureLayer pFLayer = GetLayer(pDtabase.BrowseName);
                if (pFLayer == null)
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("规划图层不存在，请先配置!", "注意", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                Global.CurentLayer(pFLayer.Name);
                Global.CurrentFeatureLayer = pFLayer;
            }
            

            Global.OutputMessage(this, "左键点击地图，绘制规划管线，Enter结束绘制,Esc取消绘制");
            this.m_ShapeType = ShapeType.Polyline;
            this.m_AxMapControl.CurrentTool = null;
            // New lists discard any earlier line, so each press of the button begins a new planned
            // line.
            this.m_Point = new List<IPoint>();
            this.m_ExpNo = new List<string>();
		}

        private void simpleButton_Clear_Click(object sender, EventArgs e)
        {
            // With no geometry, the after-draw handler skips drawing the area, and the refresh
            // removes it from the screen.
            this.m_Geometry = null;
            this.m_AxMapControl.Refresh(esriViewDrawPhase.esriViewForeground, null, null);
        }
		
        /// <summary>
        /// Opens the target SDE connection from the dialog's values, then moves planned lines and
        /// then planned points. If the connection fails, nothing is moved.
        /// </summary>
        private void simpleButton_Move_Click(object sender, EventArgs e)
        {
            SetMoveBase pFm = new SetMoveBase();
            pFm.Owner = Global.SysMainFrm;
            if (pFm.ShowDialog() == DialogResult.OK)
            {
                IWorkspaceFactory pWsFactory = new SdeWorkspaceFactoryClass();
                IFeatureWorkspace targetWorkspace = null;
                IPropertySet pProSde = new PropertySetClass();
                pProSde.SetProperty("SERVER", pFm.SdeServer);
                pProSde.SetProperty("USER", pFm.SdeUser);
                pProSde.SetProperty("INSTANCE", pFm.SdeInstance);
                pProSde.SetProperty("PASSWORD", pFm.SdePwd);
                pProSde.SetProperty("VERSION", ComClass.SdeDefault + "DEFAULT");
               
                try
                {
                    IWorkspace workspace = pWsFactory.Open(pProSde, 0);
                    targetWorkspace = workspace as IFeatureWorkspace;
                }
                catch (Exception e1)
                {
                    XtraMessageBox.Show("目标库连接失败," + e1.Message);
                    return;
                }

                // Both moves run even if the line move fails, and the success message appears only
                // when both return true; each failure has already shown its own message.
                bool linesMoved = GHDataMove(targetWorkspace, m_GHLineClass, ComClass.LineLayerLag);
                bool pointsMoved = GHDataMove(targetWorkspace, m_GHPointClass, ComClass.PointLayerLag);
                m_AxMapControl.ActiveView.Refresh();
                if (linesMoved && pointsMoved)
                    ZenroZo.FrameWork.Global.OutputMessage(this, "数据迁移成功！"); 
            }
        }

		
        /// <summary>
        /// Enables the pressure/voltage box only for the parent codes RQ, DL, TX and GY, and
        /// disables it for every other type.
        /// </summary>
        private void comboBoxEdit_PipeType_SelectedIndexChanged(object sender, EventArgs e)
        {
            comboItem ci = this.comboBoxEdit_PipeType.SelectedItem as comboItem;
            if (ci.keyStr == "RQ" || ci.keyStr == "DL" || ci.keyStr == "TX" || ci.keyStr == "GY")
            {
                textEdit_Press.Enabled = true;
            }
            else
            {
                textEdit_Press.Enabled = false;
            }
        }
    /// <summary>
    /// 查询所有被选中的管线
    /// </summary>
        private void selectPipe()
        {
            // Adds to m_ListFeature every feature from the visible polyline pipe layers that
            // intersects m_Geometry and passes the end-time filter. Layers nested in groups are
            // included because get_Layers is called with recursive set to true.
            try
            {
                IFeatureLayer pLayer = null;
                IFeatureClass pFeatureClass;
                string LayerName = "";
                ISpatialFilter pSpatialFilter = new SpatialFilterClass();
                pSpatialFilter.Geometry = m_Geometry;
                pSpatialFilter.GeometryField = "shape";
                pSpatialFilter.SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;
                pSpatialFilter.SearchOrder = esriSearchOrder.esriSearchOrderSpatial;
                // Only rows whose end-time field equals this fixed string are searched; the same
                // filter is used in PointExist and GHDataMove.
                pSpatialFilter.WhereClause = ComClass.p_endtime + "='99999999999999'";
                IDataset pDataset;
                UID pMapLayerUID = new UIDClass();
                pMapLayerUID.Value = "{40A9E885-5533-11d0-98BE-00805F7CED21}";
                IEnumLayer pEnumLayer = m_AxMapControl.Map.get_Layers(pMapLayerUID, true);
                IMapLayers pMapLayers = m_AxMapControl.Map as IMapLayers;
                pEnumLayer.Reset();
                pLayer = pEnumLayer.Next() as IFeatureLayer;
                while (pLayer != null)
                {
                    pFeatureClass = pLayer.FeatureClass;
                    pDataset = pLayer as IDataset;
                    LayerName = pDataset.BrowseName.ToUpper().Replace(ComClass.SdeSeverPre, "");
                    // Layer names are compared after upper-casing and removing the server prefix,
                    // in the same way as elsewhere in this class.
                    if (pFeatureClass.ShapeType == esriGeometryType.esriGeometryPolyline &&
                        pMapLayers.IsLayerVisible(pLayer) &&
                        Chi2EngConversion.GetInstance.isPipeLine(LayerName))
                    {
                        IFeatureCursor pCursor = pLayer.Search(pSpatialFilter, false);
                        IFeature pFeature = pCursor.NextFeature();
                        while (pFeature != null)
                        {
                            m_ListFeature.Add(pFeature);
                            pFeature = pCursor.NextFeature();
                        }
                        // Each cursor is released before the next layer is read.
                        ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pCursor);
                    }
                    pLayer = pEnumLayer.Next() as IFeatureLayer;
                }
                return;
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// 切割区域
        /// </summary>
        private void CutArea()
        {
            // Builds the clearance request from the panel inputs, then for each selected pipe asks
            // for the required horizontal clearance and subtracts that pipe's buffer from the
            // analysis area. The area therefore shrinks with every pipe that needs clearance.
            try
            {
                IGeometry pGeometry;
                getPipeJJInfo pTool = new getPipeJJInfo();
                PipeJJInfo pJJinfo = new PipeJJInfo();
                string SPGJ = "";
                comboItem pci = this.comboBoxEdit_PipeType.SelectedItem as comboItem;
                pJJinfo.ParentKind = pci.keyStr;
                pci = this.comboBoxEdit_DType.SelectedItem as comboItem;
                pJJinfo.D_Type = pci.tagStr;
                pJJinfo.Pressure = this.textEdit_Press.Text.Trim();
                pJJinfo.D_S = this.textEdit_DS.Text.Trim();
                // The diameter text becomes PipeWight. A value over 10 is divided by 1000; for
                // example "300" gives 0.3, while "0.8" stays 0.8. A text that fails to parse gives
                // 0.
                double.TryParse(pJJinfo.D_S, out pJJinfo.PipeWight);
                if (pJJinfo.PipeWight > 10) pJJinfo.PipeWight = pJJinfo.PipeWight / 1000;
                PipeJJInfo pResultJJInfo;
                foreach (IFeature pF in m_ListFeature)
                {
                    pResultJJInfo = pTool.DataDis(pF);
                    SPGJ = pTool.GetSPGJGF(pJJinfo, pResultJJInfo);
                    // A result of "可以为任意", an empty string or "0" means no cut. Any other value
                    // must parse as a number: for example "1.5" buffers the pipe by 1.5 map units
                    // and removes that band from the area.
                    if (SPGJ != "可以为任意" && SPGJ != "" && SPGJ != "0")
                    {
                        // Both shapes are simplified before the topological operations. m_Geometry
                        // is reassigned on each pass, so later pipes cut the already reduced
                        // shape.
                        ITopologicalOperator2 pTO_1 = m_Geometry as ITopologicalOperator2;
                        pTO_1.Simplify();
                        pGeometry = pF.Shape;
                        ITopologicalOperator2 pTO_2 = pGeometry as ITopologicalOperator2;
                        pTO_2.Simplify();
                        m_Geometry = pTO_1.Difference(pTO_2.Buffer(double.Parse(SPGJ)));
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 获取相交的点要素
        /// </summary>
        /// <param name="pPoint"></param>
        /// <returns></returns>
        private IFeature PointExist(IPoint pPoint)
        {
            // Looks for a planned point near the clicked point: 5 display points are converted
            // into map units, so the snap radius stays the same on screen at any zoom. Returns the
            // first match found, or null.
            ITopologicalOperator pTOPoint = pPoint as ITopologicalOperator;
            double Distance = this.m_AxMapControl.ActiveView.ScreenDisplay.DisplayTransformation.FromPoints(5);
            IGeometry pBufferGeometry = pTOPoint.Buffer(Distance);
            ISpatialFilter pSpatialFilter = new SpatialFilterClass();
            pSpatialFilter.Geometry = pBufferGeometry;
            pSpatialFilter.SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;
            pSpatialFilter.SearchOrder = esriSearchOrder.esriSearchOrderSpatial;
            pSpatialFilter.WhereClause = ComClass.p_endtime + "='99999999999999'";
            IFeatureCursor pCursor = this.m_GHPointClass.Search(pSpatialFilter, false);
            IFeature pFeature = pCursor.NextFeature();
            if (pFeature != null)
            {
                return pFeature;
            }
            return null;
        }

        /// <summary>
        /// Returns a planned point's number from the field named for "物探点号" in its class. With no
        /// feature, it returns the server time string without its first two characters.
        /// </summary>
        private string GetGHExpNo(IFeature pFeature)
        {
            if (pFeature != null)
            {
                IDataset pDtabase = pFeature.Class as IDataset;
                string ClassName = pDtabase.BrowseName.ToUpper().Replace(ComClass.SdeSeverPre, "");
                string FiledName =  Chi2EngConversion.GetInstance.GetS2UserDataFieldName("物探点号",ClassName);
                return pFeature.get_Value(pFeature.Fields.FindField(FiledName)).ToString();
            }
            else
            {
                string s = ZenroZo.Utility.DbUtil.GetInstance.GetServerNowDateStr();
                return   s.Substring(2);
            }
        }

        /// <summary>
        /// Copies each current feature of the source class into a target class chosen by its pipe
        /// kind, then deletes the source feature. Returns false after showing a message on the
        /// first exception; features handled before that stay in the target and are gone from the
        /// source.
        /// </summary>
        private bool GHDataMove(IFeatureWorkspace tSdeWorkspace, IFeatureClass sFeatureClass,string LayerType)
        {
            try
            {
                IFeatureClass pFeatureClass_t = null;
                string LayerName_t = "";
                int fieldIdx;
                string TablNname_t="";
                string pipeKind = "";string ClassTag = "";

                IDataset pDtabase = sFeatureClass as IDataset;
                string ClassName = pDtabase.BrowseName.ToUpper().Replace(ComClass.SdeSeverPre, "");
                string dbid = Chi2EngConversion.GetInstance.GetDatabaseIdFromLayerFullName(ClassName);
                string PipeKindFileName = Chi2EngConversion.GetInstance.GetLayerCustomInfo(ClassName, "LAYERENGNAME");
                string FiledName = Chi2EngConversion.GetInstance.GetS2UserDataFieldName("管线类型", PipeKindFileName, dbid);


                // Rows are ordered by pipetype so features of the same kind come together. The
                // target class then only has to be reopened when the kind changes; for example
                // kinds A, A, B open A's table once and then B's.
                string objectIdSql = "select objectid from " + pDtabase.BrowseName + " where " + ComClass.p_endtime + "='99999999999999' order by pipetype";
                ArrayList objectIds = DbUtil.GetInstance.GetFieldValue("objectid", objectIdSql);
                for (int i = 0; i < objectIds.Count; i++)
                {
                    // Object ids are read back as text and parsed; ids with no feature are
                    // skipped.
                    IFeature pFeature = sFeatureClass.GetFeature(int.Parse(objectIds[i].ToString()));

                    if (pFeature != null)
                    {
                        pipeKind = pFeature.get_Value(pFeature.Fields.FindField(FiledName)).ToString() ;
                        // ClassTag remembers the last kind seen and starts empty, so the first
                        // feature always opens a target class.
                        if (ClassTag != pipeKind)
                        {
                            ClassTag = pipeKind;
                            LayerName_t = Chi2EngConversion.GetInstance.GetPipeKindCustomInfo(pipeKind, "PIPEKINDCODE");             
                            // The target table name is the pipe kind code, then the layer tag,
                            // then the sub-database's class postfix.
                            TablNname_t = LayerName_t + LayerType + Chi2EngConversion.GetInstance.GetSubBaseCustomInfo(dbid, "DATACLASS_POSTFIX");
                            pFeatureClass_t = tSdeWorkspace.OpenFeatureClass(TablNname_t);
                        }
                    
                        IFeature pFeatureD = pFeatureClass_t.CreateFeature();
                        for (int j = 0; j < pFeature.Fields.FieldCount; j++)
                        {
                            // The source's read-only and shape fields are skipped here and the
                            // geometry is set separately below. Values are matched by field name,
                            // and source fields the target lacks are left out.
                            if (pFeature.Fields.get_Field(j).Editable && pFeature.Fields.get_Field(j).AliasName.ToUpper() != "SHAPE" && pFeature.Fields.get_Field(j).AliasName.ToUpper() != "SHAPE.LEN")
                            {
                                fieldIdx = pFeatureD.Fields.FindField(pFeature.Fields.get_Field(j).Name);
                                if (fieldIdx == -1)
                                    continue;
                                pFeatureD.set_Value(fieldIdx, pFeature.get_Value(j));
                            }
                        }
                        pFeatureD.Shape = pFeature.Shape;
                        // Each source feature is deleted once its copy is stored, so the planned
                        // data is moved rather than duplicated, and kept when the store fails.
                        pFeatureD.Store();
                        pFeature.Delete();
                    }
                }
            }
            catch (Exception e1)
            {
                XtraMessageBox.Show("数据迁移失败," + e1.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 查询指定图层
        /// </summary>
        /// <param name="LayerFullName"></param>
        /// <returns></returns>
        private IFeatureLayer GetLayer(string LayerFullName)
        {
            UID pMapLayerUID = new UIDClass();
            pMapLayerUID.Value = "{40A9E885-5533-11d0-98BE-00805F7CED21}";
            IEnumLayer pEnumLayer = m_AxMapControl.Map.get_Layers(pMapLayerUID, true);
            pEnumLayer.Reset();
            IFeatureLayer pLayer = pEnumLayer.Next() as IFeatureLayer;
            IDataset pDataset;
            while (pLayer != null)
            {
                pDataset = pLayer as IDataset;
                if (pDataset.BrowseName == LayerFullName)
                {
                    return pLayer;

                }
                pLayer = pEnumLayer.Next() as IFeatureLayer;
            }
            return null;
        }

        /// <summary>
        /// Callback from the coordinate form that replaces the latest vertex with the typed
        /// coordinates. The point is moved in place and appended again, and its number is looked up
        /// again at the new spot. The refresh makes the after-draw handler redraw the line from the
        /// updated list. Exceptions are ignored.
        /// </summary>
        private void frm_SelectMessage()
        {
            try
            {
                m_Point.Remove(m_CurPoint);
                m_ExpNo.Remove(m_CurExpNo);
                m_CurPoint.X = frm.X;
                m_CurPoint.Y = frm.Y;
                m_Point.Add(m_CurPoint);
                // A snap here only supplies the number; the vertex keeps the typed coordinates
                // rather than the found feature's geometry.
                IFeature ExistFeature = PointExist(m_CurPoint);
                m_CurExpNo = GetGHExpNo(ExistFeature);
                m_ExpNo.Add(m_CurExpNo);
                m_AxMapControl.Refresh(esriViewDrawPhase.esriViewForeground, null, null);
            }
            catch
            {
                 
            }
        }

        private void simpleButton_SP_Click(object sender, EventArgs e)
        {
            SPJJTool pTool = new SPJJTool();

            
        }

    }
}
