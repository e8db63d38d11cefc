/*
 * Shows the map's layers as a tree and moves them up or down in both the map and the tree. Each
 * node's Tag holds its ILayer, and its index matches the layer's position, so top-level nodes
 * follow the map order with index 0 on top. LoadMapLayer expands group layers recursively.
 * Top-level layers move with IMap.MoveLayer. A layer inside a group is moved by building a new
 * group with two children swapped, replacing the old group, and rebuilding that group's child
 * nodes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;

namespace ZenroZo.RalveDex
{
	/// <summary>
	/// Summary description for LayersForm.
	/// </summary>
    public class LayersForm : DevExpress.XtraEditors.XtraForm
    {
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private DevExpress.XtraEditors.SimpleButton simpleButton2;
        private DevExpress.XtraEditors.SimpleButton simpleButton3;
        private DevExpress.XtraEditors.SimpleButton simpleButton4;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TreeView treeView1;
        private System.Windows.Forms.ImageList imageList2;
        /// <summary>
        /// Set through Map; while it is null the tree stays empty and the move handlers do nothing.
        /// </summary>
        private IMap m_pMap = null;
        private static int LayerCount = 0; 
        public LayersForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

        }

        /// <summary>
        /// Clean up any resources being used.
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
     

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(LayersForm));
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton2 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton3 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton4 = new DevExpress.XtraEditors.SimpleButton();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // simpleButton1
            // 
            this.simpleButton1.Location = new System.Drawing.Point(272, 16);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.TabIndex = 1;
            this.simpleButton1.Text = "上移";
            this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // simpleButton2
            // 
            this.simpleButton2.Location = new System.Drawing.Point(272, 48);
            this.simpleButton2.Name = "simpleButton2";
            this.simpleButton2.TabIndex = 2;
            this.simpleButton2.Text = "下移";
            this.simpleButton2.Click += new System.EventHandler(this.simpleButton2_Click);
            // 
            // simpleButton3
            // 
            this.simpleButton3.Location = new System.Drawing.Point(272, 88);
            this.simpleButton3.Name = "simpleButton3";
            this.simpleButton3.TabIndex = 3;
            this.simpleButton3.Text = "置顶";
            this.simpleButton3.Visible = false;
            this.simpleButton3.Click += new System.EventHandler(this.simpleButton3_Click);
            // 
            // simpleButton4
            // 
            this.simpleButton4.Location = new System.Drawing.Point(272, 120);
            this.simpleButton4.Name = "simpleButton4";
            this.simpleButton4.TabIndex = 4;
            this.simpleButton4.Text = "置底";
            this.simpleButton4.Visible = false;
            this.simpleButton4.Click += new System.EventHandler(this.simpleButton4_Click);
            // 
            // treeView1
            // 
            this.treeView1.ImageIndex = 4;
            this.treeView1.ImageList = this.imageList2;
            this.treeView1.Location = new System.Drawing.Point(16, 16);
            this.treeView1.Name = "treeView1";
            this.treeView1.Size = new System.Drawing.Size(248, 312);
            this.treeView1.TabIndex = 5;
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            // 
            // imageList2
            // 
            this.imageList2.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = System.Drawing.Color.Magenta;
            // 
            // LayersForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(360, 350);
            this.Controls.Add(this.treeView1);
            this.Controls.Add(this.simpleButton4);
            this.Controls.Add(this.simpleButton3);
            this.Controls.Add(this.simpleButton2);
            this.Controls.Add(this.simpleButton1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LayersForm";
            this.ShowInTaskbar = false;
            this.Text = "调整图层次序";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.LayersForm_Load);
            this.ResumeLayout(false);

        }
        #endregion
        /// <summary>
        /// Write-only and read when the form loads, so it must be assigned before Show; setting it
        /// later does not refill the tree.
        /// </summary>
        public IMap Map
        {
            set
            {

                m_pMap = value;
            }
        }
        /// <summary>
        /// Moves the selected layer one step up, toward index 0; a first node at either level stays
        /// put.
        /// </summary>
        private void simpleButton1_Click(object sender, System.EventArgs e)
        {
            if (m_pMap != null)
            {
                TreeNode node = treeView1.SelectedNode;
                if (node == null)
                {
                    return;
                }
                int intIndex = treeView1.SelectedNode.Index;

                // Top-level case: the map index matches the node index, so moving the layer to
                // intIndex - 1 and reinserting the node there keeps tree and map aligned; a node
                // at index 2 goes to 1 in both.
                if (intIndex > 0 && node.Parent == null)
                {
                    ILayer m_pLayer = treeView1.SelectedNode.Tag as ILayer;

                    m_pMap.MoveLayer(m_pLayer, intIndex - 1);

                    node.Remove();
                    treeView1.Nodes.Insert(intIndex - 1, node);
                    treeView1.SelectedNode = node;
                }
                else if (intIndex > 0 && node.Parent != null)
                {
                    string strName = node.Text;
                    TreeNode treeNodeParent = node.Parent;
                    IGroupLayer pGroupLayer = treeNodeParent.Tag as IGroupLayer;
                    string strBILocationName = pGroupLayer.Name;
                    ICompositeLayer pCompositeLayer = pGroupLayer as ICompositeLayer;
                    int intIndexofParent = treeNodeParent.Index;
                    IGroupLayer pParentGroupLayer = null;
                    // When the group is itself nested, its parent group is kept so the rebuilt
                    // group can go back inside it.
                    if (node.Parent.Parent != null)
                    {
                        pParentGroupLayer = node.Parent.Parent.Tag as IGroupLayer;
                    }

                    IGroupLayer pNewGroupLayer = new GroupLayerClass();
                    if (node.Index > 0)
                    {
                        // Children are copied in order except at positions node.Index - 1 and
                        // node.Index, which take each other's layer; with A, B, C and C selected,
                        // i = 1 takes C and i = 2 takes B, giving A, C, B.
                        for (int i = 0; i < pCompositeLayer.Count; i++)
                        {
                            if (i == node.Index - 1)
                            {
                                pNewGroupLayer.Add(pCompositeLayer.get_Layer(i + 1));
                            }
                            else if (i == node.Index)
                            {
                                pNewGroupLayer.Add(pCompositeLayer.get_Layer(i - 1));
                            }
                            else
                            {
                                pNewGroupLayer.Add(pCompositeLayer.get_Layer(i));
                            }
                        }
                        m_pMap.DeleteLayer(pGroupLayer as ILayer);

                        // The old group's name is carried over so the rebuilt group shows under
                        // the same name.
                        pNewGroupLayer.Name = strBILocationName;

                        // A nested group goes back into its parent group at the old group's index;
                        // a top-level one is added and then moved to that index.
                        if (pParentGroupLayer != null)
                        {
                            IMapLayers ipMapLayers = m_pMap as IMapLayers;
                            ipMapLayers.InsertLayerInGroup(pParentGroupLayer, pNewGroupLayer, true, intIndexofParent);
                        }
                        else
                        {
                            m_pMap.AddLayer(pNewGroupLayer);
                            m_pMap.MoveLayer(pNewGroupLayer, intIndexofParent);
                        }

                        // The child nodes are rebuilt from the new group and the parent's Tag
                        // points at it, so later moves work on the group that is now in the map.
                        treeNodeParent.Nodes.Clear();
                        treeNodeParent.Tag = pNewGroupLayer;
                        pCompositeLayer = pNewGroupLayer as ICompositeLayer;
                        for (int i = 0; i < pCompositeLayer.Count; i++)
                        {
                            ILayer pLayer = pCompositeLayer.get_Layer(i);
                            TreeNode aNode = new TreeNode();
                            aNode.Text = pLayer.Name;
                            aNode.Tag = pLayer;
                            aNode.ImageIndex = 3;
                            treeNodeParent.Nodes.Add(aNode);
                            // The moved layer is reselected by name; if several children share
                            // that name, the last of them ends up selected.
                            if (pLayer.Name == strName)
                            {
                                treeView1.SelectedNode = aNode;
                            }
                            this.LoadMapLayer(pLayer, aNode);
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Moves the selected layer one step down, away from index 0. The whole body sits in a try
        /// with an empty catch, so any exception, including having no node selected, is swallowed
        /// and nothing is shown.
        /// </summary>
        private void simpleButton2_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (m_pMap != null)
                {
                    TreeNode node = treeView1.SelectedNode;
                    int intIndex = treeView1.SelectedNode.Index;
                    // Top-level case: only layers above the last map position move; with 4 layers,
                    // indexes 0 to 2 can go down, and the node is reinserted one place lower to
                    // stay aligned.
                    if ((intIndex >= 0) && (intIndex < (m_pMap.LayerCount - 1)) && node.Parent==null)
                    {
                        ILayer m_pLayer = treeView1.SelectedNode.Tag as ILayer;
                        m_pMap.MoveLayer(m_pLayer, intIndex + 1);

                        node.Remove();
                        treeView1.Nodes.Insert(intIndex + 1, node);
                        treeView1.SelectedNode = node;
                    }                    
                    else if (intIndex >= 0 && node.Parent != null)
                    {
                        string strName = node.Text;
                        TreeNode treeNodeParent = node.Parent;
                        IGroupLayer pGroupLayer = treeNodeParent.Tag as IGroupLayer;
                        string strBILocationName = pGroupLayer.Name;
                        ICompositeLayer pCompositeLayer = pGroupLayer as ICompositeLayer;
                        int intIndexofParent = treeNodeParent.Index;
                        IGroupLayer pParentGroupLayer = null;
                        if (node.Parent.Parent != null)
                        {
                            pParentGroupLayer = node.Parent.Parent.Tag as IGroupLayer;
                        }

                        IGroupLayer pNewGroupLayer = new GroupLayerClass();
                        // Inside a group the last child stays put; otherwise positions node.Index
                        // and node.Index + 1 swap, so A, B, C with A selected becomes B, A, C. The
                        // group and its child nodes are then rebuilt as in the move-up handler.
                        if (node.Index < pCompositeLayer.Count - 1)
                        {
                            for (int i = 0; i < pCompositeLayer.Count; i++)
                            {
                                if (i == node.Index)
                                {
                                    pNewGroupLayer.Add(pCompositeLayer.get_Layer(i + 1));
                                }
                                else if (i == node.Index + 1)
                                {
                                    pNewGroupLayer.Add(pCompositeLayer.get_Layer(i - 1));
                                }
                                else
                                {
                                    pNewGroupLayer.Add(pCompositeLayer.get_Layer(i));
                                }
                            }
                            m_pMap.DeleteLayer(pGroupLayer as ILayer);

                            pNewGroupLayer.Name = strBILocationName;

                            if (pParentGroupLayer != null)
                            {
                                IMapLayers ipMapLayers = m_pMap as IMapLayers;
                                ipMapLayers.InsertLayerInGroup(pParentGroupLayer, pNewGroupLayer, true, intIndexofParent);
                            }
                            else
                            {
                                m_pMap.AddLayer(pNewGroupLayer);
                                m_pMap.MoveLayer(pNewGroupLayer, intIndexofParent);
                            }

                            treeNodeParent.Nodes.Clear();
                            treeNodeParent.Tag = pNewGroupLayer;
                            pCompositeLayer = pNewGroupLayer as ICompositeLayer;
                            for (int i = 0; i < pCompositeLayer.Count; i++)
                            {
                                ILayer pLayer = pCompositeLayer.get_Layer(i);
                                TreeNode aNode = new TreeNode();
                                aNode.Text = pLayer.Name;
                                aNode.Tag = pLayer;
                                aNode.ImageIndex = 3;
                                treeNodeParent.Nodes.Add(aNode);
                                if (pLayer.Name == strName)
                                {
                                    treeView1.SelectedNode = aNode;
                                }
                                this.LoadMapLayer(pLayer, aNode);
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Moves a top-level layer to the top of the map and its node to the first place; the
        /// button is hidden in InitializeComponent, and children of groups are not handled.
        /// </summary>
        private void simpleButton3_Click(object sender, System.EventArgs e)
        {
            if (m_pMap != null)
            {
                TreeNode node = treeView1.SelectedNode;
                int intIndex = treeView1.SelectedNode.Index;
                if (intIndex > 0 && node.Parent == null)
                {
                    ILayer m_pLayer = treeView1.SelectedNode.Tag as ILayer;
                    m_pMap.MoveLayer(m_pLayer, 0);

                    // The node is removed at its old index before it is inserted at 0, so the tree
                    // order again matches the map.
                    treeView1.Nodes.RemoveAt(intIndex);
                    treeView1.Nodes.Insert(0, node);
                    treeView1.SelectedNode = node;
                }
            }
        }

        /// <summary>
        /// Moves a top-level layer to the bottom, map index LayerCount - 1; this button is hidden
        /// as well, and the layer already at the bottom is left alone.
        /// </summary>
        private void simpleButton4_Click(object sender, System.EventArgs e)
        {
            if (m_pMap != null)
            {
                TreeNode node = treeView1.SelectedNode;
                int intIndex = treeView1.SelectedNode.Index;
                if (intIndex >= 0 && intIndex < m_pMap.LayerCount - 1 && node.Parent == null)
                {
                    ILayer m_pLayer = treeView1.SelectedNode.Tag as ILayer;
                    m_pMap.MoveLayer(m_pLayer, m_pMap.LayerCount - 1);

                    treeView1.Nodes.RemoveAt(intIndex);
                    // Top-level nodes equal the map's layers in number, so LayerCount - 1 is also
                    // the last node slot; with 5 layers and index 1 selected, both the layer and
                    // its node end at 4.
                    treeView1.Nodes.Insert(m_pMap.LayerCount - 1, node);
                    treeView1.SelectedNode = node;
                }
            }
        }

        /// <summary>
        /// Fills the tree from scratch: one top-level node per map layer in map order, each with
        /// its layer in Tag, then each group's children below it.
        /// </summary>
        private void LayersForm_Load(object sender, System.EventArgs e)
        {
            this.treeView1.Nodes.Clear();
            if (m_pMap != null)
            {               
                for (int i = 0; i < m_pMap.LayerCount; i++)
                {
                    ILayer pLayer = m_pMap.get_Layer(i);
                    TreeNode aNode = new TreeNode();
                    aNode.Text = pLayer.Name;
                    aNode.Tag = pLayer;
                    aNode.ImageIndex = 3;
                    treeView1.Nodes.Add(aNode);
                    this.LoadMapLayer(pLayer, aNode);
                }
            }
        }

        /// <summary>
        /// Adds a child node for each layer in a group layer and recurses, so nesting of any depth
        /// is mirrored; a layer that is not a group adds nothing.
        /// </summary>
        private void LoadMapLayer(ILayer pLayer, TreeNode node)
        {
            if (pLayer is IGroupLayer)
            {
                ICompositeLayer pCompositeLayer = pLayer as ICompositeLayer;
                for (int i = 0; i < pCompositeLayer.Count; i++)
                {
                    ILayer aLayer = pCompositeLayer.get_Layer(i);
                    TreeNode aNode = new TreeNode();
                    aNode.Text = aLayer.Name;
                    aNode.Tag = aLayer;
                    aNode.ImageIndex = 4;
                    node.Nodes.Add(aNode);
                    this.LoadMapLayer(aLayer, aNode);
                }
            }
        }

        /// <summary>
        /// Selecting a node collapses it, hiding its children after each selection.
        /// </summary>
        private void treeView1_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            if (treeView1.SelectedNode != null)
            {
                treeView1.SelectedNode.Collapse();
            }
        }
    }
}
