/*
 * Copies SDE feature data shown in a map into a file geodatabase, limited to the layers checked in
 * a tree and to one of five ranges: everything, the current extent, the map selection, a drawn
 * polygon or a drawn rectangle. Load builds the tree from the map's layers, so the MapControl
 * setter must run before the form is shown. The range options set mCurTool and m_trackGeometry,
 * which the mouse-down and after-draw handlers use to track and repaint a shape. The export button
 * opens or creates the target, walks the layers and passes each feature layer to ExtractData,
 * which reads the tree checks, the range and the mlist record of datasets already written.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Autodesk.AutoCAD.Interop;
using Autodesk.AutoCAD.Interop.Common;
using System.Collections.Generic;
using System.IO;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.DataSourcesFile;
using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.SystemUI;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.GeoDatabaseDistributed;
using ComStructEnumLib;

namespace ZenroZo.DataExp
{
    /// <summary>
    /// 文件GDB的输出窗体
    /// </summary>
    public partial class FormExportFileGDB : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Active-view event source used for repainting the range shape. The constructor starts it
        /// as null.
        /// </summary>
        private ESRI.ArcGIS.Carto.IActiveViewEvents_Event pAVEvent;
        /// <summary>
        /// Used only as a list of strings: the names of datasets already extracted during the
        /// current export. IsOutPuted reads and appends to it, and the export handler clears it
        /// after both success and failure. It is not added to the form's controls, so it never
        /// appears on screen.
        /// </summary>
        ListBox mlist;
        private IMapControlDefault m_pMapControl;
        /// <summary>
        /// The extraction range shape. It holds the map extent for option 1, a tracked polygon for
        /// option 3, a tracked rectangle for option 4, and null after SetAppStatus runs for any
        /// mode change. ExtractData uses it as the spatial filter for every option except 0 and 2.
        /// </summary>
        private IGeometry m_trackGeometry;
        private ESRI.ArcGIS.Controls.IMapControlEvents2_Event pMapEvents;
        /// <summary>
        /// The current drawing mode. The mouse-down handler tracks a shape only for
        /// TOOL_RECTANGLE_QUERY and TOOL_POLYGON_QUERY, and TOOL_DEFAULT turns tracking off.
        /// </summary>
        private tagToolConst mCurTool;
        /// <summary>
        /// The map's own tool as it was before options 3 or 4 cleared it from the map control.
        /// </summary>
        private ESRI.ArcGIS.SystemUI.ITool CurTool;
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.RadioGroup radioGroup1;
        private DevExpress.XtraEditors.SimpleButton simpleButtonDataExtract;
        private System.Windows.Forms.TreeView treeView1;
        internal System.Windows.Forms.ImageList MELVATIAMenuImageList;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.ButtonEdit buttonEditPGB;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        /// <summary>
        /// The map control stays null until the MapControl setter runs. Load and the range handlers
        /// dereference it, so they need a map before they run.
        /// </summary>
        public FormExportFileGDB()
        {
            #region 接收参数，并初始化变量。

            m_pMapControl  = null;
            pAVEvent = null;
            mlist = new ListBox();
            mCurTool = tagToolConst.TOOL_DEFAULT;
            #endregion
            
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();
        }

        /// <summary>
        /// The map whose SDE layers are listed and extracted; set by the backup command (BacUpMdb) before showing.
        /// </summary>
        public IMapControlDefault MapControl
        {
            set { m_pMapControl = value; }
        }
        /// <summary>
        /// Runs with the map control's mouse-down signature. In a drawing mode it tracks a
        /// rectangle or polygon on the map, stores the result as the extraction range, and draws it
        /// once with a red cross-hatch fill.
        /// </summary>
        private void pMapEvents_OnMouseDown(int button, int shift, int X, int Y, double mapX, double mapY)
        {
            // Shapes are tracked only with the left button, in a drawing mode, and while the map
            // has no tool of its own. This keeps it from clashing with another tool's clicks.
            if ((mCurTool != tagToolConst.TOOL_DEFAULT) && (m_pMapControl.CurrentTool == null) && (button == 1))
            {
                #region "拉框选择模式和绘多边形选择模式"

                ISimpleFillSymbol pSimpleFillSymbol;
                object pSymbol;

                //设置样式
                pSimpleFillSymbol = new SimpleFillSymbolClass();
                // GetRGBColor sets each channel explicitly, and (250, 0, 0) gives an almost pure
                // red.
                pSimpleFillSymbol.Color = (IColor)this.GetRGBColor(250, 0, 0);
                pSimpleFillSymbol.Style = esriSimpleFillStyle.esriSFSDiagonalCross;
                // DrawShape takes its symbol by ref as an object, so the fill symbol is first held
                // in an object variable.
                pSymbol = pSimpleFillSymbol;
                switch (mCurTool)
                {
                    //拉框选择模式
                    case tagToolConst.TOOL_RECTANGLE_QUERY:

                        IEnvelope pRectent;
                        // The returned envelope replaces any earlier range, so only the last
                        // rectangle drawn is used for export.
                        pRectent = m_pMapControl.TrackRectangle();
                        m_trackGeometry = pRectent as IGeometry;
                        m_pMapControl.DrawShape(m_trackGeometry, ref pSymbol);

                        break;
                    //绘多边形选择模式
                    case tagToolConst.TOOL_POLYGON_QUERY:

                        IPolygon pPolygon;
                        // The tracked polygon also replaces any earlier range. DrawShape paints it
                        // once, and AfterDraw keeps it visible on later redraws.
                        pPolygon = (IPolygon)m_pMapControl.TrackPolygon();
                        m_trackGeometry = pPolygon as IGeometry;
                        m_pMapControl.DrawShape(m_trackGeometry, ref pSymbol);

                        break;
                }

                // Refreshing the foreground raises AfterDraw, which paints the tracked shape again
                // so it stays visible after the map redraws.
                m_pMapControl.Refresh(esriViewDrawPhase.esriViewForeground, null, m_pMapControl.Extent);

                #endregion
            }
        }

        /// <summary>
        /// Repaints the stored range during map redraws through the shared DrawSymbol helper, so
        /// the shape survives pans and zooms.
        /// </summary>
        private void pAVEvent_AfterDraw(IDisplay Display, esriViewDrawPhase phase)
        {
            // The shape is drawn only in the foreground phase, and only while one exists. Clearing
            // m_trackGeometry therefore removes it at the next refresh.
            if ((phase == esriViewDrawPhase.esriViewForeground) && (m_trackGeometry != null))
            {
                ZenroZo.FrameWork.Global.DrawSymbol(m_trackGeometry);
            }
        }
        /// <summary>
        /// Builds the layer tree from the map. A root node holds one node for each top-level SDE
        /// feature layer and one node for each group layer, and group members are added beneath it
        /// by AddGroupLayer. A node's Name holds the dataset BrowseName without the prefix, which
        /// ExtractData later looks up.
        /// </summary>
        private void FormExportFileGDB_Load(object sender, EventArgs e)
        {
            // Image indexes point into MELVATIAMenuImageList. 87 is used for the root, 59 for
            // groups, and 142 to 148 for the feature kinds.
            TreeNode WorkNode = new TreeNode("空间数据库", 87, 87);
            treeView1.Nodes.Add(WorkNode);

            TreeNode childNode;

            IFeatureWorkspace pFeaWork;

            pFeaWork = ZenroZo.FrameWork.Global.SdeFeatureWorkspace;
            ILayer layer = null;
            IFeatureLayer pFeatureLayer = null;

            for (int i = 0; i < m_pMapControl.LayerCount; i++)
            {
                // Only top-level layers are read in this loop. The members of group layers are
                // added recursively through AddGroupLayer.
                layer = m_pMapControl.get_Layer(i);
                if (layer != null)
                {
                    if (layer is IFeatureLayer)
                    {
                        IDataset pDataset = layer as IDataset;
                        pFeatureLayer = layer as IFeatureLayer;
                        // Only layers whose data source is an SDE feature class are listed. Both
                        // the English and Chinese type strings are checked.
                        if (pFeatureLayer.DataSourceType.Contains("SDE Feature Class") || pFeatureLayer.DataSourceType.Contains("SDE 要素类"))
                        {
                            childNode = new TreeNode();
                            // The visible text comes from the layer name, while Name and Tag come
                            // from the dataset. Renaming a layer in the map therefore changes only
                            // what the user sees, not how the node is matched during export.
                            childNode.Text = layer.Name.Replace(ComClass.SdeSeverPre, "");
                            // The prefix is stripped and the name is kept as Name, because
                            // Nodes.Find looks nodes up by Name during extraction.
                            childNode.Name = pDataset.BrowseName.Replace(ComClass.SdeSeverPre, "");
                            childNode.Tag = pDataset.BrowseName.Replace(ComClass.SdeSeverPre, "");
                            // The image checks run in order and are not exclusive, so a later
                            // match overrides an earlier one. For example, an annotation class
                            // that reports a polygon shape type ends up with image 143, not 148.
                            // Shapes that match none of the checks keep the tree's default image.
                            if (pFeatureLayer.FeatureClass.FeatureType == esriFeatureType.esriFTAnnotation)
                            {
                                childNode.ImageIndex = 148;
                                childNode.SelectedImageIndex = 148;
                            }
                            if (pFeatureLayer.FeatureClass.ShapeType == esriGeometryType.esriGeometryPoint)
                            {
                                childNode.ImageIndex = 142;
                                childNode.SelectedImageIndex = 142;
                            }
                            if (pFeatureLayer.FeatureClass.ShapeType == esriGeometryType.esriGeometryPolyline || pFeatureLayer.FeatureClass.ShapeType == esriGeometryType.esriGeometryPath)
                            {
                                childNode.ImageIndex = 144;
                                childNode.SelectedImageIndex = 144;
                            }
                            if (pFeatureLayer.FeatureClass.ShapeType == esriGeometryType.esriGeometryPolygon)
                            {
                                childNode.ImageIndex = 143;
                                childNode.SelectedImageIndex = 143;
                            }
                            // All listed layers start checked, so a plain export covers every SDE
                            // layer in the map.
                            childNode.Checked = true;
                            WorkNode.Nodes.Add(childNode);
                        }

                    }
                    // Group nodes get no Name. Find never matches them, so they act only as
                    // containers for the check logic.
                    if (layer is IGroupLayer)
                    {
                        childNode = new TreeNode();
                        childNode.Text = layer.Name;
                        childNode.ImageIndex = 59;
                        childNode.SelectedImageIndex = 59;
                        childNode.Tag = layer.Name;
                        childNode.Checked = true;
                        WorkNode.Nodes.Add(childNode);
                        // The group's members go under the new group node. AddGroupLayer recurses
                        // into deeper groups.
                        ICompositeLayer grpLayer = layer as ICompositeLayer;
                        AddGroupLayer(grpLayer, childNode);
                    }
                }
            }
            // The range starts at "全部范围", which needs no drawn shape or selection.
            radioGroup1.SelectedIndex = 0;
            // SetCheckedNode runs only from mouse clicks, so setting Checked here does not
            // cascade. The children were already created checked, so the whole tree starts
            // checked.
            treeView1.Nodes[0].Checked = true;
            treeView1.Nodes[0].Expand();

        }

        /// <summary>
        /// Closes the form without exporting. The button also carries the Cancel dialog result.
        /// </summary>
        private void simpleButton1_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Checks that at least one layer is checked, that a path is set and that the chosen range
        /// is ready. It then opens or creates the target geodatabase and walks the map's layers.
        /// Each checked SDE dataset is extracted once, and any exception ends the run with its
        /// message.
        /// </summary>
        private void simpleButtonDataExtract_Click(object sender, EventArgs e)
        {
            try
            {
                if (GetCheckedItemCount() < 1)
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("请选择提取图层！");
                    return;
                }
                // The path box starts as an empty string and is read-only for typing, so its value
                // comes only from the browse button.
                string pa = buttonEditPGB.EditValue.ToString();
                if (pa == "")
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("路径未设置！");
                    return;
                }
                // Index 3 is the polygon range and 4 is the rectangle range. Both need a shape
                // drawn on the map before export. Index 1 gets its geometry when the option is
                // picked.
                if ((radioGroup1.SelectedIndex == 3) || (radioGroup1.SelectedIndex == 4))
                {
                    if (m_trackGeometry == null)
                    {
                        DevExpress.XtraEditors.XtraMessageBox.Show("未选择范围，请先选择！");
                        return;
                    }
                }
                // Index 2 is the selection-set range. It needs at least one selected feature
                // somewhere in the map.
                if (radioGroup1.SelectedIndex == 2)
                {
                    if (m_pMapControl.Map.SelectionCount == 0)
                    {
                        DevExpress.XtraEditors.XtraMessageBox.Show("未选择要素，请先选择！");
                        return;
                    }
                }
                IWorkspaceName OutputWorkspaceName = null;
                // A path that is not an existing folder is treated as a new file geodatabase. For
                // example, D:\out\a.gdb becomes Create("D:\out", "a").
                if (pa != null && Directory.Exists(pa) == false)
                {
                    string directory = System.IO.Path.GetDirectoryName(pa);
                    string filename = System.IO.Path.GetFileNameWithoutExtension(pa);
                    IWorkspaceFactory workspaceFactory = new FileGDBWorkspaceFactoryClass();
                    // Create returns the name object of the new geodatabase, which is the form
                    // ExtractData needs as its target.
                    OutputWorkspaceName = workspaceFactory.Create(directory, filename, null, 0);
                }
                else
                {
                    OutputWorkspaceName = new WorkspaceNameClass();
                    IWorkspaceFactory workspaceFactory = new FileGDBWorkspaceFactoryClass();
                    // Opening the existing folder fails with an exception if it is not a file
                    // geodatabase. That message then reaches the user through the catch below.
                    IWorkspace workspace = workspaceFactory.OpenFromFile(pa, 0);
                    // The workspace name is built by hand so that ExtractData gets the same kind
                    // of IWorkspaceName as the Create branch.
                    OutputWorkspaceName.WorkspaceFactoryProgID = "esriDataSourcesGDB.FileGDBWorkspaceFactory";
                    OutputWorkspaceName.PathName = pa;
                }
                // Export runs only when a target workspace name was obtained from one of the two
                // branches above.
                if (OutputWorkspaceName != null)
                {
                    // The wait dialog is closed only on the normal path.
                    DevExpress.Utils.WaitDialogForm fmWait = new DevExpress.Utils.WaitDialogForm("正在导出数据..........", "请等待");
                    ILayer pLayer = null;
                    // Only top-level layers are walked here. Group layers recurse through
                    // ExportComLayer, so nested feature layers are reached too.
                    for (int i = 0; i < m_pMapControl.LayerCount; i++)
                    {
                        pLayer = m_pMapControl.get_Layer(i);
                        if (pLayer is IFeatureLayer)
                        {
                            // A top-level feature layer goes straight to ExtractData. That method
                            // decides, from the tree check and the dataset record, whether
                            // anything is written.
                            ExtractData(pLayer, OutputWorkspaceName);
                        }
                        // The checks are not exclusive, so a layer that is both a feature layer
                        // and composite passes through both calls. The record in mlist keeps its
                        // dataset from being written twice.
                        if (pLayer is ICompositeLayer)
                        {
                            fmWait.Caption = "正在导出" + pLayer.Name + "数据……请等待";
                            ICompositeLayer grpLayer = pLayer as ICompositeLayer;
                            ExportComLayer(grpLayer, OutputWorkspaceName);
                        }
                    }
                    if (fmWait!= null)
                    {
                        fmWait.Close();
                        fmWait.Dispose();
                    }
                    // The log entry and the success message follow only when every layer has been
                    // walked without an exception.
                    AlsaRel.Manger.AddLogInfo("进行GDB格式输出");
                    DevExpress.XtraEditors.XtraMessageBox.Show("导出成功！","提示");
                    // Clearing the list of exported datasets lets a later export write them again.
                    mlist.Items.Clear();
                }
            }
            catch (Exception ex)
            {
                // The dataset record is cleared on failure as well, so a retry starts with an
                // empty list.
                mlist.Items.Clear();
                DevExpress.XtraEditors.XtraMessageBox.Show(ex.Message,"导出");
            }
        }

        /// <summary>
        /// Check changes are handled on the mouse-down over a node's check box. The TreeView itself
        /// toggles the clicked node, while SetCheckedNode updates its children and ancestors.
        /// Toggling with the keyboard does not pass through here, so nothing cascades in that case.
        /// </summary>
        private void treeView1_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // HitTest reports which part of the node lies under the cursor. Only the state
                // image, the check box, triggers the cascade.
                TreeViewHitTestInfo myHitTest = treeView1.HitTest(new System.Drawing.Point(e.X, e.Y));
                if (myHitTest.Location == TreeViewHitTestLocations.StateImage)
                {
                    SetCheckedNode(myHitTest.Node);
                }
            }
        }

        /// <summary>
        /// Maps the chosen range option to a drawing mode and a range shape. Options 0 (all) and 2
        /// (selection) fall through to the last branch.
        /// </summary>
        private void radioGroup1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (radioGroup1.SelectedIndex == 1)
            {
                // The extent is captured when this option is picked. Panning or zooming afterwards
                // does not change the exported range unless the option is picked again.
                mCurTool = tagToolConst.TOOL_DEFAULT;
                m_trackGeometry = m_pMapControl.Extent;
            }
            else if (radioGroup1.SelectedIndex == 3)
            {
                mCurTool = tagToolConst.TOOL_POLYGON_QUERY;
                // The map's current tool is saved and cleared. The mouse-down handler draws only
                // while CurrentTool is null.
                this.CurTool = m_pMapControl.CurrentTool;
                m_pMapControl.CurrentTool = null;
                // SetAppStatus drops any earlier range, so a new polygon must be drawn before
                // exporting.
                this.SetAppStatus();
            }
            else if (radioGroup1.SelectedIndex == 4)
            {
                mCurTool = tagToolConst.TOOL_RECTANGLE_QUERY;
                this.CurTool = m_pMapControl.CurrentTool;
                m_pMapControl.CurrentTool = null;
                // Same as the polygon case, except that the mouse-down handler tracks rectangles.
                this.SetAppStatus();
            }
            else
            {
                // Leaving the drawing modes stops the mouse-down handler from tracking shapes.
                mCurTool = tagToolConst.TOOL_DEFAULT;
                // Options 0 and 2 use no range shape, so SetAppStatus clears it here.
                this.SetAppStatus();
            }
        }

        /// <summary>
        /// Lets the user choose a target path ending in .gdb. The export handler later opens the
        /// path if it is an existing folder and creates a new geodatabase otherwise.
        /// </summary>
        private void buttonEditPGB_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            SaveFileDialog pSaveFileDialog = new SaveFileDialog();
            pSaveFileDialog.OverwritePrompt = true;
            pSaveFileDialog.ValidateNames = true;
            // OverwritePrompt ends up false, so picking an existing .gdb folder path raises no
            // overwrite question.
            pSaveFileDialog.Filter = "个人空间数据库（*.gdb）|*.gdb||";
            pSaveFileDialog.OverwritePrompt = false;
            if (pSaveFileDialog.ShowDialog() == DialogResult.OK)
            {
                // The chosen path fills the read-only box. This is the only place the path is set.
                buttonEditPGB.EditValue = pSaveFileDialog.FileName;
            }
        }

        /// <summary>
        /// Only leaf nodes are counted. Group nodes and the root count only through their children,
        /// so a checked empty group adds nothing.
        /// </summary>
        private int GetCheckedItemCount()
        {
            int count = 0;
            foreach (TreeNode pNode in treeView1.Nodes)
            {
                // A node with children counts only through its descendants. The root normally has
                // children, so its own check is never counted directly.
                if (pNode.Nodes.Count >0)
                {
                    count = count + GetCheckChildNodes(pNode);
                    
                }
                else
                {
                    if(pNode.Checked)
                    {
                        count++;
                    }
                }
            }
            return count;
        }

        /// <summary>
        /// Applies the same rule as GetCheckedItemCount to one subtree. For example, a group
        /// holding two checked leaves and one unchecked leaf returns 2.
        /// </summary>
        private int GetCheckChildNodes(TreeNode pParentNode)
        {
            int count = 0;
            foreach (TreeNode pNode in pParentNode.Nodes)
            {
                if (pNode.Nodes.Count >0)
                {
                    count = count + GetCheckChildNodes(pNode);
                }
                else
                {
                    if (pNode.Checked)
                    {
                        count ++;
                    }
                }
            }
            return count;
        }

        /// <summary>
        /// Exports the data behind one feature layer into the target workspace. A replica
        /// description is built for the layer's whole feature dataset, or for the bare class when
        /// it has none, and each table in it is filtered by the chosen range. Exceptions go on to
        /// the export handler, which reports them.
        /// </summary>
        private void ExtractData(ILayer pLayer, IWorkspaceName pOutWorkspaceName)
        {
            try
            {
                if (pLayer != null)
                {
                    IFeatureLayer layer = pLayer as IFeatureLayer;
                    IDataset pDataset = layer as IDataset;
                    // A layer is taken only when its tree node is checked. Nodes are found by
                    // Name, which holds the upper-cased BrowseName without the server prefix. A
                    // layer with no matching node returns false and is skipped.
                    bool isRootDo = IsExcluded(pDataset.BrowseName.ToUpper().Replace(ComClass.SdeSeverPre, ""));
                    string m_LayerName = pDataset.BrowseName.ToUpper().Replace(ComClass.SdeSeverPre, "");
                    if (isRootDo)
                    {
                        // 导出层采用数据集导出方式！
                        bool leayNameHavealreadyadded = false;

                        IFeatureDataset pFeatureDataset = layer.FeatureClass.FeatureDataset;
                        // A standalone feature class has no FeatureDataset, so the class itself
                        // becomes the unit of extraction and the only table in the description.
                        IDataset pExportDataset = pFeatureDataset != null ? (IDataset)pFeatureDataset : (IDataset)layer.FeatureClass;

                        // Extraction works on whole feature datasets, so several checked layers
                        // can share one dataset. This check lets the first layer copy it and skips
                        // the rest. The record is cleared when the export ends.
                        if (IsOutPuted(pExportDataset.Name))
                        {
                            return;
                        }
                        // The enumerator holds exactly one name: the dataset or class to be
                        // replicated.
                        IEnumNameEdit pEnumNewName = new NamesEnumeratorClass();
                        pEnumNewName.Add(pExportDataset.FullName);//name 源数据集完全限定的名称
                        IReplicaDescription pNewR_Des = new ReplicaDescriptionClass();
                        IReplicaFilterDescriptionEdit rfde = null;
                        // The replica description is built from the fully qualified dataset name,
                        // so every table in that dataset is listed. The loops below then filter
                        // each table by index.
                        pNewR_Des.Init((IEnumName)pEnumNewName, pOutWorkspaceName, true, esriDataExtractionType.esriDataExtraction);
                        // The replica model type is set explicitly before the tables are filtered.
                        pNewR_Des.ReplicaModelType = (esriReplicaModelType)2;
                        if (radioGroup1.SelectedIndex == 0)
                        {
                            // For the full range no geometry or selection is set. Only the version
                            // where clause and the per-table exclusion apply.
                            rfde = pNewR_Des as IReplicaFilterDescriptionEdit;
                            for (int i = 0; i < pNewR_Des.TableNameCount; i++)
                            {
                                IName pName = pNewR_Des.get_TableName(i);
                                IDatasetName pDn = pName as IDatasetName;
                                bool Exclude = IsExcluded2(pDn.Name.ToUpper().Replace(ComClass.SdeSeverPre, ""));
                                // Every table is limited by the current version's where clause,
                                // whatever extraction range is chosen.
                                rfde.set_TableDefQuery(i, ZenroZo.FrameWork.Global.CurVersionWhereClause);
                                rfde.set_TableUsesDefQuery(i, true); 
                                // IsExcluded2 returns the node's Checked state, so it is negated
                                // here. Tables whose nodes are unchecked are excluded, and so are
                                // tables with no node at all, because the lookup then returns
                                // false.
                                pNewR_Des.set_TableExcluded(i,!Exclude );
                            }

                        }
                        else if (radioGroup1.SelectedIndex == 2)
                        {
                            for (int i = 0; i < pNewR_Des.TableNameCount; i++)
                            {
                                IName pName = pNewR_Des.get_TableName(i);
                                IDatasetName pDn = pName as IDatasetName;
                                bool Exclude = IsExcluded2(pDn.Name.ToUpper().Replace(ComClass.SdeSeverPre, ""));
                                ISelectionSet mSelectSets = null;
                                // The layer is looked up by the same upper-cased name without the
                                // prefix that the tree uses for its nodes.
                                IFeatureLayer m_Layer = ZenroZo.FrameWork.Global.GetSDELayer(pDn.Name.ToUpper().Replace(ComClass.SdeSeverPre, ""));
                                if (m_Layer == null)
                                {
                                    leayNameHavealreadyadded = false;
                                }
                                else
                                {
                                    IFeatureSelection pFtSelection = m_Layer as IFeatureSelection;

                                    mSelectSets = pFtSelection.SelectionSet;
                                    if (mSelectSets.Count == 0)
                                    {
                                        leayNameHavealreadyadded = false;
                                    }
                                }
                                rfde = pNewR_Des as IReplicaFilterDescriptionEdit;
                                // In selection mode each table uses the selection set of the layer
                                // matching its name. The rows exported follow whatever is selected
                                // on the map at the moment of export.
                                rfde.set_RowsType(i, esriRowsType.esriRowsTypeFilter);
                                rfde.set_TableDefQuery(i, ZenroZo.FrameWork.Global.CurVersionWhereClause);
                                rfde.set_TableUsesSelection(i, true);
                                rfde.set_TableSelection(i, mSelectSets);
                                pNewR_Des.set_TableExcluded(i, !Exclude);
                            }
                        }
                        else
                        {
                            // For the extent, polygon and rectangle ranges, one shape filters
                            // every table in the dataset. Because the relation is Intersects, a
                            // feature only partly inside the shape is still exported whole.
                            rfde = pNewR_Des as IReplicaFilterDescriptionEdit;
                            rfde.Geometry = m_trackGeometry;
                            rfde.SpatialRelation = esriSpatialRelEnum.esriSpatialRelIntersects;
                            for (int i = 0; i < pNewR_Des.TableNameCount; i++)
                            {
                                IName pName = pNewR_Des.get_TableName(i);
                                IDatasetName pDn = pName as IDatasetName;
                                bool Exclude = IsExcluded2(pDn.Name.ToUpper().Replace(ComClass.SdeSeverPre, ""));
                                rfde.set_TableDefQuery(i, ZenroZo.FrameWork.Global.CurVersionWhereClause);
                                rfde.set_TableUsesDefQuery(i, true);
                                pNewR_Des.set_TableExcluded(i, !Exclude);
                            }
                        }
                        IDataExtraction pDataExtr = new DataExtractionClass();
                        // The extraction runs once per feature dataset, with the filters set above
                        // for each table.
                        pDataExtr.Extract(pNewR_Des, true);
                    }
                }
            }
            catch ( Exception e)
            {
                throw;
            }
        }
        /// <summary>
        /// Only the first node found with this Name is used. If nothing matches, the result is
        /// false.
        /// </summary>
        private bool IsExcluded(string name)
        {
            TreeNode[] pNodes = treeView1.Nodes.Find(name, true);
            if (pNodes.Length>0)
            {
                foreach(TreeNode pNode in pNodes)
                {
                    return pNode.Checked;
                }
                return false;
            }
            else
            {
                return false;
            }
            
        }
        /// <summary>
        /// Same lookup as IsExcluded: it returns the Checked state of the first node whose Name
        /// matches, or false if none matches, including when the array is empty.
        /// </summary>
        private bool IsExcluded2(string name)
        {
            TreeNode[] pNodes = treeView1.Nodes.Find(name, true);
                foreach(TreeNode pNode in pNodes)
                {
                    return pNode.Checked;
                }
                return false;
        }
        /// <summary>
        /// Walks a composite layer depth-first. Feature layers go to ExtractData and nested
        /// composites recurse. A layer that is both a feature layer and composite, such as
        /// annotation, takes both branches, and IsOutPuted stops the second pass from writing
        /// again.
        /// </summary>
        private void ExportComLayer( ICompositeLayer grpLayer,IWorkspaceName pOutWorkspaceName)
        {
            if (grpLayer != null)
            {
                ILayer pLayer = null;
                for (int i = 0; i < grpLayer.Count; i++)
                {
                    pLayer = grpLayer.get_Layer(i);
                    if (pLayer is IFeatureLayer)
                    {
                        ExtractData(pLayer, pOutWorkspaceName);
                    }
                    if (pLayer is ICompositeLayer)
                    {
                        ICompositeLayer subGrpLayer = pLayer as ICompositeLayer;
                        ExportComLayer(subGrpLayer, pOutWorkspaceName);
                    }
                }
            }
        }
        /// <summary>
        /// The first call for a name records it and returns false. Repeated calls return true until
        /// the list is cleared.
        /// </summary>
        private bool IsOutPuted(string ss)
        {
            // The empty-list branch only adds the first name. The loop below would give the same
            // result.
            if (mlist.Items.Count == 0)
            {
                mlist.Items.Add(ss);
                return false;
            }
            else
            {
                for (int i = 0; i < mlist.Items .Count; i++)
                {
                    // The comparison is exact and case-sensitive on the dataset's Name.
                    if (mlist.Items[i].ToString() == ss)
                    {
                        return true;
                    }
                }
                mlist.Items.Add(ss);
                return false;
            }
        }
        //添加到树
        private void AddGroupLayer(ICompositeLayer grpLayer, TreeNode ParentNode)
        {
            IFeatureLayer pFeatrueLayer = null;
            TreeNode childNode = new TreeNode();
            if (grpLayer != null)
            {
                for (int i = 0; i < grpLayer.Count; i++)
                {
                    ILayer layer = grpLayer.get_Layer(i);
                    // Annotation layers are composite but are not expanded as groups. They are
                    // listed through the feature-layer branch instead.
                    if ((layer is ICompositeLayer) && !(layer is IAnnotationLayer))
                    {
                        childNode = new TreeNode();
                        childNode.Text = layer.Name;
                        childNode.Tag = layer.Name;
                        childNode.ImageIndex = 59;
                        childNode.SelectedImageIndex = 59;
                        childNode.Checked = true;
                        ParentNode.Nodes.Add(childNode);
                        ICompositeLayer SubGrpLayer = layer as ICompositeLayer;
                        AddGroupLayer(SubGrpLayer, childNode);
                    }
                    if (layer is IFeatureLayer)
                    {
                        IDataset pDataset = layer as IDataset;
                        pFeatrueLayer = layer as IFeatureLayer;
                        if (pFeatrueLayer.DataSourceType.Contains("SDE Feature Class") || pFeatrueLayer.DataSourceType.Contains("SDE 要素类"))
                        {
                            childNode = new TreeNode();
                            // Text and Name are upper-cased here. This matches the upper-cased
                            // keys ExtractData passes to Find.
                            childNode.Text = layer.Name.ToUpper().Replace(ComClass.SdeSeverPre, "");
                            childNode.Name = pDataset.BrowseName.ToUpper().Replace(ComClass.SdeSeverPre, "");
                            childNode.Tag = pDataset.BrowseName.ToUpper().Replace(ComClass.SdeSeverPre, "");
                            // Same image rules as in Load. Later checks override earlier ones.
                            if (pFeatrueLayer.FeatureClass.FeatureType == esriFeatureType.esriFTAnnotation)
                            {
                                childNode.ImageIndex = 148;
                                childNode.SelectedImageIndex = 148;
                            }
                            if (pFeatrueLayer.FeatureClass.ShapeType == esriGeometryType.esriGeometryPoint)
                            {
                                childNode.ImageIndex = 142;
                                childNode.SelectedImageIndex = 142;
                            }
                            if (pFeatrueLayer.FeatureClass.ShapeType == esriGeometryType.esriGeometryPolyline || pFeatrueLayer.FeatureClass.ShapeType == esriGeometryType.esriGeometryPath)
                            {
                                childNode.ImageIndex = 144;
                                childNode.SelectedImageIndex = 144;
                            }
                            if (pFeatrueLayer.FeatureClass.ShapeType == esriGeometryType.esriGeometryPolygon)
                            {
                                childNode.ImageIndex = 143;
                                childNode.SelectedImageIndex = 143;
                            }
                            childNode.Checked = true;
                            ParentNode.Nodes.Add(childNode);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// bCheck is the opposite of the node's current Checked state. Children and ancestors are
        /// set to that value, while the clicked node itself is not set here.
        /// </summary>
        private void SetCheckedNode(TreeNode node)
        {
            // Selecting the clicked node keeps the highlight on the node whose check box was hit.
            this.treeView1.SelectedNode = node;
            // BeginUpdate and EndUpdate hold back repainting while many nodes change, so the tree
            // redraws once.
            treeView1.BeginUpdate();
            bool bCheck = false;
            if (node.Checked)
            {
                bCheck = false;
            }
            else
            {
                bCheck = true;
            }
            // Children are set first and ancestors second. The ancestor pass reads the states of
            // siblings, which the child pass does not touch.
            SetCheckedChildNodes(node, bCheck);
            SetCheckedParentNodes(node, bCheck);
            treeView1.EndUpdate();
        }

        /// <summary>
        /// Each child copies its parent's state, so a whole subtree follows its top node.
        /// </summary>
        private void SetCheckedChildNodes(TreeNode node)
        {
            for (int i = 0; i < node.Nodes.Count; i++)
            {
                node.Nodes[i].Checked = node.Checked;
                SetCheckedChildNodes(node.Nodes[i]);
            }
        }

        /// <summary>
        /// Sets every direct child to bCheck, then lets each child copy its state down its own
        /// subtree. For example, unchecking a group unchecks every layer under it at any depth.
        /// </summary>
        private void SetCheckedChildNodes(TreeNode node, bool bCheck)
        {
            for (int i = 0; i < node.Nodes.Count; i++)
            {
                node.Nodes[i].Checked = bCheck;
                SetCheckedChildNodes(node.Nodes[i]);
            }

        }

        /// <summary>
        /// Recomputes the ancestors above a node whose state is already final. Because that state
        /// is final, the node is compared with all its siblings, itself included.
        /// </summary>
        private void SetCheckedParentNodes(TreeNode node)
        {
            if (node.Parent != null)
            {
                Boolean bChekedAll = true;
                for (int i = 0; i < node.Parent.Nodes.Count; i++)
                {
                    if (node.Checked != node.Parent.Nodes[i].Checked)
                    {
                        bChekedAll = false;
                        break;
                    }
                }
                // The same rule applies one level up. A parent is cleared only when all its
                // children are unchecked.
                node.Parent.Checked = (!bChekedAll || node.Checked);
                SetCheckedParentNodes(node.Parent);
            }
        }

        /// <summary>
        /// Used only for the parent of the clicked node, whose own Checked value still holds its
        /// state from before the click.
        /// </summary>
        private void SetCheckedParentNodes(TreeNode node, bool bCheck)
        {
            if (node.Parent != null)
            {
                Boolean bChekedAll = true;
                for (int i = 0; i < node.Parent.Nodes.Count; i++)
                {
                    // The clicked node is skipped because its own state is still the old one. The
                    // parent stays checked if any sibling differs from bCheck or if bCheck is
                    // true. For example, unchecking one of two checked siblings leaves the parent
                    // checked, and unchecking the last checked one clears it.
                    if ((bCheck != node.Parent.Nodes[i].Checked) && (node != node.Parent.Nodes[i]))
                    {
                        bChekedAll = false;
                        break;
                    }
                }
                node.Parent.Checked = (!bChekedAll || bCheck);
                // Higher levels use the one-argument overload, which compares each level against
                // that level's own new Checked state.
                SetCheckedParentNodes(node.Parent);
            }
        }

        /// <summary>
        /// Every mode change discards the previous shape and repaints the foreground. This keeps a
        /// stale range from being used with a different option.
        /// </summary>
        private void SetAppStatus()
        {
            switch (mCurTool)
            {
                case tagToolConst.TOOL_RECTANGLE_QUERY:

                    m_trackGeometry = null;
                   
                    // Passing a null extent repaints the whole foreground. AfterDraw then finds no
                    // range shape and draws nothing.
                    m_pMapControl.Refresh(esriViewDrawPhase.esriViewForeground, null, null);

                    break;

                case tagToolConst.TOOL_POLYGON_QUERY:

                    
                    m_trackGeometry = null;

                    m_pMapControl.Refresh(esriViewDrawPhase.esriViewForeground, null, null);

                    break;

                default:
                    m_trackGeometry = null;

                    
                    m_pMapControl.Refresh(esriViewDrawPhase.esriViewForeground, null, null);

                    break;


            }
        }
        /// <summary>
        /// Builds an RGB colour from channel values between 0 and 255. For example, (250, 0, 0)
        /// gives the red used for tracked ranges.
        /// </summary>
        private IRgbColor GetRGBColor(int red, int green, int blue)
        {
            IRgbColor colorobj = new RgbColorClass();

            colorobj.Red = red;
            colorobj.Green = green;
            colorobj.Blue = blue;
            colorobj.UseWindowsDithering = true;

            return colorobj;
        }
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// 用于工具类型
        /// </summary>
        private enum tagToolConst
        {
            /// <summary>
            /// The range options switch only between TOOL_DEFAULT, TOOL_POLYGON_QUERY and
            /// TOOL_RECTANGLE_QUERY.
            /// </summary>
            TOOL_DEFAULT = 0,
            TOOL_POINT_QUERY = 1,
            TOOL_RECTANGLE_QUERY = 2,
            TOOL_POLYGON_QUERY = 3
        }
        private void FormExportFileGDB_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormExportFileGDB));
            this.radioGroup1 = new DevExpress.XtraEditors.RadioGroup();
            this.simpleButtonDataExtract = new DevExpress.XtraEditors.SimpleButton();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.MELVATIAMenuImageList = new System.Windows.Forms.ImageList();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.buttonEditPGB = new DevExpress.XtraEditors.ButtonEdit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroup1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditPGB.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // radioGroup1
            // 
            this.radioGroup1.Location = new System.Drawing.Point(287, 72);
            this.radioGroup1.Name = "radioGroup1";
            this.radioGroup1.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "全部范围"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "当前视野范围"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "选择集范围"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "多边形选择范围"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "矩形选择范围")});
            this.radioGroup1.Size = new System.Drawing.Size(159, 190);
            this.radioGroup1.TabIndex = 8;
            this.radioGroup1.SelectedIndexChanged += new System.EventHandler(this.radioGroup1_SelectedIndexChanged);
            // 
            // simpleButtonDataExtract
            // 
            this.simpleButtonDataExtract.Location = new System.Drawing.Point(254, 281);
            this.simpleButtonDataExtract.Name = "simpleButtonDataExtract";
            this.simpleButtonDataExtract.Size = new System.Drawing.Size(87, 31);
            this.simpleButtonDataExtract.TabIndex = 15;
            this.simpleButtonDataExtract.Text = "导出";
            this.simpleButtonDataExtract.Click += new System.EventHandler(this.simpleButtonDataExtract_Click);
            // 
            // treeView1
            // 
            this.treeView1.CheckBoxes = true;
            this.treeView1.ImageIndex = 0;
            this.treeView1.ImageList = this.MELVATIAMenuImageList;
            this.treeView1.Location = new System.Drawing.Point(22, 72);
            this.treeView1.Name = "treeView1";
            this.treeView1.SelectedImageIndex = 0;
            this.treeView1.Size = new System.Drawing.Size(221, 189);
            this.treeView1.TabIndex = 13;
            this.treeView1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeView1_MouseDown);
            // 
            // MELVATIAMenuImageList
            // 
            this.MELVATIAMenuImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("MELVATIAMenuImageList.ImageStream")));
            this.MELVATIAMenuImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.MELVATIAMenuImageList.Images.SetKeyName(0, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(1, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(2, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(3, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(4, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(5, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(6, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(7, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(8, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(9, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(10, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(11, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(12, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(13, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(14, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(15, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(16, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(17, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(18, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(19, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(20, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(21, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(22, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(23, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(24, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(25, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(26, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(27, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(28, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(29, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(30, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(31, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(32, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(33, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(34, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(35, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(36, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(37, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(38, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(39, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(40, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(41, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(42, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(43, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(44, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(45, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(46, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(47, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(48, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(49, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(50, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(51, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(52, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(53, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(54, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(55, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(56, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(57, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(58, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(59, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(60, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(61, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(62, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(63, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(64, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(65, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(66, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(67, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(68, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(69, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(70, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(71, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(72, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(73, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(74, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(75, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(76, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(77, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(78, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(79, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(80, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(81, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(82, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(83, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(84, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(85, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(86, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(87, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(88, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(89, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(90, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(91, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(92, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(93, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(94, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(95, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(96, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(97, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(98, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(99, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(100, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(101, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(102, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(103, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(104, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(105, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(106, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(107, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(108, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(109, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(110, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(111, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(112, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(113, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(114, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(115, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(116, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(117, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(118, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(119, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(120, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(121, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(122, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(123, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(124, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(125, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(126, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(127, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(128, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(129, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(130, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(131, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(132, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(133, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(134, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(135, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(136, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(137, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(138, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(139, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(140, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(141, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(142, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(143, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(144, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(145, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(146, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(147, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(148, "ann1.bmp");
            // 
            // simpleButton1
            // 
            this.simpleButton1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.simpleButton1.Location = new System.Drawing.Point(357, 281);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(87, 31);
            this.simpleButton1.TabIndex = 16;
            this.simpleButton1.Text = "关闭";
            this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // panelControl1
            // 
            this.panelControl1.Appearance.BackColor = System.Drawing.Color.White;
            this.panelControl1.Appearance.Options.UseBackColor = true;
            this.panelControl1.Controls.Add(this.labelControl3);
            this.panelControl1.Controls.Add(this.labelControl2);
            this.panelControl1.Controls.Add(this.labelControl1);
            this.panelControl1.Controls.Add(this.treeView1);
            this.panelControl1.Controls.Add(this.buttonEditPGB);
            this.panelControl1.Controls.Add(this.radioGroup1);
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(465, 280);
            this.panelControl1.TabIndex = 14;
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(287, 45);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(60, 14);
            this.labelControl3.TabIndex = 16;
            this.labelControl3.Text = "提取范围：";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(23, 45);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(96, 14);
            this.labelControl2.TabIndex = 15;
            this.labelControl2.Text = "选择提取的图层：";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(22, 12);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(48, 14);
            this.labelControl1.TabIndex = 14;
            this.labelControl1.Text = "提取到：";
            // 
            // buttonEditPGB
            // 
            this.buttonEditPGB.EditValue = "";
            this.buttonEditPGB.Location = new System.Drawing.Point(85, 9);
            this.buttonEditPGB.Name = "buttonEditPGB";
            this.buttonEditPGB.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.buttonEditPGB.Properties.ReadOnly = true;
            this.buttonEditPGB.Size = new System.Drawing.Size(359, 21);
            this.buttonEditPGB.TabIndex = 4;
            this.buttonEditPGB.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEditPGB_ButtonClick);
            // 
            // FormExportFileGDB
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(465, 327);
            this.Controls.Add(this.simpleButtonDataExtract);
            this.Controls.Add(this.simpleButton1);
            this.Controls.Add(this.panelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormExportFileGDB";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "输出GDB";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormExportFileGDB_FormClosing);
            this.Load += new System.EventHandler(this.FormExportFileGDB_Load);
            ((System.ComponentModel.ISupportInitialize)(this.radioGroup1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditPGB.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
