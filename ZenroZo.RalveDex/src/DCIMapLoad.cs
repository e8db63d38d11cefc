/*
 * Loads, saves and clears ArcGIS map documents in a map control, keeps project files as small XML
 * .prj files in a Project folder beside the assembly, and restricts the map display with polygon
 * clip geometry. The static g_PrjName is set by NewProject and LoadPrj, and SaveProject uses it to
 * build the .mxd path beside the .prj. LoadMxd collects the index layer into the static
 * arrIndexLayer, and the after-draw handler groups those layers and passes them to DrawIndexLayer
 * in the background phase. JFtool unions the block shapes the user picks, zooms to them and clips
 * the map through SetClipGeometry. DrawAnnoLabel writes label text for features in the current
 * extent straight onto the control.
 */
using System;
using System.IO;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using DevExpress.XtraEditors;
using System.Runtime.InteropServices;
using System.Data;
using System.Xml;


using ESRI.ArcGIS;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Output;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.DataSourcesRaster;
using ESRI.ArcGIS.DataSourcesFile;
using ESRI.ArcGIS.SystemUI;

using ZenroZo.FrameWork;
using ZenroZo.Utility;

using Elredex.Pipe.BusinessModules;
using ComStructEnumLib;

namespace ZenroZo.RalveDex
{
    public partial class RalveDex : IRalveDex
    {
        /// <summary>
        /// Static, so shared by all RalveDex instances; created lazily by LoadMxd and read by the
        /// after-draw handler and IsHasLayer. Each LoadMxd call that finds the layer appends it
        /// again, and CloseMapDocument leaves the list as it is.
        /// </summary>
        public static ArrayList arrIndexLayer = null;

       /// <summary>
       /// The map control starts unset; LoadMxd, SaveMapDocument and CloseMapDocument do nothing or
       /// return false until it is assigned.
       /// </summary>
       public RalveDex()
        {
            m_pMapControl = null;
        }

        /// <summary>
        /// Returns false only when no map control is set; an error from LoadMxFile itself is
        /// thrown, not turned into false.
        /// </summary>
        public bool LoadMxd(string mxdFile)
        {
            if (m_pMapControl != null)
            {
                // Both optional arguments of the COM call are left unspecified with Missing.Value.
                m_pMapControl.LoadMxFile(mxdFile, System.Reflection.Missing.Value, System.Reflection.Missing.Value);

                if (arrIndexLayer == null)
                    arrIndexLayer = new ArrayList();

                // Looked up only after the document has loaded, because GetLayer walks the
                // control's current layers.
                ILayer pIndex = GetLayer("1:500图幅索引");
                if (pIndex != null)
                    arrIndexLayer.Add(pIndex);

                return true;
            }
            else
                return false;

        }

