/*
 * Component that links a toolbar edit item to a popup tree of map layers and keeps
 * Global.CurrentFeatureLayer in step with the user's choice. Setting BuddyTreeView builds the
 * popup and tree, and dd_RefreshData fills the tree with group layers (image 12) and simple
 * feature layers (image 13), skipping annotation layers. Double-clicking a node closes the popup;
 * HiddenEditor then finds the feature layer named by the selected node, makes it current and
 * writes its name into the edit item. EditValueChanged resolves the name again and raises
 * CurrentFeatureChanged. A map selection change makes the layer of the first selected feature
 * current.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Controls;
using DevExpress.XtraBars;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.esriSystem;

namespace ZenroZo.FrameWork
{
    public class LayerComboxComponent : System.ComponentModel.Component
    {
        private System.ComponentModel.IContainer components;
        internal System.Windows.Forms.ImageList MenuImageList;

        private RepositoryItemComboBox m_BuddyCombox = null;

        /// <summary>
        /// Raised from EditValueChanged after a layer whose name equals the edit value has been
        /// made Global.CurrentFeatureLayer.
        /// </summary>
        public delegate void CurrentFeatureChangedEventHandler();
        public event CurrentFeatureChangedEventHandler CurrentFeatureChanged;

        private RepositoryItemPopupContainerEdit repositoryItemPopupContainerEdit1 = null;

        private DevExpress.XtraBars.BarEditItem m_BarEditItem = null;
        /// <summary>
        /// Map whose layers fill the tree and are searched by name or feature class.
        /// </summary>
        private IMapControlDefault m_pMapControl = null;
  
        
        /// <summary>
        /// Text of the last edit value received.
        /// </summary>
        private string m_LayerName = "";

        /// <summary>
        /// Adding itself to the container lets the container dispose this component along with the
        /// form.
        /// </summary>
        public LayerComboxComponent(System.ComponentModel.IContainer container)
        {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            container.Add(this);

            InitializeComponent();
        }

        public LayerComboxComponent()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Disposing components also disposes MenuImageList, which was created inside that
        /// container.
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

        /// <summary>
        /// The image list comes from the resources; tree nodes use image index 12 for group nodes
        /// and 13 for feature layer nodes.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(LayerComboxComponent));
            this.MenuImageList = new System.Windows.Forms.ImageList(this.components);
            this.MenuImageList.ImageSize = new System.Drawing.Size(16, 16);
            this.MenuImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("MenuImageList.ImageStream")));
            this.MenuImageList.TransparentColor = System.Drawing.Color.Transparent;
        }

        #region PropertyDelegate
        /// <summary>
        /// Expects a BarEditItem. Each assignment subscribes both handlers again, so assigning
        /// twice makes every edit-value change and popup close run the handlers twice.
        /// </summary>
        public object BarEditItem
        {
            set 
            {
                m_BarEditItem = value as BarEditItem;
                m_BarEditItem.EditValueChanged += new EventHandler(m_BarEditItem_EditValueChanged);
                m_BarEditItem.HiddenEditor += new ItemClickEventHandler(m_BarEditItem_HiddenEditor);
            }
        }

        public object BuddyCombox
        {
            set
            {
                m_BuddyCombox = value as RepositoryItemComboBox;
            }
        }
        PopupContainerControl popupContainerControl1;
        System.Windows.Forms.TreeView treeView1;
        /// <summary>
        /// Expects a RepositoryItemPopupContainerEdit. Each assignment builds a new popup and tree
        /// and hooks its double-click; it relies on MenuImageList, which the constructor has
        /// already built.
        /// </summary>
        public object BuddyTreeView
        {
            set
            {

                repositoryItemPopupContainerEdit1 = value as RepositoryItemPopupContainerEdit;
                popupContainerControl1 = new DevExpress.XtraEditors.PopupContainerControl();
                treeView1 = new System.Windows.Forms.TreeView();
                popupContainerControl1.Controls.Add(this.treeView1);
                popupContainerControl1.Location = new System.Drawing.Point(128, 56);
                popupContainerControl1.Name = "popupContainerControl1";
                popupContainerControl1.Size = new System.Drawing.Size(200, 256);
                popupContainerControl1.TabIndex = 4;
                popupContainerControl1.Text = "popupContainerControl1";

                treeView1.Dock = System.Windows.Forms.DockStyle.Fill;
                treeView1.ImageIndex = -1;
                treeView1.Location = new System.Drawing.Point(0, 0);
                treeView1.Name = "treeView1";

                repositoryItemPopupContainerEdit1.PopupControl =popupContainerControl1;
                treeView1.DoubleClick += new EventHandler(treeView1_DoubleClick);
                treeView1.ImageList = this.MenuImageList;
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Call after layers are added or removed so that the tree reflects the map.
        /// </summary>
        public void dd_RefreshData()
        {
            ReloadComboBoxData();
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Does nothing until the tree exists (BuddyTreeView set); with no map control it leaves
        /// the tree empty.
        /// </summary>
        private void ReloadComboBoxData()
        {
            if (treeView1 != null)
            {
                
                treeView1.Nodes.Clear();

                if (m_pMapControl != null)
                {
                    int lLayerCount = m_pMapControl.LayerCount;
                    

                    for (int i = 0; i < lLayerCount; i++)
                    {

                        ILayer pLayer = m_pMapControl.get_Layer(i);
                        
                        // The annotation check comes before the composite check, so annotation
                        // groups are skipped whole rather than expanded.
                        if (pLayer is IAnnotationLayer) continue;
                        if (pLayer is ICompositeLayer)
                        {
                            ICompositeLayer pgLayer = pLayer as ICompositeLayer;
                            // Group node gets image 12; its children are added under it
                            // recursively.
                            TreeNode rootnode = new TreeNode(pLayer.Name, 12, 12);
                            treeView1.Nodes.Add(rootnode);
                            AddGroupLayer(pgLayer,rootnode);
                        }
                        else if (pLayer is IFeatureLayer)
                        {
                            IFeatureLayer pFeatureLayer = pLayer as IFeatureLayer;
                            // A broken data source is logged and skipped here; inside nested
                            // groups AddGroupLayer skips it without logging.
                            try
                            {
                                // Only layers whose feature class is esriFTSimple get a node.
                                if (pFeatureLayer.FeatureClass.FeatureType == esriFeatureType.esriFTSimple)
                                {
                                    TreeNode node1 = new TreeNode(pFeatureLayer.Name, 13, 13);
                                    treeView1.Nodes.Add(node1);
                                }
                            }
                            catch (Exception ex)
                            {
                                Console.Write(ex.Message);
                            }
                        }
                    }
                }
            }

        }
        /// <summary>
        /// Recurses through nested groups to any depth; a nested group always gets a node, even
        /// when none of its children qualify.
        /// </summary>
        private void AddGroupLayer(ICompositeLayer pCompositeLayer,TreeNode parentNode)
        {
            for (int cnt = 0; cnt < pCompositeLayer.Count; cnt++)
            {
               
                ILayer pLayer = pCompositeLayer.get_Layer(cnt);
                if (pLayer is IAnnotationLayer) continue;

                if (pLayer is ICompositeLayer)
                {
                    ICompositeLayer icompositeLayer = pLayer as ICompositeLayer;
                    TreeNode node=new TreeNode(pLayer.Name, 12, 12);
                    parentNode.Nodes.Add(node);
                    AddGroupLayer(icompositeLayer, node);
                }
                else if (pLayer is IFeatureLayer)
                {
                    IFeatureLayer pFeatureLayer = pLayer as IFeatureLayer;
                    // A null feature class is checked here instead of being caught, so broken
                    // layers in groups are silently left out.
                    if (pFeatureLayer.FeatureClass != null && pFeatureLayer.FeatureClass.FeatureType == esriFeatureType.esriFTSimple)
                    {
                        TreeNode node=new TreeNode(pFeatureLayer.Name, 13, 13);
                        parentNode.Nodes.Add(node);
                    }
                }
            }
            


        }

        #endregion


        private void pActiveViewEvents_ItemAdded(object Item)
        {
        }

        private void pActiveViewEvents_ItemDeleted(object Item)
        {
        }

        private void pActiveViewEvents_ContentsCleared()
        {
        }

        private void pActiveViewEvents_ContentsChanged()
        {
        }
        #region 处理选项改变的事件
        /// <summary>
        /// 下拉列表框Item改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_BarEditItem_EditValueChanged(object sender, EventArgs e)
        {
            // The popup closes by writing the layer name here, so the edit value holds a layer
            // name.
            string laysrName = m_BarEditItem.EditValue.ToString();

            m_LayerName = laysrName;
            try
            {
                UID uid = new UIDClass();
                uid.Value = "{40A9E885-5533-11D0-98BE-00805F7CED21}";
                // With recursion on, layers inside groups are enumerated too; the loop stops at
                // the end or at the first item that is not an IFeatureLayer.
                IEnumLayer pEnumLayer = m_pMapControl.Map.get_Layers(uid, true);
                IFeatureLayer pFeatureLayer = pEnumLayer.Next() as IFeatureLayer;
                while (pFeatureLayer != null)
                {
                    // First layer with that exact name wins, so duplicate layer names always
                    // resolve to the earlier one.
                    if (pFeatureLayer.Name == laysrName)
                    {
                        Global.CurrentFeatureLayer = pFeatureLayer;
                        CurrentFeatureChanged();
                        break;
                    }
                    pFeatureLayer = pEnumLayer.Next() as IFeatureLayer;
                }


            }
            catch (Exception ex)
            {
                // Errors are shown to the user instead of being thrown to the editor.
                XtraMessageBox.Show(ex.Message);
            }
          

        }

        private void pActiveViewEvents_SelectionChanged()
        {
        }

        /// <summary>
        /// Compares feature class references, returning the first feature layer that holds this
        /// exact object, or null.
        /// </summary>
        private IFeatureLayer GetFeatureLayer(IFeatureClass pFeatureClass)
        {
            try
            {
                UID uid = new UIDClass();
                uid.Value = "{40A9E885-5533-11D0-98BE-00805F7CED21}";
                IEnumLayer pEnumLayer = m_pMapControl.Map.get_Layers(uid, true);
                IFeatureLayer pFeatureLayer = pEnumLayer.Next() as IFeatureLayer;
                while (pFeatureLayer != null)
                {
                    if (pFeatureLayer.FeatureClass == pFeatureClass)
                    {
                        return pFeatureLayer;
                    }
                    pFeatureLayer = pEnumLayer.Next() as IFeatureLayer;
                }
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message);
                return null;
            }
            return null;
        }

        /// <summary>
        /// Same enumeration as EditValueChanged; the first name match is returned, or null if none
        /// or on error.
        /// </summary>
        private IFeatureLayer GetFeatureLayer(string name)
        {
            try
            {
                UID uid = new UIDClass();
                uid.Value = "{40A9E885-5533-11D0-98BE-00805F7CED21}";
                IEnumLayer pEnumLayer = m_pMapControl.Map.get_Layers(uid, true);
                IFeatureLayer pFeatureLayer = pEnumLayer.Next() as IFeatureLayer;
                while (pFeatureLayer != null)
                {
                    if (pFeatureLayer.Name == name)
                    {
                        return pFeatureLayer;
                    }
                    pFeatureLayer = pEnumLayer.Next() as IFeatureLayer;
                }
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message);
                return null;
            }
            return null;
        }

        #endregion

        #region 控制工具栏下拉列表打开和关闭
        /// <summary>
        /// 控制工具栏下拉列表关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void m_BarEditItem_HiddenEditor(object sender, ItemClickEventArgs e)
        {
            // A selected group node usually has no feature layer of that name, so closing on it
            // changes nothing.
            if (treeView1.SelectedNode != null)
            {
                IFeatureLayer pLayer = GetFeatureLayer(treeView1.SelectedNode.Text);
                if (pLayer != null)
                {
                    Global.CurrentFeatureLayer = pLayer;
                    // Setting EditValue can raise EditValueChanged, which looks the layer up again
                    // and raises CurrentFeatureChanged.
                    m_BarEditItem.EditValue = pLayer.Name;
                }
            }
        }
        void treeView1_DoubleClick(object sender, EventArgs e)
        {
            if (treeView1.SelectedNode != null)
            {
                // Closing the popup leads to HiddenEditor, which applies the selected node.
                popupContainerControl1.OwnerEdit.ClosePopup();
            }
        }
        #endregion

        private void pMapControlEvent_OnSelectionChanged()
        {
            
            // Only the first selected feature is used; its class is mapped back to a layer, which
            // becomes current.
            IEnumFeature enumfeature = m_pMapControl.Map.FeatureSelection as IEnumFeature;

            if (enumfeature!=null)
            {

                IFeature ifeature = enumfeature.Next();

                if (ifeature != null)
                {
                    IFeatureLayer pLayer = GetFeatureLayer(ifeature.Class as IFeatureClass);
                    if (pLayer != null)
                    {
                        Global.CurrentFeatureLayer = pLayer;
                        m_BarEditItem.EditValue = pLayer.Name;
                    }
                }
            }
        }
       
       
        

    }
}
