/*
 * Exports pipe point and line layers into a new file geodatabase, personal geodatabase or
 * shapefile folder, rewriting each feature's attributes through configured field mappings.
 * ExportData asks for a destination through SaveFile, opens the target workspace, shows a progress
 * form held in m_pfrmProgress, and runs ExportLayers inside one edit session. ExportLayers pairs
 * point and line layers into groups built by GetExportGroups and GetGroups against a template
 * database. It then creates missing target classes with CreateFeatureClass, reads source features
 * with GetPointDataList and GetLineDataList, and writes them with Export. ExportData stores the
 * filter geometry, export mode, export type and target workspace in fields that the later methods
 * read, so those methods depend on ExportData having set them first.
 */
#region 引用命名空间
using System;
using System.Collections.Generic;
using System.Linq;

using ESRI.ArcGIS.Geodatabase;
using System.Collections;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.DataSourcesGDB;
using ZenroZo.FrameWork;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.ADF;
using Elredex.Framework;
using ESRI.ArcGIS.DataSourcesFile;
using System.IO;
using Elredex.Pipe.BusinessModules;
using ZenroZo.Utility;
using Elredex.GIS.Desktop.Utility;
using ComStructEnumLib;
#endregion //引用命名空间

namespace Elredex.Pipe.DatabaseManagement.Plugin
{
    partial class ExportZYHandler
    {
        #region 初始化变量
        /// <summary>
        /// Workspace opened by ExportData; ExportLayers looks up output classes in it and
        /// CreateFeatureClass creates new ones there.
        /// </summary>
        private IWorkspace m_pTargetworspace;
        /// <summary>
        /// Export mode; the value "选择集" makes the readers take features from the map layer's
        /// selection instead of a spatial search, and leaves the spatial filter unbuilt.
        /// </summary>
        private string m_pExportGN;
        /// <summary>
        /// Output format as passed to ExportData ("GDB", "MDB" or "SHP"); CreateFeatureClass reads
        /// it to decide whether feature datasets may be created.
        /// </summary>
        private string m_pExportType;
        /// <summary>
        /// Progress form for one ExportData call: bar 1 counts groups, and bar 2 is reset for each
        /// reading or writing step of a group.
        /// </summary>
        private frmProgress m_pfrmProgress;

        #endregion

        #region 构造函数
        /// <summary>
        /// Only clears state; every field gets its real value in ExportData.
        /// </summary>
        public ExportZYHandler()
        { 
            m_pTargetworspace = null;
            m_pFilterGeometry = null;
            m_pExportGN= string.Empty;
            m_pExportType= string.Empty;
            m_pfrmProgress = null;
        }
        #endregion

