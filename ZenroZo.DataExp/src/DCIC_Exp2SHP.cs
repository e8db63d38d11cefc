/*
 * Copies features from map layers into one shapefile per feature class under a local folder.
 * OutputData takes either the features of each layer inside a region or each layer's own
 * selection. OutputData1 and OutputData2 take features inside a region or in the map selection,
 * sort them into point, line, polygon and other buckets, and add the pipe points and lines needed
 * to close start and end node links by ID. In every path Layer_CreateNewShapefile builds an empty
 * shapefile with shortened field names, and TrimFeatureClass fills it, clipping non-point shapes
 * to m_OutputRegion when that field is set. The entry methods set m_LocalPath, m_OutputRegion and
 * m_frmProgress, which the helpers read, so the helpers can only run after an entry method has set
 * them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.ADF;
using ZenroZo.Utility;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.DataSourcesFile;
using ESRI.ArcGIS.esriSystem;
using AlsaRel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ESRI.ArcGIS.Controls;
using Elredex.GIS.Desktop.Utility;
using ZenroZo.FrameWork;
using ComStructEnumLib;
using Microsoft.VisualBasic;


namespace ZenroZo.DataExp
{
    /// <summary>
    /// 数据导出到SHP
    /// </summary>
    public class DCIC_Exp2SHP
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="Map">ESRI.ArcGIS.Carto.IMap</param>
        public DCIC_Exp2SHP(IMap Map)
        {
            // The map's spatial reference is given to every shapefile created by
            // Layer_CreateLocalFeatureClass, and GetLayerVisible walks this map's layers.
            this.m_Map = Map;
        }
        /// <summary>
        /// 数据导出
        /// </summary>
        /// <param name="OutputRegion">导出数据区域</param>
        /// <param name="strName">本地路径</param>
        /// <param name="OutputLayer">导出图层</param>
        public void OutputData(IPolygon OutputRegion, string strName, ArrayList OutputLayer)
        {
            // An empty list returns before any progress form or log entry. A null list throws
            // here, outside the try block, to the caller.
            if (OutputLayer.Count < 1) return;
            // This is the same ArrayList, not a copy.
            ArrayList OutputLayer1 = OutputLayer;
            IDataset pDataset;
            // The region is kept in a field because TrimFeatureClass clips against m_OutputRegion
            // rather than against its own clip argument.
            this.m_OutputRegion = OutputRegion;
            try
            {

                m_LocalPath = strName;
                // DoEvents lets the window repaint before the long synchronous export starts.
                System.Windows.Forms.Application.DoEvents();
                // With an empty path nothing is exported, but the log entry is still written, and
                // the finish message appears only if a progress form exists from an earlier call
                // on this instance.
                if (m_LocalPath != "")
                {
                    // Strings.Right takes the last character. A trailing backslash is added so
                    // that folder plus layer name forms a file path: "D:\out" becomes "D:\out\".
                    if (Strings.Right(m_LocalPath, 1) != @"\")
                        m_LocalPath = m_LocalPath + @"\";
                    // The form is stored in a field because TrimFeatureClass advances it for every
                    // copied feature, so it must exist before any copy starts.
                    this.m_frmProgress = new Utility.frmProgress();
                    ((Form)m_frmProgress).Text = "数据导出";
                    ((Form)this.m_frmProgress).Show();
                    // Bar 1 gets one step per layer in the list.
                    this.m_frmProgress.SetProg1MaxValue(OutputLayer1.Count);
                    this.m_frmProgress.SetStatus1("正在导出数据");
                    System.Windows.Forms.Application.DoEvents();
                    for (int i = 0; i < OutputLayer1.Count; i++)
                    {
                         IFeatureLayer FeatureLayer = OutputLayer1[i] as IFeatureLayer;
                         IFeatureCursor pFeatureCursor = null;
                         ICursor pCursor = null;
                         pDataset = FeatureLayer as IDataset;
                         // GetMapLayerType returns SdeFeatureLayer or SdeAnnoLayer for any feature
                         // layer, and RasterLayer or CadLayer for those kinds, so raster and CAD
                         // layers match no case and are skipped.
                         LayerType localLayerType = GetMapLayerType(FeatureLayer);
                        switch (localLayerType)
                        {
                            case LayerType.SdeFeatureLayer:
                            case LayerType.LocalFeatureLayer:
                            case LayerType.SdeAnnoLayer:
                            case LayerType.IndexLayer:
                                {
                                    // With a region, features are queried from the database inside
                                    // that region. Without one, only the features currently
                                    // selected in the layer are exported.
                                    if (this.m_OutputRegion != null)
                                    {
                                        ((ITopologicalOperator2)this.m_OutputRegion).IsKnownSimple = (false);
                                        ((ITopologicalOperator2)this.m_OutputRegion).Simplify();
                                        // The region has just been simplified so that it is a
                                        // valid filter geometry.
                                        ISpatialFilter pSpatialFilter = new SpatialFilterClass();
                                        pSpatialFilter.Geometry = (m_OutputRegion);
                                        pSpatialFilter.GeometryField = "SHAPE";
                                        pSpatialFilter.SearchOrder = (esriSearchOrder.esriSearchOrderSpatial);
                                        // Point classes need the region to contain the point.
                                        // Other shapes only need to touch it, and TrimFeatureClass
                                        // later cuts off the parts outside.
                                        if (FeatureLayer.FeatureClass.ShapeType == (esriGeometryType.esriGeometryPoint))
                                        {
                                            pSpatialFilter.SpatialRel = (esriSpatialRelEnum.esriSpatialRelContains);
                                        }
                                        else
                                        {
                                            pSpatialFilter.SpatialRel = (esriSpatialRelEnum.esriSpatialRelIntersects);
                                        }
                                        // The where clause from Global is added to the spatial
                                        // test, so only rows that pass both are selected.
                                        pSpatialFilter.WhereClause = Global.CurVersionWhereClause;
                                        // The class is reopened from Global.SdeFeatureWorkspace by
                                        // the layer's browse name, not taken from the layer. The
                                        // layer's dataset name must therefore exist in that
                                        // workspace.
                                        IFeatureClass pFeatureClass = Global.SdeFeatureWorkspace.OpenFeatureClass((pDataset.BrowseName));
                                        // A snapshot selection is taken, and its cursor feeds
                                        // TrimFeatureClass.
                                        ISelectionSet pSelectSet = pFeatureClass.Select(pSpatialFilter, esriSelectionType.esriSelectionTypeSnapshot, esriSelectionOption.esriSelectionOptionNormal, null);
                                        pSelectSet.Search((null), false, out pCursor);
                                        pFeatureCursor = pCursor as IFeatureCursor;
                                        this.m_frmProgress.SetStatus2("正在导出图层:" + FeatureLayer.Name);
                                        // Bar 2 is sized by counting the rows that match the same
                                        // filter.
                                        this.m_frmProgress.SetProg2MaxValue(pFeatureClass.FeatureCount(pSpatialFilter));
                                        System.Windows.Forms.Application.DoEvents();
                                        // Target path: folder plus the lower-cased browse name
                                        // with every occurrence of the server prefix removed,
                                        // compared in lower case. Unlike the selection branch, the
                                        // name is not cut at an underscore here.
                                        string strFolderPath = m_LocalPath + pDataset.BrowseName.ToLower().Replace(ComClass.SdeSeverPre.ToLower(), "");
                                        // Annotation classes get no shapefile, but their cursor is
                                        // still released after the switch.
                                        if (FeatureLayer.FeatureClass.FeatureType != (esriFeatureType.esriFTAnnotation))
                                        {
                                            // A null result means creation failed and a message
                                            // was already shown, so copying is skipped for this
                                            // layer.
                                            IFeatureClass inFeatureClass = Layer_CreateNewShapefile(FeatureLayer.FeatureClass, strFolderPath);
                                            if (inFeatureClass != null)
                                            {
                                                TrimFeatureClass(inFeatureClass, pFeatureCursor, null);
                                            }
                                        }
                                    }
                                    else if (FeatureLayer != null)
                                    {
                                        // Layers with an empty selection are passed over without a
                                        // shapefile.
                                        IFeatureSelection pTempSelection = (IFeatureSelection)FeatureLayer;
                                        if (pTempSelection.SelectionSet.Count > 0)
                                        {
                                            try
                                            {
                                                this.m_frmProgress.SetStatus2("正在导出图层:" + FeatureLayer.Name);
                                                this.m_frmProgress.SetProg2MaxValue(pTempSelection.SelectionSet.Count);
                                                System.Windows.Forms.Application.DoEvents();
                                                // Here the prefix is removed only when the name
                                                // starts with it. For example, a browse name that is
                                                // the prefix followed by "ws_line" becomes
                                                // "ws_line", and the underscore rule below then
                                                // gives the path folder plus "ws".
                                                string strLayerName = pDataset.BrowseName.ToLower();
                                                if (strLayerName.StartsWith(ComClass.SdeSeverPre.ToLower()))
                                                    strLayerName = strLayerName.Substring(ComClass.SdeSeverPre.Length);
                                                string strFolderPath = m_LocalPath + strLayerName;
                                                // The name is cut at its first underscore. A name
                                                // without "_" keeps its full name.
                                                if (strFolderPath.IndexOf("_", m_LocalPath.Length) != -1)
                                                    strFolderPath = strFolderPath.Remove(strFolderPath.IndexOf("_", m_LocalPath.Length));
                                                if (FeatureLayer.FeatureClass.FeatureType != (esriFeatureType.esriFTAnnotation))
                                                {
                                                    // The cursor walks the layer's own selection set, so
                                                    // attributes come from the layer's class.
                                                    pTempSelection.SelectionSet.Search((null), false, out pCursor);
                                                    IFeatureClass inFeatureClass = Layer_CreateNewShapefile(FeatureLayer.FeatureClass, strFolderPath);
                                                    if (inFeatureClass != null && pCursor != null)
                                                    {
                                                        pFeatureCursor = (IFeatureCursor)pCursor;
                                                        TrimFeatureClass(inFeatureClass, pFeatureCursor, null);
                                                    }
                                                    if (pCursor != null)
                                                    {
                                                        ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pCursor);
                                                    }
                                                }
                                            }
                                            catch (Exception)
                                            {
                                                // The rethrow reaches the outer catch, which ends
                                                // the whole export with a message.
                                                throw;
                                            }
                                        }
                                    }
                                }
                                break;
                        }
                        // Releases the cursor from the region branch. A selection-branch cursor
                        // was already released above.
                        if (pFeatureCursor != null)
                        {
                            ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pFeatureCursor);
                        }
                    }
                }
                // One log entry per call, written after all layers, including when the path is
                // empty.
                AlsaRel.Manger.AddLogInfo("进行SHP格式输出");

            }
            catch (Exception ex)
            {
                // An error stops the export at the current layer. Shapefiles already written stay
                // on disk.
                DevExpress.XtraEditors.XtraMessageBox.Show(ex.Message);
            }
            finally
            {
                // The finally block hides the form and shows the finish message even after an
                // error message, because m_frmProgress is already set by then.
                if (this.m_frmProgress != null)
                {
                    this.m_frmProgress.Hide();
                    DevExpress.XtraEditors.XtraMessageBox.Show(("数据导出完成!"));
                }
            }
        }
        /// <summary>
        /// Collects features inside OutputRegion from every listed layer, sorts them into point,
        /// line, polygon and other lists, adds missing pipe nodes and lines by ID, then writes each
        /// list's features one class at a time through ExportXZJSHP. This method does not set
        /// m_OutputRegion, so TrimFeatureClass clips only with a region left by an earlier
        /// OutputData call on this instance.
        /// </summary>
        public void OutputData1(string strName, ArrayList OutputLayer, IMapControlDefault pMapControlDefault, IPolygon OutputRegion)
        {
            if (OutputLayer.Count < 1) return;
            ArrayList OutputLayer1 = OutputLayer;
            try
            {

                m_LocalPath = strName;
                System.Windows.Forms.Application.DoEvents();
                if (m_LocalPath != "")
                {
                    if (Strings.Right(m_LocalPath, 1) != @"\")
                        m_LocalPath = m_LocalPath + @"\";
                    this.m_frmProgress = new Utility.frmProgress();
                    ((Form)m_frmProgress).Text = "数据导出";
                    ((Form)this.m_frmProgress).Show();
                    // Bar 1 is sized for the four export stages below.
                    this.m_frmProgress.SetProg1MaxValue(4);
                    this.m_frmProgress.SetStatus1("正在导出数据");
                    System.Windows.Forms.Application.DoEvents();
                    // The four checks below are independent, so a feature can land in several
                    // lists or in none. Features that match no rule are not exported.
                    List<IFeature> PointFeatureList = new List<IFeature>();
                    List<IFeature> LineFeatureList = new List<IFeature>();
                    List<IFeature> PolygonFeatureList = new List<IFeature>();
                    List<IFeature> OtherFeatureList = new List<IFeature>();
                    #region 获取请求节点、请求管点、请求面元
                    for (int i = 0; i < OutputLayer1.Count; i++)
                    {
                        #region 获取符合条件的要素
                        // All geometry types use Intersects here. Unlike OutputData, the region is
                        // not simplified first and points are not required to lie wholly inside.
                        ISpatialFilter pSpatialFilter = new SpatialFilterClass();
                        pSpatialFilter.Geometry = (OutputRegion);
                        pSpatialFilter.SpatialRel = (esriSpatialRelEnum.esriSpatialRelIntersects);
                        pSpatialFilter.WhereClause = Global.CurVersionWhereClause;
                        // Search with recycling false returns a new feature object per row. The
                        // lists need this, because they keep every feature after the cursor has
                        // moved on.
                        IFeatureCursor pFeatureCursor = ((IFeatureLayer)OutputLayer1[i]).FeatureClass.Search(pSpatialFilter, false);
                        IFeature pFeature = pFeatureCursor.NextFeature();
                        while (pFeature != null)
                        {
                            // Classification depends on both geometry type and class name: the
                            // others list takes the road (LRCL), point-of-interest (RANP) and
                            // fire-station (XFZ) classes, as 023's ExportGISData does.
                            if (pFeature.ShapeCopy.GeometryType == esriGeometryType.esriGeometryPolyline && ((IDataset)pFeature.Class).Name.ToUpper().Contains("LINE"))//管线
                            {
                                // Global.RecordPipLEN is called for each line found in the region,
                                // before it is listed. Lines added later through GetLineFeature
                                // are not passed to it.
                                Global.RecordPipLEN(pFeature);
                                LineFeatureList.Add(pFeature);
                            }
                            // Points count only when their class name contains "POINT". Polygons
                            // below are taken whatever their class name.
                            if (pFeature.ShapeCopy.GeometryType == esriGeometryType.esriGeometryPoint && ((IDataset)pFeature.Class).Name.ToUpper().Contains("POINT"))//管点
                            {
                                PointFeatureList.Add(pFeature);
                            }
                            if (pFeature.ShapeCopy.GeometryType == esriGeometryType.esriGeometryPolygon)//面元
                            {
                                PolygonFeatureList.Add(pFeature);
                            }
                            // Class names are matched by substring on the upper-cased dataset
                            // name, so a class can be both a polygon and an "other" feature and
                            // then be written twice.
                            if (((IDataset)pFeature.Class).Name.ToUpper().Contains("LRCL") || ((IDataset)pFeature.Class).Name.ToUpper().Contains("RANP") || ((IDataset)pFeature.Class).Name.ToUpper().Contains("XFZ"))//非管线、管点、面元取出来
                            {
                                OtherFeatureList.Add(pFeature);
                            }
                            pFeature = pFeatureCursor.NextFeature();
                        }
                        // The search cursor is released per layer. The collected features stay
                        // usable because the cursor was non-recycling.
                        if (pFeatureCursor != null)
                        {
                            ComReleaser.ReleaseCOMObject(pFeatureCursor);
                        }
                        #endregion
                    }
                    #region 根据节点号，反向查询加开始节点、结束节点
                    // For each line, its start and end node IDs are looked up in the point list by
                    // 管点编号. When a node is missing, GetPointFeature queries the matching POINT
                    // class and appends what it finds. For example, a line with 起点点号 "J12" and no
                    // listed point with 管点编号 "J12" gets that point fetched, so the next line with
                    // start "J12" finds it and does not query again.
                    foreach (IFeature feature in LineFeatureList)
                    {
                        List<IFeature> pIFeatureList = new List<IFeature>();
                        List<IFeature> tmpIFeatureList = new List<IFeature>();
                        // Each lookup scans the whole point list, so this loop costs about lines
                        // times points comparisons. Values are compared as strings.
                        tmpIFeatureList = PointFeatureList.Where(g => g.get_Value(g.Fields.FindField("管点编号")).ToString() == feature.get_Value(feature.Fields.FindField("起点点号")).ToString()).ToList();
                        if (tmpIFeatureList.Count <= 0)
                        {
                            pIFeatureList = GetPointFeature(feature, pMapControlDefault, "起点点号");//取起点节点
                            foreach (IFeature pPointFeature in pIFeatureList)
                            {
                                PointFeatureList.Add(pPointFeature);
                            }
                        }
                        tmpIFeatureList = PointFeatureList.Where(g => g.get_Value(g.Fields.FindField("管点编号")).ToString() == feature.get_Value(feature.Fields.FindField("终点点号")).ToString()).ToList();
                        if (tmpIFeatureList.Count <= 0)
                        {
                            pIFeatureList = GetPointFeature(feature, pMapControlDefault, "终点点号");//取终点节点
                            foreach (IFeature pPointFeature in pIFeatureList)
                            {
                                PointFeatureList.Add(pPointFeature);
                            }
                        }
                    }
                    #endregion
                    #region 根据节点，反向查询加线
                    // Second pass over the now larger point list: a point that no listed line
                    // names as start or end gets its lines from GetLineFeature. Lines found for
                    // one point are appended before the next point is checked, so a line whose two
                    // ends both lacked lines is fetched once. Lines added here do not trigger
                    // further point lookups.
                    foreach (IFeature feature in PointFeatureList)
                    {
                        List<IFeature> pILineFeatureList = new List<IFeature>();
                        List<IFeature> tmpILineFeatureList = new List<IFeature>();
                        tmpILineFeatureList = LineFeatureList.Where(g => g.get_Value(g.Fields.FindField("起点点号")).ToString() == feature.get_Value(feature.Fields.FindField("管点编号")).ToString() || g.get_Value(g.Fields.FindField("终点点号")).ToString() == feature.get_Value(feature.Fields.FindField("管点编号")).ToString()).ToList();
                        if (tmpILineFeatureList.Count <= 0)
                        {
                            pILineFeatureList = GetLineFeature(feature, pMapControlDefault);//点查线
                            foreach (IFeature ptempFeature in pILineFeatureList)
                            {
                                LineFeatureList.Add(ptempFeature);
                            }
                        }
                    }
                    #endregion
                    #endregion
                    #region 执行导出
                    // Bar 2 is sized by the feature count here, but ExportXZJSHP resets its
                    // maximum to each class's selection count.
                    this.m_frmProgress.SetStatus2("正在导出图层:输出管点数据");
                    this.m_frmProgress.SetProg2MaxValue(PointFeatureList.Count());
                    System.Windows.Forms.Application.DoEvents();
                    if (PointFeatureList.Count > 0)
                    {
                        // Grouping by upper-cased dataset name sends all features of one class to
                        // one ExportXZJSHP call, and so to one shapefile, even when they came from
                        // different layers.
                        var pFeatureClassGrupList = PointFeatureList.GroupBy(g => ((IDataset)g.Class).Name.ToString().ToUpper());
                        foreach (var pFeatureClassVal in pFeatureClassGrupList)
                        {
                            // One step of the progress bar per class group, before that group is
                            // written.
                            this.m_frmProgress.UpdateBarValue(true);
                            System.Windows.Forms.Application.DoEvents();
                            List<IFeature> pTempFeatureList = pFeatureClassVal.ToList();
                            // A class that appears in two stages, such as a polygon class whose
                            // name contains one of the "other" keywords, is written again in the
                            // later stage. Layer_CreateNewShapefile then deletes the earlier file
                            // first.
                            ExportXZJSHP(pTempFeatureList, pMapControlDefault);
                        }
                    }
                    this.m_frmProgress.SetStatus2("正在导出图层:输出管线数据");
                    this.m_frmProgress.SetProg2MaxValue(LineFeatureList.Count());
                    System.Windows.Forms.Application.DoEvents();
                    if (LineFeatureList.Count > 0)
                    {
                        var pFeatureClassGrupList = LineFeatureList.GroupBy(g => ((IDataset)g.Class).Name.ToString().ToUpper());
                        foreach (var pFeatureClassVal in pFeatureClassGrupList)
                        {
                            this.m_frmProgress.UpdateBarValue(true);
                            System.Windows.Forms.Application.DoEvents();
                            List<IFeature> pTempFeatureList = pFeatureClassVal.ToList();
                            ExportXZJSHP(pTempFeatureList, pMapControlDefault);
                        }
                    }
                    this.m_frmProgress.SetStatus2("正在导出图层:输出面数据");
                    this.m_frmProgress.SetProg2MaxValue(PolygonFeatureList.Count());
                    System.Windows.Forms.Application.DoEvents();
                    if (PolygonFeatureList.Count > 0)
                    {
                        var pFeatureClassGrupList = PolygonFeatureList.GroupBy(g => ((IDataset)g.Class).Name.ToString().ToUpper());
                        foreach (var pFeatureClassVal in pFeatureClassGrupList)
                        {
                            this.m_frmProgress.UpdateBarValue(true);
                            System.Windows.Forms.Application.DoEvents();
                            List<IFeature> pTempFeatureList = pFeatureClassVal.ToList();
                            ExportXZJSHP(pTempFeatureList, pMapControlDefault);
                        }
                    }
                    // The "other" stage writes the LRCL, RANP and XFZ classes, whatever their
                    // geometry.
                    this.m_frmProgress.SetStatus2("正在导出图层:输出道路中心线、兴趣点和消防站数据");
                    this.m_frmProgress.SetProg2MaxValue(OtherFeatureList.Count());
                    System.Windows.Forms.Application.DoEvents();
                    if (OtherFeatureList.Count > 0)
                    {
                        var pFeatureClassGrupList = OtherFeatureList.GroupBy(g => ((IDataset)g.Class).Name.ToString().ToUpper());
                        foreach (var pFeatureClassVal in pFeatureClassGrupList)
                        {
                            this.m_frmProgress.UpdateBarValue(true);
                            System.Windows.Forms.Application.DoEvents();
                            List<IFeature> pTempFeatureList = pFeatureClassVal.ToList();
                            ExportXZJSHP(pTempFeatureList, pMapControlDefault);
                        }
                    }
                    #endregion

                }
                // Logged after all stages, as in OutputData.
                AlsaRel.Manger.AddLogInfo("进行SHP格式输出");

            }
            catch (Exception ex)
            {
                // An error in any stage ends the remaining stages. Classes already written stay on
                // disk.
                DevExpress.XtraEditors.XtraMessageBox.Show(ex.Message);
            }
            finally
            {
                if (this.m_frmProgress != null)
                {
                    this.m_frmProgress.Hide();
                    DevExpress.XtraEditors.XtraMessageBox.Show(("数据导出完成!"));
                }
            }
        }
        /// <summary>
        /// 进行当前视图下要素的导出
        /// </summary>
        /// <param name="strName"></param>
        /// <param name="OutputLayer"></param>
        /// <param name="pMapControlDefault"></param>
        public void OutputData2(string strName, ArrayList OutputLayer, IMapControlDefault pMapControlDefault)
        {
            if (OutputLayer.Count < 1) return;
            ArrayList OutputLayer1 = OutputLayer;
            try
            {

                m_LocalPath = strName;
                System.Windows.Forms.Application.DoEvents();
                if (m_LocalPath != "")
                {
                    if (Strings.Right(m_LocalPath, 1) != @"\")
                        m_LocalPath = m_LocalPath + @"\";
                    this.m_frmProgress = new Utility.frmProgress();
                    ((Form)m_frmProgress).Text = "数据导出";
                    ((Form)this.m_frmProgress).Show();
                    this.m_frmProgress.SetProg1MaxValue(OutputLayer1.Count);
                    this.m_frmProgress.SetStatus1("正在导出数据");
                    System.Windows.Forms.Application.DoEvents();
                    List<IFeature> PointFeatureList = new List<IFeature>();
                    List<IFeature> LineFeatureList = new List<IFeature>();
                    List<IFeature> PolygonFeatureList = new List<IFeature>();
                    List<IFeature> OtherFeatureList = new List<IFeature>();
                    #region 获取请求节点、请求管点、请求面元
                    // The map's FeatureSelection is read through IEnumFeature. AllFields is set so
                    // that each returned feature carries every attribute, which the ID lookups and
                    // the copy need.
                    ISelection selection = pMapControlDefault.Map.FeatureSelection;
                    IEnumFeature pEnmFeature = selection as IEnumFeature;
                    ((IEnumFeatureSetup)pEnmFeature).AllFields = true;
                    // Reset puts the enumeration at its first feature before Next is called.
                    pEnmFeature.Reset();
                    IFeature pFeature = pEnmFeature.Next();

                    while (pFeature != null)
                    {
                        // IsExsit matches by class name, so selected features in layers not in the
                        // list are skipped.
                        if (IsExsit(OutputLayer, pFeature))
                        {
                            if (pFeature.ShapeCopy.GeometryType == esriGeometryType.esriGeometryPolyline && ((IDataset)pFeature.Class).Name.ToUpper().Contains("LINE"))//管线
                            {
                                // As in OutputData1, only lines found in the selection are passed
                                // to RecordPipLEN.
                                Global.RecordPipLEN(pFeature);
                                LineFeatureList.Add(pFeature);
                            }
                            if (pFeature.ShapeCopy.GeometryType == esriGeometryType.esriGeometryPoint && ((IDataset)pFeature.Class).Name.ToUpper().Contains("POINT"))//管点
                            {
                                PointFeatureList.Add(pFeature);
                            }
                            if (pFeature.ShapeCopy.GeometryType == esriGeometryType.esriGeometryPolygon)//面元
                            {
                                PolygonFeatureList.Add(pFeature);
                            }
                            if (((IDataset)pFeature.Class).Name.ToUpper().Contains("LRCL") || ((IDataset)pFeature.Class).Name.ToUpper().Contains("RANP") || ((IDataset)pFeature.Class).Name.ToUpper().Contains("XFZ"))//非管线、管点、面元取出来
                            {
                                OtherFeatureList.Add(pFeature);
                            }
                        }
                        pFeature = pEnmFeature.Next();
                    }
                    #region 根据节点号，反向查询加开始节点、结束节点
                    // Same node completion as in OutputData1: missing start and end points are
                    // fetched by ID and appended, and each lookup scans the point list.
                    foreach (IFeature feature in LineFeatureList)
                    {
                        List<IFeature> pIFeatureList = new List<IFeature>();
                        List<IFeature> tmpIFeatureList = new List<IFeature>();
                        tmpIFeatureList = PointFeatureList.Where(g => g.get_Value(g.Fields.FindField("管点编号")).ToString() == feature.get_Value(feature.Fields.FindField("起点点号")).ToString()).ToList();
                        if (tmpIFeatureList.Count <= 0)
                        {
                            pIFeatureList = GetPointFeature(feature, pMapControlDefault, "起点点号");//取起点节点
                            foreach (IFeature pPointFeature in pIFeatureList)
                            {
                                PointFeatureList.Add(pPointFeature);
                            }
                        }
                        tmpIFeatureList = PointFeatureList.Where(g => g.get_Value(g.Fields.FindField("管点编号")).ToString() == feature.get_Value(feature.Fields.FindField("终点点号")).ToString()).ToList();
                        if (tmpIFeatureList.Count <= 0)
                        {
                            pIFeatureList = GetPointFeature(feature, pMapControlDefault, "终点点号");//取终点节点
                            foreach (IFeature pPointFeature in pIFeatureList)
                            {
                                PointFeatureList.Add(pPointFeature);
                            }
                        }
                    }
                    #endregion
                    #region 根据节点，反向查询加线
                    // Same reverse pass as in OutputData1, adding lines for points that no listed
                    // line references.
                    foreach (IFeature feature in PointFeatureList)
                    {
                        List<IFeature> pILineFeatureList = new List<IFeature>();
                        List<IFeature> tmpILineFeatureList = new List<IFeature>();
                        tmpILineFeatureList = LineFeatureList.Where(g => g.get_Value(g.Fields.FindField("起点点号")).ToString() == feature.get_Value(feature.Fields.FindField("管点编号")).ToString() || g.get_Value(g.Fields.FindField("终点点号")).ToString() == feature.get_Value(feature.Fields.FindField("管点编号")).ToString()).ToList();
                        if (tmpILineFeatureList.Count <= 0)
                        {
                            pILineFeatureList = GetLineFeature(feature, pMapControlDefault);//点查线
                            foreach (IFeature ptempFeature in pILineFeatureList)
                            {
                                LineFeatureList.Add(ptempFeature);
                            }
                        }
                    }
                    #endregion
                    #endregion
                    #region 执行导出
                    
                    // Unlike OutputData1, no bar sizing or stage status is set here. ExportXZJSHP
                    // sets both per class.
                    if (PointFeatureList.Count > 0)
                    {
                        var pFeatureClassGrupList = PointFeatureList.GroupBy(g => ((IDataset)g.Class).Name.ToString().ToUpper());
                        foreach (var pFeatureClassVal in pFeatureClassGrupList)
                        {
                            List<IFeature> pTempFeatureList = pFeatureClassVal.ToList();
                            ExportXZJSHP(pTempFeatureList, pMapControlDefault);
                        }
                    }
                   
                    if (LineFeatureList.Count > 0)
                    {
                        var pFeatureClassGrupList = LineFeatureList.GroupBy(g => ((IDataset)g.Class).Name.ToString().ToUpper());
                        foreach (var pFeatureClassVal in pFeatureClassGrupList)
                        {
                            List<IFeature> pTempFeatureList = pFeatureClassVal.ToList();
                            ExportXZJSHP(pTempFeatureList, pMapControlDefault);
                        }
                    }
                   
                    if (PolygonFeatureList.Count > 0)
                    {
                        var pFeatureClassGrupList = PolygonFeatureList.GroupBy(g => ((IDataset)g.Class).Name.ToString().ToUpper());
                        foreach (var pFeatureClassVal in pFeatureClassGrupList)
                        {
                            List<IFeature> pTempFeatureList = pFeatureClassVal.ToList();
                            ExportXZJSHP(pTempFeatureList, pMapControlDefault);
                        }
                    }
                    
                    if (OtherFeatureList.Count > 0)
                    {
                        var pFeatureClassGrupList = OtherFeatureList.GroupBy(g => ((IDataset)g.Class).Name.ToString().ToUpper());
                        foreach (var pFeatureClassVal in pFeatureClassGrupList)
                        {
                            List<IFeature> pTempFeatureList = pFeatureClassVal.ToList();
                            ExportXZJSHP(pTempFeatureList, pMapControlDefault);
                        }
                    }
                    #endregion

                }
                AlsaRel.Manger.AddLogInfo("进行SHP格式输出");

            }
            catch (Exception ex)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(ex.Message);
            }
            finally
            {
                if (this.m_frmProgress != null)
                {
                    this.m_frmProgress.Hide();
                    DevExpress.XtraEditors.XtraMessageBox.Show(("数据导出完成!"));
                }
            }
        }
        /// <summary>
        /// 输出标准检查所要求的Shp格式图层
        /// </summary>
        /// <param name="pFeatureList"></param>
        /// <param name="m_pMapControl"></param>
        private void ExportXZJSHP(List<IFeature> pFeatureList, IMapControlDefault m_pMapControl)
        {
            // An empty list writes nothing and leaves the progress form untouched.
            if (pFeatureList.Count <= 0) return;
            ICursor pCursor = null;
            IFeatureCursor pFeatureCursor = null;
            IDataset pDataset;
            pDataset = pFeatureList[0].Class as IDataset;
            ISelectionSet pSelectionSet=null;
            // The map layer is found by class name without the server prefix. An empty selection set
            // of its own on the layer's class has the listed OIDs added, so the map's selection stays
            // as the user left it.
            IFeatureLayer pFeatureLayer = LayerHelper.GetFeatureLayerFromMap(pDataset.Name.Replace(ComClass.SdeSeverPre, ""), m_pMapControl.Map);
            // An empty ID-type selection set on the layer's class is built here. The listed
            // features serve only as sources of OIDs.
            pSelectionSet = pFeatureLayer.FeatureClass.Select(null, esriSelectionType.esriSelectionTypeIDSet, esriSelectionOption.esriSelectionOptionEmpty, null);
            foreach (IFeature pFeature in pFeatureList)
            {
                // Each OID is read back from the layer's class before it is added. The copy later
                // reads rows through this set, so attributes come from the layer's class, not from
                // the listed feature objects.
                if (pSelectionSet.Target.GetRow(pFeature.OID) !=null)
                {
                    pSelectionSet.Add(pFeature.OID);
                }
            }
            this.m_frmProgress.SetStatus2("正在导出图层:" + pDataset.Name.Replace(ComClass.SdeSeverPre, ""));
            // Bar 2 is sized to the number of OIDs added, which TrimFeatureClass then advances
            // once per copied row.
            this.m_frmProgress.SetProg2MaxValue(pSelectionSet.Count);
            System.Windows.Forms.Application.DoEvents();

            // The path is the folder plus the lower-cased browse name without the server prefix.
            // Only names containing "_QDGX", in any case, are cut at their first underscore after
            // the folder part. For example, with folder "D:\out\" and name "abc_qdgx", the path
            // becomes "D:\out\abc". Underscores in the folder itself are ignored because the
            // search starts after it.
            string strFolderPath = m_LocalPath + pDataset.BrowseName.ToLower().Replace(ComClass.SdeSeverPre.ToLower(), "");
            if (strFolderPath.ToUpper().Contains("_QDGX"))
                strFolderPath = strFolderPath.Remove(strFolderPath.IndexOf("_", m_LocalPath.Length));
            // Annotation classes are skipped: no file is made and no rows are read.
            if (((IFeatureClass)pFeatureList[0].Class).FeatureType != (esriFeatureType.esriFTAnnotation))
            {
                pSelectionSet.Search((null), false, out pCursor);
                // Creation happens after the search, so a failed creation still leaves a cursor,
                // which is released below.
                IFeatureClass inFeatureClass = Layer_CreateNewShapefile((IFeatureClass)pFeatureList[0].Class, strFolderPath);
                if (inFeatureClass != null && pCursor != null)
                {
                    pFeatureCursor = (IFeatureCursor)pCursor;
                    TrimFeatureClass(inFeatureClass, pFeatureCursor, null);
                }
                if (pCursor != null)
                {
                    ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pCursor);
                }
            }
            if (pFeatureCursor != null)
            {
                ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pFeatureCursor);
            }

        }
        /// <summary>
        /// 判断导出图层是否存在
        /// </summary>
        /// <param name="arrList">导出图层</param>
        /// <param name="pFeature">判断的图层</param>
        /// <returns></returns>
        private bool IsExsit(ArrayList arrList, IFeature pFeature)
        {
            IFeatureLayer pFeatureLayer = null;
            for (int i = 0; i < arrList.Count; i++)
            {
                pFeatureLayer = arrList[i] as IFeatureLayer;
                if (((IDataset)pFeatureLayer.FeatureClass).Name.ToString() == ((IDataset)pFeature.Class).Name.ToString())
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// 线查点（根据管线查管点）
        /// </summary>
        /// <param name="pLineFeature">管线要素</param>
        /// <param name="pMapControlDefault">map容器</param>
        /// <param name="dianhao">节点类型</param>
        /// <returns></returns>
        private List<IFeature> GetPointFeature(IFeature pLineFeature, IMapControlDefault pMapControlDefault, string dianhao)
        {
            List<IFeature> pFeatureList = new List<IFeature>();
            string strLineName = ((IDataset)pLineFeature.Class).Name.ToUpper().Replace(ComClass.SdeSeverPre, "");
            string pointName = strLineName.ToUpper().Replace("LINE", "POINT");
            IFeatureLayer pFeatureLayer = LayerHelper.GetFeatureLayerFromMap(pointName, pMapControlDefault.Map);
            IQueryFilter pQueryFilter = new QueryFilterClass();
            // Single quotes in the ID are doubled, as SQL string literals require, so an ID like
            // O'1 becomes the literal 'O''1'.
            pQueryFilter.WhereClause = "管点编号='" + Convert.ToString(pLineFeature.get_Value(pLineFeature.Fields.FindField(dianhao))).Replace("'", "''") + "'";
            // The non-recycling cursor lets each returned feature stay valid after the cursor is
            // released.
            IFeatureCursor pFeatureCursor = pFeatureLayer.FeatureClass.Search(pQueryFilter, false);
            IFeature pFeature = pFeatureCursor.NextFeature();
            while (pFeature != null)
            {
                pFeatureList.Add(pFeature);
                pFeature = pFeatureCursor.NextFeature();
            }
            ComReleaser.ReleaseCOMObject(pFeatureCursor);
            return pFeatureList;
        }
        /// <summary>
        /// 点查线（查询管线）
        /// </summary>
        /// <param name="pPointFeature"></param>
        /// <param name="pMapControlDefault"></param>
        /// <returns></returns>
        private List<IFeature> GetLineFeature(IFeature pPointFeature, IMapControlDefault pMapControlDefault)
        {
            List<IFeature> pFeatureList = new List<IFeature>();
            string strPointName = ((IDataset)pPointFeature.Class).Name.ToUpper().Replace(ComClass.SdeSeverPre, "");
            string lineName = strPointName.ToUpper().Replace("POINT", "LINE");
            IFeatureLayer pFeatureLayer = LayerHelper.GetFeatureLayerFromMap(lineName, pMapControlDefault.Map);
            IQueryFilter pQueryFilter = new QueryFilterClass();
            // The point ID is escaped by doubling quotes in both halves of the OR condition.
            pQueryFilter.WhereClause = "起点点号='" + Convert.ToString(pPointFeature.get_Value(pPointFeature.Fields.FindField("管点编号"))).Replace("'", "''") + "' or 终点点号='" + Convert.ToString(pPointFeature.get_Value(pPointFeature.Fields.FindField("管点编号"))).Replace("'", "''") + "'";
            IFeatureCursor pFeatureCursor = pFeatureLayer.FeatureClass.Search(pQueryFilter, false);
            IFeature pFeature = pFeatureCursor.NextFeature();
            while (pFeature != null)
            {
                pFeatureList.Add(pFeature);
                pFeature = pFeatureCursor.NextFeature();
            }
            ComReleaser.ReleaseCOMObject(pFeatureCursor);
            return pFeatureList;
        }
        /// <summary>
        /// 判断文件是否存在
        /// </summary>
        /// <param name="filename">文件名</param>
        /// <returns></returns>
        private bool File_FileExist(string filename)
        {
            return System.IO.File.Exists(filename);
        }
        /// <summary>
        /// Returns the text after the last dot of the file-name part, without the dot. For example,
        /// "C:\a\b.shp" gives the name "b.shp", the scan finds the dot at position 2 of 5, and
        /// Strings.Right returns the last 3 characters, "shp". Without a dot the result stays
        /// empty.
        /// </summary>
        private string String_GetExtNameFromFileName(string fname)
        {
            string int_GetExtNameFromFileNameRet = "";
            string strName;
            int i;
            try
            {
                strName = String_GetFileNameFromAllName(fname);
                if (strName == null)
                {
                    strName = fname;
                }
                // Strings.Mid is 1-based, so the scan runs from the last character down to the
                // first.
                for (i = (Strings.Len(strName)); i >= 1; i += -1)
                {
                    if ((Strings.Mid(strName, i, 1).CompareTo((".")) == 0))
                    {
                        int_GetExtNameFromFileNameRet = (Strings.Right(strName, (Strings.Len(strName) - i)));
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                 
                // Errors are shown in a message box and the empty default is returned.
                DevExpress.XtraEditors.XtraMessageBox.Show(e.Message);
            }
            return int_GetExtNameFromFileNameRet;
        }
        /// <summary>
        /// 判断某图层是否加载,可见
        /// </summary>
        /// <param name="strName">图层名称</param>
        /// <returns></returns>
        public bool GetLayerVisible(string strName)
        {
            ILayer pLayer;
            ICompositeLayer pGrpLayer;
            IFeatureLayer pFeatureLayer;
            for (int i = 0; i < m_Map.LayerCount; i++)
            {
                pLayer = (ILayer)m_Map.get_Layer(i);
                if (pLayer is IFeatureLayer)
                {
                    pFeatureLayer = (IFeatureLayer)pLayer;
                    if (strName == pFeatureLayer.Name)
                    {
                        return pFeatureLayer.Visible == true && pFeatureLayer.Valid == true;
                    }
                }
                else if (pLayer is IGroupLayer)
                {
                    pGrpLayer = (ICompositeLayer)pLayer;
                    for (int j = 0; j < pGrpLayer.Count; j++)
                    {
                        ILayer layer = pGrpLayer.get_Layer(j);
                        if (layer is IFeatureLayer)
                        {
                            IFeatureLayer sublayer = (IFeatureLayer)layer;
                            if (strName == sublayer.Name)
                            {
                                if (pLayer.Visible == false || pLayer.Valid == false) return false;
                                return pLayer.Visible == true && pLayer.Valid == true && sublayer.Visible == true && sublayer.Valid == true;
                            }
                        }
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Returns the text after the last backslash. For "D:\out\pipe" (11 characters), i counts
        /// the characters already passed from the end; at i = 4 the character at position 7 is "\",
        /// so the last 4 characters, "pipe", are returned. A string without a backslash gives an
        /// empty string.
        /// </summary>
        private string String_GetFileNameFromAllName(string FallName)
        {
            string String_GetFileNameFromAllNameRet = "";
            long nStrLen, nRpos;
            string strName;
            long i;
            try
            {
                nStrLen = Strings.Len(FallName);
                nRpos = nStrLen - 1;
                for (i = 0; i <= nRpos; i += 1)
                {
                    strName = (Strings.Mid(FallName, (int)(nStrLen - i), 1));
                    if ((strName.CompareTo((@"\")) == 0))
                    {
                        String_GetFileNameFromAllNameRet = (Strings.Right(FallName, (int)i));
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(e.Message);
             }
            return String_GetFileNameFromAllNameRet;
        }
        /// <summary>
        /// Returns everything up to and including the last backslash. "D:\out\pipe" gives
        /// "D:\out\". A string without a backslash gives an empty string.
        /// </summary>
        private string String_GetPathFromFileName(string FName)
        {
            string String_GetPathFromFileNameRet = "";
            long nLen;
            long i;
            try
            {
                nLen = Strings.Len(FName);
                for (i = nLen; i >= 1; i += -1)
                {
                    string strName = (Strings.Mid(FName, (int)i, 1));
                    if ((strName.CompareTo((@"\")) == 0))
                    {
                        String_GetPathFromFileNameRet = (Strings.Left(FName, (int)i));
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(e.Message);
              }
            return String_GetPathFromFileNameRet;
        }
        /// <summary>
        /// 建立本地图层
        /// </summary>
        /// <param name="pWorkspace"></param>
        /// <param name="strFeaturClassName"></param>       
        /// <param name="inGeometryType"></param>
        /// <param name="pFields"></param>
        /// <returns></returns>
        private IFeatureClass Layer_CreateLocalFeatureClass(IFeatureWorkspace pWorkspace, string strFeaturClassName,
esriGeometryType inGeometryType, IFields pFields)
        {
            IFeatureClass pFeatureClass = null;
            try
            {
                if (pFields != null)
                {
                    IFields pFs = new FieldsClass();
                    IFieldsEdit pfExits = (IFieldsEdit)pFs;
                    IField pf = null;
                    IFieldEdit pfe = null;
                    for (int l = 0; l < pFields.FieldCount; l++)
                    {
                        // Blob fields are dropped and get no column in the shapefile.
                        if (pFields.get_Field(l).Type == esriFieldType.esriFieldTypeBlob)
                        {
                            continue;
                        }
                        else
                        {
                            pf = new FieldClass();
                            pfe = (IFieldEdit)pf;
                            // A name whose first character takes two bytes in GB2312, that is a
                            // Chinese character, keeps at most 5 characters, which is 10 bytes.
                            // For example, a 7-character Chinese name keeps its first 5.
                            // TrimFeatureClass applies the same rule when it looks the field up
                            // again.
                            if (System.Text.Encoding.GetEncoding("gb2312").GetBytes(Strings.Left(pFields.get_Field(l).Name, 1)).Length == 2
                                && pFields.get_Field(l).Name.Trim().Length > 5)
                            {
                                pfe.Name_2 = (Strings.Left(pFields.get_Field(l).Name.Trim(), 5));
                            }
                            else if (pFields.get_Field(l).Name.Contains("."))
                            {
                                // A qualified name keeps only the part after its last dot. For
                                // example, "SDE.PIPE.DIAMETER" becomes "DIAMETER".
                                pfe.Name_2 = (pFields.get_Field(l).Name.Trim().Substring(pFields.get_Field(l).Name.Trim().LastIndexOf(".") + 1));
                            }
                            else
                            {
                                // All other names keep at most their first 10 characters, the dBASE
                                // field name limit, as TrimFeatureClass looks them up.
                                pfe.Name_2 = (Strings.Left(pFields.get_Field(l).Name.Trim(), 10));
                            }
                            // Only name and type are carried over. Length, precision and other
                            // properties take the new field's defaults.
                            pfe.Type_2 = pFields.get_Field(l).Type;
                            pfExits.AddField(pf);
                        }
                    }
                    // The geometry definition has no Z and no M, which matches TrimFeatureClass
                    // turning Z awareness off on each copied shape.
                    IGeometryDef pNewGeomentryDef = new GeometryDefClass();
                    IGeometryDefEdit pnNewGeomentryDefEdit;
                    pnNewGeomentryDefEdit = (IGeometryDefEdit)pNewGeomentryDef;
                    pnNewGeomentryDefEdit.AvgNumPoints_2 = (5);
                    pnNewGeomentryDefEdit.GeometryType_2 = inGeometryType;
                    pnNewGeomentryDefEdit.GridCount_2 = (1);
                    pnNewGeomentryDefEdit.set_GridSize(0, 0.0);
                    pnNewGeomentryDefEdit.HasM_2 = (false);
                    pnNewGeomentryDefEdit.HasZ_2 = (false);
                    // The map's spatial reference is used, not the source class's. Without one,
                    // none is set.
                    if (m_Map.SpatialReference != null)
                    {
                        pnNewGeomentryDefEdit.SpatialReference_2 = (m_Map.SpatialReference);
                    }
                    //添加Shape字段
                    pf = new FieldClass();
                    pfe = (IFieldEdit)pf;
                    pfe.Name_2 = ("SHAPE");
                    pfe.Type_2 = esriFieldType.esriFieldTypeGeometry;
                    pfe.IsNullable_2 = (true);
                    pfe.GeometryDef_2 = (pNewGeomentryDef);
                    pfExits.AddField(pf);
                    // "SHAPE" is the geometry field name. No class ID or extension is given, so
                    // the class is a plain simple-feature class.
                    pFeatureClass = (pWorkspace.CreateFeatureClass(strFeaturClassName, pFs, null, null,
esriFeatureType.esriFTSimple, "SHAPE", ""));
                }
            }
            catch (Exception e)
            {
                // On error the full exception text is shown and null is returned. Callers check
                // for null before copying.
                XtraMessageBox.Show(e.ToString(), "提示信息");
                
            }
            return pFeatureClass;
        }
        /// <summary>
        /// 建立ShapeFile文件
        /// </summary>
        /// <param name="pInFeatureClass"></param>
        /// <param name="strShpFileName"></param>
        private IFeatureClass Layer_CreateNewShapefile(IFeatureClass pInFeatureClass, string strShpFileName)
        {
            IFeatureClass pFeatureClass = null;
            try
            {
                string strFolderPath = String_GetPathFromFileName(strShpFileName);
                string pFileName = String_GetFileNameFromAllName(strShpFileName).ToUpper();
                if (!System.IO.Directory.Exists(strFolderPath))
                {
                    System.IO.Directory.CreateDirectory(strFolderPath);
                }
                // The file is looked for as CreateFeatureClass below names it: the folder as given,
                // the file name upper-cased.
                if (File_FileExist(strFolderPath + pFileName + ".shp"))
                {
                    // All files with the shapefile's base name and any extension are deleted, so
                    // the companion files go with the .shp.
                    Microsoft.VisualBasic.FileSystem.Kill(strFolderPath + @"\" + pFileName + ".*");
                }
                IWorkspaceFactory pWorkspaceFactory = new ShapefileWorkspaceFactoryClass();
                IFeatureWorkspace pNewShpWorkSpace = (IFeatureWorkspace)pWorkspaceFactory.OpenFromFile(strFolderPath, 0);
                // The field set is cloned, so deleting fields below does not touch the source
                // class.
                IClone pClone = (IClone)pInFeatureClass.Fields;
                IFields pFileds = (IFields)pClone.Clone();
                IFieldsEdit pfds = (IFieldsEdit)pFileds;
                int FeildCount = pFileds.FieldCount - 1;
                // Deleting runs from the last index down, so removing a field does not shift the
                // indices still to be visited.
                for (int i = FeildCount; i >= 0; i += -1)
                {
                    string strTest = pFileds.get_Field(i).Name.ToUpper();
                    // The source shape field and its length and area fields are dropped because
                    // Layer_CreateLocalFeatureClass adds its own "SHAPE". The two ComClass names
                    // and the three link fields are also left out. All of them are compared
                    // against the upper-cased field name.
                    if (strTest == "SHAPE.LEN"
                        || strTest == "SHAPE.AREA"
                        || strTest == "SHAPE"
                        || strTest == ComClass.p_starttime
                        || strTest == ComClass.p_endtime
                        || strTest == "PROJECTLINK"
                        || strTest == "LINKCODE"
                        || strTest == "LINKCAD")
                    {
                        pfds.DeleteField(pFileds.get_Field(i));
                    }
                }
                pFeatureClass = Layer_CreateLocalFeatureClass(pNewShpWorkSpace, pFileName, pInFeatureClass.ShapeType, pFileds);
            }
            catch (Exception e)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(e.Message);
             }
            return pFeatureClass;
        }

        /// <summary>
        /// 整理图层
        /// </summary>
        /// <param name="pFeatureClass"></param>
        /// <param name="pFeatureCursor"></param>
        /// <param name="ClipPolygon"></param>
        /// <returns></returns>
        private object TrimFeatureClass(IFeatureClass pFeatureClass, IFeatureCursor pFeatureCursor, IPolygon ClipPolygon)
        {
            IFeatureCursor pCopyFeatureCursor;
            object TrimFeatureClassRet = null;
            // The insert cursor buffers rows. No Flush call is made, so the release at the end of
            // the method ends the cursor.
            pCopyFeatureCursor = pFeatureClass.Insert(true);
            IFeature pFeature = pFeatureCursor.NextFeature();
            IGeometry pGeometry;
            while (pFeature != null)
            {
                // One progress step per source feature, including features that are skipped.
                m_frmProgress.UpdateBarValue(true);
                System.Windows.Forms.Application.DoEvents();
                // ShapeCopy is used so that simplifying and cutting never change the source
                // feature's shape.
                pGeometry = (ESRI.ArcGIS.Geometry.IGeometry)pFeature.ShapeCopy;

                pGeometry.SpatialReference = (pFeature.Shape.SpatialReference);
                // Empty shapes are skipped and produce no row.
                if (pGeometry != null && !pGeometry.IsEmpty)
                {
                    bool bSkip = false;
                    IFeatureBuffer pFeatureClassBuffer = pFeatureClass.CreateFeatureBuffer();
                    ((ESRI.ArcGIS.Geometry.IZAware)pGeometry).ZAware = false;
                    if (m_OutputRegion != null)
                    {
                        // The region takes the feature's spatial reference, so the containment and
                        // intersection tests compare like with like.
                        m_OutputRegion.SpatialReference = pGeometry.SpatialReference;
                        // Point features are never cut. OutputData's region query already requires
                        // points to lie inside the region.
                        if (pFeatureClass.ShapeType != esriGeometryType.esriGeometryPoint)
                        {
                            try
                            {
                                IPolyline BoundaryPoly = (IPolyline)((ITopologicalOperator)m_OutputRegion).Boundary;
                                ((ITopologicalOperator2)BoundaryPoly).IsKnownSimple = (false);
                                ((ITopologicalOperator2)BoundaryPoly).Simplify();
                                BoundaryPoly.SpatialReference = (pGeometry.SpatialReference);
                                m_OutputRegion.SpatialReference = (pGeometry.SpatialReference);

                                // Shapes fully inside the region are copied unchanged. Only shapes
                                // that cross or lie outside the boundary are intersected.
                                if (!((IRelationalOperator)m_OutputRegion).Contains(pGeometry))
                                {
                                    // Polygons are simplified and intersected as areas. Any other
                                    // non-point shape is simplified and intersected as lines.
                                    if (pGeometry is IPolygon4)
                                    {
                                        ((ESRI.ArcGIS.Geometry.IPolygon4)pGeometry).SimplifyEx(false, false, true);
                                        pGeometry = ((ITopologicalOperator)pGeometry).Intersect((IGeometry)
                                            m_OutputRegion, esriGeometryDimension.esriGeometry2Dimension);
                                    }
                                    else
                                    {
                                        ((ITopologicalOperator2)pGeometry).IsKnownSimple = (false);
                                        ((ITopologicalOperator2)pGeometry).Simplify();
                                        pGeometry = ((ITopologicalOperator)pGeometry).Intersect((IGeometry)
                                            m_OutputRegion, esriGeometryDimension.esriGeometry1Dimension);
                                    }
                                    // A shape whose intersection with the region is empty is left
                                    // out.
                                    if (pGeometry == null || pGeometry.IsEmpty)
                                    {
                                        bSkip = true;
                                    }

                                }
                            }
                            catch
                            {
                                // Any geometry error skips only this feature, and the copy goes
                                // on.
                                bSkip = true;
                            }
                        }
                    }
                    if (!bSkip)
                    {
                        pFeatureClassBuffer.Shape = (pGeometry);
                        // Each source field is matched to an output field by the names
                        // Layer_CreateLocalFeatureClass produced. For example,
                        // "SDE.PIPE.MATERIAL_TYPE" looks up "MATERIAL_T" (the last part, cut to
                        // 10), "ROAD_SURFACE" looks up "ROAD_SURFA", and a Chinese-led name is cut
                        // to 10 and then to 5.
                        for (int k = 0; k <= (pFeature.Fields.FieldCount - 1); k++)
                        {
                            long AttrIndex;
                            if (pFeature.Fields.get_Field(k).Name.Split(new char[] { '.' }).Length > 1)
                            {
                                string strExt = pFeature.Fields.get_Field(k).Name.Split(new char[] { '.' })[pFeature.Fields.get_Field(k).Name.Split(new char[] { '.' }).Length - 1];
                                AttrIndex = pFeatureClassBuffer.Fields.FindField(Strings.Left(strExt, 10));
                            }
                            else
                            {
                                string strName = Strings.Left(pFeature.Fields.get_Field(k).Name, 10);
                                if (System.Text.Encoding.GetEncoding("gb2312").GetBytes(Strings.Left(strName, 1)).Length == 2)
                                {
                                    if (strName.Length > 5)
                                    {
                                        strName = Strings.Left(strName, 5);
                                    }
                                }
                                AttrIndex = pFeatureClassBuffer.Fields.FindField(strName);
                            }
                            // Fields with no match, such as dropped blobs or link fields, are
                            // skipped.
                            if (AttrIndex >= 0)
                            {
                                IField attibute = pFeatureClassBuffer.Fields.get_Field((int)AttrIndex);
                                // Geometry, OID and non-editable fields are not written, so the
                                // shape set above is kept.
                                if (attibute.Type != esriFieldType.esriFieldTypeGeometry
                                    & attibute.Type != esriFieldType.esriFieldTypeOID & attibute.Editable)
                                {
                                    // DBNull values are skipped, so the field keeps the buffer's
                                    // default.
                                    if (!(Information.IsDBNull(RuntimeHelpers.GetObjectValue(pFeature.get_Value(k)))))
                                    {
                                        pFeatureClassBuffer.set_Value((int)AttrIndex, RuntimeHelpers.GetObjectValue(pFeature.get_Value(k)));

                                    }
                                }
                            }
                        }
                        // The same buffer object is created per feature and inserted once.
                        pCopyFeatureCursor.InsertFeature(pFeatureClassBuffer);
                    }
                }
                pFeature = pFeatureCursor.NextFeature();
            }
            // Releasing the insert cursor is the last step for the buffered rows.
            if (pCopyFeatureCursor != null)
            {
                ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pCopyFeatureCursor);
            }
            return TrimFeatureClassRet;
        }
        /// <summary>
        /// 获取图层对应的本地图层名称
        /// </summary>
        /// <param name="FeatureLayer">图层</param>
        /// <returns></returns>
        private string GetLocalLayerNameFromLayer(IFeatureLayer FeatureLayer)
        {
            string strLocalName = "";
            IDataset pDataset;
            string strName;
            try
            {
                switch (GetMapLayerType(FeatureLayer))
                {
                    case LayerType.LocalFeatureLayer:
                        pDataset = FeatureLayer as IDataset;
                        // For this type the browse name is returned as it is.
                        return pDataset.BrowseName;
                    case LayerType.SdeFeatureLayer:
                    case LayerType.SdeAnnoLayer:
                        pDataset = FeatureLayer as IDataset;
                        strName = pDataset.BrowseName;
                        if (Strings.LCase(Strings.Left(strName, 4)) == ComClass.SdeSeverPre.ToLower())
                        {
                            strName = Strings.Right(strName, Strings.Len(strName) - 4);
                        }
                        string[] arrParts = Strings.Split(strName, "_");
                        return Strings.Left(strName, Strings.Len(strName) - 1 - Strings.Len(arrParts[Information.UBound(arrParts, 1)]));
                    default:
                        // Any other layer type has no local name and gives null.
                        return null;
                }
            }
            catch (Exception e)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(e.Message);
            }
            return strLocalName;
        }
        /// <summary>
        /// 获取图层类型
        /// </summary>
        /// <param name="pLayer"></param>
        /// <returns></returns>
        private LayerType GetMapLayerType(ILayer pLayer)
        {
            LayerType GetMapLayerTypeRet = (LayerType.LocalFeatureLayer);
            if (pLayer is IRasterLayer)
            {
                return (LayerType.RasterLayer);
            }
            else if (pLayer is ICadLayer)
            {
                return (LayerType.CadLayer);
            }
            else if (pLayer is IFeatureLayer)
            {
                IFeatureLayer pFeatureLayer = (IFeatureLayer)pLayer;
                if (pFeatureLayer.FeatureClass.FeatureType == (esriFeatureType.esriFTAnnotation))
                {
                    return (LayerType.SdeAnnoLayer);
                }
                else
                {
                    return (LayerType.SdeFeatureLayer);
                }
            }
            return GetMapLayerTypeRet;
        }

        #region Geometry
        /// <summary>
        /// 更新输出线
        /// </summary>
        /// <param name="pGC">输出线</param>
        /// <param name="pSC">拼接分段</param>
        /// <param name="pSM">当前拼接操作分段</param>
        /// <param name="bnew">进行分段线拼接</param>
        private object Geometry_AddSegment(IGeometryCollection pGC, ISegmentCollection pSC, ISegment pSM, bool bnew)
        {
            object Geometry_AddSegmentRet = null;
            try
            {
                // Missing.Value for the before and after arguments adds at the end of the
                // collection.
                object missing = System.Reflection.Missing.Value;
                if (bnew)//判断是否进行分段线拼接
                {
                    if (pSM != null)
                    {
                        pSC.AddSegment(pSM, ref missing, ref missing);
                    }
                    IPath paths = (IPath)pSC;
                    pGC.AddGeometry(paths, ref missing, ref missing);
                    pSC = new ESRI.ArcGIS.Geometry.PathClass();
                }
                else
                {
                    if (pSM != null)
                    {
                        pSC.AddSegment(pSM, ref missing, ref missing);
                    }
                }
            }
            catch (Exception e)
            {
                 
                DevExpress.XtraEditors.XtraMessageBox.Show(e.Message);
            }
            return Geometry_AddSegmentRet;
        }
        /// <summary>
        /// 输出分段线
        /// </summary>
        /// <param name="pInsertSegment">拼接段（当前用于拼接的线段）</param>
        /// <param name="pGeoMetryCollection">拼接线</param>
        /// <returns></returns>
        private object Geometry_AddSegmentToOutPutPolyLine(ESRI.ArcGIS.Geometry.ISegment pInsertSegment, ref IGeometryCollection pGeoMetryCollection)
        {
            object Geometry_AddSegmentToOutPutPolyLineRet = null;
            object missing = System.Reflection.Missing.Value;
            try
            {
                ISegmentCollection pSegMetric;
                // The first segment always starts a path, before the length check below.
                if (pGeoMetryCollection.GeometryCount == 0)
                {
                    pSegMetric = new PathClass();
                    pSegMetric.AddSegment(pInsertSegment, ref missing, ref missing);
                    pGeoMetryCollection.AddGeometry(((IGeometry)(pSegMetric)),
                        ref missing, ref missing);
                }
                else
                {
                    pSegMetric = (ISegmentCollection)(pGeoMetryCollection.get_Geometry(
                        pGeoMetryCollection.GeometryCount - 1));
                    ISegment pTmpSegment2 = pSegMetric.get_Segment(pSegMetric.SegmentCount - 1);
                    IPoint FromPoint = pTmpSegment2.FromPoint;
                    IPoint ToPoint = pTmpSegment2.ToPoint;
                    IPoint pLastFrom = pInsertSegment.FromPoint;
                    IPoint pLastTo = pInsertSegment.ToPoint;
                    // Later segments shorter than 0.001 map units are dropped.
                    if (pInsertSegment.Length < 0.001)
                    {
                        return Geometry_AddSegmentToOutPutPolyLineRet;
                    }
                    // The endpoints must be exactly equal, with no tolerance.
                    if ((ToPoint.X == pLastFrom.X) && (ToPoint.Y == pLastFrom.Y))
                    {
                        // Inserting after the last segment index appends at the end of the path.
                        object after = (pSegMetric.SegmentCount - 1);
                        pSegMetric.AddSegment(pInsertSegment, ref missing, ref after);
                    }
                    else
                    {
                        //if not connected - make a new path, add segment, and insert to collection
                        pSegMetric = new ESRI.ArcGIS.Geometry.PathClass();

                        pSegMetric.AddSegment(pInsertSegment, ref missing, ref missing);
                        // Inserting after the last geometry index appends the new path at the end.
                        object after = (pGeoMetryCollection.GeometryCount - 1);
                        pGeoMetryCollection.AddGeometry(((IGeometry)(pSegMetric)),
                            ref missing, ref after);
                    }
                }
            }
            catch (Exception e)
            {
                 
                DevExpress.XtraEditors.XtraMessageBox.Show(e.Message);
            }
            return Geometry_AddSegmentToOutPutPolyLineRet;
        }
        /// <summary>
        /// 取得相交点集
        /// </summary>
        /// <param name="pPolyline1"></param>
        /// <param name="pPolyline2"></param>
        /// <returns></returns>
        private IPointCollection Geometry_GetInsectPoint(IPolyline pPolyline1, IPolyline pPolyline2)
        {
            IPointCollection Geometry_GetInsectPointRet = null;
            try
            {
                IGeometry InSect = ((ITopologicalOperator)pPolyline1).Intersect(pPolyline2, esriGeometryDimension.esriGeometry0Dimension);
                Geometry_GetInsectPointRet = (IPointCollection)InSect;
            }
            catch (Exception e)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(e.Message);
            }
            return Geometry_GetInsectPointRet;
        }
        /// <summary>
        /// 拆分后的多边形
        /// </summary>
        /// <param name="pPolygon">要拆分的多边形</param>
        /// <param name="pGeometry">拆分线（IGeometry）</param>
        /// <returns></returns>
        private IGeometry Geometry_IntersectWithPolygon(IPolygon pPolygon, IGeometry pGeometry)
        {
            if (pPolygon == null || pGeometry == null)
                return null;

            IGeometry Geometry_IntersectWithPolygonRet = null;
            try
            {
                ((ITopologicalOperator)pPolygon).Simplify();
                ((ITopologicalOperator)pGeometry).Simplify();
                switch (pGeometry.Dimension)
                {
                    case esriGeometryDimension.esriGeometry0Dimension:
                        Geometry_IntersectWithPolygonRet = (((ITopologicalOperator)pGeometry).Intersect((IGeometry)pPolygon, esriGeometryDimension.esriGeometry0Dimension));
                        break;
                    case esriGeometryDimension.esriGeometry1Dimension:
                        Geometry_IntersectWithPolygonRet = (Geometry_PolygonIntersectPolyline(pPolygon, (IPolyline)pGeometry));
                        break;
                    case esriGeometryDimension.esriGeometry2Dimension:
                        Geometry_IntersectWithPolygonRet = (((ITopologicalOperator)pPolygon).Intersect((IGeometry)pGeometry, esriGeometryDimension.esriGeometry2Dimension));
                        break;
                    default:
                        Geometry_IntersectWithPolygonRet = (pGeometry);
                        break;
                }
                ((ITopologicalOperator)Geometry_IntersectWithPolygonRet).Simplify();
            }
            catch (Exception e)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(e.Message);
            }
            return Geometry_IntersectWithPolygonRet;
        }
        /// <summary>
        /// 计算线距离
        /// </summary>
        /// <param name="pFromPoint"></param>
        /// <param name="pToPoint"></param>
        /// <returns></returns>
        private double Geometry_MakeDis(IPoint pFromPoint, IPoint pToPoint)
        {
            if (pFromPoint == null | pToPoint == null)
            {
                return (0);
            }
            return (Math.Pow(pFromPoint.X - (pToPoint.X), 2) + Math.Pow(pFromPoint.Y - (pToPoint.Y), 2));
        }
        /// <summary>
        /// 创建点集
        /// </summary>
        /// <param name="pPntCollection"></param>
        /// <param name="pSegment"></param>
        /// <param name="pPointArray"></param>
        /// <param name="bDel"></param>
        /// <returns></returns>
        private object Geometry_MakePntArray(IPointCollection pPntCollection, ISegment pSegment
            , ref IPoint[] pPointArray, bool bDel)
        {
            object Geometry_MakePntArrayRet = null;
            try
            {
                // Room for every intersection plus the two end points, with indices 1 to PointCnt.
                long PointCnt = pPntCollection.PointCount + 2;
                pPointArray = new IPoint[PointCnt + 1];
                IPoint pFromPoint = pSegment.FromPoint;
                IPoint pToPoint = pSegment.ToPoint;
                pPointArray[1] = (pFromPoint);
                long j = 2;
                if (PointCnt > 2)
                {
                    long k;
                    long nLast = PointCnt - 1;
                    for (k = 2; k <= nLast; k++)
                    {
                        if (Geometry_PointIsvalid(pFromPoint, pToPoint, pPntCollection.get_Point((int)(k - 2))))
                        {
                            pPointArray[(int)(j)] = pPntCollection.get_Point((int)(k - 2));
                            j = j + 1;
                        }
                        else
                        {
                            // Each rejected point lowers PointCnt, so the end point lands right
                            // after the last accepted point.
                            PointCnt = PointCnt - 1;
                        }
                    }
                }

                pPointArray[(int)(PointCnt)] = (pToPoint);
                // The array is cut to PointCnt + 1 slots. CopyArray keeps the existing entries.
                pPointArray = (IPoint[])Microsoft.VisualBasic.CompilerServices.Utils.CopyArray((System.Array)pPointArray, new IPoint[((int)(PointCnt) + 1)]);
                long lastIndex = PointCnt;
                long m;
                //插值排序
                for (m = 1; m <= lastIndex; m += 1)
                {
                    for (long n = m + 1; n <= lastIndex; n += 1)
                    {
                        if (Geometry_MakeDis(pFromPoint, pPointArray[(int)(m)]) > Geometry_MakeDis(pFromPoint, pPointArray[(int)(n)]))
                        {
                            IPoint Pnt = pPointArray[(int)(n)];
                            pPointArray[(int)(n)] = pPointArray[(int)(m)];
                            pPointArray[(int)(m)] = (Pnt);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                 
                DevExpress.XtraEditors.XtraMessageBox.Show(e.Message);
            }
            return Geometry_MakePntArrayRet;
        }
        /// <summary>
        /// 创建线
        /// </summary>
        /// <param name="FromPoint"></param>
        /// <param name="toPoint"></param>
        /// <returns></returns>
        private ISegment Geometry_MakeSegment(IPoint FromPoint
        , IPoint toPoint)
        {
            ISegment Geometry_MakeSegmentRet = null;
            try
            {
                ISegment pSeg = new ESRI.ArcGIS.Geometry.LineClass();
                pSeg.FromPoint = (FromPoint);
                pSeg.ToPoint = (toPoint);
                Geometry_MakeSegmentRet = (pSeg);
            }
            catch (Exception e)
            {
                 
                DevExpress.XtraEditors.XtraMessageBox.Show(e.Message);
            }
            return Geometry_MakeSegmentRet;
        }
        /// <summary>
        /// 判断点是否有效
        /// </summary>
        /// <param name="Point1"></param>
        /// <param name="Point2"></param>
        /// <param name="Point3"></param>
        /// <returns></returns>
        private bool Geometry_PointIsvalid(IPoint Point1, IPoint Point2
        , IPoint Point3)
        {
            bool Geometry_PointIsvalidRet = false;
            try
            {
                if ((Point3.X > Point1.X & Point3.X < Point2.X) | (Point3.X < Point1.X & Point3.X > Point2.X))
                {
                    return (true);
                }
                else
                {
                    Geometry_PointIsvalidRet = (false);
                }
            }
            catch (Exception e)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(e.Message);
            }
            return Geometry_PointIsvalidRet;
        }
        /// <summary>
        /// 判断line是否在Polygon内
        /// </summary>
        /// <param name="pRep"></param>
        /// <param name="pFromPoint"></param>
        /// <param name="pToPoint"></param>
        /// <returns></returns>
        private bool Geometry_PolyGonContainLine(IRelationalOperator pRep
            , IPoint pFromPoint, IPoint pToPoint)
        {
            bool Geometry_PolyGonContainLineRet = false;
            try
            {
                IPoint pMidPoint;
                pMidPoint = new PointClass();
                // The midpoint is tested because both ends of a piece lie on the boundary, where
                // the ends alone cannot tell inside from outside.
                pMidPoint.X = (pFromPoint.X + pToPoint.X) / 2;
                pMidPoint.Y = (pFromPoint.Y + pToPoint.Y) / 2;
                if (pRep.Contains(((IGeometry)pFromPoint)) & pRep.Contains(((IGeometry)pToPoint))
                 & pRep.Contains(((IGeometry)pMidPoint)))
                {
                    return (true);
                }
                else
                {
                    Geometry_PolyGonContainLineRet = (false);
                }
            }
            catch (Exception e)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(e.Message);
            }
            return Geometry_PolyGonContainLineRet;
        }
        /// <summary>
        /// 获取多边形之外的线段
        /// </summary>
        /// <param name="pPolygon"></param>
        /// <param name="pPolyline"></param>
        /// <returns></returns>
        private IGeometry Geometry_PolygonDiffPolyline(IPolygon pPolygon, IPolyline pPolyline)
        {
            IGeometry Geometry_PolygonDiffPolylineRet = null;
            try
            {
                ITopologicalOperator pTopolAoi;
                IPolyline pBoundPolyLine;
                IRelationalOperator pPolyGonRep;
                IGeometryCollection pLineCol;
                IGeometryCollection pOutPutCol;
                pTopolAoi = (ITopologicalOperator)pPolygon;
                pBoundPolyLine = (ESRI.ArcGIS.Geometry.IPolyline)pTopolAoi.Boundary;
                // The 0.05 buffer, in map units, makes points on the boundary test as inside.
                pPolyGonRep = (IRelationalOperator)pTopolAoi.Buffer(0.05);
                pLineCol = (IGeometryCollection)pPolyline as ESRI.ArcGIS.Geometry.IGeometryCollection;
                pOutPutCol = (IGeometryCollection)(new ESRI.ArcGIS.Geometry.PolylineClass());

                // Paths are walked by index. Empty paths are skipped.
                long Geocount = pLineCol.GeometryCount - 1;
                long i = 0L;
                while (i <= Geocount)
                {
                    IPath pPath;
                    pPath = (IPath)pLineCol.get_Geometry((int)i);
                    if (!pPath.IsEmpty)
                    {
                        ISegmentCollection pInPolyLineSeg;
                        long Segmentcount;
                        long j;
                        pInPolyLineSeg = (ESRI.ArcGIS.Geometry.ISegmentCollection)pPath;
                        Segmentcount = pInPolyLineSeg.SegmentCount - 1;
                        for (j = 0L; j <= Segmentcount; ++j)
                        {
                            IPoint[] pPointArray;
                            pPointArray = null;
                            ISegment pTmpSegMent;
                            //指定项上的查询分段
                            pInPolyLineSeg.QuerySegments((int)j, 1, out (pTmpSegMent));

                            IPoint pTmpFromPnt = pTmpSegMent.FromPoint, pTmpToPnt = pTmpSegMent.ToPoint;
                            ISegmentCollection pTmpSegCol;
                            // The segment is wrapped in its own polyline so it can be intersected
                            // with the boundary.
                            pTmpSegCol = new ESRI.ArcGIS.Geometry.PolylineClass();
                            object m_missingvalue = System.Reflection.Missing.Value;
                            //关联点
                            pTmpSegCol.AddSegment(pTmpSegMent, ref m_missingvalue, ref m_missingvalue);
                            IPolyline pTmpPol;
                            pTmpPol = (IPolyline)pTmpSegCol;
                            //两线相交点集
                            IPointCollection pPointColl;
                            pPointColl = Geometry_GetInsectPoint(pBoundPolyLine, pTmpPol);
                            //插值并排序点集至“pPointarray”
                            Geometry_MakePntArray(pPointColl, pTmpSegMent, ref pPointArray, true);
                            // UBound gives the index of the end point, so pieces run from slot k
                            // to k + 1 for k = 1 up to one below it. Four sorted points give three
                            // pieces.
                            int PointCount = Information.UBound(pPointArray, 1);
                            long k;
                            for (k = 1L; k <= PointCount - 1; k++)
                            {
                                IPoint[] pTmpPntAr;
                                pTmpPntAr = pPointArray;
                                if (Geometry_PolyGonContainLine(pPolyGonRep, pTmpPntAr[(int)k], pTmpPntAr[(int)(k + 1)]) == false)
                                {
                                    ISegment pOutputSegment;
                                    //进行分段线的线拼接
                                    pOutputSegment = Geometry_MakeSegment(pTmpPntAr[(int)k], pTmpPntAr[(int)(k + 1)]);
                                    Geometry_AddSegmentToOutPutPolyLine(pOutputSegment, ref pOutPutCol);
                                }
                            }
                        }
                    }
                    ++i;
                }
                // The result may have several paths, one for each unbroken run of outside pieces.
                Geometry_PolygonDiffPolylineRet = (IGeometry)pOutPutCol;

            }
            catch (Exception e)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(e.Message);
            }
            return Geometry_PolygonDiffPolylineRet;
        }
        /// <summary>
        /// 取得多边形面与线相交的面
        /// </summary>
        /// <param name="pPolygon"></param>
        /// <param name="pPolyline"></param>
        /// <returns></returns>
        private IGeometry Geometry_PolygonIntersectPolyline(IPolygon pPolygon,
            IPolyline pPolyline)
        {
            IGeometry Geometry_PolygonIntersectPolylineRet = null;
            try
            {
                ITopologicalOperator pTopolAoi;
                IPolyline pBoundPolyLine;
                IRelationalOperator pPolyGonRep;
                IGeometryCollection pLineCol;
                IGeometryCollection pOutPutCol;
                pTopolAoi = (ITopologicalOperator)pPolygon;
                pBoundPolyLine = (ESRI.ArcGIS.Geometry.IPolyline)pTopolAoi.Boundary;
                pPolyGonRep = (IRelationalOperator)pTopolAoi.Buffer(0.05);
                pLineCol = (IGeometryCollection)pPolyline as ESRI.ArcGIS.Geometry.IGeometryCollection;
                pOutPutCol = (IGeometryCollection)(new ESRI.ArcGIS.Geometry.PolylineClass());
                long Geocount = pLineCol.GeometryCount - 1;
                long i = 0L;
                while (i <= Geocount)
                {
                    IPath pPath;
                    pPath = (IPath)pLineCol.get_Geometry((int)i);
                     if (!pPath.IsEmpty)
                    {
                        ISegmentCollection pInPolyLineSeg;
                        long Segmentcount;
                        long j;
                        pInPolyLineSeg = (ESRI.ArcGIS.Geometry.ISegmentCollection)pPath;
                        Segmentcount = pInPolyLineSeg.SegmentCount - 1;
                        for (j = 0L; j <= Segmentcount; ++j)
                        {
                            IPoint[] pPointArray;
                            pPointArray = null;
                            ISegment pTmpSegMent;
                            //指定项上的查询分段
                            pInPolyLineSeg.QuerySegments((int)j, 1, out (pTmpSegMent));

                            IPoint pTmpFromPnt = pTmpSegMent.FromPoint, pTmpToPnt = pTmpSegMent.ToPoint;
                            ISegmentCollection pTmpSegCol;
                            pTmpSegCol = new ESRI.ArcGIS.Geometry.PolylineClass();
                            object m_missingvalue = System.Reflection.Missing.Value;
                            //关联点
                            pTmpSegCol.AddSegment(pTmpSegMent, ref m_missingvalue, ref m_missingvalue);
                            IPolyline pTmpPol;
                            pTmpPol = (IPolyline)pTmpSegCol;
                            //两线相交点集
                            IPointCollection pPointColl;
                            pPointColl = Geometry_GetInsectPoint(pBoundPolyLine, pTmpPol);
                            //插值并排序点集至“pPointarray”
                            Geometry_MakePntArray(pPointColl, pTmpSegMent, ref pPointArray, true);
                            int PointCount = Information.UBound(pPointArray, 1);
                            long k;
                            for (k = 1L; k <= PointCount - 1; k++)
                            {
                                IPoint[] pTmpPntAr;
                                pTmpPntAr = pPointArray;
                                // Only pieces whose start, end and midpoint all lie in the
                                // buffered polygon are kept.
                                if (Geometry_PolyGonContainLine(pPolyGonRep, pTmpPntAr[(int)k], pTmpPntAr[(int)(k + 1)]) == true)
                                {
                                    ISegment pOutputSegment;
                                    //进行分段线的线拼接
                                    pOutputSegment = Geometry_MakeSegment(pTmpPntAr[(int)k], pTmpPntAr[(int)(k + 1)]);
                                    Geometry_AddSegmentToOutPutPolyLine(pOutputSegment, ref pOutPutCol);
                                }
                            }
                        }
                    }
                    ++i;
                }
                // On error a message is shown and null is returned instead of this collection.
                Geometry_PolygonIntersectPolylineRet = (IGeometry)pOutPutCol;
            }
            catch (Exception e)
            {
                
                DevExpress.XtraEditors.XtraMessageBox.Show(e.Message);
            }
            return Geometry_PolygonIntersectPolylineRet;
        }
        #endregion
        /// <summary>
        /// Set once in the constructor. It supplies the spatial reference of new shapefiles and the
        /// layers for GetLayerVisible.
        /// </summary>
        private ESRI.ArcGIS.Carto.IMap m_Map;
        /// <summary>
        /// Set only by OutputData. When not null, TrimFeatureClass cuts every non-point shape to
        /// it.
        /// </summary>
        private ESRI.ArcGIS.Geometry.IPolygon m_OutputRegion;
        /// <summary>
        /// Output folder, always ending in a backslash once an entry method has accepted a
        /// non-empty path. File paths are built by appending names to it.
        /// </summary>
        private string m_LocalPath;
        /// <summary>
        /// Created by each entry method that exports and used by ExportXZJSHP and TrimFeatureClass
        /// for status and progress. It stays set after a call, so later calls on the same instance
        /// still hide it and show the finish message.
        /// </summary>
        private ZenroZo.Utility.frmProgress m_frmProgress;
    }
}
