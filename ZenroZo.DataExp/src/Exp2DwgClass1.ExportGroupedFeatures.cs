/*
 * Exports map features into an AutoCAD drawing through COM. ExportData1 gathers every feature from
 * the given layers that intersects the output region and sorts them into point, line, polygon and
 * road-and-station lists. Pipelines and points are then cross-checked, so a pipe's absent end
 * point or a point's absent pipe is fetched and added before drawing. Each feature's code is
 * matched against m_ComparisonDT to pick the drawing layer, colour and entity name, and Do_P, Do_L
 * or Do_R draws it. Unmatched features collect in m_BugList and are written to a text log. The
 * drawing is then zoomed, regenerated, and either saved and closed or left open.
 */
using System.IO;
using System.Text;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ESRI.ArcGIS.ADF.CATIDs;
using System.Data;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ZenroZo.Utility;
using ZenroZo.FrameWork;
using AlsaRel;
using ZenroZo.Security;
using ComStructEnumLib;
using ESRI.ArcGIS.ADF;
using Autodesk.AutoCAD.Interop;
using Autodesk.AutoCAD.Interop.Common;
using FrameWork;
namespace ZenroZo.DataExp
{
    partial class Exp2DwgClass1 : ExpFather
    {
        /// <summary>
        /// Exports every feature of LayerList that intersects OutputRegion into the drawing opened
        /// by OpenCAD. Nothing happens when LayerList is empty, when LoadConfigInfo fails or when
        /// OpenCAD fails. An empty expfilePath leaves AutoCAD open and visible instead of saving
        /// and closing the drawing.
        /// </summary>
        public override void ExportData1(System.Collections.ArrayList LayerList, IGeometry OutputRegion, string expfilePath, string curProjName, ESRI.ArcGIS.Controls.IMapControlDefault pMapControlDefault)
        {
            if (LayerList.Count > 0)
            {
                // LoadConfigInfo runs before OpenCAD, so a configuration that fails to load never
                // opens a drawing. Everything below relies on both having returned true in that
                // order.
                if (LoadConfigInfo())
                {
                    if (OpenCAD(expfilePath))
                    {
                        // featureStation holds point features, lineFeatures pipelines,
                        // featurePolygon polygons, and roadAndStationFeatures the LRCL, RANP and
                        // XFZ classes. fetchedFeatures and matchedFeatures are scratch lists that
                        // the end-point cross-checks replace on every pass.
                        List<IFeature> featureStation = new List<IFeature>();
                        List<IFeature> fetchedFeatures = new List<IFeature>();
                        List<IFeature> featurePolygon = new List<IFeature>();
                        List<IFeature> matchedFeatures = new List<IFeature>();
                        List<IFeature> roadAndStationFeatures = new List<IFeature>();
                        List<IFeature> lineFeatures = new List<IFeature>();
                        IFeatureLayer tFeatureLayer;
                        ISpatialFilter tSpatialFilter = new SpatialFilterClass();
                        ISelectionSet tSelectionSet;
                        System.Data.DataRow[] dataRowArray = null;
                        string layerEngName = "";
                        string pipeKindCode = "", layerDatabaseId, codeKeyName, layerType, fieldInfo, codeValue;
                        string[] layerFields = null;
                        AcadLayer tAcadLayer;
                        AcadAcCmColor tAcadAcCmColor;
                        string[] RGB = new string[3];
                        string strGraphic;
                        int R, G, B;
                        string strSign;
                        object userScale;
                        double[] TRGB = new double[2];
                        // The project database id is read once, so every feature below is compared
                        // with the same value even if the global changes while the export runs.
                        string prjdatabaseid = ZenroZo.FrameWork.Global.PipeDataBaseId;
                        // Global.leng is shared static state. Clearing it here means the total
                        // after this call covers this export's scanned pipelines and not those of
                        // an earlier export.
                        Global.leng = 0;
                        // A fresh progress window is created for every export and owned by the
                        // main frame. It is hidden and closed only after all four drawing regions
                        // below have run.
                        m_frmProgress = new frmProgress();
                        m_frmProgress.Text = "数据导出";
                        m_frmProgress.Owner = Global.SysMainFrm;
                        m_frmProgress.Show();
                        // The first bar is sized at 4, matching the four drawing regions that
                        // follow: points, lines, roads and stations, and polygons.
                        m_frmProgress.SetProg1MaxValue(4);
                        m_frmProgress.SetStatus1("正在导出数据");
                        // DoEvents is called after each progress update throughout the method, so
                        // the window repaints while the export runs on the calling thread.
                        Application.DoEvents();
                        string scaleVariableName = "USERR1";
                        // USERR1 is read from the open drawing and doubled to give the base symbol
                        // scale. For example, a USERR1 of 1.0 gives m_DwgScale 2.0, which the
                        // database scale then adjusts.
                        userScale = m_tAcadDoc.GetVariable(scaleVariableName);
                        m_DwgScale = Convert.ToDouble(userScale) * 2;
                        // todwgblkpath points at the BLOCKS folder under the application's todwg
                        // directory. The same todwg folder holds the error log template used at
                        // the end.
                        string todwgblkpath = Application.StartupPath + "\\todwg\\BLOCKS\\";
                        // m_BugList starts empty on every export. Each feature with no matching
                        // configuration row adds one message, in drawing order.
                        m_BugList = new List<string>(10);
                        // The database id is taken from the first layer only, so every layer in
                        // the list is assumed to share that layer's scale setting.
                        IDataset firstLayerDataset = LayerList[0] as IFeatureLayer as IDataset;
                        // GetFieldValue returns an ArrayList of mValue results from
                        // check_valueset. Only the first entry is used, upper-cased, as
                        // m_UpdateAreaName.
                        ArrayList updateAreaNames = DbUtil.GetInstance.GetFieldValue("mValue", "select mValue from check_valueset where keyname='UpdateAreaName'");
                        // This indexes the first returned value directly, so a missing
                        // UpdateAreaName row in check_valueset throws here.
                        m_UpdateAreaName = updateAreaNames[0].ToString().ToUpper();
                        // The browse name is upper-cased and stripped of ComClass.SdeSeverPre
                        // before the lookup, so the server prefix never takes part in the match.
                        // An empty id skips the scale adjustment and keeps the doubled USERR1
                        // value.
                        databaseid = ZenroZo.Utility.Chi2EngConversion.GetInstance.GetDatabaseIdFromLayerFullName(firstLayerDataset.BrowseName.ToUpper().Replace(ComClass.SdeSeverPre, ""));
                        if (databaseid != "")
                        {
                            // m_DwgScale is halved for 1:500 and doubled for 1:2000, and any other
                            // scale keeps it unchanged. With USERR1 = 1.0, this gives 1.0 at 500,
                            // 2.0 by default and 4.0 at 2000.
                            m_scale = double.Parse(ZenroZo.Utility.Chi2EngConversion.GetInstance.GetSubBaseCustomInfo(databaseid, "DATABASESCALE"));
                            // The parsed scale is compared as text. A DATABASESCALE of "500.0"
                            // parses to 500, prints as "500" and matches, while a non-numeric
                            // value makes double.Parse throw before any feature is read.
                            if (m_scale.ToString() == "500")
                            {
                                m_DwgScale = m_DwgScale / 2;
                            }
                            else if (m_scale.ToString() == "2000")
                            {
                                m_DwgScale = m_DwgScale * 2;
                            }
                        }
                        // getLaberInfo runs once here, before any feature is drawn. Every Do_Laber
                        // call in the drawing loops below sits behind the same ExpLaber flag.
                        if (ExpLaber)
                        {
                            getLaberInfo();
                        }
                        #region 遍历所有图层，得到管点、管线、面以及道路中心线、兴趣点、消防站的集合。
                        // A feature can land in more than one collection, because the checks are
                        // independent ifs. A polygon class whose name contains LRCL goes into both
                        // featurePolygon and roadAndStationFeatures and is exported twice.
                        for (int i = 0; i < LayerList.Count; i++)
                        {
                            // A new filter is built per layer, and each layer is limited to the
                            // export region and to the current version's where clause.
                            tSpatialFilter = new SpatialFilterClass();
                            // Because the relation is intersects, a feature that is only partly
                            // inside the region is returned and exported whole.
                            tSpatialFilter.Geometry = OutputRegion;
                            tSpatialFilter.SpatialRel = ESRI.ArcGIS.Geodatabase.esriSpatialRelEnum.esriSpatialRelIntersects;
                            tSpatialFilter.WhereClause = ZenroZo.FrameWork.Global.CurVersionWhereClause;
                            // Search is called with recycling set to false, so each returned
                            // feature is its own object. This matters because the features are
                            // kept in lists after the cursor has moved on.
                            IFeatureCursor featureCursor = (LayerList[i] as IFeatureLayer).FeatureClass.Search(tSpatialFilter, false);
                            IFeature tFeature = featureCursor.NextFeature();
                            while (tFeature != null)
                            {
                                // Only polylines from classes whose name contains LINE count as
                                // pipelines. Their lengths are added to Global.leng, which was
                                // reset to zero above.
                                if (tFeature.ShapeCopy.GeometryType == esriGeometryType.esriGeometryPolyline && (tFeature.Class as IDataset).Name.ToUpper().Contains("LINE"))
                                {
                                    Global.RecordPipLEN(tFeature);//记录管线长
                                    lineFeatures.Add(tFeature);
                                }
                                // Points count as stations only when their class name contains
                                // POINT, mirroring the LINE rule for pipelines. Any other point
                                // class is exported only if its name also puts it into
                                // roadAndStationFeatures.
                                if (tFeature.ShapeCopy.GeometryType == esriGeometryType.esriGeometryPoint && (tFeature.Class as IDataset).Name.ToUpper().Contains("POINT"))
                                {
                                    featureStation.Add(tFeature);
                                }
                                // Every polygon is collected whatever its class name. Whether it
                                // is drawn is decided later by the layer's configured Type.
                                if (tFeature.ShapeCopy.GeometryType == esriGeometryType.esriGeometryPolygon)
                                {
                                    featurePolygon.Add(tFeature);
                                }
                                // This test ignores geometry, so point, line and polygon features
                                // of these classes all qualify.
                                if ((tFeature.Class as IDataset).Name.ToUpper().Contains("LRCL") || (tFeature.Class as IDataset).Name.ToUpper().Contains("RANP")
                                    || (tFeature.Class as IDataset).Name.ToUpper().Contains("XFZ"))
                                {
                                    roadAndStationFeatures.Add(tFeature);
                                }

                                tFeature = featureCursor.NextFeature();
                            }
                            if (featureCursor != null)
                            {
                                // The cursor is released after each layer, so a COM cursor is
                                // never kept open across layers.
                                ComReleaser.ReleaseCOMObject(featureCursor);
                            }
                        }
                        #endregion
                        List<TextStruct> allTextInfo = new List<TextStruct>();
                        #region 输出管点数据
                        m_frmProgress.SetStatus2("正在导出图层:正在导出管点");
                        // The bar maximum is the point count before missing end points are added,
                        // while the loop below runs over the pipelines, so the bar can overrun or
                        // stop short.
                        m_frmProgress.SetProg2MaxValue(featureStation.Count);
                        Application.DoEvents();
                        // Pipe ends whose point feature lies outside the region would otherwise be
                        // missing from the export. For each pipeline, any end point number not
                        // present in featureStation for the line's point class is looked up through
                        // GetPointFeature and appended. Matching compares a point's 管点编号 with the
                        // line's 起点点号 and 终点点号, as GetPointFeature queries it.
                        foreach (var item in lineFeatures)
                        {
                            m_frmProgress.UpdateBarValue(true);
                            Application.DoEvents();
                            // Both scratch lists are renewed for every pipeline, so matches from
                            // the previous line cannot carry into this one.
                            fetchedFeatures = new List<IFeature>();
                            matchedFeatures = new List<IFeature>();
                            // Points are matched on the start point number only within the point
                            // class of the line's class (LINE read as POINT, as GetPointFeature
                            // finds it). The same point number in another pipe class does not
                            // count.
                            matchedFeatures = featureStation.Where(a => a.get_Value(a.Fields.FindField("管点编号")).ToString() == item.get_Value(item.Fields.FindField("起点点号")).ToString() && (a.Class as IDataset).Name == (item.Class as IDataset).Name.Replace("LINE", "POINT")).ToList();
                            if (matchedFeatures.Count <= 0)
                            {
                                // GetPointFeature is given the map control and the name of the end
                                // field to resolve. Whatever it returns, even an empty list, is
                                // appended as is, with no check for duplicates already in
                                // featureStation.
                                fetchedFeatures = GetPointFeature(item, pMapControlDefault, "起点点号");
                                foreach (var fetchedFeature in fetchedFeatures)
                                {
                                    featureStation.Add(fetchedFeature); //如果点符号没有跟着线，那么把再管线中到找到的点符号一起输出，否则会输出 管线符号的报错信息。
                                }
                            }
                            // The end point is checked only after the start point has been
                            // handled, so a point just appended for the start can satisfy this
                            // check. For example, a line in a LINE class whose 起点点号 and 终点点号 are
                            // both J12 fetches at most once when the first fetch returns that
                            // point.
                            matchedFeatures = featureStation.Where(a => a.get_Value(a.Fields.FindField("管点编号")).ToString() == item.get_Value(item.Fields.FindField("终点点号")).ToString() && (a.Class as IDataset).Name == (item.Class as IDataset).Name.Replace("LINE", "POINT")).ToList();
                            if (matchedFeatures.Count <= 0)
                            {
                                fetchedFeatures = GetPointFeature(item, pMapControlDefault, "终点点号");
                                foreach (var fetchedFeature in fetchedFeatures)
                                {
                                    featureStation.Add(fetchedFeature);
                                }
                            }
                        }
                        // From here on, m_DataBaseID, m_MainFieldName, m_CodeValue and
                        // dataRowArray act as caches carried from one feature to the next. A
                        // lookup is repeated only when the database id, the layer or the code value changes,
                        // so the order of the features affects how many table selects are run.
                        string lastLookupLayer = "";
                        // Because this loop runs after the cross-check, it also draws the end
                        // points fetched from outside the region.
                        foreach (var item in featureStation)
                        {
                            // LayerFullName is class-level state, assigned here for every feature.
                            // The name without ComClass.SdeSeverPre is the key for every
                            // Chi2EngConversion lookup below.
                            LayerFullName = ((item.Class as IDataset).Name.Replace(ComClass.SdeSeverPre, "")).Trim();
                            // layerEngName serves as the shplayername in every comparison select,
                            // and through m_LayerChiName it is the layer name shown in the error
                            // messages.
                            layerEngName = ZenroZo.Utility.Chi2EngConversion.GetInstance.GetLayerCustomInfo(LayerFullName, "LAYERENGNAME");
                            layerDatabaseId = ZenroZo.Utility.Chi2EngConversion.GetInstance.GetDatabaseIdFromLayerFullName(LayerFullName).ToUpper();
                            // pipeKindCode is overwritten for every feature. Only the value from
                            // the last feature of the last loop reaches Do_A_ReRang.
                            pipeKindCode = ZenroZo.Utility.Chi2EngConversion.GetInstance.GetPipeKindCustomInfo(LayerFullName, "PIPEKINDCODE");
                            layerType = ZenroZo.Utility.Chi2EngConversion.GetInstance.GetLayerCustomInfo(LayerFullName, "Type");
                            m_LayerChiName = layerEngName;
                            m_frmProgress.UpdateBarValue(true);
                            Application.DoEvents();
                            fieldInfo = ZenroZo.Utility.Chi2EngConversion.GetInstance.GetLayerCustomInfo(LayerFullName, "FIELDINFO");
                            // FIELDINFO is a semicolon-separated list. An empty value splits into
                            // one empty entry, and the array is passed on unchanged to the drawing
                            // call.
                            layerFields = fieldInfo.Split(";".ToCharArray());
                            codeKeyName = "";
                            // For the project database, the code field name depends on the layer
                            // type: POINTCODE for P and LINECODE for L. If the type is neither,
                            // codeKeyName stays empty and the lookup runs with an empty keyname. Other
                            // databases use CODE, and it is looked up again only when the database
                            // id changes.
                            if (layerDatabaseId == prjdatabaseid)
                            {
                                // For project layers, m_DataBaseID is set and m_MainFieldName is
                                // read again on every feature rather than cached. The key depends
                                // on the layer type, which can differ between layers of the same
                                // database.
                                m_DataBaseID = layerDatabaseId;
                                if (layerType == "P")
                                {
                                    codeKeyName = "POINTCODE";
                                }
                                else if (layerType == "L")
                                {
                                    codeKeyName = "LINECODE";
                                }
                                // The MVALUE found for the key and database id is lower-cased
                                // before it is used as the field name in the FindField test below.
                                m_MainFieldName = ZenroZo.FrameWork.Global.GetFieldValue(m_SysCheckValueDT, "keyname='" + codeKeyName + "' and databaseid='" + m_DataBaseID + "'", "MVALUE").ToLower();

                            }
                            else
                            {
                                // m_DataBaseID is a field that this method never clears. When the
                                // id matches the one left by the previous feature or an earlier
                                // call, the field name already in m_MainFieldName is reused.
                                if (layerDatabaseId != m_DataBaseID)
                                {
                                    m_DataBaseID = layerDatabaseId;
                                    codeKeyName = "CODE";
                                    m_MainFieldName = ZenroZo.FrameWork.Global.GetFieldValue(m_SysCheckValueDT, "keyname='" + codeKeyName + "' and databaseid='" + m_DataBaseID + "'", "MVALUE").ToLower();
                                }
                            }
                            // A feature with no code field is matched under the code 0000. If the
                            // layer has no 0000 row, the row for the 背景 layer of the same geometry
                            // type is used, or the A row for annotation classes.
                            if (item.Fields.FindField(m_MainFieldName) == -1)
                            {
                                codeValue = "0000";
                                m_CodeValue = codeValue;
                                lastLookupLayer = LayerFullName;
                                dataRowArray = m_ComparisonDT.Select("shplayername='" + layerEngName + "' and shpcode='" + m_CodeValue + "' and databaseid='" + m_DataBaseID + "'");
                                if (dataRowArray.Length == 0)
                                {
                                    // In this point stage, the non-annotation fallback is always
                                    // the 背景 row of SHPLAYERTYPE P, whatever the feature's
                                    // geometry. The line stage uses L, and the road stage chooses
                                    // by geometry.
                                    if (((item.Class as IFeatureClass).FeatureType != esriFeatureType.esriFTAnnotation))
                                    {
                                        dataRowArray = m_ComparisonDT.Select("shplayername='背景' and   SHPLAYERTYPE='P' and shpcode='" + m_CodeValue + "' and databaseid='" + m_DataBaseID + "'");
                                    }
                                    else
                                    {
                                        dataRowArray = m_ComparisonDT.Select("shplayername='背景' and   SHPLAYERTYPE='A' and shpcode='" + m_CodeValue + "' and databaseid='" + m_DataBaseID + "'");
                                    }
                                }
                            }
                            else
                            {
                                // The code is read as its ToString text and compared as text with
                                // shpcode. A field value of 1101 therefore matches a configured
                                // shpcode of "1101".
                                codeValue = item.get_Value(item.Fields.FindField(m_MainFieldName)).ToString();
                            }
                            // When 0000 was just set above, codeValue equals m_CodeValue and the layer
                            // is the looked-up one, so the fallback rows chosen above are kept and
                            // not overwritten here.
                            if (codeValue != m_CodeValue || LayerFullName != lastLookupLayer)
                            {
                                m_CodeValue = codeValue;
                                lastLookupLayer = LayerFullName;
                                dataRowArray = m_ComparisonDT.Select("shplayername='" + layerEngName + "' and shpcode='" + m_CodeValue + "' and databaseid='" + m_DataBaseID + "'");
                            }
                            // When dataRowArray is still null, because the first feature had its
                            // code equal to the initial m_CodeValue, Length throws here.
                            if (dataRowArray.Length > 0)
                            {
                                // Layers.Add returns the layer that already exists when the name
                                // is taken, so configured layer names may repeat between rows.
                                // Each exported entity is drawn on the active layer set here.
                                tAcadLayer = m_tAcadDoc.Layers.Add((dataRowArray[0]["dwglayername"]).ToString());
                                m_tAcadDoc.ActiveLayer = tAcadLayer;
                                // The layer's current TrueColor object is fetched first so that
                                // SetRGB can edit it and it can be assigned back. The other
                                // branches set the colour index instead.
                                tAcadAcCmColor = tAcadLayer.TrueColor;
                                strGraphic = (dataRowArray[0]["entityname"]).ToString();
                                // The colour is set on the shared AutoCAD layer, so a layer used
                                // by several rows keeps the colour from the last feature drawn
                                // onto it.
                                if ((dataRowArray[0]["BLOCKCOLOR"]).ToString() == "")
                                {
                                    tAcadLayer.color = AcColor.acWhite;
                                }
                                else
                                {
                                    // A single number is an AutoCAD colour index; "R,G,B" is a
                                    // true colour.
                                    RGB = (dataRowArray[0]["BLOCKCOLOR"]).ToString().Split(",".ToCharArray());
                                    // A value such as "7" has one part and is cast to AcColor. Any
                                    // other count of parts, such as the two in "255,0", falls back
                                    // to white.
                                    if (RGB.Length == 1)
                                    {
                                        tAcadLayer.color = (AcColor)Convert.ToInt32(dataRowArray[0]["BLOCKCOLOR"]);
                                    }
                                    else if (RGB.Length == 3)
                                    {
                                        // The colour column is expected to hold "R,G,B". For
                                        // example, "255,0,0" sets the layer's true colour to red.
                                        R = Convert.ToInt32(RGB[0]);
                                        G = Convert.ToInt32(RGB[1]);
                                        B = Convert.ToInt32(RGB[2]);
                                        tAcadAcCmColor.SetRGB(R, G, B);
                                        tAcadLayer.TrueColor = tAcadAcCmColor;
                                    }
                                    else
                                    {
                                        tAcadLayer.color = AcColor.acWhite;
                                    }
                                }
                                // Do_P runs only after the layer has been made active and
                                // coloured, so that setup has to stay ahead of the call.
                                // strGraphic carries the row's entityname.
                                Do_P(item as IFeature, strGraphic, layerFields, this.NeedExpXdata);
                                if (ExpLaber)
                                {
                                    // Point labels are drawn after the feature, using
                                    // m_PointFields and the layer's colour index.
                                    Do_Laber(item as IFeature, this.m_PointFields, tAcadLayer.color, layerType);
                                }

                            }
                            else
                            {
                                // Features with no configured row are only logged, and the export
                                // carries on.
                                this.m_BugList.Add("图层为" + this.m_LayerChiName + ",OBJECTID为：" + item.OID + "的实体（配置标中，未找到相应编码）！");
                            }

                        }
                        #endregion

                        #region 输出管线数据
                        m_frmProgress.SetStatus2("正在导出图层:正在导出管线");
                        // The bar is advanced once per point in the pass below and once per line
                        // in the drawing loop. Both runs count against this line-count maximum.
                        m_frmProgress.SetProg2MaxValue(lineFeatures.Count);
                        Application.DoEvents();

                        // This is the mirror of the pass above. For each point, if no pipeline of
                        // its kind starts or ends at its 管点编号, lines are fetched through
                        // GetLineFeature and appended to lineFeatures.
                        foreach (var item in featureStation)
                        {
                            m_frmProgress.UpdateBarValue(true);
                            Application.DoEvents();
                            fetchedFeatures = new List<IFeature>();
                            matchedFeatures = new List<IFeature>();
                            // A point counts as connected when any line of its kind starts or ends
                            // at its 管点编号. For example, point J12 in a POINT class is satisfied by
                            // a line in the matching LINE class whose 终点点号 is J12.
                            matchedFeatures = lineFeatures.Where(a => (a.get_Value(a.Fields.FindField("起点点号")).ToString() == item.get_Value(item.Fields.FindField("管点编号")).ToString() || a.get_Value(a.Fields.FindField("终点点号")).ToString() == item.get_Value(item.Fields.FindField("管点编号")).ToString()) && (a.Class as IDataset).Name.Replace("LINE", "POINT") == (item.Class as IDataset).Name).ToList();
                            if (matchedFeatures.Count <= 0)
                            {
                                // GetLineFeature is asked for the lines of this point, and the
                                // results are appended without checking lineFeatures for
                                // duplicates. Lines fetched here get no end-point pass of their
                                // own, because that pass has already run.
                                fetchedFeatures = GetLineFeature(item, pMapControlDefault);
                                foreach (var fetchedFeature in fetchedFeatures)
                                {
                                    lineFeatures.Add(fetchedFeature);
                                }
                            }
                        }
                        // Fetched lines are drawn along with the scanned ones. Global.RecordPipLEN
                        // is called only during the layer scan, so Global.leng counts only the
                        // pipelines found inside the region.
                        foreach (var item in lineFeatures)
                        {
                            LayerFullName = ((item.Class as IDataset).Name.Replace(ComClass.SdeSeverPre, "")).Trim();
                            layerEngName = ZenroZo.Utility.Chi2EngConversion.GetInstance.GetLayerCustomInfo(LayerFullName, "LAYERENGNAME");
                            layerDatabaseId = ZenroZo.Utility.Chi2EngConversion.GetInstance.GetDatabaseIdFromLayerFullName(LayerFullName).ToUpper();
                            pipeKindCode = ZenroZo.Utility.Chi2EngConversion.GetInstance.GetPipeKindCustomInfo(LayerFullName, "PIPEKINDCODE");
                            layerType = ZenroZo.Utility.Chi2EngConversion.GetInstance.GetLayerCustomInfo(LayerFullName, "Type");
                            m_LayerChiName = layerEngName;
                            m_frmProgress.UpdateBarValue(true);
                            Application.DoEvents();
                            fieldInfo = ZenroZo.Utility.Chi2EngConversion.GetInstance.GetLayerCustomInfo(LayerFullName, "FIELDINFO");
                            layerFields = fieldInfo.Split(";".ToCharArray());
                            codeKeyName = "";
                            if (layerDatabaseId == prjdatabaseid)
                            {
                                // This code-field selection and the cached lookup below repeat the
                                // point stage step for step. The only differences are the L
                                // fallback type, the line width and the LINECOLOR column.
                                m_DataBaseID = layerDatabaseId;
                                if (layerType == "P")
                                {
                                    codeKeyName = "POINTCODE";
                                }
                                else if (layerType == "L")
                                {
                                    codeKeyName = "LINECODE";
                                }
                                m_MainFieldName = ZenroZo.FrameWork.Global.GetFieldValue(m_SysCheckValueDT, "keyname='" + codeKeyName + "' and databaseid='" + m_DataBaseID + "'", "MVALUE").ToLower();
                            }
                            else
                            {
                                if (layerDatabaseId != m_DataBaseID)
                                {
                                    m_DataBaseID = layerDatabaseId;
                                    codeKeyName = "CODE";
                                    m_MainFieldName = ZenroZo.FrameWork.Global.GetFieldValue(m_SysCheckValueDT, "keyname='" + codeKeyName + "' and databaseid='" + m_DataBaseID + "'", "MVALUE").ToLower();
                                }
                            }
                            if (item.Fields.FindField(m_MainFieldName) == -1)
                            {
                                codeValue = "0000";
                                m_CodeValue = codeValue;
                                lastLookupLayer = LayerFullName;
                                dataRowArray = m_ComparisonDT.Select("shplayername='" + layerEngName + "' and shpcode='" + m_CodeValue + "' and databaseid='" + m_DataBaseID + "'");
                                if (dataRowArray.Length == 0)
                                {
                                    if ((item.Class as IFeatureClass).FeatureType != esriFeatureType.esriFTAnnotation)
                                    {
                                        // A line class without a code field takes the 背景 L row for
                                        // code 0000 when its own layer has no 0000 row.
                                        dataRowArray = m_ComparisonDT.Select("shplayername='背景' and   SHPLAYERTYPE='L' and shpcode='" + m_CodeValue + "' and databaseid='" + m_DataBaseID + "'");
                                    }
                                    else
                                    {
                                        dataRowArray = m_ComparisonDT.Select("shplayername='背景' and   SHPLAYERTYPE='A' and shpcode='" + m_CodeValue + "' and databaseid='" + m_DataBaseID + "'");
                                    }
                                }
                            }
                            else
                            {
                                codeValue = item.get_Value(item.Fields.FindField(m_MainFieldName)).ToString();
                            }
                            if (codeValue != m_CodeValue || LayerFullName != lastLookupLayer)
                            {
                                m_CodeValue = codeValue;
                                lastLookupLayer = LayerFullName;
                                dataRowArray = m_ComparisonDT.Select("shplayername='" + layerEngName + "' and shpcode='" + m_CodeValue + "' and databaseid='" + m_DataBaseID + "'");
                            }
                            if (dataRowArray.Length > 0)
                            {
                                tAcadLayer = m_tAcadDoc.Layers.Add((dataRowArray[0]["dwglayername"]).ToString());
                                m_tAcadDoc.ActiveLayer = tAcadLayer;
                                tAcadAcCmColor = tAcadLayer.TrueColor;
                                strGraphic = (dataRowArray[0]["entityname"]).ToString();
                                // A missing or non-numeric lwidth gives a line width of 0 rather
                                // than stopping the export.
                                try
                                {
                                    // m_Lwidth is not passed to Do_L. It is a field set just
                                    // before the call and taken again from each line's own row.
                                    m_Lwidth = Convert.ToDouble(dataRowArray[0]["lwidth"]);
                                }
                                catch
                                {
                                    m_Lwidth = 0;
                                }
                                // Lines read LINECOLOR where points read BLOCKCOLOR. The parsing
                                // is the same: one part for a colour index, three for R,G,B.
                                if ((dataRowArray[0]["LINECOLOR"]).ToString() == "")
                                {
                                    tAcadLayer.color = AcColor.acWhite;
                                }
                                else
                                {
                                    RGB = (dataRowArray[0]["LINECOLOR"]).ToString().Split(",".ToCharArray());
                                    if (RGB.Length == 1)
                                    {
                                        tAcadLayer.color = (AcColor)Convert.ToInt32(dataRowArray[0]["LINECOLOR"]);
                                    }
                                    else if (RGB.Length == 3)
                                    {
                                        R = Convert.ToInt32(RGB[0]);
                                        G = Convert.ToInt32(RGB[1]);
                                        B = Convert.ToInt32(RGB[2]);
                                        tAcadAcCmColor.SetRGB(R, G, B);
                                        tAcadLayer.TrueColor = tAcadAcCmColor;
                                    }
                                    else
                                    {
                                        tAcadLayer.color = AcColor.acWhite;
                                    }
                                }
                                Do_L(item as IFeature, strGraphic, layerFields, this.NeedExpXdata);
                                if (ExpLaber)
                                {
                                    // Line labels use m_LineFields in place of the point label
                                    // fields.
                                    Do_Laber(item as IFeature, this.m_LineFields, tAcadLayer.color, layerType);
                                }

                            }
                            else
                            {
                                this.m_BugList.Add("图层为" + this.m_LayerChiName + ",OBJECTID为：" + item.OID + "的实体（配置标中，未找到相应编码）！");
                            }
                        }
                        #endregion

                        #region 输出道路中心线、兴趣点、消防站
                        m_frmProgress.SetStatus2("正在导出图层:正在导出道路中心线、兴趣点和消防站");
                        m_frmProgress.SetProg2MaxValue(roadAndStationFeatures.Count);
                        Application.DoEvents();
                        // Road centre lines, points of interest and fire stations take the point
                        // or line path based on the layer Type. Types other than P and L match the
                        // switch with no case, so nothing is drawn and nothing is logged.
                        foreach (var item in roadAndStationFeatures)
                        {
                            // The bar is advanced twice for each feature in this loop and in the
                            // two loops after it, so it reaches its maximum at half the items.
                            m_frmProgress.UpdateBarValue(true);
                            Application.DoEvents();
                            LayerFullName = ((item.Class as IDataset).Name.Replace(ComClass.SdeSeverPre, "")).Trim();
                            layerEngName = ZenroZo.Utility.Chi2EngConversion.GetInstance.GetLayerCustomInfo(LayerFullName, "LAYERENGNAME");
                            layerDatabaseId = ZenroZo.Utility.Chi2EngConversion.GetInstance.GetDatabaseIdFromLayerFullName(LayerFullName).ToUpper();
                            pipeKindCode = ZenroZo.Utility.Chi2EngConversion.GetInstance.GetPipeKindCustomInfo(LayerFullName, "PIPEKINDCODE");
                            // layerType here decides which drawing path the feature takes in the
                            // switch below, so it must come from the same layer as the row looked
                            // up.
                            layerType = ZenroZo.Utility.Chi2EngConversion.GetInstance.GetLayerCustomInfo(LayerFullName, "Type");
                            m_LayerChiName = layerEngName;
                            m_frmProgress.UpdateBarValue(true);
                            Application.DoEvents();
                            fieldInfo = ZenroZo.Utility.Chi2EngConversion.GetInstance.GetLayerCustomInfo(LayerFullName, "FIELDINFO");
                            layerFields = fieldInfo.Split(";".ToCharArray());
                            codeKeyName = "";
                            // This code-field selection matches the earlier stages. For project
                            // layers whose Type is neither P nor L, the key is empty.
                            if (layerDatabaseId == prjdatabaseid)
                            {
                                m_DataBaseID = layerDatabaseId;
                                if (layerType == "P")
                                {
                                    codeKeyName = "POINTCODE";
                                }
                                else if (layerType == "L")
                                {
                                    codeKeyName = "LINECODE";
                                }
                                m_MainFieldName = ZenroZo.FrameWork.Global.GetFieldValue(m_SysCheckValueDT, "keyname='" + codeKeyName + "' and databaseid='" + m_DataBaseID + "'", "MVALUE").ToLower();

                            }
                            else
                            {
                                if (layerDatabaseId != m_DataBaseID)
                                {
                                    m_DataBaseID = layerDatabaseId;
                                    codeKeyName = "CODE";
                                    m_MainFieldName = ZenroZo.FrameWork.Global.GetFieldValue(m_SysCheckValueDT, "keyname='" + codeKeyName + "' and databaseid='" + m_DataBaseID + "'", "MVALUE").ToLower();
                                }
                            }
                            if (item.Fields.FindField(m_MainFieldName) == -1)
                            {
                                codeValue = "0000";
                                m_CodeValue = codeValue;
                                lastLookupLayer = LayerFullName;
                                dataRowArray = m_ComparisonDT.Select("shplayername='" + layerEngName + "' and shpcode='" + m_CodeValue + "' and databaseid='" + m_DataBaseID + "'");
                                if (dataRowArray.Length == 0)
                                {
                                    if ((item.Class as IFeatureClass).FeatureType != esriFeatureType.esriFTAnnotation)
                                    {
                                        // The fallback row for a feature without a code field
                                        // follows the feature's geometry. Geometry that is neither
                                        // a point nor a line leaves dataRowArray holding the empty
                                        // result.
                                        if (item.Shape.GeometryType == esriGeometryType.esriGeometryPoint)
                                        {
                                            dataRowArray = m_ComparisonDT.Select("shplayername='背景' and   SHPLAYERTYPE='P' and shpcode='" + m_CodeValue + "' and databaseid='" + m_DataBaseID + "'");
                                        }
                                        else if ((item.Shape.GeometryType == esriGeometryType.esriGeometryPolyline || item.Shape.GeometryType == esriGeometryType.esriGeometryLine))
                                        {

                                            dataRowArray = m_ComparisonDT.Select("shplayername='背景' and   SHPLAYERTYPE='L' and shpcode='" + m_CodeValue + "' and databaseid='" + m_DataBaseID + "'");
                                        }
                                    }
                                    else
                                    {
                                        dataRowArray = m_ComparisonDT.Select("shplayername='背景' and   SHPLAYERTYPE='A' and shpcode='" + m_CodeValue + "' and databaseid='" + m_DataBaseID + "'");
                                    }
                                }
                            }
                            else
                            {
                                codeValue = item.get_Value(item.Fields.FindField(m_MainFieldName)).ToString();
                            }
                            if (codeValue != m_CodeValue || LayerFullName != lastLookupLayer)
                            {
                                m_CodeValue = codeValue;
                                lastLookupLayer = LayerFullName;
                                dataRowArray = m_ComparisonDT.Select("shplayername='" + layerEngName + "' and shpcode='" + m_CodeValue + "' and databaseid='" + m_DataBaseID + "'");
                            }
                            if (dataRowArray.Length > 0)
                            {
                                tAcadLayer = m_tAcadDoc.Layers.Add((dataRowArray[0]["dwglayername"]).ToString());
                                m_tAcadDoc.ActiveLayer = tAcadLayer;
                                tAcadAcCmColor = tAcadLayer.TrueColor;
                                strGraphic = (dataRowArray[0]["entityname"]).ToString();
                                // The switch follows the layer's configured Type and not the
                                // feature's geometry. A point feature on a layer configured as L
                                // would therefore be passed to Do_L.
                                switch (layerType)
                                {
                                    case "P":
                                        if ((dataRowArray[0]["BLOCKCOLOR"]).ToString() == "")
                                        {
                                            tAcadLayer.color = AcColor.acWhite;
                                        }
                                        else
                                        {
                                            RGB = (dataRowArray[0]["BLOCKCOLOR"]).ToString().Split(",".ToCharArray());
                                            if (RGB.Length == 1)
                                            {
                                                tAcadLayer.color = (AcColor)Convert.ToInt32(dataRowArray[0]["BLOCKCOLOR"]);
                                            }
                                            else if (RGB.Length == 3)
                                            {
                                                R = Convert.ToInt32(RGB[0]);
                                                G = Convert.ToInt32(RGB[1]);
                                                B = Convert.ToInt32(RGB[2]);
                                                tAcadAcCmColor.SetRGB(R, G, B);
                                                tAcadLayer.TrueColor = tAcadAcCmColor;
                                            }
                                            else
                                            {
                                                tAcadLayer.color = AcColor.acWhite;
                                            }
                                        }
                                        Do_P(item as IFeature, strGraphic, layerFields, this.NeedExpXdata);
                                        if (ExpLaber)
                                        {
                                            Do_Laber(item as IFeature, this.m_PointFields, tAcadLayer.color, layerType);
                                        }
                                        break;
                                    case "L":
                                        try
                                        {
                                            // As in the line stage, m_Lwidth is set for each
                                            // feature just before Do_L runs, and it falls back to
                                            // 0 when the lwidth value cannot be read.
                                            m_Lwidth = Convert.ToDouble(dataRowArray[0]["lwidth"]);
                                        }
                                        catch
                                        {
                                            m_Lwidth = 0;
                                        }
                                        if ((dataRowArray[0]["LINECOLOR"]).ToString() == "")
                                        {
                                            tAcadLayer.color = AcColor.acWhite;
                                        }
                                        else
                                        {
                                            RGB = (dataRowArray[0]["LINECOLOR"]).ToString().Split(",".ToCharArray());
                                            if (RGB.Length == 1)
                                            {
                                                tAcadLayer.color = (AcColor)Convert.ToInt32(dataRowArray[0]["LINECOLOR"]);
                                            }
                                            else if (RGB.Length == 3)
                                            {
                                                R = Convert.ToInt32(RGB[0]);
                                                G = Convert.ToInt32(RGB[1]);
                                                B = Convert.ToInt32(RGB[2]);
                                                tAcadAcCmColor.SetRGB(R, G, B);
                                                tAcadLayer.TrueColor = tAcadAcCmColor;
                                            }
                                            else
                                            {
                                                tAcadLayer.color = AcColor.acWhite;
                                            }
                                        }
                                        Do_L(item as IFeature, strGraphic, layerFields, this.NeedExpXdata);
                                        if (ExpLaber)
                                        {
                                            Do_Laber(item as IFeature, this.m_LineFields, tAcadLayer.color, layerType);
                                        }
                                        break;
                                }
                            }
                            else
                            {
                                this.m_BugList.Add("图层为" + this.m_LayerChiName + ",OBJECTID为：" + item.OID + "的实体（配置标中，未找到相应编码）！");
                            }
                        }
                        #endregion

                        #region 输出面数据
                        m_frmProgress.SetStatus2("正在导出图层:正在导出面");
                        // The bar maximum uses the point count while the loop runs over polygons,
                        // so the bar does not track this stage.
                        m_frmProgress.SetProg2MaxValue(featureStation.Count);
                        Application.DoEvents();
                        foreach (var item in featurePolygon)
                        {
                            m_frmProgress.UpdateBarValue(true);
                            Application.DoEvents();
                            LayerFullName = ((item.Class as IDataset).Name.Replace(ComClass.SdeSeverPre, "")).Trim();
                            layerEngName = ZenroZo.Utility.Chi2EngConversion.GetInstance.GetLayerCustomInfo(LayerFullName, "LAYERENGNAME");
                            layerDatabaseId = ZenroZo.Utility.Chi2EngConversion.GetInstance.GetDatabaseIdFromLayerFullName(LayerFullName).ToUpper();
                            pipeKindCode = ZenroZo.Utility.Chi2EngConversion.GetInstance.GetPipeKindCustomInfo(LayerFullName, "PIPEKINDCODE");
                            layerType = ZenroZo.Utility.Chi2EngConversion.GetInstance.GetLayerCustomInfo(LayerFullName, "Type");
                            m_LayerChiName = layerEngName;
                            m_frmProgress.UpdateBarValue(true);
                            Application.DoEvents();
                            fieldInfo = ZenroZo.Utility.Chi2EngConversion.GetInstance.GetLayerCustomInfo(LayerFullName, "FIELDINFO");
                            layerFields = fieldInfo.Split(";".ToCharArray());
                            codeKeyName = "";
                            if (layerDatabaseId == prjdatabaseid)
                            {
                                m_DataBaseID = layerDatabaseId;
                                // Polygon layers of Type R in the project database match neither P
                                // nor L. Their codeKeyName stays empty, and the key name lookup
                                // runs with it.
                                if (layerType == "P")
                                {
                                    codeKeyName = "POINTCODE";
                                }
                                else if (layerType == "L")
                                {
                                    codeKeyName = "LINECODE";
                                }
                                m_MainFieldName = ZenroZo.FrameWork.Global.GetFieldValue(m_SysCheckValueDT, "keyname='" + codeKeyName + "' and databaseid='" + m_DataBaseID + "'", "MVALUE").ToLower();

                            }
                            else
                            {
                                if (layerDatabaseId != m_DataBaseID)
                                {
                                    m_DataBaseID = layerDatabaseId;
                                    codeKeyName = "CODE";
                                    m_MainFieldName = ZenroZo.FrameWork.Global.GetFieldValue(m_SysCheckValueDT, "keyname='" + codeKeyName + "' and databaseid='" + m_DataBaseID + "'", "MVALUE").ToLower();
                                }
                            }
                            if (item.Fields.FindField(m_MainFieldName) == -1)
                            {
                                codeValue = "0000";
                                m_CodeValue = codeValue;
                                lastLookupLayer = LayerFullName;
                                dataRowArray = m_ComparisonDT.Select("shplayername='" + layerEngName + "' and shpcode='" + m_CodeValue + "' and databaseid='" + m_DataBaseID + "'");
                                if (dataRowArray.Length == 0)
                                {
                                    if ((item.Class as IFeatureClass).FeatureType != esriFeatureType.esriFTAnnotation)
                                    {
                                        // The polygon fallback uses SHPLAYERTYPE R. The geometry
                                        // test always passes here, because featurePolygon only
                                        // ever receives polygons.
                                        if (item.Shape.GeometryType == esriGeometryType.esriGeometryPolygon)
                                        {
                                            dataRowArray = m_ComparisonDT.Select("shplayername='背景' and   SHPLAYERTYPE='R' and shpcode='" + m_CodeValue + "' and databaseid='" + m_DataBaseID + "'");
                                        }
                                    }
                                    else
                                    {
                                        dataRowArray = m_ComparisonDT.Select("shplayername='背景' and   SHPLAYERTYPE='A' and shpcode='" + m_CodeValue + "' and databaseid='" + m_DataBaseID + "'");
                                    }
                                }
                            }
                            else
                            {
                                codeValue = item.get_Value(item.Fields.FindField(m_MainFieldName)).ToString();
                            }
                            if (codeValue != m_CodeValue || LayerFullName != lastLookupLayer)
                            {
                                m_CodeValue = codeValue;
                                lastLookupLayer = LayerFullName;
                                dataRowArray = m_ComparisonDT.Select("shplayername='" + layerEngName + "' and shpcode='" + m_CodeValue + "' and databaseid='" + m_DataBaseID + "'");
                            }
                            if (dataRowArray.Length > 0)
                            {
                                tAcadLayer = m_tAcadDoc.Layers.Add((dataRowArray[0]["dwglayername"]).ToString());
                                m_tAcadDoc.ActiveLayer = tAcadLayer;
                                tAcadAcCmColor = tAcadLayer.TrueColor;
                                strGraphic = (dataRowArray[0]["entityname"]).ToString();
                                // Only layers of Type R are drawn. Polygons from layers of any
                                // other type are skipped silently.
                                switch (layerType)
                                {
                                    case "R":
                                        // When the layer's ISHATCH is TRUE, the layer takes
                                        // HATCHCOLOR. Otherwise it takes LINECOLOR for the polygon
                                        // outline, and the flag is passed on to Do_R.
                                        strSign = ZenroZo.Utility.Chi2EngConversion.GetInstance.GetLayerCustomInfo(LayerFullName, "ISHATCH");
                                        if (strSign.ToUpper() == "TRUE")
                                        {
                                            if ((dataRowArray[0]["HATCHCOLOR"]).ToString() == "")
                                            {
                                                tAcadLayer.color = AcColor.acWhite;
                                            }
                                            else
                                            {
                                                RGB = (dataRowArray[0]["HATCHCOLOR"]).ToString().Split(",".ToCharArray());
                                                if (RGB.Length == 1)
                                                {
                                                    tAcadLayer.color = (AcColor)Convert.ToInt32(dataRowArray[0]["HATCHCOLOR"]);
                                                }
                                                else if (RGB.Length == 3)
                                                {
                                                    R = Convert.ToInt32(RGB[0]);
                                                    G = Convert.ToInt32(RGB[1]);
                                                    B = Convert.ToInt32(RGB[2]);
                                                    tAcadAcCmColor.SetRGB(R, G, B);
                                                    tAcadLayer.TrueColor = tAcadAcCmColor;
                                                }
                                                else
                                                {
                                                    tAcadLayer.color = AcColor.acWhite;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            if ((dataRowArray[0]["LINECOLOR"]).ToString() == "")
                                            {
                                                tAcadLayer.color = AcColor.acWhite;
                                            }
                                            else
                                            {
                                                RGB = (dataRowArray[0]["LINECOLOR"]).ToString().Split(",".ToCharArray());
                                                if (RGB.Length == 1)
                                                {
                                                    tAcadLayer.color = (AcColor)Convert.ToInt32(dataRowArray[0]["LINECOLOR"]);
                                                }
                                                else if (RGB.Length == 3)
                                                {
                                                    R = Convert.ToInt32(RGB[0]);
                                                    G = Convert.ToInt32(RGB[1]);
                                                    B = Convert.ToInt32(RGB[2]);
                                                    tAcadAcCmColor.SetRGB(R, G, B);
                                                    tAcadLayer.TrueColor = tAcadAcCmColor;
                                                }
                                                else
                                                {
                                                    tAcadLayer.color = AcColor.acWhite;
                                                }
                                            }
                                        }
                                        // strSign is passed on as the raw ISHATCH text, not as a
                                        // parsed flag, so Do_R sees exactly what the configuration
                                        // holds.
                                        Do_R(item as IFeature, strGraphic, layerFields, this.NeedExpXdata, strSign);
                                        break;
                                }
                            }
                            else
                            {
                                this.m_BugList.Add("图层为" + this.m_LayerChiName + ",OBJECTID为：" + item.OID + "的实体（配置标中，未找到相应编码）！");
                            }
                        }
                        #endregion

                        // allTextInfo is never filled in this method, so the re-arrangement only
                        // runs if its Count is above zero. LayerFullName holds the last feature
                        // processed, so the annotation check depends on which layer came last.
                        try
                        {
                            // The catch only rethrows. Any failure here, for example in
                            // get_SysValueSet, ends the export before the progress window closes
                            // and before the log and save steps run.
                            strSign = ZenroZo.Utility.OperateSysValueSetClass.get_SysValueSet("AnnoSign").ToUpper();
                            if ((FrmLayerConfig2.IsReRang) && (LayerFullName.Contains(strSign)))
                            {

                                if ((allTextInfo.Count) > 0)
                                {
                                    // Texts are sorted left to right by
                                    // TextStructComparerLeftToRight before Do_A_ReRang, which
                                    // receives the pipeKindCode and layerFields of the last
                                    // feature processed.
                                    allTextInfo.Sort(new TextStructComparerLeftToRight());
                                    Do_A_ReRang(allTextInfo, pipeKindCode, layerFields, this.NeedExpXdata);
                                }
                            }
                        }
                        catch
                        {
                            throw;
                        }
                        // The progress window is closed before the log file is written and before
                        // AutoCAD is sent commands, so no progress is shown during saving.
                        m_frmProgress.Hide();
                        m_frmProgress.Close();
                        // The export is logged through AddLogInfo whether or not any features went
                        // into m_BugList.
                        AlsaRel.Manger.AddLogInfo("进行DWG格式输出");
                        Application.DoEvents();
                        // The log is written when any entry exists.
                        if (m_BugList.Count > 0)
                        {
                            // bugarray holds one message per unmatched feature, in drawing order:
                            // points, lines, roads and stations, then polygons.
                            string[] bugarray = new string[m_BugList.Count];
                            m_BugList.CopyTo(bugarray);
                            string newexpPath = "";
                            // With no target path, the log path is the todwg template itself, so
                            // the template file is the one overwritten with this export's
                            // messages.
                            if (expfilePath == "")
                            {
                                newexpPath = Application.StartupPath + "\\todwg\\错误记录.txt";
                            }
                            else
                            {
                                // TrimEnd removes any trailing d, w or g characters rather than
                                // the extension text. For example, "a.dwg" becomes "a." and then
                                // "a.txt", but "log.dwg" becomes "lo." and then "lo.txt".
                                newexpPath = expfilePath.TrimEnd("dwg".ToCharArray()) + "txt";

                            }
                            // An empty template log under todwg is created if it is missing, then
                            // copied to the target path when that file does not exist. The file is
                            // then overwritten in GB2312 so the Chinese messages survive.
                            if (!File.Exists(Application.StartupPath + "\\todwg\\错误记录.txt"))
                            {
                                File.CreateText(Application.StartupPath + "\\todwg\\错误记录.txt").Close();
                            }
                            bool isNewLog = false;
                            if (!File.Exists(newexpPath))
                            {
                                isNewLog = true;
                                // A log that does not exist yet is first copied from the template
                                // with overwrite enabled. The WriteAllLines that follows replaces
                                // its content either way.
                                File.Copy(Application.StartupPath + "\\todwg\\错误记录.txt", newexpPath, true);
                            }
                            File.WriteAllLines(newexpPath, bugarray, Encoding.GetEncoding("gb2312"));
                        }
                        // Each command is ended with a carriage return, just as pressing Enter at
                        // the AutoCAD command line would.
                        char carriageReturn = (char)13;
                        char lineFeed = (char)10;
                        // enterKeys pairs the carriage return with a line feed, and it is sent on
                        // its own right after the first command.
                        string enterKeys = carriageReturn.ToString() + lineFeed.ToString();

                        m_tAcadDoc.SendCommand("re" + carriageReturn);
                        m_tAcadDoc.SendCommand(enterKeys);
                        // The view is zoomed to the drawing extents and regenerated, so the
                        // exported entities are in view when the drawing opens.
                        m_tAcadDoc.SendCommand("zoom" + carriageReturn + "e" + carriageReturn);
                        // Regen on all viewports follows the zoom, so every viewport shows the new
                        // entities and not only the active one.
                        m_tAcadDoc.Regen(AcRegenType.acAllViewports);
                        if (expfilePath == "")
                        {
                            // With no target path, the drawing stays unsaved in a visible AutoCAD
                            // session. AutoCAD is not quit and no collection is forced.
                            m_clAcadApp.Visible = true; ;
                        }
                        else
                        {
                            // Save writes the document to the file it already has. Close is then
                            // passed false so it does not save a second time.
                            m_tAcadDoc.Save();
                            m_tAcadDoc.Close(false, m_tAcadDoc.Path); ;
                            // AutoCAD is quit only after the last drawing of a batch, or after a
                            // pipe drawing when only one is being exported. Otherwise it is kept
                            // hidden for reuse by the next export.
                            if ((m_DwgType == DwgType.LastDwg) || (m_DwgType == DwgType.PipeDwg && m_TFDwgCount == 1))
                            {
                                m_clAcadApp.Quit();
                            }
                            else
                            {
                                m_clAcadApp.Visible = false;
                            }
                            // A garbage collection is forced on the generation that holds the
                            // AutoCAD wrapper, so the COM references can be released.
                            int generation = GC.GetGeneration(m_clAcadApp);
                            // m_DwgType and m_TFDwgCount are never set in this method, so the
                            // quit-or-hide choice above depends on the state they held when the
                            // export started.
                            GC.Collect(generation);
                        }


                    }
                }
            }
        }       
    }






}