        /// <summary>
        /// Checks each top-level layer and then, if it is a group, that group's direct children
        /// before moving on, so a child of an earlier group beats a later top-level layer of the
        /// same name. Groups nested deeper are not searched, and null comes back when nothing
        /// matches.
        /// </summary>
        private ILayer GetLayer(string strName)
        {
            for (int i = 0; i < m_pMapControl.LayerCount; i++)
            {
                ILayer pLayer = m_pMapControl.get_Layer(i);
                if (strName == pLayer.Name)
                    return pLayer;

                IGroupLayer pGrpLayer = pLayer as IGroupLayer;
                if (pGrpLayer != null)
                {
                    ICompositeLayer pCompLayer = pGrpLayer as ICompositeLayer;
                    for (int j = 0; j < pCompLayer.Count; j++)
                    {
                        ILayer pL = pCompLayer.get_Layer(j);
                        if (strName == pL.Name)
                            return pL;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Current project name; empty means no project is open, which makes SaveProject ask for a
        /// new one.
        /// </summary>
        static string g_PrjName = "";

        /// <summary>
        /// The name is stored before CreateProject runs, so it stays set even when creation fails
        /// (for example on a duplicate name) and false is returned.
        /// </summary>
        public bool NewProject()
        {
            ProjectForm frmPj = new ProjectForm();
            frmPj.Caption = "新建工作空间";
            if (frmPj.ShowDialog() == DialogResult.OK)
            {
                g_PrjName = frmPj.ProjectName;
                bool b = CreateProject(g_PrjName, frmPj.Date, frmPj.ProjectMemo);
                if (b == true)
                {
                    return true;
                }
            }

            return false;
        }

        public string ManageProject()
        {
            // The dialog gets the map control itself; g_PrjName is not changed by this method.
            ManageProjectForm frmRename = new ManageProjectForm();
            frmRename.m_pMapControl = this.m_pMapControl;
            frmRename.ShowDialog();
            return frmRename.ProjectName;
        }

        /// <summary>
        /// Writes a Project root holding Name, Date and Memo elements to Project\&lt;name&gt;.prj
        /// beside the assembly. Returns false after a message box when that file already exists or
        /// any step throws, for example when the Project folder is absent and Save fails.
        /// </summary>
        public bool CreateProject(string prjName, DateTime date, string[] memo)
        {
            try
            {
                // The directory has no trailing separator, so the literal supplies both; an
                // assembly in C:\App\bin gives C:\App\bin\Project\.
                string projectFolder = Path.GetDirectoryName(this.GetType().Assembly.Location) + "\\Project\\";
                string strPrj = projectFolder + prjName + ".prj";
                if (!File.Exists(strPrj))
                {
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.LoadXml("<Project></Project>");

                    XmlElement eName = xmlDoc.CreateElement("Name");
                    eName.InnerText = prjName;

                    XmlElement eDate = xmlDoc.CreateElement("Date");
                    // ToShortDateString follows the current culture, so the stored text depends on
                    // the machine's regional settings.
                    eDate.InnerText = date.ToShortDateString();

                    XmlElement eMemo = xmlDoc.CreateElement("Memo");
                    // Each memo line is followed by "\n", so ["a","b"] becomes "a\nb\n"; an empty
                    // array gives an empty Memo, and a null array throws inside the foreach and is
                    // shown by the catch.
                    string strVal = "";
                    foreach (string s in memo)
                    {
                        strVal += s;
                        strVal += "\n";
                    }
                    eMemo.InnerText = strVal;

                    xmlDoc.DocumentElement.AppendChild(eName);
                    xmlDoc.DocumentElement.AppendChild(eDate);
                    xmlDoc.DocumentElement.AppendChild(eMemo);
                    xmlDoc.Save(strPrj);
                }
                else
                {
                    XtraMessageBox.Show("该工程名已存在，请改用其它名称！");
                    return false;
                }
            }
            catch (Exception e)
            {
                XtraMessageBox.Show(e.ToString());
                return false;
            }
            return true;
        }

        /// <summary>
        /// With a name set, saves the map as Project\&lt;name&gt;.mxd; otherwise asks for a new
        /// project and, when one is created, calls itself again to save under that name. Returns
        /// the current name, which stays empty if the user cancels.
        /// </summary>
        public string SaveProject()
        {
            if (g_PrjName != null && g_PrjName != "")
            {
                string projectFolder = Path.GetDirectoryName(GetType().Assembly.Location) + "\\Project\\";
                string strMxd = projectFolder + g_PrjName + ".mxd";

                // The path is non-empty here, so SaveMapDocument saves directly without showing a
                // dialog.
                SaveMapDocument(strMxd);
            }
            else
            {
                if (NewProject())
                {
                    SaveProject();
                }
            }
            return g_PrjName;
        }

        /// <summary>
        /// Refuses to close while the workspace of Global.CurrentFeatureLayer is in an edit
        /// session, so pending edits are not dropped. Otherwise clears the clip and all layers and
        /// redraws, returning false only when no map control exists.
        /// </summary>
        public bool CloseMapDocument()
        {
            IFeatureLayer pFeaturelayer = Global.CurrentFeatureLayer as IFeatureLayer;
            if (pFeaturelayer != null)
            {
                IDataset pDataset = pFeaturelayer as IDataset;
                IWorkspace pWorkspace = pDataset.Workspace;
                IWorkspaceEdit pEdit = pWorkspace as IWorkspaceEdit;
                if (pEdit != null)
                {
                    if (pEdit.IsBeingEdited())
                    {
                        XtraMessageBox.Show("当前文档正处于编辑状态，请保存后关闭！", "警告",
                         MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return false;
                    }
                }
            }

            if (m_pMapControl != null)
            {
                // The clip is reset so the next document loaded is not drawn through the old clip
                // shape.
                m_pMapControl.Map.ClipGeometry = null;
                m_pMapControl.ClearLayers();
                m_pMapControl.ActiveView.Refresh();
                // ContentsChanged tells listeners on the view that its layer contents have
                // changed, here to an empty map.
                m_pMapControl.ActiveView.ContentsChanged();
                return true;
            }
            return false;
        }

        /// <summary>
        /// An empty path opens a save dialog, and cancelling it returns without saving. Errors
        /// during saving are shown in a message box instead of being thrown.
        /// </summary>
        public void SaveMapDocument(string mxdFile)
        {
            try
            {
                if (m_pMapControl == null)
                    return;

                if (mxdFile.Length == 0)
                {
                    SaveFileDialog pSFD = new SaveFileDialog();
                    pSFD.Filter = "Map Document(*.mxd)|*.mxd||";
                    if (pSFD.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        mxdFile = pSFD.FileName;
                    }
                    else
                        return;
                }

                IMapDocument pMapDoc = new MapDocumentClass();
                // New binds a fresh document to the path, and ReplaceContents then fills it from
                // the control, which is cast to IMxdContents.
                pMapDoc.New(mxdFile);

                pMapDoc.ReplaceContents((IMxdContents)m_pMapControl);

                // Arguments are: do not store relative paths, do create a thumbnail.
                pMapDoc.Save(false, true);
            }
            catch (Exception exc)
            {
                XtraMessageBox.Show(exc.Message);
            }
        }

        /// <summary>
        /// Shift 2 merges the polygon into the existing clip by union, and any other value replaces
        /// the clip; with an old clip A, Shift 2 gives A∪P and Shift 0 gives P. Both cases then
        /// clear the selection and redraw, and errors are shown instead of thrown.
        /// </summary>
        public void SetClipGeometry(IPolygon pPolygon, int Shift)
        {
            try
            {
                if (Shift == 2)
                {
                    IPolygon pOldPolygon = m_pMapControl.Map.ClipGeometry as IPolygon;
                    if (pOldPolygon != null)
                    {
                        // The old clip takes the new polygon's spatial reference so both operands
                        // of the union share one; this assigns the reference without reprojecting
                        // coordinates.
                        pOldPolygon.SpatialReference = pPolygon.SpatialReference;

                        ITopologicalOperator2 pTopo = (ITopologicalOperator2)pPolygon;
                        // IsKnownSimple is reset so that Simplify really runs, giving both
                        // polygons valid topology before Union.
                        pTopo.IsKnownSimple = false;
                        pTopo.Simplify();

                        ITopologicalOperator2 pOldTopo = (ITopologicalOperator2)pOldPolygon;
                        pOldTopo.IsKnownSimple = false;
                        pOldTopo.Simplify();

                        IGeometry pGeo = pTopo.Union(pOldPolygon);

                        // The clip is set through IMapClipOptions with the shape clip type, so
                        // drawing follows the polygon outline, and on Map.ClipGeometry as well.
                        IMapClipOptions pClipOption = m_pMapControl.Map as IMapClipOptions;
                        pClipOption.ClipGeometry = pGeo;
                        pClipOption.ClipType = esriMapClipType.esriMapClipShape;

                        m_pMapControl.Map.ClipGeometry = pGeo;
                    }
                    else
                    {
                        IMapClipOptions pClipOption = m_pMapControl.Map as IMapClipOptions;
                        pClipOption.ClipGeometry = pPolygon;
                        pClipOption.ClipType = esriMapClipType.esriMapClipShape;

                        m_pMapControl.Map.ClipGeometry = pPolygon;
                    }
                }
                else
                {
                    IMapClipOptions pClipOption = m_pMapControl.Map as IMapClipOptions;
                    pClipOption.ClipGeometry = pPolygon;
                    pClipOption.ClipType = esriMapClipType.esriMapClipShape;

                    m_pMapControl.Map.ClipGeometry = pPolygon;
                }
                m_pMapControl.Map.ClearSelection();
                m_pMapControl.ActiveView.Refresh();
            }
            catch (Exception e)
            {
                XtraMessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// Reads Name, Date and Memo, each only when exactly one element with that tag exists; only
        /// Name is used afterwards. It then loads the .mxd with the same base name from the same
        /// folder if one exists, and makes Name the current project even when no .mxd is found.
        /// </summary>
        public void LoadPrj(string prjFile)
        {
            try
            {
                string strName = "", strDate = "", strMemo = "";
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(prjFile);
                XmlNodeList nl = xmlDoc.GetElementsByTagName("Name");
                if (nl.Count == 1)
                {
                    strName = nl[0].InnerText;
                }

                nl = xmlDoc.GetElementsByTagName("Date");
                if (nl.Count == 1)
                {
                    strDate = nl[0].InnerText;
                }

                nl = xmlDoc.GetElementsByTagName("Memo");
                if (nl.Count == 1)
                {
                    strMemo = nl[0].InnerText;
                }

                //Load Data prj
                string strMxd = Path.GetDirectoryName(prjFile) + "\\" + Path.GetFileNameWithoutExtension(prjFile) + ".mxd";

                // For example, D:\Project\Roads.prj leads to D:\Project\Roads.mxd.
                if (File.Exists(strMxd))
                {
                    LoadMxd(strMxd);
                }
                // Because SaveProject builds its path from this name, a later save goes to the
                // same .mxd only when Name equals the file's base name.
                g_PrjName = strName;
            }
            catch (Exception e)
            {
                XtraMessageBox.Show(e.ToString());
            }
        }

        private void LoadMxdExtentionFile(string extFile)
        {
        }

        private void SaveMxdExtention(string extFile)
        {
        }

        /// <summary>
        /// After-draw handler that acts only in the background phase. Each call builds a new group
        /// layer from arrIndexLayer, which is empty when no index layer was found, and passes it
        /// with the display to DrawIndexLayer.
        /// </summary>
        private void _AVEvent_AfterDraw(IDisplay Display, esriViewDrawPhase phase)
        {
            if (phase == esriViewDrawPhase.esriViewBackground)
            {
                IGroupLayer pGrpLayer = new GroupLayerClass();

                if (arrIndexLayer != null)
                {
                    for (int i = 0; i < arrIndexLayer.Count; i++)
                    {
                        pGrpLayer.Add(arrIndexLayer[i] as ILayer);
                    }
                }

                DrawIndexLayer(pGrpLayer, Display);
            }
        }


        /// <summary>
        /// Layers are compared by name, not identity, so any layer with a matching name counts as
        /// present; a null list gives false.
        /// </summary>
        private bool IsHasLayer(ILayer layer)
        {
            if (arrIndexLayer != null)
            {
                for (int j = 0; j < arrIndexLayer.Count; j++)
                {
                    ILayer pLayer = arrIndexLayer[j] as ILayer;
                    if (pLayer.Name == layer.Name)
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Finds a feature layer by name among top-level layers and the children of top-level
        /// groups. Scale limits make it invisible outside them; MinimumScale 5000 with MaximumScale
        /// 500 allows only 1:500 to 1:5000. A child also needs its group to be visible and valid,
        /// and an unmatched name gives false.
        /// </summary>
        public bool GetLayerVisible(string strName)
        {
            for (int i = 0; i < m_pMapControl.LayerCount; i++)
            {
                ILayer pLayer = m_pMapControl.get_Layer(i);
                    if (pLayer is IFeatureLayer)
                    {
                        IFeatureLayer pFLayer = pLayer as IFeatureLayer;
                        // The range check runs only when MinimumScale is nonzero; a MaximumScale
                        // of 0 then sets no lower bound, since the map scale is never below zero.
                        if (strName == pFLayer.Name && pFLayer.MinimumScale != 0)
                        {
                            if (m_pMapControl.MapScale > pFLayer.MinimumScale || m_pMapControl.MapScale < pFLayer.MaximumScale)
                                return false;
                        }

                        if (strName == pFLayer.Name)
                            return pFLayer.Visible && pFLayer.Valid;
                    }
                    else if (pLayer is IGroupLayer)
                    {
                        ICompositeLayer pComLayer = pLayer as ICompositeLayer;
                        for (int j = 0; j < pComLayer.Count; j++)
                        {
                            ILayer pL = pComLayer.get_Layer(j);
                            if (pL is IFeatureLayer)
                            {
                                IFeatureLayer pFLayer = pL as IFeatureLayer;
                                if (strName == pFLayer.Name)
                                {
                                    if (pFLayer.MinimumScale != 0)
                                    {
                                        if (m_pMapControl.MapScale > pFLayer.MinimumScale || m_pMapControl.MapScale < pFLayer.MaximumScale)
                                            return false;
                                    }
                                    if (!pLayer.Visible || !pLayer.Valid)
                                        return false;
                                    else
                                        return pFLayer.Visible && pFLayer.Valid;
                                }
                            }
                        }
                    }
            }
            return false;
        }


        static DataTable pTable = null;
        static IFeatureClass pTFClass = null;

        /// <summary>
        /// Static caches filled on the first successful JFtool call and kept for the whole process,
        /// so later calls skip the layer lookup and the database query.
        /// </summary>
        static DataTable pJFTable = null;
        static IFeatureClass pJFClass = null;

        /// <summary>
        /// Lets the user pick blocks of "街坊区域" by ID, unions their shapes, zooms to the envelope of
        /// the union and clips the map to it. If the class or the ID table cannot be obtained, the
        /// method returns and tries again on the next call.
        /// </summary>
        public void JFtool()
        {
            if (pJFClass == null)
            {
                pJFClass = GetClassByName("街坊区域");
            }

            if (pJFClass == null)
            {
                XtraMessageBox.Show("找不到“街坊区域”图层 ！", "系统提示",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Error);
                return;
            }

            if (pJFTable == null)
            {
                // The query returns the IDs sorted and without nulls, for the selection form.
                pJFTable = DbUtil.GetInstance.GetDBTable( "SELECT ID FROM "+ ComClass.SdeSeverPre+"VIEW_街坊区域 where ID IS NOT NUll order by ID");
                if (pJFTable == null)
                    return;
            }
            FrmJFlist frm = new FrmJFlist();
            frm.jfTable = pJFTable;

            try
            {
                if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    string strCheckItems = frm.strCheckItems;
                    IQueryFilter pQueryFilter = new QueryFilterClass();
                    // strCheckItems goes into the IN list unchanged, so it must already be a list
                    // the database accepts, such as "3,7,12".
                    pQueryFilter.WhereClause = "ID in (" + strCheckItems + ")";
                    // Uses a non-recycling cursor so that each feature's Shape stays valid while
                    // it is held as the running union.
                    IFeatureCursor pCursor = pJFClass.Search(pQueryFilter, false);
                    IFeature pFeat = pCursor.NextFeature();

                    IGeometry pTargetGeo = null;
                    ITopologicalOperator pTargetTopo = null;
                    while (pFeat != null)
                    {
                        IGeometry pFeatGeo = pFeat.Shape;
                        if (pTargetTopo == null)
                        {
                            pTargetTopo = pFeatGeo as ITopologicalOperator;
                            pTargetGeo = pFeatGeo;
                        }
                        else
                        {
                            // Each later shape is unioned with the running total, whose operator
                            // the next union goes through: for blocks A, B, C the result is A∪B∪C.
                            pTargetGeo = pTargetTopo.Union(pFeatGeo);
                            pTargetTopo = pTargetGeo as ITopologicalOperator;
                        }

                        pFeat = pCursor.NextFeature();
                    }
                    // When no feature matches, the map is left as it was.
                    if (pTargetGeo != null)
                    {
                        // DoEvents runs pending window messages before and after the extent
                        // change, before the clip is applied.
                        System.Windows.Forms.Application.DoEvents();

                        this.m_pMapControl.Extent = pTargetGeo.Envelope;

                        System.Windows.Forms.Application.DoEvents();

                        // Shift 0 replaces any earlier clip instead of adding to it.
                        this.SetClipGeometry(pTargetGeo as IPolygon, 0);
                    }
                    ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pCursor);
                }
            }
            catch (Exception exce)
            {
                XtraMessageBox.Show(exce.Message, "图幅调图");
            }
        }

        /// <summary>
        /// Draws black text in the current extent, in the font and size of the layer's first
        /// annotation class, if annotation is on and the scale is in range. The field name is the
        /// class expression without brackets, so "[NAME]" reads NAME; other expressions find no
        /// field and draw nothing.
        /// </summary>
        private void DrawAnnoLabel(ILayer pLayer)
        {
            IGeoFeatureLayer pGeoLayer = pLayer as IGeoFeatureLayer;
            if (pGeoLayer != null)
            {
                if (!pGeoLayer.DisplayAnnotation)
                    return;

                IAnnotateLayerProperties pLayerProper;
                IElementCollection placedElement, unplacedElement;  // Not used, but a required parameter
                string strName = pGeoLayer.DisplayField;

                IAnnotateLayerPropertiesCollection pLabelEng = pGeoLayer.AnnotationProperties;
                pLabelEng.QueryItem(0, out pLayerProper, out placedElement, out unplacedElement);
                ILabelEngineLayerProperties pFirstPro = pLayerProper as ILabelEngineLayerProperties;
                string strExpre = pFirstPro.Expression.ToString();
                strExpre = strExpre.Replace("[", "");
                strExpre = strExpre.Replace("]", "");

                double MaxScale = pLayerProper.AnnotationMaximumScale;
                double MinScale = pLayerProper.AnnotationMinimumScale;

                // The range applies only when both limits are nonzero; with max 500 and min 5000,
                // labels are drawn at 1:1000 but not at 1:10000.
                if (MaxScale != 0 && MinScale != 0)
                {
                    if (m_pMapControl.MapScale < MaxScale || m_pMapControl.MapScale > MinScale)
                        return;
                }

                ISpatialFilter pSpatialFilter = new SpatialFilterClass();
                // The spatial filter expects the geometry field to be named "SHAPE".
                pSpatialFilter.GeometryField = "SHAPE";
                pSpatialFilter.SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;
                pSpatialFilter.SearchOrder = esriSearchOrder.esriSearchOrderSpatial;
                pSpatialFilter.Geometry = this.m_pMapControl.Extent;

                ESRI.ArcGIS.Display.IFormattedTextSymbol pTextS = new ESRI.ArcGIS.Display.TextSymbolClass();
                ESRI.ArcGIS.Display.IFormattedTextSymbol pTextSymbol = pFirstPro.Symbol as ESRI.ArcGIS.Display.IFormattedTextSymbol;
                pTextS.Font = pTextSymbol.Font;
                pTextS.Size = pTextSymbol.Size;

                IFeatureCursor pCursor = pGeoLayer.Search(pSpatialFilter, false);
                IFeature pFeat = pCursor.NextFeature();
                while (pFeat != null)
                {
                    // The field index is looked up again for each feature, though it is the same
                    // for every one.
                    int nIndex = pGeoLayer.FeatureClass.FindField(strExpre);
                    if (nIndex >= 0)
                    {
                        string strTxt = pFeat.get_Value(nIndex).ToString();
                        if (strTxt.Trim() != "")
                        {
                            // Polygons get a label point inside the shape through QueryLabelPoint,
                            // and points are used as they are. Any other geometry type returns
                            // from the whole method at once, so the features after it get no
                            // label.
                            IPoint pDrawPoint = new ESRI.ArcGIS.Geometry.PointClass();
                            if (pFeat.Shape is IPoint)
                                pDrawPoint = pFeat.Shape as IPoint;
                            else if (pFeat.Shape is IPolygon)
                            {
                                IArea pArea = pFeat.Shape as IArea;
                                pArea.QueryLabelPoint(pDrawPoint);
                            }
                            else
                                return;
                            pTextS.Text = strTxt.Trim();
                            IRgbColor pColor = new RgbColorClass();
                            pColor.Red = 0;
                            pColor.Green = 0;
                            pColor.Blue = 0;
                            pTextS.Color = pColor;
                            object pSymbol = pTextS;

                            m_pMapControl.DrawText(pDrawPoint, pTextS.Text, ref pSymbol);
                        }
                    }
                    pFeat = pCursor.NextFeature();
                }
                ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pCursor);

            }
        }
    }
}