        #region 业务函数
        /// <summary>
        /// 执行导出
        /// </summary>
        /// <param name="FeatureList"></param>
        /// <param name="pGeometry"></param>
        /// <param name="ExportType"></param>
        /// <param name="ExportGN"></param>
        public void ExportData(ArrayList FeatureList, IGeometry pGeometry, string ExportType, string ExportGN)
        {
            // Kept in fields because ExportLayers and the reader methods take these values from
            // the instance rather than from parameters.
            m_pFilterGeometry = pGeometry;
            m_pExportGN = ExportGN;
            m_pExportType = ExportType;

            IWorkspaceName pWorkspaceName = null;
            IWorkspaceFactory pWorkspaceFactory = null;
            // An empty path means the dialog was cancelled, which ends the export before any
            // workspace or progress form exists.
            string sDateExp =SaveFile(ExportType);
            if (string.IsNullOrEmpty(sDateExp))
                return;

            #region 设置进度条
            m_pfrmProgress = new frmProgress();
            m_pfrmProgress.Owner = ZenroZo.FrameWork.Global.SysMainFrm;
            m_pfrmProgress.Text = "导出专业管线";
            m_pfrmProgress.Show();
            // The export runs on the UI thread, so DoEvents is called here and throughout to let
            // the progress form repaint.
            Application.DoEvents();
            #endregion 

            // For a chosen path "D:\out\pipes.gdb", sDir is "D:\out" and sFileName is "pipes", the
            // folder and name pair that the factories' Create takes.
            string sDir = System.IO.Path.GetDirectoryName(sDateExp);
            string sFileName = System.IO.Path.GetFileNameWithoutExtension(sDateExp);
            switch (ExportType)
            {
                case "GDB":
                    // A file geodatabase is stored as a folder, so existence is checked with
                    // Directory and an accepted replacement deletes the folder recursively.
                    if (System.IO.Directory.Exists(sDateExp))
                    {
                        if (System.Windows.Forms.MessageBox.Show(sFileName + "数据文件已经存在，是否替换？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.No)
                            return;

                        System.IO.Directory.Delete(sDateExp, true);
                        System.Windows.Forms.Application.DoEvents();
                    }
                    pWorkspaceFactory = new FileGDBWorkspaceFactoryClass();
                    // Create builds the empty geodatabase inside sDir; the full path is then
                    // opened to get the workspace that receives the data.
                    pWorkspaceName = pWorkspaceFactory.Create(sDir, sFileName, null, 0);
                    m_pTargetworspace = (pWorkspaceFactory as IWorkspaceFactory).OpenFromFile((sDateExp), 0);
                    break;
                case "MDB":
                    // A personal geodatabase is a single .mdb file, so File.Exists and File.Delete
                    // are used instead of the directory calls.
                    if (System.IO.File.Exists(sDateExp))
                    {
                        if (System.Windows.Forms.MessageBox.Show(sFileName + "数据文件已经存在，是否替换？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.No)
                            return;

                        System.IO.File.Delete(sDateExp);
                        System.Windows.Forms.Application.DoEvents();
                    }
                    pWorkspaceFactory = new AccessWorkspaceFactoryClass();
                    pWorkspaceName = pWorkspaceFactory.Create(sDir, sFileName, null, 0);
                    m_pTargetworspace = (pWorkspaceFactory as IWorkspaceFactory).OpenFromFile((sDateExp), 0);
                    break;
                // For shapefiles the chosen folder is itself the workspace; it is created when
                // missing, and files already in it are left in place.
                case "SHP":
                    IPropertySet pPropertyset = new PropertySetClass();
                    if (!System.IO.Directory.Exists(sDateExp))
                    {
                        System.IO.Directory.CreateDirectory(sDateExp);
                    }
                    pPropertyset.SetProperty("DATABASE", sDateExp);
                    pWorkspaceFactory = new ShapefileWorkspaceFactoryClass();
                    m_pTargetworspace = pWorkspaceFactory.Open(pPropertyset, 0);
                    break;
                default:
                    break;
            }

            // All writes go through one edit session holding a single edit operation, so a failure
            // can roll back the whole export.
            IWorkspaceEdit pWorkspaceEdit = m_pTargetworspace as IWorkspaceEdit;
            try
            {
                pWorkspaceEdit.StartEditing(true);
                pWorkspaceEdit.StartEditOperation();
                ExportLayers(FeatureList);
                pWorkspaceEdit.StopEditOperation();
            }
            catch (Exception ex)
            {
                // Rolls back the unfinished operation so that the save in the finally block keeps
                // none of the partial export, then passes the exception to the caller.
                pWorkspaceEdit.AbortEditOperation();
                throw ex;
            }
            finally
            {
                if (pWorkspaceEdit != null)
                {
                    if (pWorkspaceEdit.IsBeingEdited())
                    {
                        // Saving with true ends the session on success and after a rollback alike;
                        // the progress form is closed on both paths as well.
                        pWorkspaceEdit.StopEditing(true);
                    }
                }
                if (m_pfrmProgress != null) m_pfrmProgress.Close();
            }

        }

        /// <summary>
        /// 导出图层
        /// </summary>
        private void ExportLayers(ArrayList pFeatureLayerList)
        {
            m_pfrmProgress.SetStatus1("正在获取更新数据对应关系...");
            Application.DoEvents();

            // Groups are built against the template database; an empty list, for example when the
            // template file is absent, ends the export with nothing written.
            List<ZYExportGroup> pExportGroups = GetExportGroups(pFeatureLayerList);
            if (pExportGroups.Count == 0) return;
            
            //空间筛选器
            ISpatialFilter pSpatialFilter=null;
            // In selection mode the filter stays null, so the readers return the whole selection
            // of each layer instead of a spatial subset.
            if (m_pExportGN != "选择集")
            {
                pSpatialFilter = new SpatialFilterClass();
                pSpatialFilter.SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;
                // Only features intersecting the geometry handed to ExportData are read.
                pSpatialFilter.Geometry = m_pFilterGeometry;
            }

            IFeatureWorkspace pForWorkspace = m_pTargetworspace as IFeatureWorkspace;
            // Bar 1 advances once per group, at the start of that group's export.
            m_pfrmProgress.SetProg1MaxValue(pExportGroups.Count);
            Application.DoEvents();
            foreach (ZYExportGroup pGroup in pExportGroups)
            {
                string sStatus = "正在导出";
                // The status shows the point alias and then the line alias, separated by two
                // spaces, for whichever of the two layers the group has.
                if (pGroup.PointExportSetting != null)
                    sStatus += pGroup.PointExportSetting.AliasName;
                if (pGroup.LineExportSetting != null)
                    sStatus += "  " + pGroup.LineExportSetting.AliasName;
                m_pfrmProgress.SetStatus1(sStatus);
                Application.DoEvents();
                m_pfrmProgress.UpdateBarValue(true);

                IFeatureClass pPointFeatureClass = null;
                IFeatureClass pLineFeatureClass = null;
                List<PointDataClass> pPointDatas= new List<PointDataClass>();
                List<LineDataClass> pLineDatas = new List<LineDataClass>();
                if(pGroup.PointExportSetting!=null)
                {
                    // An output class already in the target under the template's browse name is
                    // reused, so groups sharing a template class append to it; otherwise it is
                    // created from the template schema.
                    pPointFeatureClass = FeatureClassHelper.GetFeatureClassFromWorkSpace(
                        (pGroup.PointExportSetting.TempFeatureClass as IDataset).BrowseName, m_pTargetworspace);
                    if (pPointFeatureClass == null) pPointFeatureClass = CreateFeatureClass(pGroup.PointExportSetting.SourFeatureClass,
                        pGroup.PointExportSetting.TempFeatureClass);

                    // The point list holds only features passing the filter or selection; end
                    // points outside it are added by the lookup below.
                    pPointDatas = GetPointDataList(pGroup.PointExportSetting.SourFeatureClass, pSpatialFilter);
                }
                if (pGroup.LineExportSetting != null)
                {
                    pLineFeatureClass = FeatureClassHelper.GetFeatureClassFromWorkSpace(
                        (pGroup.LineExportSetting.TempFeatureClass as IDataset).BrowseName, m_pTargetworspace);
                    if (pLineFeatureClass == null) pLineFeatureClass = CreateFeatureClass(pGroup.LineExportSetting.SourFeatureClass,
                        pGroup.LineExportSetting.TempFeatureClass);

                    pLineDatas = GetLineDataList(pGroup.LineExportSetting.SourFeatureClass, pSpatialFilter);
                }
                //检查关联
                if (pGroup.PointExportSetting != null && pLineDatas.Count > 0)
                {
                    // Endpoint numbers on lines that are not already among the exported points are
                    // collected here, so that lines crossing the filter boundary keep both of
                    // their end points in the output, also when the area or selection holds none
                    // of the group's points. A group without a point layer has none to fetch.
                    List<string> pptNames = pPointDatas.Select(f => f.GDBH).ToList<string>();
                    // Union already drops duplicates. For lines P1→P2 and P2→P3 with exported
                    // points P1 and P2, ldNames is {P1, P2, P3} and pdNames is {P3}.
                    List<string> ldNames = pLineDatas.Select(f => f.QDDH).ToList<string>().
                        Union(pLineDatas.Select(p => p.ZDDH).ToList<string>()).ToList();
                    List<string> pdNames = ldNames.Distinct().Except(pptNames).ToList<string>();
                    List<string> wherecaluse = new List<string>();
                    foreach (string pdName in pdNames)
                    {
                        // Quotes are doubled so the number stays one literal: O'1 becomes
                        // 管点编号='O''1'. A null number is matched as the empty string.
                        wherecaluse.Add("管点编号='" + (pdName ?? string.Empty).Replace("'", "''") + "'");
                    }
                    //根据管点编号查询管点
                    if (wherecaluse.Count > 0)
                    {
                        IQueryFilter pQueryFilter = new QueryFilterClass();
                        // The clauses are joined with " or " so one query fetches every missing
                        // point; this query has no spatial filter and ignores the selection, which
                        // is how points outside the area are found.
                        pQueryFilter.WhereClause = string.Join(" or ", wherecaluse.ToArray());
                        IFeatureCursor pFeatureCursor = pGroup.PointExportSetting.SourFeatureClass.Search(pQueryFilter, false);
                        // The cursor is non-recycling, so each feature stored in pPointDatas stays
                        // a separate object after the next fetch.
                        IFeature pFeature = pFeatureCursor.NextFeature();
                        while (pFeature != null)
                        {
                            PointDataClass pPointData = new PointDataClass();
                            pPointData.Feature = pFeature;
                            pPointData.GDBH = FeatureHelper.GetFieldValue(pFeature, "管点编号");
                            pPointDatas.Add(pPointData);
                            pFeature = pFeatureCursor.NextFeature();
                        }
                        ComReleaser.ReleaseCOMObject(pFeatureCursor);
                        pFeatureCursor = null;
                    }

                }
                m_pfrmProgress.SetStatus2("正在导出管点数据...");
                // Bar 2 is sized to all points to write, those filtered plus those fetched for
                // line ends.
                m_pfrmProgress.SetProg2MaxValue(pPointDatas.Count);
                Application.DoEvents();
                List<IFeature> pFeatures = pPointDatas.Select(f => f.Feature).ToList<IFeature>();
                // Points are written only when the group has a point layer; a line-only group
                // always has an empty point list.
                if (pGroup.PointExportSetting != null)
                    Export(pFeatures, pPointFeatureClass, pGroup.PointExportSetting.FieldSettings);

                m_pfrmProgress.SetStatus2("正在导出管线数据...");
                m_pfrmProgress.SetProg2MaxValue(pLineDatas.Count);
                Application.DoEvents();
                List<IFeature> pLineDataFeatures = pLineDatas.Select(f => f.Feature).ToList<IFeature>();
                // Lines are written only when the group has a line layer; a point-only group never
                // reads lines, so its list is empty.
                if (pGroup.LineExportSetting != null)
                    Export(pLineDataFeatures, pLineFeatureClass, pGroup.LineExportSetting.FieldSettings);
            }
        }

        /// <summary>
        /// 执行导出
        /// </summary>
        /// <param name="pFeatures"></param>
        /// <param name="pFeatureClass"></param>
        /// <param name="pZYGXFieldSettings"></param>
        private void Export(List<IFeature> pFeatures, IFeatureClass pFeatureClass, List<ZYGXFieldSetting> pZYGXFieldSettings)
        {
            // No target class means nothing is written and no cursor is opened.
            if (pFeatureClass == null) return;

            int n = 0;
            // A buffered insert cursor reuses one buffer for every feature. Every mapped field is
            // rewritten for each feature; a computed value of null is written as a database null,
            // so that no field keeps the value from the previous feature.
            IFeatureCursor iFeatureCursor = pFeatureClass.Insert(true);
            // The single buffer is filled anew for each source feature before every insert.
            IFeatureBuffer iFeatureBuffer = pFeatureClass.CreateFeatureBuffer();

            foreach (IFeature pInFeature in pFeatures)
            {
                // ShapeCopy gives the buffer its own geometry rather than the source feature's
                // shape object.
                iFeatureBuffer.Shape = pInFeature.ShapeCopy;
                
                foreach (ZYGXFieldSetting pFieldSetting in pZYGXFieldSettings)
                {

                    // The destination field is looked up by name; its type steers date handling
                    // and its length the truncation further down.
                    IField pDesField =
                        iFeatureBuffer.Fields.get_Field(iFeatureBuffer.Fields.FindField(pFieldSetting.DESFIELDNAME));
                    // Value precedence for each mapped field: fixed DEFAULTVALUE, then EXPRESSION,
                    // then the COMPAREFIELDS fallback list, then the single SOURFIELDNAME.
                    object pValue = null;
                    //首先判断固定值字段
                    if (!string.IsNullOrEmpty(pFieldSetting.DEFAULTVALUE))
                    {
                        pValue = pFieldSetting.DEFAULTVALUE;
                    }
                    else if (!string.IsNullOrEmpty(pFieldSetting.EXPRESSION))
                    {
                        // The expression is compared in upper case, so "Shape.Length" also
                        // matches. The length is rounded to three decimals and written as text,
                        // e.g. 12.34567 becomes "12.346"; a non-polyline shape leaves the value
                        // null.
                        if (pFieldSetting.EXPRESSION.ToUpper() == "SHAPE.LENGTH")
                        {
                            ZenroZo.FrameWork.Global.RecordPipLEN(pInFeature);
                            if (pInFeature.ShapeCopy is IPolyline)
                            {
                                pValue = (Math.Round((pInFeature.ShapeCopy as IPolyline).Length,3)).ToString();
                            }
                        }
                        else if (pFieldSetting.EXPRESSION.ToUpper() == "SHAPE.AREA")
                        {
                            // Area is taken only from polygons, rounded to three decimals as text;
                            // any other shape type leaves the field null.
                            if (pInFeature.ShapeCopy is IPolygon)
                            {
                                pValue = (Math.Round((pInFeature.ShapeCopy as IArea).Area,3)).ToString();
                            }
                        }
                        else
                        {
                            // Any other expression is evaluated against the source feature by
                            // ExpressionCalc, and its result is written as returned.
                            ExpressionCalc expressionCalc = new ExpressionCalc();
                            pValue = expressionCalc.CalculateExpression(pFieldSetting.EXPRESSION, pInFeature);
                        }
                    }
                    else if (!string.IsNullOrEmpty(pFieldSetting.COMPAREFIELDS))
                    {
                        // Semicolon-separated source fields are tried in order and the first
                        // non-empty value wins; with "A;B", an empty A and B of "x", the value is
                        // "x". If all are empty the last field's value is kept.
                        string[] pComFiledNames = pFieldSetting.COMPAREFIELDS.Split(';');
                        foreach (string comFiledName in pComFiledNames)
                        {
                            pValue = FeatureHelper.GetFieldValue(pInFeature, comFiledName);
                            if (!string.IsNullOrEmpty(pValue.ToString()))
                            {
                                break;
                            }
                        }
                
                    }
                    else
                    {
                        // Date targets get the source text normalized; other field types take the
                        // source value unchanged.
                        if (pDesField.Type == esriFieldType.esriFieldTypeDate)
                        {
                            string pDateValue = FeatureHelper.GetFieldValue(pInFeature, pFieldSetting.SOURFIELDNAME);
                            DateTime pDateResult=DateTime.Today;
                            // A date that DateTime cannot parse is treated as compact digits and
                            // rearranged. For example, "20150318" becomes "2015-03-18". Input
                            // shorter than eight characters, such as a bare year, leaves the value
                            // null.
                            if (!DateTime.TryParse(pDateValue,out pDateResult))
                            {
                                if (!string.IsNullOrEmpty(pDateValue) && pDateValue.Length >= 8)
                                {
                                    pValue = pDateValue.Substring(0, 4) + "-" + pDateValue.Substring(4, 2)
                                        + "-" + pDateValue.Substring(6, 2);
                                }
                            }
                            else
                            {
                                // A parseable date is written as its original text, not as the
                                // parsed DateTime.
                                pValue = pDateValue;
                            }
                        }
                        else
                        {
                            pValue = FeatureHelper.GetFieldValue(pInFeature, pFieldSetting.SOURFIELDNAME);
                        }
                    }
                    if (pValue != null)
                    {
                        try
                        {
                            // Only "埋设日期" is cut to the destination field length: "2015-03-18"
                            // into a field of length 8 becomes "2015-03-".
                            if (pFieldSetting.DESFIELDNAME == "埋设日期")
                            {
                                if (pDesField.Length < pValue.ToString().Length)
                                    pValue = pValue.ToString().Substring(0, pDesField.Length);
                            }
                            FeatureHelper.SetFieldValue(iFeatureBuffer, pFieldSetting.DESFIELDNAME, pValue);
                        }
                        catch (Exception ex)
                        {
                            // A value the target rejects is logged and skipped; the remaining
                            // fields are still set and the feature is still inserted.
                            ErrorLog.WriteErrorLog(null, ex, "");
                        }
                    }
                    else
                        FeatureHelper.SetFieldValue(iFeatureBuffer, pFieldSetting.DESFIELDNAME, null);

                }
                // Buffered inserts are flushed every 100 features and once after the loop; 250
                // features flush at 100, at 200, and at the end for the last 50.
                iFeatureCursor.InsertFeature(iFeatureBuffer);
                n++;
                if (n % 100 == 0)
                    iFeatureCursor.Flush();
                // Bar 2 advances per written feature, matching the count set by ExportLayers
                // before this call.
                m_pfrmProgress.UpdateBarValue(true);
                Application.DoEvents();
            }
            iFeatureCursor.Flush();
            // The insert cursor is released only after the final flush, so no buffered rows remain
            // unwritten.
            ComReleaser.ReleaseCOMObject(iFeatureCursor);
            iFeatureCursor = null;
        }

        /// <summary>
        /// 文件保存对话框
        /// </summary>
        private string SaveFile(string EType)
        {
            // Returns the chosen path, or "" when the dialog is cancelled, which ExportData takes
            // as the signal to stop.
            SaveFileDialog pSaveFileDialog = new SaveFileDialog();
            pSaveFileDialog.OverwritePrompt = true;
            pSaveFileDialog.ValidateNames = true;
            // OverwritePrompt ends up false, so the dialog does not ask about replacing;
            // ExportData asks its own question for GDB and MDB targets.
            pSaveFileDialog.OverwritePrompt = false;
            // The type is trimmed and compared in upper case here, so " gdb" also selects the GDB
            // dialog.
            switch (EType.ToString().Trim().ToUpper())
            {
                case "GDB":
                    // A .gdb target is chosen as a file name, though ExportData then treats that
                    // path as a folder.
                    pSaveFileDialog.Filter = "个人空间数据库（*.gdb）|*.gdb";
                    if (pSaveFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        return pSaveFileDialog.FileName;
                    }
                    break;
                case "MDB":
                    pSaveFileDialog.Filter = "个人空间数据库（*.mdb）|*.mdb";
                    if (pSaveFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        return pSaveFileDialog.FileName;
                    }
                    break;
                case "SHP":
                    // Shapefiles need a folder, so a folder browser replaces the save dialog and
                    // the selected folder is returned as it is.
                    FolderBrowserDialog pFolderBrowserDialog = new FolderBrowserDialog();
                    pFolderBrowserDialog.ShowNewFolderButton = true;
                    pFolderBrowserDialog.Description = "选择保存shp的路径";
                    if (pFolderBrowserDialog.ShowDialog() == DialogResult.OK)
                    {
                        return pFolderBrowserDialog.SelectedPath;
                    }
                    break;
                default:
                    // Any unrecognized type gets the same .mdb save dialog as "MDB".
                    pSaveFileDialog.Filter = "个人空间数据库（*.mdb）|*.mdb";
                    if (pSaveFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        return pSaveFileDialog.FileName;
                    }
                    break;
            }
           
            return "";
        }

        /// <summary>
        /// 获取导出的要素名字列表
        /// </summary>
        private List<ZYExportGroup> GetExportGroups(ArrayList pFeatureLayerList)
        {
            List<ZYExportGroup> pExportGroups = new List<ZYExportGroup>();
            // The template is a personal geodatabase under the application's Project folder; its
            // classes supply the schema of every output class.
            string sDBPath = Application.StartupPath + "\\Project\\专业管线数据模版.mdb";
            if (!System.IO.File.Exists(sDBPath))
            {
                MessageBox.Show("缺少专业管线模版，请确认模版是否存在?", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                // With no template the user is told and an empty list is returned, so ExportLayers
                // writes nothing.
                return pExportGroups;
            }
            IWorkspace pSrcWorkspace = AoUtility.OpenLocalWorkSpace(sDBPath);
            pExportGroups = GetGroups(pFeatureLayerList, pSrcWorkspace);
            return pExportGroups;
        }

        /// <summary>
        /// 根据要素查询规则获取导出规则
        /// </summary>
        /// <param name="pFeatureLayerList"></param>
        /// <param name="pWorkspace"></param>
        /// <returns></returns>
        private List<ZYExportGroup> GetGroups(ArrayList pFeatureLayerList, IWorkspace pWorkspace)
        {
            // Two passes over the same layer list: point layers first create groups, then each
            // line layer joins the matching point group or starts its own.
            List<ZYExportGroup> pExportGroups = new List<ZYExportGroup>();
            foreach (IFeatureLayer pFeatureLayer in pFeatureLayerList)
            {
                // The first pass only takes point layers; layers of other geometry types are left
                // to the line pass or ignored.
                if (pFeatureLayer.FeatureClass.ShapeType != esriGeometryType.esriGeometryPoint) continue;
                string pLayerName = (pFeatureLayer.FeatureClass as IDataset).BrowseName;
                // The browse name is upper-cased before the server prefix is removed, and the
                // result must equal SOURLAYERNAME in the configuration exactly.
                string pFileName = pLayerName.ToUpper().Replace(ComClass.SdeSeverPre, "");
                ZYExportGroup pGroup = new ZYExportGroup();
                // Only the first matching setting is used. A point layer without a setting, or
                // whose DESLAYERNAME is not found in the template, gets no group.
                List<ZYGXLayerSetting> pZYGXLayerSetting = ZYGXFieldSettings.Instance.LayerSettingList
                    .Where(f => f.SOURLAYERNAME == pFileName).ToList<ZYGXLayerSetting>();
                if (pZYGXLayerSetting.Count > 0)
                {
                    IFeatureClass pTmpFeatureClass = FeatureClassHelper.GetFeatureClassFromWorkSpace(pZYGXLayerSetting[0].DESLAYERNAME, pWorkspace);
                    if (pTmpFeatureClass != null)
                    {
                        ZYExportSetting pExportSetting = new ZYExportSetting();
                        pExportSetting.SourFeatureClass = pFeatureLayer.FeatureClass;
                        pExportSetting.TempFeatureClass = pTmpFeatureClass;
                        pExportSetting.FieldSettings = pZYGXLayerSetting[0].FieldSettings;
                        pExportSetting.BrowseName = pFileName;
                        pExportSetting.AliasName = pZYGXLayerSetting[0].SOURLAYERALIASNAME;
                        pGroup.PointExportSetting = pExportSetting;
                        pExportGroups.Add(pGroup);
                    }
                }
            }

            foreach (IFeatureLayer pFeatureLayer in pFeatureLayerList)
            {
                if (pFeatureLayer.FeatureClass.ShapeType != esriGeometryType.esriGeometryPolyline) continue;
                ZYExportGroup pGroup = null;
                string pLayerName = (pFeatureLayer.FeatureClass as IDataset).BrowseName;
                // The partner point name replaces "LINE" before upper-casing, and Replace is
                // case-sensitive; for example "JSLINE" becomes "JSPOINT", while a name containing
                // "Line" keeps it unchanged.
                string pointbrowseName = pLayerName.Replace("LINE", "POINT").ToUpper().Replace(ComClass.SdeSeverPre, "");
                bool bExist = true;

                pGroup = pExportGroups.Find(f => f.PointExportSetting != null && f.PointExportSetting.BrowseName == pointbrowseName);
                // Without a matching point group a new line-only group is made; it is added to the
                // list only if the line layer has a usable setting.
                if (pGroup == null)
                {
                    bExist = false;
                    pGroup = new ZYExportGroup();

                }
                string pFileName = pLayerName.ToUpper().Replace(ComClass.SdeSeverPre, "");
                List<ZYGXLayerSetting> pZYGXLayerSetting = ZYGXFieldSettings.Instance.LayerSettingList
                    .Where(f => f.SOURLAYERNAME == pFileName).ToList<ZYGXLayerSetting>();
                if (pZYGXLayerSetting.Count > 0)
                {
                    IFeatureClass pTmpFeatureClass = FeatureClassHelper.GetFeatureClassFromWorkSpace(pZYGXLayerSetting[0].DESLAYERNAME, pWorkspace);
                    if (pTmpFeatureClass != null)
                    {
                        ZYExportSetting pExportSetting = new ZYExportSetting();
                        pExportSetting.SourFeatureClass = pFeatureLayer.FeatureClass;
                        pExportSetting.TempFeatureClass = pTmpFeatureClass;
                        pExportSetting.FieldSettings = pZYGXLayerSetting[0].FieldSettings;
                        pExportSetting.BrowseName = pFileName;
                        pExportSetting.AliasName = pZYGXLayerSetting[0].SOURLAYERALIASNAME;
                        // The line setting is attached to the found point group, so a second line
                        // layer mapping to the same point group replaces the earlier one.
                        pGroup.LineExportSetting = pExportSetting;
                        if (!bExist)
                            pExportGroups.Add(pGroup);

                    }
                }
                
            }
            return pExportGroups;
        }

        /// <summary>
        /// 创建在目标数据库同样的图层
        /// </summary>
        /// <param name="pSourFeatureClass"></param>
        /// <param name="pTmpFeatureClass"></param>
        private IFeatureClass CreateFeatureClass(
            IFeatureClass pSourFeatureClass, IFeatureClass pTmpFeatureClass)
        {
            // The new class copies the template's name, fields, feature type and shape field name.
            IFeatureClass pFeatureClass = null;
            IFeatureWorkspace pForWorkspace = m_pTargetworspace as IFeatureWorkspace;

            // Shapefile workspaces hold no feature datasets, so for SHP the class is always
            // created at the workspace root.
            if (m_pExportType != "SHP")
            {
                // Template dataset names may carry an owner prefix. Only the part after the last
                // dot is used; for example, "SDE.GX" becomes "GX". A new dataset takes the
                // template's spatial reference. A template class outside any dataset is created at
                // the workspace root.
                string sDateSetName = pTmpFeatureClass.FeatureDataset == null ? "" : pTmpFeatureClass.FeatureDataset.BrowseName;
                if (!string.IsNullOrEmpty(sDateSetName))
                {
                    if (sDateSetName.Contains("."))
                    {
                        int lastDot = sDateSetName.LastIndexOf(".");
                        sDateSetName = sDateSetName.Substring(lastDot + 1);
                    }
                    // An existing dataset of that name is reused, so later classes from the same
                    // template dataset are created inside it.
                    IFeatureDataset pFeatureDataSet =
                        FeatureClassHelper.GetFeatureDatasetFromWorkSpace(sDateSetName, m_pTargetworspace);
                    if (pFeatureDataSet == null)
                    {
                        pFeatureDataSet = pForWorkspace.CreateFeatureDataset(
                            sDateSetName,
                            (pTmpFeatureClass as IGeoDataset).SpatialReference);
                    }
                    // Null class identifiers and an empty configuration keyword request the
                    // workspace defaults for a plain feature class.
                    pFeatureClass =
                        pFeatureDataSet.CreateFeatureClass(
                         (pTmpFeatureClass as IDataset).BrowseName, pTmpFeatureClass.Fields, null, null, pTmpFeatureClass.FeatureType, pTmpFeatureClass.ShapeFieldName, "");
                }
                else
                {
                    pFeatureClass = pForWorkspace.CreateFeatureClass(
                         (pTmpFeatureClass as IDataset).BrowseName, pTmpFeatureClass.Fields, null, null, pTmpFeatureClass.FeatureType, pTmpFeatureClass.ShapeFieldName, "");
                }
            }
            else
            {
                pFeatureClass = pForWorkspace.CreateFeatureClass(
                         (pTmpFeatureClass as IDataset).BrowseName, pTmpFeatureClass.Fields, null, null, pTmpFeatureClass.FeatureType, pTmpFeatureClass.ShapeFieldName, "");
            }
            return pFeatureClass;
        }
        /// <summary>
        /// 获取管点图层数据
        /// </summary>
        /// <param name="pFeatureClass"></param>
        /// <param name="pQueryFilter"></param>
        private List<PointDataClass> GetPointDataList(IFeatureClass pFeatureClass, IQueryFilter pQueryFilter)
        {
            List<PointDataClass> pPointDatas =
                new List<PointDataClass>();
            IFeatureCursor pFeatureCursor=null;
            ICursor pCursor=null;
            int iTotalCount=0;
            // In "选择集" mode the map layer named like the feature class is found and its selection
            // is searched with the filter, which is null in this mode; the total is the selection
            // size.
            if (m_pExportGN == "选择集")
            {
                // The selection is the map layer's (a feature class holds none).
                IFeatureSelection pFeatureSelection = LayerHelper.GetFeatureLayerFromMap((pFeatureClass as IDataset).Name, ZenroZo.FrameWork.Global.MapControl.Map) as IFeatureSelection;
                pFeatureSelection.SelectionSet.Search(pQueryFilter, false, out pCursor);
                pFeatureCursor = pCursor as IFeatureCursor;
                iTotalCount = pFeatureSelection.SelectionSet.Count;
             }
            else
            {
                // Otherwise the spatial filter both counts and searches the class; the count only
                // sizes bar 2.
                iTotalCount = pFeatureClass.FeatureCount(pQueryFilter);
                pFeatureCursor = pFeatureClass.Search(pQueryFilter, false);
            }
           
            
            m_pfrmProgress.SetStatus2("正在获取管点数据...");
            m_pfrmProgress.SetProg2MaxValue(iTotalCount);
            Application.DoEvents();

            // A non-recycling cursor is used so every stored feature stays a distinct object after
            // the next fetch.
            IFeature pFeature = pFeatureCursor.NextFeature();
            while (pFeature != null)
            {
                PointDataClass pPointData = new PointDataClass();
                pPointData.Feature = pFeature;
                // The "管点编号" value is kept as GDBH so ExportLayers can compare it with the line
                // end numbers.
                pPointData.GDBH = FeatureHelper.GetFieldValue(pFeature, "管点编号");
                pPointDatas.Add(pPointData);
                m_pfrmProgress.UpdateBarValue(true);
                Application.DoEvents();
                pFeature = pFeatureCursor.NextFeature();
            }
            // Cursors are released once reading ends; the features already gathered stay in the
            // returned list.
            ComReleaser.ReleaseCOMObject(pFeatureCursor);
            pFeatureCursor = null;
            ComReleaser.ReleaseCOMObject(pCursor);
            pCursor = null;
            return pPointDatas;
        }

        /// <summary>
        /// 获取管线图层数据
        /// </summary>
        /// <param name="pFeatureClass"></param>
        /// <param name="pQueryFilter"></param>
        private List<LineDataClass> GetLineDataList(
            IFeatureClass pFeatureClass, IQueryFilter pQueryFilter)
        {
            // Mirrors GetPointDataList for lines, keeping "起点点号" and "终点点号" as QDDH and ZDDH,
            // which ExportLayers uses to fetch end points missing from the point export.
            List<LineDataClass> pLineDatas =
                new List<LineDataClass>();
            IFeatureCursor pFeatureCursor=null;
            ICursor pCursor = null;
            int iTotalCount = 0;
            if (m_pExportGN == "选择集")
            {
                IFeatureSelection pFeatureSelection = LayerHelper.GetFeatureLayerFromMap((pFeatureClass as IDataset).Name, ZenroZo.FrameWork.Global.MapControl.Map) as IFeatureSelection;
                pFeatureSelection.SelectionSet.Search(pQueryFilter, false, out pCursor);
                pFeatureCursor = pCursor as IFeatureCursor;
                iTotalCount = pFeatureSelection.SelectionSet.Count;
            }
            else
            {
                iTotalCount = pFeatureClass.FeatureCount(pQueryFilter);
                pFeatureCursor = pFeatureClass.Search(pQueryFilter, false);
            }
            m_pfrmProgress.SetStatus2("正在获取管线数据...");
            m_pfrmProgress.SetProg2MaxValue(iTotalCount);
            Application.DoEvents();
            // A non-recycling cursor keeps each stored line feature distinct, so the list can be
            // written after the cursor is released.
            IFeature pFeature = pFeatureCursor.NextFeature();
            while (pFeature != null)
            {
                LineDataClass pLineData = new LineDataClass();
                pLineData.Feature = pFeature;
                pLineData.QDDH = FeatureHelper.GetFieldValue(pFeature, "起点点号");
                pLineData.ZDDH = FeatureHelper.GetFieldValue(pFeature, "终点点号");
                pLineDatas.Add(pLineData);
                m_pfrmProgress.UpdateBarValue(true);
                Application.DoEvents();
                pFeature = pFeatureCursor.NextFeature();
            }
            ComReleaser.ReleaseCOMObject(pFeatureCursor);
            pFeatureCursor = null;
            ComReleaser.ReleaseCOMObject(pCursor);
            pCursor = null;
            return pLineDatas;
        }
        #endregion
    }
}
