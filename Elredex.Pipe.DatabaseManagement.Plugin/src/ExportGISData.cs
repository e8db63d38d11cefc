/*
 * Exports features from the map's layers into a file geodatabase, a personal .mdb database or
 * shapefiles. ExportData asks for a target path through SaveFile and dispatches on the export
 * type. The GDB and MDB paths gather features in one of two ways: by intersecting each given layer
 * with a geometry, or from the map's current selection. They then add missing end-point features
 * of line features, and line features linked to point features, through GetPointFeature and
 * GetLineFeature. Gathered features are grouped by class, and each group goes to ExtractData2,
 * which runs one ArcObjects data extraction limited to those rows. MapControl must be set before
 * any export, and mlist keeps names for IsOutPuted until each GDB or MDB export clears it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ZenroZo.FrameWork;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geodatabase;
using ZenroZo.Security;
using ComStructEnumLib;
using ZenroZo.DataExp;
using ESRI.ArcGIS.Geometry;
using DevExpress.XtraEditors;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.GeoDatabaseDistributed;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.ADF;
using ESRI.ArcGIS.DataSourcesGDB;
using Elredex.GIS.Desktop.Utility;
using DevExpress.Utils;

namespace Elredex.Pipe.DatabaseManagement.Plugin
{
    public partial class ExportGISData
    {
        /// <summary>
        /// Used only as an in-memory list of strings, never shown. IsOutPuted records feature
        /// dataset names here so ExtractData handles each dataset once per export. ExportGDB and
        /// ExportMDB empty it after their work, so no names carry into the next export.
        /// </summary>
        private ListBox mlist = new ListBox();
        /// <summary>
        /// Gets and sets m_pMapControl. It must be set before ExportData runs, because the
        /// selection path, GetPointFeature, GetLineFeature, ExtractData2 and ExportSHP all read the
        /// map through this control.
        /// </summary>
        public IMapControlDefault MapControl
        {
            get
            {
                return m_pMapControl;
            }
            set
            {
                m_pMapControl = value;
            }
        }
        /// <summary>
        /// 导出数据
        /// </summary>
        public void ExportData(ArrayList FeatureList, IGeometry pGeometry, string ExportType, string ExportGN)
        {
            // The dialog opens before the type is checked, so the user is asked for a path on
            // every call. A cancelled dialog returns the empty string, which ExportGDB and
            // ExportMDB take as a signal to return before creating any workspace.
            string pFileName = SaveFile(ExportType);

            // Only the exact upper-case strings GDB, MDB and SHP lead to an export. Any other
            // value, such as a lower-case one that SaveFile still mapped to a filter, falls
            // through here with nothing written.
            switch (ExportType)
            {
                case "GDB":
                    ExportGDB(FeatureList, pGeometry, pFileName, ExportGN);
                    break;
                case "MDB":
                    ExportMDB(FeatureList, pGeometry, pFileName, ExportGN);
                    break;
                case "SHP":
                    ExportSHP(FeatureList, pGeometry, pFileName, ExportGN);
                    break;
            }
        }

        /// <summary>
        /// 选择导出数据的保存路径
        /// </summary>
        /// <param name="EType">导出数据保存的类型</param>
        private string SaveFile(string EType)
        {
            SaveFileDialog pSaveFileDialog = new SaveFileDialog();

            pSaveFileDialog.OverwritePrompt = true;
            pSaveFileDialog.ValidateNames = true;
            // The type is trimmed and upper-cased only to pick the file filter. Any unknown type
            // gets the .mdb filter, so the dialog always offers some extension.
            switch (EType.ToString().Trim().ToUpper())
            {
                case "GDB":
                    pSaveFileDialog.Filter = "个人空间数据库（*.gdb）|*.gdb||";
                    break;
                case "MDB":
                    pSaveFileDialog.Filter = "个人空间数据库（*.mdb）|*.mdb||";
                    break;
                case "SHP":
                    pSaveFileDialog.Filter = "文件数据库（*.shp）|*.shp||";
                    break;
                default:
                    pSaveFileDialog.Filter = "个人空间数据库（*.mdb）|*.mdb||";
                    break;
            }
            // This later assignment wins, so the dialog never asks before reusing an existing
            // name. The existing-target check in the export methods handles that case instead.
            pSaveFileDialog.OverwritePrompt = false;

            // On OK the full chosen path is returned. Any other result, such as Cancel or closing
            // the window, returns the empty string that the export methods treat as "stop".
            if (pSaveFileDialog.ShowDialog() == DialogResult.OK)
            {
                return pSaveFileDialog.FileName;
            }
            else
                return "";
        }

        #region 数据导出成GDB
        /// <summary>
        /// 数据导出成GDB
        /// </summary>
        /// <param name="FileName">数据导出的目标数据库路径串</param>
        private void ExportGDB(ArrayList FeatureList, IGeometry pGeometry, string FileName, string ExportGN)
        {
            // The output is described by an IWorkspaceName rather than an opened workspace,
            // because ReplicaDescription.Init in ExtractData2 takes a workspace name as its
            // target.
            IWorkspaceName pOutWorkspaceName = null;
            // An empty name comes from a cancelled SaveFile dialog and ends the export before
            // anything is created or shown.
            if (FileName == "")
                return;
            else
            {
                // A file geodatabase is a folder on disk, so existence is tested with
                // Directory.Exists. When no folder exists, Create builds a new geodatabase from
                // the parent directory and the base name; for C:\data\out.gdb that is directory
                // C:\data and name out.
                if (FileName != null && !System.IO.Directory.Exists(FileName))
                {
                    string pStudyAreaDir = System.IO.Path.GetDirectoryName(FileName);
                    string pDataName = System.IO.Path.GetFileNameWithoutExtension(FileName);
                    IWorkspaceFactory pWS = new FileGDBWorkspaceFactoryClass();
                    pOutWorkspaceName = pWS.Create(pStudyAreaDir, pDataName, null, 0);
                }
                else
                {
                    // For an existing folder the name object is only filled in, not opened. The
                    // ProgID tells ArcObjects which workspace factory resolves PathName, and the
                    // extraction later writes into that geodatabase.
                    pOutWorkspaceName = new WorkspaceNameClass();
                    IWorkspaceFactory pWorkspaceFacctory = new FileGDBWorkspaceFactoryClass();
                    pOutWorkspaceName.WorkspaceFactoryProgID = "esriDataSourcesGDB.FileGDBWorkspaceFactory";
                    pOutWorkspaceName.PathName = FileName;
                }


                if (pOutWorkspaceName != null)
                {
                    // The DevExpress wait form appears when constructed. DoEvents lets it paint
                    // before the long work below, which runs on the UI thread and blocks message
                    // handling until it ends.
                    WaitDialogForm pDlg = new WaitDialogForm("正在导出数据..........", "请等待");
                    Application.DoEvents();
                    // Any ExportGN other than the exact text 选择集 takes the area path, where each
                    // layer is searched with pGeometry. 选择集 takes the selection path in the else
                    // branch, which reads the map's selected features instead.
                    if (ExportGN != "选择集")
                    {
                        long fcnumber;
                        //控制点
                        List<IFeature> pPointFeatureList = new List<IFeature>();
                        //管线层
                        List<IFeature> pPipelineFeatureList = new List<IFeature>();
                        //工程和图廓层
                        List<IFeature> pPolygonFeatureList = new List<IFeature>();
                        //附件层
                        List<IFeature> pOtherFeatureList = new List<IFeature>();
                        //其它图层
                        List<IFeature> pOtherLineList = new List<IFeature>();

                        List<IFeature> OtherList = new List<IFeature>();

                        // FeatureList must hold IFeatureLayer entries. Each layer gets its own
                        // filter that keeps features intersecting pGeometry and matching
                        // Global.CurVersionWhereClause.
                        for (fcnumber = 0; fcnumber < FeatureList.Count; fcnumber++)
                        {
                            ISpatialFilter pSpatialFilter = new ESRI.ArcGIS.Geodatabase.SpatialFilterClass();
                            pSpatialFilter.Geometry = pGeometry;
                            pSpatialFilter.SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;
                            pSpatialFilter.WhereClause = Global.CurVersionWhereClause;
                            // Recycling is false, so every NextFeature returns a distinct feature
                            // object. The features are kept in lists after the cursor moves on,
                            // and a recycling cursor would reuse one object for all of them.
                            IFeatureCursor pFCursor = (FeatureList[(int)fcnumber] as IFeatureLayer).FeatureClass.Search(pSpatialFilter, false);
                            IFeature pFeature = pFCursor.NextFeature();
                            while (pFeature != null)
                            {
                                // The four tests are independent ifs, so one feature can enter
                                // several lists. For example, a polygon from a class whose name
                                // contains XFZ goes to both pPolygonFeatureList and
                                // pOtherFeatureList and is extracted in both passes. A line needs
                                // polyline geometry and LINE in its upper-cased class name, and
                                // only these are passed to Global.RecordPipLEN.
                                if (pFeature.ShapeCopy.GeometryType == esriGeometryType.esriGeometryPolyline && ((pFeature.Class as IDataset).Name).ToUpper().Contains("LINE"))
                                {
                                    Global.RecordPipLEN(pFeature);
                                    OtherList.Add(pFeature);
                                }
                                // Points need both point geometry and POINT in the upper-cased
                                // class name, while polygons are taken by geometry alone, whatever
                                // their class is called.
                                if (pFeature.ShapeCopy.GeometryType == esriGeometryType.esriGeometryPoint && ((pFeature.Class as IDataset).Name).ToUpper().Contains("POINT"))
                                {
                                    pPointFeatureList.Add(pFeature);
                                }
                                if (pFeature.ShapeCopy.GeometryType == esriGeometryType.esriGeometryPolygon)
                                {
                                    pPolygonFeatureList.Add(pFeature);
                                }
                                // LRCL, RANP and XFZ are matched as substrings of the upper-cased
                                // class name, with no test on geometry type.
                                if ((((pFeature.Class as IDataset).Name).ToUpper().Contains("LRCL")) || (((pFeature.Class as IDataset).Name).ToUpper().Contains("RANP")) || (((pFeature.Class as IDataset).Name).ToUpper().Contains("XFZ")))
                                {
                                    pOtherFeatureList.Add(pFeature);
                                }
                                pFeature = pFCursor.NextFeature();
                            }
                            // Each layer's COM cursor is released as soon as its features are
                            // read, instead of being left for the garbage collector while the next
                            // layer is searched.
                            if (pFCursor != null)
                            {
                                ComReleaser.ReleaseCOMObject(pFCursor);
                            }
                        }

                        // First completion pass: for each gathered line, look for a point whose
                        // 管点编号 equals the line's 起点点号, then its 终点点号. The map is queried through
                        // GetPointFeature only when no listed point matches. Every result is
                        // appended, so the second pass also sees the points added here.
                        foreach (IFeature item in OtherList)
                        {
                            List<IFeature> pFeatureList = new List<IFeature>();
                            List<IFeature> pFeatureList1 = new List<IFeature>();
                            //判断一下该管段对应的管点是否存在
                            pFeatureList = pPointFeatureList.Where(g => (g.get_Value(g.Fields.FindField("管点编号"))).ToString() == (item.get_Value(item.Fields.FindField("起点点号"))).ToString()).ToList();
                            if (!(pFeatureList.Count > 0))
                            {
                                pFeatureList1 = GetPointFeature(item, m_pMapControl, "起点点号");
                                foreach (var pPointfeaturelist in pFeatureList1)
                                {
                                    IFeature p = pPointfeaturelist;
                                    pPointFeatureList.Add(p);
                                }
                            }
                            // Same test for the far end. Points appended for the 起点点号 just above
                            // are already in the list here, so a line whose two ends share one
                            // value triggers only one query.
                            pFeatureList = pPointFeatureList.Where(g => (g.get_Value(g.Fields.FindField("管点编号"))).ToString() == (item.get_Value(item.Fields.FindField("终点点号"))).ToString()).ToList();
                            if (!(pFeatureList.Count > 0))
                            {
                                pFeatureList1 = GetPointFeature(item, m_pMapControl, "终点点号");
                                foreach (var pPointfeaturelist in pFeatureList1)
                                {
                                    IFeature p = pPointfeaturelist;
                                    pPointFeatureList.Add(p);
                                }
                            }
                        }
                        // Second completion pass: for each point, including those added above,
                        // look for any gathered line whose 起点点号 or 终点点号 equals its 管点编号. With none
                        // found, GetLineFeature adds every such line from the map. Lines added
                        // here are not checked for their own end points, so the completion reaches
                        // one step out.
                        foreach (IFeature item in pPointFeatureList)
                        {
                            List<IFeature> pFeatureList = new List<IFeature>();
                            List<IFeature> pFeatureList1 = new List<IFeature>();
                            pFeatureList = OtherList.Where(g => (g.get_Value(g.Fields.FindField("起点点号"))).ToString() == (item.get_Value(item.Fields.FindField("管点编号"))).ToString() || (g.get_Value(g.Fields.FindField("终点点号"))).ToString() == (item.get_Value(item.Fields.FindField("管点编号"))).ToString()).ToList();
                            if (!(pFeatureList.Count > 0))
                            {
                                pFeatureList1 = GetLineFeature(item, m_pMapControl);
                                foreach (var pPointfeaturelist in pFeatureList1)
                                {
                                    IFeature p = pPointfeaturelist;
                                    OtherList.Add(p);
                                }
                            }
                        }
                        // Export runs in four passes: points, lines, polygons, then the LRCL, RANP
                        // and XFZ list. Each pass sets a new wait caption and calls DoEvents so
                        // the text shows before the blocking extraction starts.
                        pDlg.Caption = "正在导出管点数据……请等待";
                        Application.DoEvents();
                        if (pPointFeatureList.Count > 0)
                        {
                            // ExtractData2 takes the table from the first feature in its list, so
                            // each call must get features of one class only. Grouping by the
                            // upper-cased class name gives one call per class, and every call
                            // writes into the same output workspace.
                            var result = from x in pPointFeatureList
                                         group x by (x.Class as IDataset).Name.ToString().ToUpper() into g
                                         select g;
                            foreach (var pPointFeature in result)
                            {
                                List<IFeature> pFeatureList = new List<IFeature>();
                                pFeatureList = pPointFeature.ToList();
                                ExtractData2(pFeatureList, pOutWorkspaceName, FeatureList);
                            }
                        }

                        pDlg.Caption = "正在导出管线数据……请等待";
                        Application.DoEvents();
                        // The lines include both those found by the search and those added by the
                        // second completion pass, so linked lines outside pGeometry are exported
                        // too.
                        if (OtherList.Count > 0)
                        {
                            var result = from x in OtherList
                                         group x by (x.Class as IDataset).Name.ToString().ToUpper() into g
                                         select g;
                            foreach (var pPointFeature in result)
                            {
                                List<IFeature> pFeatureList = new List<IFeature>();
                                pFeatureList = pPointFeature.ToList();
                                ExtractData2(pFeatureList, pOutWorkspaceName, FeatureList);
                            }
                        }

                        pDlg.Caption = "正在导出工程和图幅数据……请等待";
                        Application.DoEvents();
                        // Polygons take part in neither completion pass; only polygons found by
                        // the search are exported.
                        if (pPolygonFeatureList.Count > 0)
                        {
                            var result = from x in pPolygonFeatureList
                                         group x by (x.Class as IDataset).Name.ToString().ToUpper() into g
                                         select g;
                            foreach (var pPointFeature in result)
                            {
                                List<IFeature> pFeatureList = new List<IFeature>();
                                pFeatureList = pPointFeature.ToList();
                                ExtractData2(pFeatureList, pOutWorkspaceName, FeatureList);
                            }
                        }
                        pDlg.Caption = "正在导出道路中心线、兴趣点和消防站数据……请等待";
                        Application.DoEvents();
                        // This list can repeat features already exported in the earlier passes,
                        // because its test ignores geometry type.
                        if (pOtherFeatureList.Count > 0)
                        {
                            var result = from x in pOtherFeatureList
                                         group x by (x.Class as IDataset).Name.ToString().ToUpper() into g
                                         select g;
                            foreach (var pPointFeature in result)
                            {
                                List<IFeature> pFeatureList = new List<IFeature>();
                                pFeatureList = pPointFeature.ToList();
                                ExtractData2(pFeatureList, pOutWorkspaceName, FeatureList);
                            }
                        }
                    }

                    else
                    {
                        //控制点
                        List<IFeature> pPointFeatureList = new List<IFeature>();
                        //管线层
                        List<IFeature> pPipelineFeatureList = new List<IFeature>();
                        //工程和图廓层
                        List<IFeature> pPolygonFeatureList = new List<IFeature>();
                        //附件层
                        List<IFeature> pOtherFeatureList = new List<IFeature>();
                        //其它图层
                        List<IFeature> pOtherLineList = new List<IFeature>();

                        // Selection path: features come from the map's current selection, and
                        // pGeometry is not used anywhere in this branch.
                        List<IFeature> OtherList = new List<IFeature>();
                        ISelection mSelection = m_pMapControl.Map.FeatureSelection;
                        // The map's FeatureSelection is walked as an IEnumFeature. Reset places
                        // the enumerator at the start so the first Next returns the first selected
                        // feature.
                        IEnumFeature mEnumFeature = (IEnumFeature)mSelection;
                        mEnumFeature.Reset();
                        IFeature pFeature = mEnumFeature.Next();
                        while (pFeature != null)
                        {
                            // Only selected features whose class name equals, case for case, the
                            // class of a layer in FeatureList are kept. The classification matches
                            // the area path, but Global.RecordPipLEN is not called here.
                            if (IsExsit(FeatureList, pFeature))
                            {
                                if (pFeature.ShapeCopy.GeometryType == esriGeometryType.esriGeometryPolyline && ((pFeature.Class as IDataset).Name).ToUpper().Contains("LINE"))
                                {
                                    OtherList.Add(pFeature);
                                }
                                if (pFeature.ShapeCopy.GeometryType == esriGeometryType.esriGeometryPoint && ((pFeature.Class as IDataset).Name).ToUpper().Contains("POINT"))
                                {
                                    pPointFeatureList.Add(pFeature);
                                }
                                if (pFeature.ShapeCopy.GeometryType == esriGeometryType.esriGeometryPolygon)
                                {
                                    pPolygonFeatureList.Add(pFeature);
                                }
                                if ((((pFeature.Class as IDataset).Name).ToUpper().Contains("LRCL")) || (((pFeature.Class as IDataset).Name).ToUpper().Contains("RANP")) || (((pFeature.Class as IDataset).Name).ToUpper().Contains("XFZ")))
                                {
                                    pOtherFeatureList.Add(pFeature);
                                }
                            }
                            pFeature = mEnumFeature.Next();
                        }

                        // The completion passes are the same as in the area path. The export can
                        // therefore contain end points and linked lines that were never selected,
                        // found through the map by attribute.
                        foreach (IFeature item in OtherList)
                        {
                            List<IFeature> pFeatureList = new List<IFeature>();
                            List<IFeature> pFeatureList1 = new List<IFeature>();
                            //判断一下该管段对应的管点是否存在
                            pFeatureList = pPointFeatureList.Where(g => (g.get_Value(g.Fields.FindField("管点编号"))).ToString() == (item.get_Value(item.Fields.FindField("起点点号"))).ToString()).ToList();
                            if (!(pFeatureList.Count > 0))
                            {
                                pFeatureList1 = GetPointFeature(item, m_pMapControl, "起点点号");
                                foreach (var pPointfeaturelist in pFeatureList1)
                                {
                                    IFeature p = pPointfeaturelist;
                                    pPointFeatureList.Add(p);
                                }
                            }
                            pFeatureList = pPointFeatureList.Where(g => (g.get_Value(g.Fields.FindField("管点编号"))).ToString() == (item.get_Value(item.Fields.FindField("终点点号"))).ToString()).ToList();
                            if (!(pFeatureList.Count > 0))
                            {
                                pFeatureList1 = GetPointFeature(item, m_pMapControl, "终点点号");
                                foreach (var pPointfeaturelist in pFeatureList1)
                                {
                                    IFeature p = pPointfeaturelist;
                                    pPointFeatureList.Add(p);
                                }
                            }
                        }
                        foreach (IFeature item in pPointFeatureList)
                        {
                            List<IFeature> pFeatureList = new List<IFeature>();
                            List<IFeature> pFeatureList1 = new List<IFeature>();
                            pFeatureList = OtherList.Where(g => (g.get_Value(g.Fields.FindField("起点点号"))).ToString() == (item.get_Value(item.Fields.FindField("管点编号"))).ToString() || (g.get_Value(g.Fields.FindField("终点点号"))).ToString() == (item.get_Value(item.Fields.FindField("管点编号"))).ToString()).ToList();
                            if (!(pFeatureList.Count > 0))
                            {
                                pFeatureList1 = GetLineFeature(item, m_pMapControl);
                                foreach (var pPointfeaturelist in pFeatureList1)
                                {
                                    IFeature p = pPointfeaturelist;
                                    OtherList.Add(p);
                                }
                            }
                        }
                        // The four passes and their captions follow the same order as in the area
                        // path: points, lines, polygons, then the LRCL, RANP and XFZ list.
                        pDlg.Caption = "正在导出管点数据……请等待";
                        Application.DoEvents();
                        if (pPointFeatureList.Count > 0)
                        {
                            var result = from x in pPointFeatureList
                                         group x by (x.Class as IDataset).Name.ToString().ToUpper() into g
                                         select g;
                            foreach (var pPointFeature in result)
                            {
                                List<IFeature> pFeatureList = new List<IFeature>();
                                pFeatureList = pPointFeature.ToList();
                                ExtractData2(pFeatureList, pOutWorkspaceName, FeatureList);
                            }
                        }

                        pDlg.Caption = "正在导出管线数据……请等待";
                        Application.DoEvents();
                        if (OtherList.Count > 0)
                        {
                            var result = from x in OtherList
                                         group x by (x.Class as IDataset).Name.ToString().ToUpper() into g
                                         select g;
                            foreach (var pPointFeature in result)
                            {
                                List<IFeature> pFeatureList = new List<IFeature>();
                                pFeatureList = pPointFeature.ToList();
                                ExtractData2(pFeatureList, pOutWorkspaceName, FeatureList);
                            }
                        }

                        pDlg.Caption = "正在导出工程和图幅数据……请等待";
                        Application.DoEvents();
                        if (pPolygonFeatureList.Count > 0)
                        {
                            var result = from x in pPolygonFeatureList
                                         group x by (x.Class as IDataset).Name.ToString().ToUpper() into g
                                         select g;
                            foreach (var pPointFeature in result)
                            {
                                List<IFeature> pFeatureList = new List<IFeature>();
                                pFeatureList = pPointFeature.ToList();
                                ExtractData2(pFeatureList, pOutWorkspaceName, FeatureList);
                            }
                        }
                        pDlg.Caption = "正在导出道路中心线、兴趣点和消防站数据……请等待";
                        Application.DoEvents();
                        if (pOtherFeatureList.Count > 0)
                        {
                            var result = from x in pOtherFeatureList
                                         group x by (x.Class as IDataset).Name.ToString().ToUpper() into g
                                         select g;
                            foreach (var pPointFeature in result)
                            {
                                List<IFeature> pFeatureList = new List<IFeature>();
                                pFeatureList = pPointFeature.ToList();
                                ExtractData2(pFeatureList, pOutWorkspaceName, FeatureList);
                            }
                        }

                    }

                    if (pDlg != null)
                    {
                        pDlg.Close();
                        pDlg.Dispose();
                    }
                    // AlsaRel.Manger.AddLogInfo receives a fixed text for the GDB output. mlist is
                    // then emptied so names that IsOutPuted recorded do not affect the next
                    // export.
                    AlsaRel.Manger.AddLogInfo("进行GDB格式输出");
                    mlist.Items.Clear();
                    // The success message is shown whenever the passes return, also when every
                    // list was empty and nothing was extracted.
                    DevExpress.XtraEditors.XtraMessageBox.Show("导出成功！", "提示");
                }
            }
        }
        #endregion 数据导出成GDB
        /// <summary>
        /// Extracts one layer's class, or its whole feature dataset, into the output workspace.
        /// With a feature dataset, IsOutPuted skips layers whose dataset was already handled in
        /// this export, so several layers sharing one dataset produce one extraction. For any
        /// ExportGN other than 选择集, tables are limited to rows intersecting pGeometry and matching
        /// Global.CurVersionWhereClause, and tables matching no layer in FeatureList are excluded.
        /// For 选择集 no filter is set.
        /// </summary>
        private void ExtractData(IFeatureLayer pFLayer, IWorkspaceName pOutWorkspaceName, IGeometry pGeometry, string ExportGN, ArrayList FeatureList)
        {
            if (pFLayer != null)
            {
                IDataset pInDataset = pFLayer as IDataset;
                IFeatureDataset pFeatureDataset = pFLayer.FeatureClass.FeatureDataset;
                IEnumNameEdit pNames = new NamesEnumeratorClass();

                IReplicaDescription pRepDesc = new ReplicaDescriptionClass();
                IReplicaFilterDescriptionEdit pRepFilter = null;
                if (pFeatureDataset != null)
                {
                    // IsOutPuted both tests and records the name. The first call for a dataset
                    // returns false and proceeds; later calls return true and skip until mlist is
                    // cleared.
                    if (IsOutPuted(pFeatureDataset.Name))
                        return;
                    // Naming the feature dataset makes the description list every class inside it.
                    // A standalone class is named by its own dataset name instead.
                    pNames.Add(pFeatureDataset.FullName);
                }
                else
                {
                    pNames.Add(pInDataset.FullName);
                }

                // The description's table list, walked through TableNameCount below, comes from
                // the names given here, and the output goes to pOutWorkspaceName.
                pRepDesc.Init((IEnumName)pNames, pOutWorkspaceName, true, esriDataExtractionType.esriDataExtractionTypeAll);
                pRepDesc.ReplicaModelType = esriReplicaModelType.esriModelTypeSimple;
                if (ExportGN == "选择集")
                {
                }
                else
                {
                    // The same description object is used through its filter interface. The
                    // geometry and spatial relation set here apply to the extraction of every
                    // included table.
                    pRepFilter = (IReplicaFilterDescriptionEdit)pRepDesc;//introduced QI to filter on selected rows and desired extents...
                    pRepFilter.Geometry = pGeometry;
                    pRepFilter.SpatialRelation = esriSpatialRelEnum.esriSpatialRelIntersects;
                    // Each table name is upper-cased with ComClass.SdeSeverPre removed, the same
                    // form IsExcluded builds from each layer, so a prefixed source class still
                    // matches its layer.
                    for (int i = 0; i < pRepDesc.TableNameCount; i++)
                    {
                        IName pName = pRepDesc.get_TableName(i);
                        IDatasetName pDatasetName = pName as IDatasetName;
                        bool IsSave = IsExcluded(pDatasetName.Name.ToUpper().Replace(ComClass.SdeSeverPre, ""), FeatureList);

                        // Each table gets the version definition query, whether or not it ends up
                        // excluded.
                        pRepFilter.set_TableDefQuery(i, Global.CurVersionWhereClause);
                        pRepFilter.set_TableUsesDefQuery(i, true);
                        // IsExcluded returns true when the table matches a layer, so the flag is
                        // negated: matching tables stay in and every other table in the dataset is
                        // left out.
                        pRepDesc.set_TableExcluded(i, !IsSave);
                    }
                }

                IDataExtraction pExtractData = new DataExtractionClass();

                pExtractData.Extract(pRepDesc, true); //this call does actual extraction
            }
        }

        /// <summary>
        /// Extracts exactly the rows in pFeatureList into the output workspace. All features must
        /// come from one class, because the class of the first feature decides the table. An empty
        /// list returns at once with nothing written.
        /// </summary>
        private void ExtractData2(List<IFeature> pFeatureList, IWorkspaceName pOutWorkspaceName, ArrayList FeatureList)
        {
            if (!(pFeatureList.Count > 0))
            {
                return;
            }
            IDataset pInDataset = pFeatureList[0].Class as IDataset;
            // When the class sits in a feature dataset, the whole dataset is named, so the
            // description lists all its classes. The loop below then excludes every table except
            // this one.
            IFeatureDataset pFeatureDataset = (pFeatureList[0].Class as IFeatureClass).FeatureDataset;
            IEnumNameEdit pNames = new NamesEnumeratorClass();

            IReplicaDescription pRepDesc = new ReplicaDescriptionClass();
            IReplicaFilterDescriptionEdit pRepFilter = null;
            if (pFeatureDataset != null)
            {
                pNames.Add(pFeatureDataset.FullName);
            }
            else
            {
                pNames.Add(pInDataset.FullName);
            }

            pRepDesc.Init((IEnumName)pNames, pOutWorkspaceName, true, esriDataExtractionType.esriDataExtractionTypeAll);
            pRepDesc.ReplicaModelType = esriReplicaModelType.esriModelTypeSimple;
            ISelectionSet pSelectionSet = null;

            // The layer is looked up in the map by the class name with the SDE prefix removed. An
            // empty selection set of its own on the layer's class holds this export's rows only, so
            // the layer's selection on the map stays as the user left it.
            IFeatureLayer pFLayer1 = LayerHelper.GetFeatureLayerFromMap((pInDataset as IDataset).Name.Replace(ComClass.SdeSeverPre, ""), m_pMapControl.Map);
            pSelectionSet = pFLayer1.FeatureClass.Select(null, esriSelectionType.esriSelectionTypeIDSet, esriSelectionOption.esriSelectionOptionEmpty, null);

            // An OID is added after GetRow on the selection's target table returns a row for it.
            // The selection set then holds the OIDs of the exported features within the layer's
            // class.
            foreach (var item in pFeatureList)
            {
                if ((pSelectionSet.Target as ITable).GetRow(item.OID) != null)
                {
                    pSelectionSet.Add(item.OID);
                }
            }
            for (int i = 0; i < pRepDesc.TableNameCount; i++)
            {
                IName pName = pRepDesc.get_TableName(i);
                IDatasetName pDatasetName = pName as IDatasetName;
                // Names are upper-cased before ComClass.SdeSeverPre is removed on both sides. For
                // example, with a dataset holding classes A and B and features from B, table A is
                // excluded and only B remains.
                if ((pInDataset as IDataset).Name.ToUpper().Replace(ComClass.SdeSeverPre, "") != pDatasetName.Name.ToUpper().Replace(ComClass.SdeSeverPre, ""))
                {
                    pRepDesc.set_TableExcluded(i, true);
                }
                else
                {
                    // For the kept table, esriRowsTypeFilter together with TableUsesSelection
                    // makes the extraction take the OIDs in pSelectionSet, further limited by
                    // Global.CurVersionWhereClause.
                    pRepFilter = (IReplicaFilterDescriptionEdit)pRepDesc;//introduced QI to filter on selected rows and desired extents...
                    pRepFilter.set_RowsType(i, esriRowsType.esriRowsTypeFilter);
                    pRepFilter.set_TableDefQuery(i, Global.CurVersionWhereClause);
                    pRepFilter.set_TableUsesSelection(i, true);
                    pRepFilter.set_TableSelection(i, pSelectionSet);
                    pRepDesc.set_TableExcluded(i, false);
                }
            }
            IDataExtraction pExtractData = new DataExtractionClass();

            // Each call is a separate extraction into the same output workspace, one per class
            // group handed in by the export passes.
            pExtractData.Extract(pRepDesc, true); //this call does actual extraction
        }
        /// <summary>
        /// 判断该图层是否在导出图层列表中
        /// </summary>
        /// <param name="arrList">导出图层图层列表</param>
        /// <param name="pFeature">图层要素</param>
        private bool IsExsit(ArrayList arrList, IFeature pFeature)
        {
            IFeatureLayer pFlayer = null;
            for (int i = 0; i < arrList.Count; i++)
            {
                pFlayer = arrList[i] as IFeatureLayer;
                if (((pFlayer.FeatureClass as IDataset).Name).ToString() == ((pFeature.Class as IDataset).Name).ToString())
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Finds the point features in the map whose 管点编号 equals a line feature's value in the
        /// field named by dianhao. The point layer name is the line class name upper-cased, with
        /// ComClass.SdeSeverPre removed and every LINE replaced by POINT; for example a class
        /// XXLINE gives XXPOINT.
        /// </summary>
        private List<IFeature> GetPointFeature(IFeature pLineFeature, IMapControlDefault pMapControlDefault, string dianhao)
        {
            List<IFeature> pFeatureList = new List<IFeature>();
            string pLineLyName = (pLineFeature.Class as IDataset).Name.ToUpper().Replace(ComClass.SdeSeverPre, "");
            string pPointLyName = pLineLyName.ToUpper().Replace("LINE", "POINT");
            IFeatureLayer pFPLayer = LayerHelper.GetFeatureLayerFromMap(pPointLyName, pMapControlDefault.Map);//获取点图层
            IQueryFilter pQueryFilter = new QueryFilterClass();
            // Single quotes in the value are doubled, the SQL escape inside a string literal; a
            // value O'1 gives the clause 管点编号='O''1'. The search has no spatial filter and no
            // version clause, so points outside the export area are returned too.
            pQueryFilter.WhereClause = "管点编号='" + Convert.ToString(pLineFeature.get_Value(pLineFeature.Fields.FindField(dianhao))).Replace("'", "''") + "'";
            // A non-recycling cursor again, because the returned features are kept in the caller's
            // list after the cursor advances.
            IFeatureCursor pFpCursor = pFPLayer.FeatureClass.Search(pQueryFilter, false);
            IFeature pFpFeature = pFpCursor.NextFeature();
            while (pFpFeature != null)
            {
                pFeatureList.Add(pFpFeature);
                pFpFeature = pFpCursor.NextFeature();
            }
            ComReleaser.ReleaseCOMObject(pFpCursor);
            return pFeatureList;
        }

        /// <summary>
        /// Mirror of GetPointFeature for the other direction. The line layer name replaces POINT
        /// with LINE in the point class name, and the query returns every line whose 起点点号 or 终点点号
        /// equals the point's 管点编号, with the same quote doubling.
        /// </summary>
        private List<IFeature> GetLineFeature(IFeature pPointFeature, IMapControlDefault pMapControlDefault)
        {
            List<IFeature> pFeatureList = new List<IFeature>();
            string pPointLyName = (pPointFeature.Class as IDataset).Name.ToUpper().Replace(ComClass.SdeSeverPre, "");
            string pLineLyName = pPointLyName.ToUpper().Replace("POINT", "LINE");
            IFeatureLayer pFPLayer = LayerHelper.GetFeatureLayerFromMap(pLineLyName, pMapControlDefault.Map);//获取线图层
            IQueryFilter pQueryFilter = new QueryFilterClass();
            pQueryFilter.WhereClause = "起点点号='" + Convert.ToString(pPointFeature.get_Value(pPointFeature.Fields.FindField("管点编号"))).Replace("'", "''") + "'" + " or 终点点号='" + Convert.ToString(pPointFeature.get_Value(pPointFeature.Fields.FindField("管点编号"))).Replace("'", "''") + "'";
            IFeatureCursor pFpCursor = pFPLayer.FeatureClass.Search(pQueryFilter, false);
            IFeature pFpFeature = pFpCursor.NextFeature();
            while (pFpFeature != null)
            {
                pFeatureList.Add(pFpFeature);
                pFpFeature = pFpCursor.NextFeature();
            }
            ComReleaser.ReleaseCOMObject(pFpCursor);
            return pFeatureList;
        }

        /// <summary>
        /// Treats mlist as a set of strings: returns true when ss is already stored, otherwise
        /// stores it and returns false. The empty-list branch gives the same result the loop would
        /// give. Comparison is exact and case-sensitive.
        /// </summary>
        private bool IsOutPuted(string ss)
        {
            if (mlist.Items.Count == 0)
            { mlist.Items.Add(ss); return false; }
            for (int i = 0; i < mlist.Items.Count; i++)
            {
                if (mlist.Items[i].ToString() == ss)
                {
                    return true;
                }
            }
            mlist.Items.Add(ss);
            return false;
        }

        #region 数据导出成Access

        /// <summary>
        /// 数据导出成Access
        /// </summary>
        /// <param name="FeatureList">图层要素</param>
        /// <param name="pGeometry">几何对象</param>
        /// <param name="FileName">保存路径</param>
        /// <param name="ExportGN">选择框类型</param>
        private void ExportMDB(ArrayList FeatureList, IGeometry pGeometry, string FileName, string ExportGN)
        {
            // Same flow as ExportGDB, with the output written to a personal geodatabase through
            // the Access workspace factory.
            IWorkspaceName pOutWorkspaceName = null;
            if (FileName == "")
                return;
            else
            {
                // An .mdb is a file. If no file exists at the chosen path, a new database is
                // created from the directory and base name; otherwise the existing one is
                // addressed by name, and extraction writes into it.
                if (FileName != null && !System.IO.File.Exists(FileName))
                {
                    string pStudyAreaDir = System.IO.Path.GetDirectoryName(FileName);
                    string pDataName = System.IO.Path.GetFileNameWithoutExtension(FileName);
                    // Create gets the directory and the base name; for C:\data\out.mdb that is
                    // C:\data and out.
                    IWorkspaceFactory pWS = new AccessWorkspaceFactoryClass();
                    pOutWorkspaceName = pWS.Create(pStudyAreaDir, pDataName, null, 0);
                }
                else
                {
                    pOutWorkspaceName = new WorkspaceNameClass();
                    IWorkspaceFactory pWorkspaceFacctory = new AccessWorkspaceFactoryClass();
                    // This ProgID makes the name object resolve to the existing .mdb file through
                    // the Access workspace factory.
                    pOutWorkspaceName.WorkspaceFactoryProgID = "esriDataSourcesGDB.AccessWorkspaceFactory";
                    pOutWorkspaceName.PathName = FileName;
                }


                if (pOutWorkspaceName != null)
                {
                    WaitDialogForm pDlg = new WaitDialogForm("正在导出数据..........", "请等待");
                    // The same exact 选择集 test separates the area path from the selection path.
                    if (ExportGN != "选择集")
                    {
                        long fcnumber;
                        //控制点
                        List<IFeature> pPointFeatureList = new List<IFeature>();
                        //管线层
                        List<IFeature> pPipelineFeatureList = new List<IFeature>();
                        //工程和图廓层
                        List<IFeature> pPolygonFeatureList = new List<IFeature>();
                        //附件层
                        List<IFeature> pOtherFeatureList = new List<IFeature>();
                        //其它图层
                        List<IFeature> pOtherLineList = new List<IFeature>();

                        List<IFeature> OtherList = new List<IFeature>();

                        // Area path: the same per-layer intersect search, version clause,
                        // classification and Global.RecordPipLEN call as in the GDB export.
                        for (fcnumber = 0; fcnumber < FeatureList.Count; fcnumber++)
                        {
                            ISpatialFilter pSpatialFilter = new ESRI.ArcGIS.Geodatabase.SpatialFilterClass();
                            pSpatialFilter.Geometry = pGeometry;
                            pSpatialFilter.SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;
                            pSpatialFilter.WhereClause = Global.CurVersionWhereClause;
                            IFeatureCursor pFCursor = (FeatureList[(int)fcnumber] as IFeatureLayer).FeatureClass.Search(pSpatialFilter, false);
                            IFeature pFeature = pFCursor.NextFeature();
                            while (pFeature != null)
                            {
                                if (pFeature.ShapeCopy.GeometryType == esriGeometryType.esriGeometryPolyline && ((pFeature.Class as IDataset).Name).ToUpper().Contains("LINE"))
                                {
                                    Global.RecordPipLEN(pFeature);
                                    OtherList.Add(pFeature);
                                }
                                if (pFeature.ShapeCopy.GeometryType == esriGeometryType.esriGeometryPoint && ((pFeature.Class as IDataset).Name).ToUpper().Contains("POINT"))
                                {
                                    pPointFeatureList.Add(pFeature);
                                }
                                if (pFeature.ShapeCopy.GeometryType == esriGeometryType.esriGeometryPolygon)
                                {
                                    pPolygonFeatureList.Add(pFeature);
                                }
                                if ((((pFeature.Class as IDataset).Name).ToUpper().Contains("LRCL")) || (((pFeature.Class as IDataset).Name).ToUpper().Contains("RANP")) || (((pFeature.Class as IDataset).Name).ToUpper().Contains("XFZ")))
                                {
                                    pOtherFeatureList.Add(pFeature);
                                }
                                pFeature = pFCursor.NextFeature();
                            }
                            if (pFCursor != null)
                            {
                                ComReleaser.ReleaseCOMObject(pFCursor);
                            }
                        }

                        // The completion passes run as in the GDB export: missing end points are
                        // added first, then linked lines for every point, including the points
                        // just added.
                        foreach (IFeature item in OtherList)
                        {
                            List<IFeature> pFeatureList = new List<IFeature>();
                            List<IFeature> pFeatureList1 = new List<IFeature>();
                            //判断一下该管段对应的管点是否存在
                            pFeatureList = pPointFeatureList.Where(g => (g.get_Value(g.Fields.FindField("管点编号"))).ToString() == (item.get_Value(item.Fields.FindField("起点点号"))).ToString()).ToList();
                            if (!(pFeatureList.Count > 0))
                            {
                                pFeatureList1 = GetPointFeature(item, m_pMapControl, "起点点号");
                                foreach (var pPointfeaturelist in pFeatureList1)
                                {
                                    IFeature p = pPointfeaturelist;
                                    pPointFeatureList.Add(p);
                                }
                            }
                            pFeatureList = pPointFeatureList.Where(g => (g.get_Value(g.Fields.FindField("管点编号"))).ToString() == (item.get_Value(item.Fields.FindField("终点点号"))).ToString()).ToList();
                            if (!(pFeatureList.Count > 0))
                            {
                                pFeatureList1 = GetPointFeature(item, m_pMapControl, "终点点号");
                                foreach (var pPointfeaturelist in pFeatureList1)
                                {
                                    IFeature p = pPointfeaturelist;
                                    pPointFeatureList.Add(p);
                                }
                            }
                        }
                        foreach (IFeature item in pPointFeatureList)
                        {
                            List<IFeature> pFeatureList = new List<IFeature>();
                            List<IFeature> pFeatureList1 = new List<IFeature>();
                            pFeatureList = OtherList.Where(g => (g.get_Value(g.Fields.FindField("起点点号"))).ToString() == (item.get_Value(item.Fields.FindField("管点编号"))).ToString() || (g.get_Value(g.Fields.FindField("终点点号"))).ToString() == (item.get_Value(item.Fields.FindField("管点编号"))).ToString()).ToList();
                            if (!(pFeatureList.Count > 0))
                            {
                                pFeatureList1 = GetLineFeature(item, m_pMapControl);
                                foreach (var pPointfeaturelist in pFeatureList1)
                                {
                                    IFeature p = pPointfeaturelist;
                                    OtherList.Add(p);
                                }
                            }
                        }
                        // Captions change before each of the four passes, with DoEvents so the
                        // wait form repaints the new text.
                        pDlg.Caption = "正在导出管点数据……请等待";
                        Application.DoEvents();
                        if (pPointFeatureList.Count > 0)
                        {
                            var result = from x in pPointFeatureList
                                         group x by (x.Class as IDataset).Name.ToString().ToUpper() into g
                                         select g;
                            foreach (var pPointFeature in result)
                            {
                                List<IFeature> pFeatureList = new List<IFeature>();
                                pFeatureList = pPointFeature.ToList();
                                ExtractData2(pFeatureList, pOutWorkspaceName, FeatureList);
                            }
                        }

                        pDlg.Caption = "正在导出管线数据……请等待";
                        Application.DoEvents();
                        if (OtherList.Count > 0)
                        {
                            var result = from x in OtherList
                                         group x by (x.Class as IDataset).Name.ToString().ToUpper() into g
                                         select g;
                            foreach (var pPointFeature in result)
                            {
                                List<IFeature> pFeatureList = new List<IFeature>();
                                pFeatureList = pPointFeature.ToList();
                                ExtractData2(pFeatureList, pOutWorkspaceName, FeatureList);
                            }
                        }

                        pDlg.Caption = "正在导出工程和图幅数据……请等待";
                        Application.DoEvents();
                        if (pPolygonFeatureList.Count > 0)
                        {
                            var result = from x in pPolygonFeatureList
                                         group x by (x.Class as IDataset).Name.ToString().ToUpper() into g
                                         select g;
                            foreach (var pPointFeature in result)
                            {
                                List<IFeature> pFeatureList = new List<IFeature>();
                                pFeatureList = pPointFeature.ToList();
                                ExtractData2(pFeatureList, pOutWorkspaceName, FeatureList);
                            }
                        }
                        pDlg.Caption = "正在导出道路中心线、兴趣点和消防站数据……请等待";
                        Application.DoEvents();
                        if (pOtherFeatureList.Count > 0)
                        {
                            var result = from x in pOtherFeatureList
                                         group x by (x.Class as IDataset).Name.ToString().ToUpper() into g
                                         select g;
                            foreach (var pPointFeature in result)
                            {
                                List<IFeature> pFeatureList = new List<IFeature>();
                                pFeatureList = pPointFeature.ToList();
                                ExtractData2(pFeatureList, pOutWorkspaceName, FeatureList);
                            }
                        }
                    }

                    else
                    {
                        //控制点
                        List<IFeature> pPointFeatureList = new List<IFeature>();
                        //管线层
                        List<IFeature> pPipelineFeatureList = new List<IFeature>();
                        //工程和图廓层
                        List<IFeature> pPolygonFeatureList = new List<IFeature>();
                        //附件层
                        List<IFeature> pOtherFeatureList = new List<IFeature>();
                        //其它图层
                        List<IFeature> pOtherLineList = new List<IFeature>();

                        List<IFeature> OtherList = new List<IFeature>();
                        // Selection path: walks the map's FeatureSelection from the start and
                        // keeps only features whose classes belong to layers in FeatureList.
                        ISelection mSelection = m_pMapControl.Map.FeatureSelection;
                        IEnumFeature mEnumFeature = (IEnumFeature)mSelection;
                        mEnumFeature.Reset();
                        IFeature pFeature = mEnumFeature.Next();
                        while (pFeature != null)
                        {
                            if (IsExsit(FeatureList, pFeature))
                            {
                                if (pFeature.ShapeCopy.GeometryType == esriGeometryType.esriGeometryPolyline && ((pFeature.Class as IDataset).Name).ToUpper().Contains("LINE"))
                                {
                                    OtherList.Add(pFeature);
                                }
                                if (pFeature.ShapeCopy.GeometryType == esriGeometryType.esriGeometryPoint && ((pFeature.Class as IDataset).Name).ToUpper().Contains("POINT"))
                                {
                                    pPointFeatureList.Add(pFeature);
                                }
                                if (pFeature.ShapeCopy.GeometryType == esriGeometryType.esriGeometryPolygon)
                                {
                                    pPolygonFeatureList.Add(pFeature);
                                }
                                if ((((pFeature.Class as IDataset).Name).ToUpper().Contains("LRCL")) || (((pFeature.Class as IDataset).Name).ToUpper().Contains("RANP")) || (((pFeature.Class as IDataset).Name).ToUpper().Contains("XFZ")))
                                {
                                    pOtherFeatureList.Add(pFeature);
                                }
                            }
                            pFeature = mEnumFeature.Next();
                        }

                        foreach (IFeature item in OtherList)
                        {
                            List<IFeature> pFeatureList = new List<IFeature>();
                            List<IFeature> pFeatureList1 = new List<IFeature>();
                            //判断一下该管段对应的管点是否存在
                            pFeatureList = pPointFeatureList.Where(g => (g.get_Value(g.Fields.FindField("管点编号"))).ToString() == (item.get_Value(item.Fields.FindField("起点点号"))).ToString()).ToList();
                            if (!(pFeatureList.Count > 0))
                            {
                                pFeatureList1 = GetPointFeature(item, m_pMapControl, "起点点号");
                                foreach (var pPointfeaturelist in pFeatureList1)
                                {
                                    IFeature p = pPointfeaturelist;
                                    pPointFeatureList.Add(p);
                                }
                            }
                            pFeatureList = pPointFeatureList.Where(g => (g.get_Value(g.Fields.FindField("管点编号"))).ToString() == (item.get_Value(item.Fields.FindField("终点点号"))).ToString()).ToList();
                            if (!(pFeatureList.Count > 0))
                            {
                                pFeatureList1 = GetPointFeature(item, m_pMapControl, "终点点号");
                                foreach (var pPointfeaturelist in pFeatureList1)
                                {
                                    IFeature p = pPointfeaturelist;
                                    pPointFeatureList.Add(p);
                                }
                            }
                        }
                        foreach (IFeature item in pPointFeatureList)
                        {
                            List<IFeature> pFeatureList = new List<IFeature>();
                            List<IFeature> pFeatureList1 = new List<IFeature>();
                            pFeatureList = OtherList.Where(g => (g.get_Value(g.Fields.FindField("起点点号"))).ToString() == (item.get_Value(item.Fields.FindField("管点编号"))).ToString() || (g.get_Value(g.Fields.FindField("终点点号"))).ToString() == (item.get_Value(item.Fields.FindField("管点编号"))).ToString()).ToList();
                            if (!(pFeatureList.Count > 0))
                            {
                                pFeatureList1 = GetLineFeature(item, m_pMapControl);
                                foreach (var pPointfeaturelist in pFeatureList1)
                                {
                                    IFeature p = pPointfeaturelist;
                                    OtherList.Add(p);
                                }
                            }
                        }
                        // This branch sets no captions and calls no DoEvents between passes, so
                        // the wait form keeps its first text until it closes.
                        if (pPointFeatureList.Count > 0)
                        {
                            var result = from x in pPointFeatureList
                                         group x by (x.Class as IDataset).Name.ToString().ToUpper() into g
                                         select g;
                            foreach (var pPointFeature in result)
                            {
                                List<IFeature> pFeatureList = new List<IFeature>();
                                pFeatureList = pPointFeature.ToList();
                                ExtractData2(pFeatureList, pOutWorkspaceName, FeatureList);
                            }
                        }

                        if (OtherList.Count > 0)
                        {
                            var result = from x in OtherList
                                         group x by (x.Class as IDataset).Name.ToString().ToUpper() into g
                                         select g;
                            foreach (var pPointFeature in result)
                            {
                                List<IFeature> pFeatureList = new List<IFeature>();
                                pFeatureList = pPointFeature.ToList();
                                ExtractData2(pFeatureList, pOutWorkspaceName, FeatureList);
                            }
                        }

                        if (pPolygonFeatureList.Count > 0)
                        {
                            var result = from x in pPolygonFeatureList
                                         group x by (x.Class as IDataset).Name.ToString().ToUpper() into g
                                         select g;
                            foreach (var pPointFeature in result)
                            {
                                List<IFeature> pFeatureList = new List<IFeature>();
                                pFeatureList = pPointFeature.ToList();
                                ExtractData2(pFeatureList, pOutWorkspaceName, FeatureList);
                            }
                        }
                        if (pOtherFeatureList.Count > 0)
                        {
                            var result = from x in pOtherFeatureList
                                         group x by (x.Class as IDataset).Name.ToString().ToUpper() into g
                                         select g;
                            foreach (var pPointFeature in result)
                            {
                                List<IFeature> pFeatureList = new List<IFeature>();
                                pFeatureList = pPointFeature.ToList();
                                ExtractData2(pFeatureList, pOutWorkspaceName, FeatureList);
                            }
                        }

                    }
                    if (pDlg != null)
                    {
                        pDlg.Close();
                        pDlg.Dispose();
                    }
                    // Passes a fixed text for the MDB output to AlsaRel.Manger.AddLogInfo, then
                    // empties mlist for the next export before reporting success.
                    AlsaRel.Manger.AddLogInfo("进行MDB格式输出");
                    mlist.Items.Clear();
                    DevExpress.XtraEditors.XtraMessageBox.Show("导出成功！", "提示");
                }
            }
        }
        #endregion 数据导出成Access

        #region 数据导出成SHP
        /// <summary>
        /// Hands the shapefile export to DCIC_Exp2SHP, built on the current map. For 选择集 it calls
        /// OutputData2 with the layer list. Otherwise OutputData1 is called only when pGeometry is
        /// a polygon; any other geometry type ends the method with no output and no message.
        /// </summary>
        private void ExportSHP(ArrayList FeatureList, IGeometry pGeometry, string FileName, string ExportGN)
        {
            if (ExportGN == "选择集")
            {
                DCIC_Exp2SHP expShp = new DCIC_Exp2SHP(m_pMapControl.Map);
                expShp.OutputData2(FileName, FeatureList, m_pMapControl);
            }
            else
            {
                // pGeometry must not be null on this path, since its GeometryType is read before
                // anything else.
                if (pGeometry.GeometryType == esriGeometryType.esriGeometryPolygon)
                {
                    DCIC_Exp2SHP expShp = new DCIC_Exp2SHP(m_pMapControl.Map);
                    expShp.OutputData1(FileName, FeatureList, m_pMapControl, pGeometry as IPolygon);
                }
            }
        }
        #endregion 数据导出成SHP

        /// <summary>
        /// Returns true when name equals a layer's class name after upper-casing and removing
        /// ComClass.SdeSeverPre, and ExtractData keeps tables with a true result. The caller must
        /// pass name in that same form, and an empty list returns false.
        /// </summary>
        private bool IsExcluded(string name, ArrayList FeatureList)
        {
            IFeatureLayer pFlayer = null;
            for (int i = 0; i < FeatureList.Count; i++)
            {
                pFlayer = FeatureList[i] as IFeatureLayer;
                string layername = (((pFlayer.FeatureClass) as IDataset).Name).ToString().ToUpper().Replace(ComClass.SdeSeverPre, "");
                if (name == layername)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
