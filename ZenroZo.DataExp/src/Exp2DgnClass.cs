/*
 * Exports features from a list of feature layers, either clipped to an optional output region or
 * taken from each layer's current selection. Each feature's code is matched against a comparison
 * table to get an entity name and colour, and the feature is then handed to point or line
 * handlers, with optional labels built from per-user field lists. ExportData drives the whole run:
 * it loads configuration, refreshes a template copy under the startup folder, shows a progress
 * form, and sets the drawing scale from the first layer's database. Fields such as LayerFullName,
 * m_DataBaseID, m_MainFieldName and m_CodeValue are set per layer or per feature and read by the
 * later helpers. getLaberInfo must fill the label dictionaries before Do_Laber reads them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.SystemUI;
using ZenroZo.FrameWork;
using ZenroZo.Utility;
using AlsaRel;
using ComStructEnumLib;

using ESRI.ArcGIS.Carto;

using ESRI.ArcGIS.DataSourcesFile;

namespace ZenroZo.DataExp
{
    class Exp2DgnClass : ExpFather
    {                
        /// <summary>
        /// Progress form created at the start of ExportData and hidden and closed once every layer
        /// has been visited.
        /// </summary>
        private ZenroZo.Utility.frmProgress m_frmProgress = null;
        /// <summary>
        /// Drawing scale factor, reset to 1 on each run, then halved for a database scale of 500
        /// and doubled for 2000. For example, DATABASESCALE "500" gives 0.5, and "1000" leaves it
        /// at 1.
        /// </summary>
        private double m_DwgScale = 1;
        /// <summary>
        /// Lower-cased name of the field that holds each feature's code, looked up from
        /// m_SysCheckValueDT when a layer's database requires it.
        /// </summary>
        private string m_MainFieldName;
        /// <summary>
        /// Upper-cased browse name of the layer being exported, with the server prefix removed;
        /// getFieldValue and Do_Laber use it to look up the pipe kind code.
        /// </summary>
        private string LayerFullName;
        /// <summary>
        /// Database id of the first layer only; it is used solely to pick the drawing scale.
        /// </summary>
        private string databaseid = null;
        /// <summary>
        /// Database id of the current layer; comparing it with the next layer's id lets non-pipe
        /// layers from the same database reuse m_MainFieldName without a new lookup.
        /// </summary>
        private string m_DataBaseID;
        /// <summary>
        /// Code of the last feature looked up; while it stays the same, the comparison rows already
        /// in myarr are reused instead of selecting again.
        /// </summary>
        private string m_CodeValue;
        /// <summary>
        /// Approximation of pi, used only to fold label angles in Do_Laber.
        /// </summary>
        private const double PAI = 3.14159;
        /// <summary>
        /// Maps a CAD label layer name to the fields shown in point labels (m_LineFields does the
        /// same for lines); both are filled by getLaberInfo and stay null unless labels are
        /// requested.
        /// </summary>
        private Dictionary<string, List<string>> m_PointFields = null;
        private Dictionary<string, List<string>> m_LineFields = null;
        /// <summary>
        /// Returns without doing anything when the layer list is empty or LoadConfigInfo fails;
        /// otherwise every listed layer is visited in order.
        /// </summary>
        public override void ExportData(ArrayList LayerList, IGeometry OutputRegion, string expfilePath, string curProjName)
        {
            if (LayerList.Count <= 0)
                return;
            if (!LoadConfigInfo())
                return;
            // Deleting the old templet1.dgn first lets File.Copy succeed, since it throws when the
            // target already exists, and each run starts again from an unmodified copy of
            // templet.dgn.
            if (System.IO.File.Exists(Application.StartupPath+"\\todwg\\dgn\\templet1.dgn"))
                System.IO.File.Delete(Application.StartupPath + "\\todwg\\dgn\\templet1.dgn");
            System.IO.File.Copy(Application.StartupPath + "\\todwg\\dgn\\templet.dgn", Application.StartupPath + "\\todwg\\dgn\\templet1.dgn");
            m_frmProgress = new ZenroZo.Utility.frmProgress();
            m_frmProgress.Text = "数据导出";
            m_frmProgress.Owner = Global.SysMainFrm;
            m_frmProgress.Show();
            m_frmProgress.SetProg1MaxValue(LayerList.Count);
            m_frmProgress.SetStatus1("正在导出数据");
            // DoEvents lets the progress form paint before the long export loop blocks the UI
            // thread.
            Application.DoEvents();
            int dgncolor = 0;
            // Id of the pipe database from system settings; layers from it choose their code key
            // by layer type rather than using the generic CODE key.
            string pipedbid = OperateSysValueSetClass.get_SysValueSet("PipeDataBaseId");
            string[] fields = null;
        
                      
            IDataset pDataset = (LayerList[0] as IFeatureLayer) as IDataset;
                            
            ISpatialFilter pSF = new SpatialFilterClass() as ISpatialFilter;
            DataRow[] myarr = null;
            m_DwgScale = 1;
            // The scale is taken from the first layer's database and applies to every layer in the
            // run.
            databaseid = Chi2EngConversion.GetInstance.GetDatabaseIdFromLayerFullName(pDataset.BrowseName.ToUpper().Replace(ComClass.SdeSeverPre, ""));
            if (databaseid != "")
            {
                // DATABASESCALE must parse as a number, otherwise double.Parse throws out of
                // ExportData before any layer is exported.
                double DBScale = double.Parse(Chi2EngConversion.GetInstance.GetSubBaseCustomInfo(databaseid, "DATABASESCALE"));
                // Comparing via ToString turns 500.0 into "500", so only the exact values 500 and
                // 2000 change the scale.
                if (DBScale.ToString() == "500")
                    m_DwgScale = m_DwgScale / 2;
                else if (DBScale.ToString() == "2000")
                    m_DwgScale = m_DwgScale * 2;
            }

            // The region is simplified once before it becomes the query geometry; SpatialRel is
            // chosen later per layer.
            if (OutputRegion != null)
            {
                ((ITopologicalOperator2)OutputRegion).IsKnownSimple = false;
                ((ITopologicalOperator2)OutputRegion).Simplify();
                pSF.Geometry = OutputRegion;
                pSF.GeometryField = "SHAPE";
                pSF.SearchOrder = esriSearchOrder.esriSearchOrderSpatial;
                pSF.WhereClause = Global.CurVersionWhereClause;            
            }

            if (ExpLaber)
                getLaberInfo();

            // Only layers whose normalised full name appears in this check list are exported; all
            // others are skipped silently.
            List<string> chkList = Chi2EngConversion.GetInstance.GetPipeCheckLayerName();
            for (int i = 0; i < LayerList.Count; i++)
            {
                {
                    IFeatureCursor pFeatureCursor = null;
                    ICursor pCursor = null;

                    IFeatureLayer layer = LayerList[i] as IFeatureLayer;
                    pDataset = layer as IDataset;
                    LayerFullName = pDataset.BrowseName.ToUpper().Replace(ComClass.SdeSeverPre, "").Trim();
                    if (!chkList.Contains(LayerFullName))
                        continue;
                    // Clearing the cached code makes the first feature of each layer trigger a
                    // fresh lookup in the comparison table.
                    m_CodeValue = null;
                    string shplayername = Chi2EngConversion.GetInstance.GetLayerCustomInfo(LayerFullName, "LAYERENGNAME");
                    string tempdatabaseid = Chi2EngConversion.GetInstance.GetDatabaseIdFromLayerFullName(LayerFullName).ToUpper();
                    string shplayertype = Chi2EngConversion.GetInstance.GetLayerCustomInfo(LayerFullName, "Type");
                    string fieldstr = Chi2EngConversion.GetInstance.GetLayerCustomInfo(LayerFullName, "FIELDINFO");
                    // The FIELDINFO field list is split on ';' and passed unchanged to Do_P and
                    // Do_L.
                    fields = fieldstr.Split(";".ToCharArray());
                    string keyname = "";
                    // Pipe layers always re-read the main field, using POINTCODE for type P and
                    // LINECODE for type L. Any other database uses CODE, re-read only when its id
                    // differs from the previous layer's.
                    if (tempdatabaseid == pipedbid)
                    {
                        m_DataBaseID = tempdatabaseid;
                        if (shplayertype == "P")
                        {
                            keyname = "POINTCODE";
                        }
                        else if (shplayertype == "L")
                        {
                            keyname = "LINECODE";
                        }
                        m_MainFieldName = Global.GetFieldValue(m_SysCheckValueDT, "keyname='" + keyname + "' and databaseid='" + m_DataBaseID + "'", "MVALUE").ToLower();
                    }
                    else if (tempdatabaseid != m_DataBaseID)
                    {
                        m_DataBaseID = tempdatabaseid;
                        keyname = "CODE";
                        m_MainFieldName = Global.GetFieldValue(m_SysCheckValueDT, "keyname='" + keyname + "' and databaseid='" + m_DataBaseID + "'", "MVALUE").ToLower();                        
                    }
                    // Points must lie inside the region (Contains), while other shapes only need
                    // to touch it (Intersects), so lines crossing the boundary are selected and
                    // can be clipped below.
                    if (OutputRegion != null)
                    {
                        if (layer.FeatureClass.ShapeType == esriGeometryType.esriGeometryPoint)
                            pSF.SpatialRel = esriSpatialRelEnum.esriSpatialRelContains;
                        else
                            pSF.SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;
                        // A snapshot selection set supplies the feature count used for the second
                        // progress bar before the cursor is opened.
                        ISelectionSet selSet = layer.FeatureClass.Select(pSF as IQueryFilter, esriSelectionType.esriSelectionTypeSnapshot, esriSelectionOption.esriSelectionOptionNormal, null);
                        selSet.Search(null, true, out pCursor);
                        pFeatureCursor = pCursor as IFeatureCursor;
                        m_frmProgress.SetStatus2("正在导出图层:" + layer.Name);
                        m_frmProgress.SetProg2MaxValue(selSet.Count);
                        Application.DoEvents();
                    }
                    else
                    {
                        // With no region, only features already selected on the layer are
                        // exported; a layer with an empty selection is skipped without any status
                        // update.
                        IFeatureSelection pFSel = layer as IFeatureSelection;
                        if (pFSel.SelectionSet.Count > 0)
                        {
                            pFSel.SelectionSet.Search(null, true, out pCursor);                            
                            pFeatureCursor = pCursor as IFeatureCursor;
                        }
                        else
                            continue;
                        m_frmProgress.SetStatus2("正在导出图层:" + layer.Name);
                        m_frmProgress.SetProg2MaxValue(pFSel.SelectionSet.Count);
                        Application.DoEvents();
                    }
                    if (pFeatureCursor != null)
                    {
                        IFeature pFeature = pFeatureCursor.NextFeature();
                        while (pFeature != null)
                        {
                            try
                            {
                                // The bar advances before any work, so features that are skipped
                                // or fail still count toward progress.
                                m_frmProgress.UpdateBarValue(true);
                                Application.DoEvents();
                                string tempCodeValue;
                                // When the layer lacks the code field, every feature uses code
                                // "0000". If the layer's own rows have no match, a '背景' row is
                                // tried, chosen by type: A for annotation, P for point, L for line
                                // or polyline, R for polygon. Because m_CodeValue now equals the
                                // code, the re-select below is skipped and these fallback rows are
                                // kept.
                                if (pFeature.Fields.FindField(m_MainFieldName) == -1)
                                {
                                    tempCodeValue = "0000";
                                    m_CodeValue = tempCodeValue;
                                    myarr = m_ComparisonDT.Select("shplayername='" + shplayername + "' and shpcode='" + m_CodeValue + "' and databaseid='" + m_DataBaseID + "'");
                                    if (myarr.Length == 0)
                                    {
                                        if (layer.FeatureClass.FeatureType == esriFeatureType.esriFTAnnotation)
                                        {
                                            myarr = m_ComparisonDT.Select("shplayername='背景' and   SHPLAYERTYPE='A' and shpcode='" + m_CodeValue + "' and databaseid='" + m_DataBaseID + "'");
                                        }
                                        else
                                        {
                                            if (pFeature.Shape.GeometryType == esriGeometryType.esriGeometryPoint)
                                            {
                                                myarr = m_ComparisonDT.Select("shplayername='背景' and   SHPLAYERTYPE='P' and shpcode='" + m_CodeValue + "' and databaseid='" + m_DataBaseID + "'");
                                            }
                                            else if (pFeature.Shape.GeometryType == esriGeometryType.esriGeometryPolyline || pFeature.Shape.GeometryType == esriGeometryType.esriGeometryLine)
                                            {
                                                myarr = m_ComparisonDT.Select("shplayername='背景' and   SHPLAYERTYPE='L' and shpcode='" + m_CodeValue + "' and databaseid='" + m_DataBaseID + "'");
                                            }
                                            else if (pFeature.Shape.GeometryType == esriGeometryType.esriGeometryPolygon)
                                            {
                                                myarr = m_ComparisonDT.Select("shplayername='背景' and   SHPLAYERTYPE='R' and shpcode='" + m_CodeValue + "' and databaseid='" + m_DataBaseID + "'");
                                            }
                                        }
                                    }
                                }
                                else
                                    tempCodeValue = pFeature.get_Value(pFeature.Fields.FindField(m_MainFieldName)).ToString();
                                // Consecutive features with the same code reuse myarr. For
                                // example, codes 3101, 3101, 3102 run Select only twice.
                                if (tempCodeValue != m_CodeValue)
                                {
                                    m_CodeValue = tempCodeValue;
                                    myarr = m_ComparisonDT.Select("shplayername='" + shplayername + "' and shpcode='" + m_CodeValue + "' and databaseid='" + m_DataBaseID + "'");
                                }
                                // Features whose code has no row in the comparison table produce
                                // no output.
                                if (myarr.Length > 0)
                                {
                                    string entityname = myarr[0]["entityname"].ToString();
                                    dgncolor = Convert.ToInt32(myarr[0]["dgncolor"]);
                                    if (OutputRegion != null)
                                    {
                                        // Clipping happens only when a region is given and
                                        // IsCutMap is set. The region takes the feature's spatial
                                        // reference so that Contains and Intersect compare in one
                                        // frame.
                                        if (IsCutMap)
                                        {
                                            OutputRegion.SpatialReference = pFeature.Shape.SpatialReference;
                                            // Shapes wholly inside the region pass through
                                            // unchanged; others are simplified and intersected
                                            // with it.
                                            if (!((IRelationalOperator)OutputRegion).Contains(pFeature.Shape))
                                            {
                                                OutputRegion.SpatialReference = pFeature.Shape.SpatialReference;
                                                ((ITopologicalOperator2)pFeature.Shape).IsKnownSimple = false;
                                                ((ITopologicalOperator2)pFeature.Shape).Simplify();
                                                ((ITopologicalOperator2)OutputRegion).IsKnownSimple = false;
                                                ((ITopologicalOperator2)OutputRegion).Simplify();
                                                IGeometry igeo = null;
                                                // Polygons keep a two-dimensional intersection,
                                                // while everything else is cut to its
                                                // one-dimensional (line) part.
                                                if (pFeature.Shape is IPolygon4)
                                                {
                                                    igeo = ((ITopologicalOperator2)pFeature.Shape).Intersect(OutputRegion, ESRI.ArcGIS.Geometry.esriGeometryDimension.esriGeometry2Dimension);
                                                }
                                                else
                                                {
                                                    igeo = ((ITopologicalOperator2)pFeature.Shape).Intersect(OutputRegion, ESRI.ArcGIS.Geometry.esriGeometryDimension.esriGeometry1Dimension);
                                                }
                                                // Only the in-memory shape is replaced; the feature
                                                // is not stored, so the clipped geometry reaches
                                                // just the handlers below.
                                                pFeature.Shape = igeo;
                                            }
                                        }
                                    }
                                    // Only layer types P and L produce output; features of any
                                    // other layer type are passed over after the lookup.
                                    switch (shplayertype)
                                    {
                                        case "P":
                                            Do_P(pFeature, entityname, fields, NeedExpXdata, dgncolor);
                                            if (ExpLaber)
                                                Do_Laber(pFeature, m_PointFields, dgncolor, shplayertype);
                                            break;
                                        case "L":
                                            Do_L(pFeature, entityname, fields, NeedExpXdata, dgncolor);
                                            if (ExpLaber)
                                                Do_Laber(pFeature, m_LineFields, dgncolor, shplayertype);
                                            break;
                                    }
                                }
                            }
                            catch
                            { }
                            pFeature = pFeatureCursor.NextFeature();
                        }
                    }
                    // Releasing the cursors frees their database resources before the next layer
                    // opens new ones.
                    if (pFeatureCursor != null)
                    {
                        ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pFeatureCursor);
                        if (pCursor != null)
                            ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pCursor);
                    }
                }
            }
            // A single log entry is written after all layers have been visited.
            AlsaRel.Manger.AddLogInfo("进行DGN格式输出");
            m_frmProgress.Hide();
            m_frmProgress.Close();
        }
        /// <summary>
        /// Reads the current user's label rows. The user name has its quotes doubled so it stays
        /// inside the SQL string literal.
        /// </summary>
        private void getLaberInfo()
        {
            string sWhere = "select cadlayer,field,Type from pipe_cadlaber where sysuser='" + Global.CurUser.UserName.Replace("'", "''") + "'";
            DataTable pDt = DbUtil.GetInstance.GetDBTable(sWhere);
            m_PointFields = new Dictionary<string, List<string>>();
            m_LineFields = new Dictionary<string, List<string>>();
            foreach (DataRow pRow in pDt.Rows)
            {
                List<string> list = new List<string>();
                // Field strings are split on ';' with empty and repeated entries dropped. For
                // example, "管径;;管径;材质" becomes [管径, 材质].
                string[] fields = pRow["field"].ToString().Split(";".ToCharArray());
                foreach (string field in fields)
                {
                    if (!list.Contains(field) && field != "")
                    {
                        list.Add(field);
                    }
                }
                // Rows whose type is '点' go to the point map and rows of type '线' to the line map.
                // Rows with no fields or another type are dropped, and a repeated cadlayer within
                // one type makes Dictionary.Add throw.
                if (pRow["Type"].ToString() == "点" && list.Count > 0)
                {
                    m_PointFields.Add(pRow["cadlayer"].ToString(), list);
                }
                else if (pRow["Type"].ToString() == "线" && list.Count > 0)
                {
                    m_LineFields.Add(pRow["cadlayer"].ToString(), list);
                }
            }
        }

        /// <summary>
        /// Builds label text and placement for each configured CAD label layer and passes them to
        /// Do_Text; any exception ends labelling for this feature.
        /// </summary>
        private void Do_Laber(IFeature pFeature, Dictionary<string, List<string>> pFields, int color, string type)
        {
            try
            {
                // The counter starts at the number of label layers and drops by one per layer, so
                // point labels stack upward. With three layers, the Y offsets are 1.5, 1.0 and
                // 0.5.
                int i = pFields.Count;
                string databaseid1 = "";
                foreach (KeyValuePair<string, List<string>> kvp in pFields)
                {
                    // Labelling stops at the first pass if the current layer has no pipe kind
                    // code.
                    databaseid1 = Chi2EngConversion.GetInstance.GetPipeKindCustomInfo(LayerFullName, "PipeKindCode");
                    if (databaseid1 == "")
                        break;
                    double lngRotationAngle = 0.0;
                    string oTextName1 = "", oTextName2 = "";
                    double[] oInsPoint1 = new double[3], oInsPoint2 = new double[3];
                    getFieldValue(pFeature, kvp, type, out oTextName1, out oTextName2);
                    getLaberLoc(pFeature, i, kvp, type, out oInsPoint1, out oInsPoint2, out lngRotationAngle);
                    i--;
                    // Angles that would make text read upside down are turned by half a turn. For
                    // example, 2.0 rad becomes 5.14159, and -2.0 becomes 1.14159.
                    if (lngRotationAngle > PAI * 0.5 && lngRotationAngle <= PAI)
                        lngRotationAngle += PAI;
                    else if (lngRotationAngle >= -PAI * 1.5 && lngRotationAngle <= -PAI * 0.5)
                        lngRotationAngle += PAI;
                    // Empty text is not drawn, so label layers that build no text produce nothing.
                    if (oTextName1 != "")
                    {
                        Do_Text(oTextName1, 0.7, oInsPoint1, lngRotationAngle, 0.8, color);
                    }
                    if (oTextName2 != "")
                    {
                        Do_Text(oTextName2, 0.7, oInsPoint2, lngRotationAngle, 0.8, color);
                    }
                }
            }
            catch
            { }
        }
        /// <summary>
        /// Builds up to two label strings from one feature and one label layer's field list; fields
        /// missing from the feature are skipped.
        /// </summary>
        private void getFieldValue(IFeature pFeature, KeyValuePair<string, List<string>> kvp, string type, out string oTextName1, out string oTextName2)
        {
            oTextName1 = "";
            oTextName2 = "";            
            int index = 0;            
            foreach (string str in kvp.Value)
            {
                // Point labels join the values of every listed field with trailing spaces. For
                // example, values 12 and PE give "12 PE ".
                if (type == "P")
                {
                    index = pFeature.Fields.FindField(str);
                    if (index != -1)
                    {
                        oTextName1 += pFeature.get_Value(index).ToString() + " ";
                    }
                }
                else
                {
                    // For this line label layer, the '管线代码' entry is replaced by the layer's pipe
                    // kind code, and '管径' values are prefixed with "DN ".
                    if (kvp.Key == "管线其它注记层")
                    {
                        if (str == "管线代码")
                        {
                            oTextName1 += Chi2EngConversion.GetInstance.GetPipeKindCustomInfo(LayerFullName, "PipeKindCode") + " ";
                        }
                        else
                        {
                            index = pFeature.Fields.FindField(str);
                            if (index != -1)
                            {
                                if (str == "管径")
                                {
                                    oTextName1 += "DN ";
                                }
                                oTextName1 += pFeature.get_Value(index).ToString() + " ";
                            }
                        }
                    }
                    else if (kvp.Key == "管线管顶高注记层")
                    {

                        index = pFeature.Fields.FindField(str);
                        if (index != -1)
                        {
                            if (str == "起点高程")
                            {
                                oTextName1 += pFeature.get_Value(index).ToString();
                            }
                            else if (str == "终点高程")
                            {
                                oTextName2 += pFeature.get_Value(index).ToString();
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Computes label insertion points and rotation for one label layer. The Z coordinate
        /// always stays 0, and unknown types return zero points and angle.
        /// </summary>
        private void getLaberLoc(IFeature pFeature, int CadLayerNum, KeyValuePair<string, List<string>> kvp, string type, out double[] oInsPoint1, out double[] oInsPoint2, out double lngRotationAngle)
        {
            oInsPoint1 = new double[3];
            oInsPoint2 = new double[3];
            lngRotationAngle = 0.0;
            if (type == "P")
            {
                IPoint pPoint = pFeature.Shape as IPoint;
                // Point labels sit 0.5 to the right, raised by half a unit per remaining label
                // layer, as counted by Do_Laber.
                oInsPoint1[0] =pPoint.X + 0.5;
                oInsPoint1[1] =pPoint.Y + CadLayerNum * 0.5;
            }
            else if (type == "L")
            {
                IPolyline pPolyline = pFeature.Shape as IPolyline;
                // A temporary straight line between the polyline's end points supplies the angle,
                // so interior vertices do not affect the rotation.
                ILine pPolyline1 = new LineClass();
                pPolyline1.FromPoint = pPolyline.FromPoint;
                pPolyline1.ToPoint = pPolyline.ToPoint;
                lngRotationAngle = pPolyline1.Angle;
                if (kvp.Key == "管线其它注记层")
                {
                    // This label is placed at the midpoint of the chord between the end points,
                    // not at the midpoint measured along the polyline.
                    oInsPoint1[0] = (pPolyline.FromPoint.X + pPolyline.ToPoint.X) / 2.0;
                    oInsPoint1[1] = (pPolyline.FromPoint.Y + pPolyline.ToPoint.Y) / 2.0;
                }
                else if (kvp.Key == "管线管顶高注记层")
                {
                    // Start elevation is placed at the from point; any other listed field is
                    // placed at the to point.
                    foreach (string str in kvp.Value)
                    {
                        if (str == "起点高程")
                        {
                            oInsPoint1[0] = pPolyline.FromPoint.X;
                            oInsPoint1[1] = pPolyline.FromPoint.Y;
                        }
                        else
                        {
                            oInsPoint2[0] = pPolyline.ToPoint.X;
                            oInsPoint2[1] = pPolyline.ToPoint.Y;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Receives label text from Do_Laber with height 0.7, scale factor 0.8, an insertion point,
        /// a rotation in radians, and the colour from the comparison row.
        /// </summary>
        private void Do_Text(string oTextName, double oTextHeight, double[] oInsPoint, double lngRotationAngle, double ScaleFactor, int color)
        {
            
        }
        /// <summary>
        /// Receives a point feature with its entity name and colour from the comparison row, the
        /// FIELDINFO field list, and the NeedExpXdata flag; the cast yields null for non-point
        /// shapes.
        /// </summary>
        private void Do_P(IFeature pFeature, string entityname, string[] fields, bool NeedExpXdata, int color)
        {
            IPoint pPoint = pFeature.Shape as IPoint;
        }
        /// <summary>
        /// Receives a line feature whose shape may already have been replaced by its intersection
        /// with the output region in ExportData.
        /// </summary>
        private void Do_L(IFeature pFeature, string entityname, string[] fields, bool NeedExpXdata, int color)
        {
            IPolyline pLine = pFeature.Shape as IPolyline;
        }
    }
}
