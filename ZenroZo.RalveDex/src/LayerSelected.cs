/*
 * Dialog that lets the user switch the selectability of the map's feature layers on and off
 * through a check-box tree. On load, InitTree mirrors the map's layers into the tree: group and
 * composite layers become branch nodes, and feature layers become leaves checked from Selectable
 * and Valid. SetParentCheckedState then derives each ancestor's check from its leaves. Left clicks
 * on a check box cascade the new state down to descendants and up to ancestors. Only the OK button
 * writes back, walking the tree and setting each feature layer's Selectable from its node.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

namespace ZenroZo.RalveDex
{
    public partial class LayerSelected : XtraForm
    {
        /// <summary>
        /// Container that owns the image list; it is released in Dispose.
        /// </summary>
        private IContainer components = null;
        /// <summary>
        /// Check-box tree whose nodes carry their ILayer in Tag; the single root node has no Tag.
        /// </summary>
        private TreeView treelayer;
        private Label label1;
        /// <summary>
        /// Node icons are taken from this list by index, and SetParentCheckedState also uses
        /// indexes 142, 143, 144 and 148 to recognise feature-layer leaves, so reordering these
        /// images changes both the icons and that detection.
        /// </summary>
        internal ImageList DCIMenuImageList;
        private SimpleButton simpleButton_Apply;
        private SimpleButton simpleButton_Exit;
        /// <summary>
        /// Red mark shown after a successful apply and hidden again on the next mouse press in the
        /// tree.
        /// </summary>
        private LabelControl labelControl1;

        /// <summary>
        /// 清除所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LayerSelected));
            this.treelayer = new System.Windows.Forms.TreeView();
            this.label1 = new System.Windows.Forms.Label();
            this.DCIMenuImageList = new System.Windows.Forms.ImageList(this.components);
            this.simpleButton_Apply = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton_Exit = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.SuspendLayout();
            // 
            // treelayer
            // 
            this.treelayer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.treelayer.Location = new System.Drawing.Point(12, 27);
            this.treelayer.Name = "treelayer";
            this.treelayer.Size = new System.Drawing.Size(231, 273);
            this.treelayer.TabIndex = 0;
            this.treelayer.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treelayer_MouseDown);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "图层列表：";
            // 
            // DCIMenuImageList
            // 
            this.DCIMenuImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("DCIMenuImageList.ImageStream")));
            this.DCIMenuImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.DCIMenuImageList.Images.SetKeyName(0, "");
            this.DCIMenuImageList.Images.SetKeyName(1, "");
            this.DCIMenuImageList.Images.SetKeyName(2, "");
            this.DCIMenuImageList.Images.SetKeyName(3, "");
            this.DCIMenuImageList.Images.SetKeyName(4, "");
            this.DCIMenuImageList.Images.SetKeyName(5, "");
            this.DCIMenuImageList.Images.SetKeyName(6, "");
            this.DCIMenuImageList.Images.SetKeyName(7, "");
            this.DCIMenuImageList.Images.SetKeyName(8, "");
            this.DCIMenuImageList.Images.SetKeyName(9, "");
            this.DCIMenuImageList.Images.SetKeyName(10, "");
            this.DCIMenuImageList.Images.SetKeyName(11, "");
            this.DCIMenuImageList.Images.SetKeyName(12, "");
            this.DCIMenuImageList.Images.SetKeyName(13, "");
            this.DCIMenuImageList.Images.SetKeyName(14, "");
            this.DCIMenuImageList.Images.SetKeyName(15, "");
            this.DCIMenuImageList.Images.SetKeyName(16, "");
            this.DCIMenuImageList.Images.SetKeyName(17, "");
            this.DCIMenuImageList.Images.SetKeyName(18, "");
            this.DCIMenuImageList.Images.SetKeyName(19, "");
            this.DCIMenuImageList.Images.SetKeyName(20, "");
            this.DCIMenuImageList.Images.SetKeyName(21, "");
            this.DCIMenuImageList.Images.SetKeyName(22, "");
            this.DCIMenuImageList.Images.SetKeyName(23, "");
            this.DCIMenuImageList.Images.SetKeyName(24, "");
            this.DCIMenuImageList.Images.SetKeyName(25, "");
            this.DCIMenuImageList.Images.SetKeyName(26, "");
            this.DCIMenuImageList.Images.SetKeyName(27, "");
            this.DCIMenuImageList.Images.SetKeyName(28, "");
            this.DCIMenuImageList.Images.SetKeyName(29, "");
            this.DCIMenuImageList.Images.SetKeyName(30, "");
            this.DCIMenuImageList.Images.SetKeyName(31, "");
            this.DCIMenuImageList.Images.SetKeyName(32, "");
            this.DCIMenuImageList.Images.SetKeyName(33, "");
            this.DCIMenuImageList.Images.SetKeyName(34, "");
            this.DCIMenuImageList.Images.SetKeyName(35, "");
            this.DCIMenuImageList.Images.SetKeyName(36, "");
            this.DCIMenuImageList.Images.SetKeyName(37, "");
            this.DCIMenuImageList.Images.SetKeyName(38, "");
            this.DCIMenuImageList.Images.SetKeyName(39, "");
            this.DCIMenuImageList.Images.SetKeyName(40, "");
            this.DCIMenuImageList.Images.SetKeyName(41, "");
            this.DCIMenuImageList.Images.SetKeyName(42, "");
            this.DCIMenuImageList.Images.SetKeyName(43, "");
            this.DCIMenuImageList.Images.SetKeyName(44, "");
            this.DCIMenuImageList.Images.SetKeyName(45, "");
            this.DCIMenuImageList.Images.SetKeyName(46, "");
            this.DCIMenuImageList.Images.SetKeyName(47, "");
            this.DCIMenuImageList.Images.SetKeyName(48, "");
            this.DCIMenuImageList.Images.SetKeyName(49, "");
            this.DCIMenuImageList.Images.SetKeyName(50, "");
            this.DCIMenuImageList.Images.SetKeyName(51, "");
            this.DCIMenuImageList.Images.SetKeyName(52, "");
            this.DCIMenuImageList.Images.SetKeyName(53, "");
            this.DCIMenuImageList.Images.SetKeyName(54, "");
            this.DCIMenuImageList.Images.SetKeyName(55, "");
            this.DCIMenuImageList.Images.SetKeyName(56, "");
            this.DCIMenuImageList.Images.SetKeyName(57, "");
            this.DCIMenuImageList.Images.SetKeyName(58, "");
            this.DCIMenuImageList.Images.SetKeyName(59, "");
            this.DCIMenuImageList.Images.SetKeyName(60, "");
            this.DCIMenuImageList.Images.SetKeyName(61, "");
            this.DCIMenuImageList.Images.SetKeyName(62, "");
            this.DCIMenuImageList.Images.SetKeyName(63, "");
            this.DCIMenuImageList.Images.SetKeyName(64, "");
            this.DCIMenuImageList.Images.SetKeyName(65, "");
            this.DCIMenuImageList.Images.SetKeyName(66, "");
            this.DCIMenuImageList.Images.SetKeyName(67, "");
            this.DCIMenuImageList.Images.SetKeyName(68, "");
            this.DCIMenuImageList.Images.SetKeyName(69, "");
            this.DCIMenuImageList.Images.SetKeyName(70, "");
            this.DCIMenuImageList.Images.SetKeyName(71, "");
            this.DCIMenuImageList.Images.SetKeyName(72, "");
            this.DCIMenuImageList.Images.SetKeyName(73, "");
            this.DCIMenuImageList.Images.SetKeyName(74, "");
            this.DCIMenuImageList.Images.SetKeyName(75, "");
            this.DCIMenuImageList.Images.SetKeyName(76, "");
            this.DCIMenuImageList.Images.SetKeyName(77, "");
            this.DCIMenuImageList.Images.SetKeyName(78, "");
            this.DCIMenuImageList.Images.SetKeyName(79, "");
            this.DCIMenuImageList.Images.SetKeyName(80, "");
            this.DCIMenuImageList.Images.SetKeyName(81, "");
            this.DCIMenuImageList.Images.SetKeyName(82, "");
            this.DCIMenuImageList.Images.SetKeyName(83, "");
            this.DCIMenuImageList.Images.SetKeyName(84, "");
            this.DCIMenuImageList.Images.SetKeyName(85, "");
            this.DCIMenuImageList.Images.SetKeyName(86, "");
            this.DCIMenuImageList.Images.SetKeyName(87, "");
            this.DCIMenuImageList.Images.SetKeyName(88, "");
            this.DCIMenuImageList.Images.SetKeyName(89, "");
            this.DCIMenuImageList.Images.SetKeyName(90, "");
            this.DCIMenuImageList.Images.SetKeyName(91, "");
            this.DCIMenuImageList.Images.SetKeyName(92, "");
            this.DCIMenuImageList.Images.SetKeyName(93, "");
            this.DCIMenuImageList.Images.SetKeyName(94, "");
            this.DCIMenuImageList.Images.SetKeyName(95, "");
            this.DCIMenuImageList.Images.SetKeyName(96, "");
            this.DCIMenuImageList.Images.SetKeyName(97, "");
            this.DCIMenuImageList.Images.SetKeyName(98, "");
            this.DCIMenuImageList.Images.SetKeyName(99, "");
            this.DCIMenuImageList.Images.SetKeyName(100, "");
            this.DCIMenuImageList.Images.SetKeyName(101, "");
            this.DCIMenuImageList.Images.SetKeyName(102, "");
            this.DCIMenuImageList.Images.SetKeyName(103, "");
            this.DCIMenuImageList.Images.SetKeyName(104, "");
            this.DCIMenuImageList.Images.SetKeyName(105, "");
            this.DCIMenuImageList.Images.SetKeyName(106, "");
            this.DCIMenuImageList.Images.SetKeyName(107, "");
            this.DCIMenuImageList.Images.SetKeyName(108, "");
            this.DCIMenuImageList.Images.SetKeyName(109, "");
            this.DCIMenuImageList.Images.SetKeyName(110, "");
            this.DCIMenuImageList.Images.SetKeyName(111, "");
            this.DCIMenuImageList.Images.SetKeyName(112, "");
            this.DCIMenuImageList.Images.SetKeyName(113, "");
            this.DCIMenuImageList.Images.SetKeyName(114, "");
            this.DCIMenuImageList.Images.SetKeyName(115, "");
            this.DCIMenuImageList.Images.SetKeyName(116, "");
            this.DCIMenuImageList.Images.SetKeyName(117, "");
            this.DCIMenuImageList.Images.SetKeyName(118, "");
            this.DCIMenuImageList.Images.SetKeyName(119, "");
            this.DCIMenuImageList.Images.SetKeyName(120, "");
            this.DCIMenuImageList.Images.SetKeyName(121, "");
            this.DCIMenuImageList.Images.SetKeyName(122, "");
            this.DCIMenuImageList.Images.SetKeyName(123, "");
            this.DCIMenuImageList.Images.SetKeyName(124, "");
            this.DCIMenuImageList.Images.SetKeyName(125, "");
            this.DCIMenuImageList.Images.SetKeyName(126, "");
            this.DCIMenuImageList.Images.SetKeyName(127, "");
            this.DCIMenuImageList.Images.SetKeyName(128, "");
            this.DCIMenuImageList.Images.SetKeyName(129, "");
            this.DCIMenuImageList.Images.SetKeyName(130, "");
            this.DCIMenuImageList.Images.SetKeyName(131, "");
            this.DCIMenuImageList.Images.SetKeyName(132, "");
            this.DCIMenuImageList.Images.SetKeyName(133, "");
            this.DCIMenuImageList.Images.SetKeyName(134, "");
            this.DCIMenuImageList.Images.SetKeyName(135, "");
            this.DCIMenuImageList.Images.SetKeyName(136, "");
            this.DCIMenuImageList.Images.SetKeyName(137, "");
            this.DCIMenuImageList.Images.SetKeyName(138, "");
            this.DCIMenuImageList.Images.SetKeyName(139, "");
            this.DCIMenuImageList.Images.SetKeyName(140, "");
            this.DCIMenuImageList.Images.SetKeyName(141, "");
            this.DCIMenuImageList.Images.SetKeyName(142, "");
            this.DCIMenuImageList.Images.SetKeyName(143, "");
            this.DCIMenuImageList.Images.SetKeyName(144, "");
            this.DCIMenuImageList.Images.SetKeyName(145, "");
            this.DCIMenuImageList.Images.SetKeyName(146, "");
            this.DCIMenuImageList.Images.SetKeyName(147, "");
            this.DCIMenuImageList.Images.SetKeyName(148, "ann1.bmp");
            // 
            // simpleButton_Apply
            // 
            this.simpleButton_Apply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButton_Apply.Location = new System.Drawing.Point(81, 313);
            this.simpleButton_Apply.Name = "simpleButton_Apply";
            this.simpleButton_Apply.Size = new System.Drawing.Size(63, 21);
            this.simpleButton_Apply.TabIndex = 5;
            this.simpleButton_Apply.Text = "确定(&S)";
            this.simpleButton_Apply.Click += new System.EventHandler(this.Button_Ok_Click);
            // 
            // simpleButton_Exit
            // 
            this.simpleButton_Exit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButton_Exit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.simpleButton_Exit.Location = new System.Drawing.Point(169, 313);
            this.simpleButton_Exit.Name = "simpleButton_Exit";
            this.simpleButton_Exit.Size = new System.Drawing.Size(63, 21);
            this.simpleButton_Exit.TabIndex = 6;
            this.simpleButton_Exit.Text = "取消(&Q)";
            this.simpleButton_Exit.Click += new System.EventHandler(this.Button_Cancel_Click);
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.ForeColor = System.Drawing.Color.Red;
            this.labelControl1.Location = new System.Drawing.Point(149, 317);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(9, 14);
            this.labelControl1.TabIndex = 7;
            this.labelControl1.Text = "√";
            this.labelControl1.Visible = false;
            // 
            // LayerSelected
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(255, 346);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.simpleButton_Exit);
            this.Controls.Add(this.simpleButton_Apply);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.treelayer);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "LayerSelected";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "控制图层可选性";
            this.Load += new System.EventHandler(this.LayerSelected_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Map read once from the control in the constructor; the tree is built from this map
        /// object.
        /// </summary>
        private IMap m_pMap;
        /// <summary>
        /// Collects each feature layer as it is placed in the tree, top-level and nested, in build
        /// order.
        /// </summary>
        private ArrayList m_arrFtrLyr;

        public LayerSelected(IMapControlDefault p_MapControl)
        {
           
            // The controls must exist before anything else runs; the tree itself is filled later,
            // in the Load handler.
            InitializeComponent();

            m_arrFtrLyr = new ArrayList();
            mapControl = p_MapControl;
            m_pMap = mapControl.Map;
        }

        /// <summary>
        /// 初始化树
        /// </summary>
        private void InitTree()
        {
            treelayer.Nodes.Clear();
            treelayer.CheckBoxes = true;
            // Single root (image 87) that holds every layer node; it starts checked and is
            // corrected by SetParentCheckedState after the build.
            TreeNode rootNode = new TreeNode("空间数据库",87,87);
            rootNode.Checked = true;
            treelayer.Nodes.Add(rootNode);
            TreeNode dataSouceNode = new TreeNode();
            ILayer pLayer = null;
            IFeatureLayer pFeatureLayer = null;           

            // Only top-level layers are visited here; nested members are reached through
            // AddGroupLayer.
            for (int i = 0; i < m_pMap.LayerCount; i++)
            {
                pLayer = m_pMap.get_Layer(i);
                if (pLayer != null)
                {
                    if (pLayer is IFeatureLayer)
                    {
                        pFeatureLayer = pLayer as IFeatureLayer;
                        m_arrFtrLyr.Add(pFeatureLayer);
                        IDataset ds = pFeatureLayer as IDataset;
                        dataSouceNode = new TreeNode();
                        // Text and key are upper-cased before the SdeSeverPre prefix is removed,
                        // so the removal is matched against the upper-cased name.
                        dataSouceNode.Text = pLayer.Name.ToUpper().Replace(ComStructEnumLib.ComClass.SdeSeverPre,"");
                        dataSouceNode.Name = ds.BrowseName.ToUpper().Replace(ComStructEnumLib.ComClass.SdeSeverPre,"");
                        dataSouceNode.Tag = pLayer;
                        // The icon checks run in sequence, and a later match overwrites an earlier
                        // one. A class matching none keeps the node's default image index, and
                        // SetParentCheckedState then treats that node as a branch rather than a
                        // leaf.
                        if (pFeatureLayer.FeatureClass.FeatureType == esriFeatureType.esriFTAnnotation)
                        {

                            dataSouceNode.ImageIndex = 148;
                            dataSouceNode.SelectedImageIndex = 148;
                        }
                        if (pFeatureLayer.FeatureClass.ShapeType == esriGeometryType.esriGeometryPoint)
                        {
                            dataSouceNode.ImageIndex =142;
                            dataSouceNode.SelectedImageIndex = 142;
                        }
                        if (pFeatureLayer.FeatureClass.ShapeType == esriGeometryType.esriGeometryPolyline || pFeatureLayer.FeatureClass.ShapeType == esriGeometryType.esriGeometryPath)
                        {
                            dataSouceNode.ImageIndex = 144;
                            dataSouceNode.SelectedImageIndex = 144;
                        }
                        if (pFeatureLayer.FeatureClass.ShapeType == esriGeometryType.esriGeometryPolygon)
                        {
                            dataSouceNode.ImageIndex = 143;
                            dataSouceNode.SelectedImageIndex = 143;
                        }
                        rootNode.Nodes.Add(dataSouceNode);
                        // A leaf starts checked only when the layer is both selectable and valid;
                        // for example, a selectable but invalid layer starts unchecked.
                        if (pFeatureLayer.Selectable && pLayer.Valid)
                            dataSouceNode.Checked = true;
                        else
                            dataSouceNode.Checked = false;
                    }
                }
                // Group layers become checked branch nodes with image 59, and their members are
                // added beneath them by AddGroupLayer.
                if (pLayer is IGroupLayer)
                {
                    dataSouceNode = new TreeNode();
                    dataSouceNode.Text = pLayer.Name;
                    dataSouceNode.ImageIndex = 59;
                    dataSouceNode.SelectedImageIndex = 59;
                    dataSouceNode.Tag = pLayer;
                    dataSouceNode.Checked = true;
                    rootNode.Nodes.Add(dataSouceNode);
                    ICompositeLayer pComGroupLayer = pLayer as ICompositeLayer;
                    AddGroupLayer(pComGroupLayer, dataSouceNode);
                }
            }
            // Only the root is expanded, so the first level is visible while nested groups stay
            // collapsed.
            treelayer.Nodes[0].Expand();
        }

        /// <summary>
        /// 添加一个组图层到树节点
        /// </summary>
        /// <param name="grpLayer">组图层对象</param>
        /// <param name="ParentNode">树节点</param>
        private void AddGroupLayer(ICompositeLayer grpLayer, TreeNode ParentNode)
        {
            IFeatureLayer pFeatureLayer = null;
            TreeNode dataSouceNode = new TreeNode();
            if (grpLayer != null)
            {
               
                // Walks the composite's members in order and recurses into nested composites, so
                // branches mirror the layer hierarchy at any depth; a null composite adds nothing.
                for (int i = 0; i < grpLayer.Count; i++)
                {
                    ILayer pLayer = grpLayer.get_Layer(i);
                    // Composite layers other than annotation layers become checked branch nodes
                    // with image 59 and are descended into.
                    if (pLayer is ICompositeLayer && !(pLayer is IAnnotationLayer))
                    {
                        dataSouceNode = new TreeNode();
                        dataSouceNode.Text = pLayer.Name;
                        dataSouceNode.Tag = pLayer; 
                        dataSouceNode.ImageIndex = 59;
                        dataSouceNode.SelectedImageIndex = 59;
                        dataSouceNode.Checked = true;
                        ParentNode.Nodes.Add(dataSouceNode);
                        ICompositeLayer pComGroupLayer = pLayer as ICompositeLayer;
                        AddGroupLayer(pComGroupLayer, dataSouceNode);
                    }
                    // Feature members become leaves exactly as in InitTree, with the same prefix
                    // stripping, the same icon order and the same Selectable-and-Valid check.
                    if (pLayer is IFeatureLayer)
                    {
                        pFeatureLayer = pLayer as IFeatureLayer;
                       
                            m_arrFtrLyr.Add(pFeatureLayer);
                            IDataset ds = pFeatureLayer as IDataset;
                            dataSouceNode = new TreeNode();
                            dataSouceNode.Text = pLayer.Name.ToUpper().Replace(ComStructEnumLib.ComClass.SdeSeverPre, "");
                            dataSouceNode.Name = ds.BrowseName.ToUpper().Replace(ComStructEnumLib.ComClass.SdeSeverPre, "");
                            dataSouceNode.Tag = pLayer;
                            if (pFeatureLayer.FeatureClass.FeatureType == esriFeatureType.esriFTAnnotation)
                            {

                                dataSouceNode.ImageIndex = 148;
                                dataSouceNode.SelectedImageIndex = 148;
                            }
                            if (pFeatureLayer.FeatureClass.ShapeType == esriGeometryType.esriGeometryPoint)
                            {
                                dataSouceNode.ImageIndex = 142;
                                dataSouceNode.SelectedImageIndex = 142;
                            }
                            if (pFeatureLayer.FeatureClass.ShapeType == esriGeometryType.esriGeometryPolyline || pFeatureLayer.FeatureClass.ShapeType == esriGeometryType.esriGeometryPath)
                            {
                                dataSouceNode.ImageIndex = 144;
                                dataSouceNode.SelectedImageIndex = 144;
                            }
                            if (pFeatureLayer.FeatureClass.ShapeType == esriGeometryType.esriGeometryPolygon)
                            {
                                dataSouceNode.ImageIndex = 143;
                                dataSouceNode.SelectedImageIndex = 143;
                            }
                            ParentNode.Nodes.Add(dataSouceNode);
                            if (pFeatureLayer.Selectable && pLayer.Valid)
                            {
                                dataSouceNode.Checked = true;
                            }
                            else dataSouceNode.Checked = false;
                    }
                }
            }
        }

        /// <summary>
        /// 选中所有父节点
        /// </summary>
        /// <param name="node"></param>
        private void CheckedParentNode(TreeNode node)
        {
            // Marks every ancestor up to the root as checked, without looking at siblings.
            if (node.Parent != null)
            {
                node.Parent.Checked = true;
                CheckedParentNode(node.Parent);
            }
        }
        /// <summary>
        /// 打开窗体时触发
        /// </summary>
        private void LayerSelected_Load(object sender, EventArgs e)
        {
            // The order matters: the tree must exist before ancestor checks can be derived from
            // its leaves.
            InitTree();
            SetParentCheckedState();
        }
        /// <summary>
        /// 点击确认按钮触发
        /// </summary>
        private void Button_Ok_Click(object sender, EventArgs e)
        {
            try
            {
                ILayer pLayer;
                IFeatureLayer pFeatLyr;
               
                // Only the top level is iterated. The root carries no layer, so it falls to
                // SetLayerSeleted, which walks everything beneath it.
                foreach (TreeNode node in this.treelayer.Nodes)
                {
                    pLayer = node.Tag as ILayer;
                    if (pLayer is IFeatureLayer)
                    {
                        pFeatLyr = pLayer as IFeatureLayer ;
                        pFeatLyr.Selectable = node.Checked;
                    }
                    else
                    {
                        SetLayerSeleted(node);
                    }
                }
                // The mark appears only when every write in the loop succeeded.
                this.labelControl1.Visible = true;
            }
            catch (Exception )
            {
                // Any failure shows a generic message; layers updated before the failure keep
                // their new Selectable value.
                XtraMessageBox.Show("出错");
            }
        }
        /// <summary>
        /// 取消按钮
        /// </summary>
        private void Button_Cancel_Click(object sender, System.EventArgs e)
        {
            // Closes without writing; anything already applied with OK stays on the layers.
            this.Close();
        }
        /// <summary>
        /// 设置所有父节点是否选中
        /// </summary>
        private void SetParentCheckedState()
        {
            // Visits the top-level nodes. Leaves are recognised by their feature-layer icon
            // indexes, and any other node is searched for leaves below it.
            foreach (TreeNode node in this.treelayer.Nodes)
            {
                if (node.ImageIndex == 142 || node.ImageIndex == 143 || node.ImageIndex == 144||node.ImageIndex ==148)
                {
                    SetCheckedParentNodes(node);
                }
                else
                    SetParentCheckedState(node);
            }
        }
        /// <summary>
        /// 设置父节点是否选中
        /// </summary>
        /// <param name="node"></param>
        private void SetParentCheckedState(TreeNode node)
        {
            // Each leaf found starts a climb to the root through SetCheckedParentNodes, so an
            // ancestor is recomputed once per leaf beneath it, each time from its children's
            // current states.
            if (node.ImageIndex == 142 || node.ImageIndex == 143 || node.ImageIndex == 144||node.ImageIndex ==148)
                SetCheckedParentNodes(node);
            else
            {
                foreach (TreeNode childnode in node.Nodes)
                { 
                        if (childnode.ImageIndex == 142 || childnode.ImageIndex == 143 ||
                            childnode.ImageIndex == 144 || childnode.ImageIndex == 148)
                            SetCheckedParentNodes(childnode);
                        else
                            SetParentCheckedState(childnode);

                    
                }
            }
        }
        /// <summary>
        /// Sets the checked child nodes.
        /// </summary>
        /// <param name="node">The node.</param>
        private void SetCheckedChildNodes(TreeNode node)
        {
            // Copies each node's state to its children depth-first, so the whole subtree ends up
            // equal to the starting node.
            for (int i = 0; i < node.Nodes.Count; i++)
            {
                node.Nodes[i].Checked = node.Checked;
                SetCheckedChildNodes(node.Nodes[i]);
            }
        }
        /// <summary>
        /// Sets the checked child nodes.
        /// </summary>
        /// <param name="node">The node.</param>
        /// <param name="bCheck">if set to <c>true</c> [b check].</param>
        private void SetCheckedChildNodes(TreeNode node, bool bCheck)
        {
            // Sets the direct children to bCheck, then the one-argument overload copies each
            // child's new state further down, so every descendant gets bCheck while the node
            // itself is left unchanged.
            for (int i = 0; i < node.Nodes.Count; i++)
            {
                node.Nodes[i].Checked = bCheck;
                SetCheckedChildNodes(node.Nodes[i]);

            }
        }
        /// <summary>
        /// 设置所有父节点选中状态
        /// </summary>
        /// <param name="node"></param>
        private void SetCheckedParentNodes(TreeNode node)
        {
            if (node.Parent != null)
            {
                // A parent takes the node's state only when all its children agree with it; any
                // mixture leaves the parent checked. For example, children checked and unchecked
                // give a checked parent, while two unchecked children give an unchecked parent.
                // The same rule is then applied one level up.
                bool bCheck = true;
                for (int i = 0; i < node.Parent.Nodes.Count; i++)
                {
                    if (node.Checked != node.Parent.Nodes[i].Checked)
                    {
                        bCheck = false;
                        break;
                    }
                }
                node.Parent.Checked = bCheck ? node.Checked : true;
                SetCheckedParentNodes(node.Parent);
            }
        }
        private void SetCheckedParentNodes(TreeNode node, bool bCheck)
        {
            if (node.Parent != null)
            {
                // In this variant the node's own check has not changed yet, so the node is skipped
                // in the comparison and bCheck stands for its state. For example, clicking the
                // only checked child of three gives bCheck false; the other two are unchecked, so
                // the parent is unchecked. Levels above use the one-argument overload with actual
                // states.
                bool bCheck1 = true;
                for (int i = 0; i < node.Parent.Nodes.Count; i++)
                {
                    if (bCheck != node.Parent.Nodes[i].Checked && node != node.Parent.Nodes[i])
                    {
                        bCheck1 = false;
                        break;
                    }
                }
                node.Parent.Checked = bCheck1 ? bCheck : true;
                SetCheckedParentNodes(node.Parent);
            }
        }
        /// <summary>
        /// 设置选中状态
        /// </summary>
        /// <param name="parentNode"></param>
        private void SetLayerSeleted(TreeNode parentNode)
        {
            ILayer pLayer;
            IFeatureLayer pFeatLyr;
            
            // Writes each feature leaf's check to its Selectable and descends into composite
            // nodes; a node whose Tag is neither is skipped together with everything below it.
            foreach (TreeNode node in parentNode.Nodes)
            {
                pLayer = node.Tag as ILayer;
                if (pLayer is IFeatureLayer)
                {
                    pFeatLyr = pLayer as IFeatureLayer;
                    pFeatLyr.Selectable = node.Checked;                  
                }
                else if (pLayer is ICompositeLayer)
                {
                    SetLayerSeleted(node);
                }
                    
            }
        }

        /// <summary>
        /// 单击是对节点的选中状态
        /// </summary>
        private void treelayer_MouseDown(object sender, MouseEventArgs e)
        {
            // Any press in the tree hides the applied mark, so the mark only shows until the tree
            // is touched again.
            this.labelControl1.Visible = false;
            if (e.Button == MouseButtons.Left)
            {
                TreeViewHitTestInfo hitTest = this.treelayer.HitTest(
                    new Point(e.X, e.Y));
                // Only left presses on the check box itself cascade the state to related nodes.
                if (hitTest.Location == TreeViewHitTestLocations.StateImage)
                    SetCheckedNode(hitTest.Node);
            }

        }
        /// <summary>
        /// 设置节点状态
        /// </summary>
        /// <param name="node"></param>
        private void SetCheckedNode(TreeNode node)
        {
            this.treelayer.SelectedNode = node;
            // BeginUpdate and EndUpdate suspend repainting while many nodes change.
            this.treelayer.BeginUpdate();
            // bCheck is the inverse of the node's current Checked value; this method changes the
            // node's descendants and ancestors but not the node itself.
            bool bCheck = false;
            if (node.Checked)
            {
                bCheck = false;
            }
            else
            {
                bCheck = true;
            }
            SetCheckedChildNodes(node, bCheck);
            SetCheckedParentNodes(node, bCheck);
            this.treelayer.EndUpdate();
        }
    }
}
