/*
 * Searches SDE feature layers in the current map for records whose searchable fields contain the
 * letters of a keyword in order. On load, the form turns the map's layers into a check-box tree of
 * group and layer nodes, then sets each group's box from the boxes below it. Clicking a check box
 * passes the new state down to descendants and up through ancestors. The query button builds a
 * LIKE pattern and walks the checked nodes. It runs one SQL select per layer, gathers the tables
 * in a shared DataSet and hands it to a new result window. Layer nodes are told apart from group
 * nodes only by image index, and the last index seen is kept in a field that the SQL builder
 * reads.
 */
using System;
using System.Collections;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.SystemUI;
using ComStructEnumLib;

using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Controls;

namespace ZenroZo.AlveZa
{
    internal partial class MHQueryForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Map control passed in by the caller; each SQLView and each result window receives it.
        /// </summary>
        private ESRI.ArcGIS.Controls.IMapControlDefault mapControl;
        #region 窗体设计器生成代码
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TreeView treelayer;
        /// <summary>
        /// Created with the components container, so Dispose releases it together with the other
        /// components.
        /// </summary>
        internal System.Windows.Forms.ImageList MELVATIAMenuImageList;
        private DevExpress.XtraEditors.TextEdit textBox1;
        private DevExpress.XtraEditors.SimpleButton btnQuery;


        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the components container is disposed here; the map control and map belong to
            // the caller and are left untouched.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MHQueryForm));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.treelayer = new System.Windows.Forms.TreeView();
            this.MELVATIAMenuImageList = new System.Windows.Forms.ImageList(this.components);
            this.textBox1 = new DevExpress.XtraEditors.TextEdit();
            this.btnQuery = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.textBox1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(14, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(103, 14);
            this.label1.TabIndex = 0;
            this.label1.Text = "输入查找字符串：";
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(14, 66);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(103, 14);
            this.label2.TabIndex = 2;
            this.label2.Text = "请选择查找图层：";
            // 
            // treelayer
            // 
            this.treelayer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.treelayer.CheckBoxes = true;
            this.treelayer.ImageIndex = 0;
            this.treelayer.ImageList = this.MELVATIAMenuImageList;
            this.treelayer.ItemHeight = 16;
            this.treelayer.Location = new System.Drawing.Point(14, 91);
            this.treelayer.Name = "treelayer";
            this.treelayer.SelectedImageIndex = 0;
            this.treelayer.Size = new System.Drawing.Size(294, 338);
            this.treelayer.TabIndex = 3;
            this.treelayer.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treelayer_MouseDown);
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
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(17, 33);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(291, 21);
            this.textBox1.TabIndex = 5;
            // 
            // btnQuery
            // 
            this.btnQuery.Location = new System.Drawing.Point(330, 29);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(86, 25);
            this.btnQuery.TabIndex = 6;
            this.btnQuery.Text = "查找";
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // MHQueryForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(439, 512);
            this.Controls.Add(this.btnQuery);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.treelayer);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "MHQueryForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "模糊查询";
            this.Load += new System.EventHandler(this.MHQueryForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.textBox1.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #endregion

        /// <summary>
        /// Map whose top-level layers InitTree walks; it is taken from the map control once, in the
        /// constructor.
        /// </summary>
        private ESRI.ArcGIS.Carto.IMap m_pMap;

        /// <summary>
        /// Most recent result window; each search replaces the reference with a new window.
        /// </summary>
        private QueryResultForm result;
        /// <summary>
        /// Rebuilt for every layer queried, so it only describes the node passed to the latest
        /// GetDataFromFeatureLayer call.
        /// </summary>
        private SQLView sqlView;

        ArrayList m_arrFtrLyr;

        /// <summary>
        /// Holds one table per queried layer. The same instance is cleared and refilled on every
        /// search and then assigned to the new result window.
        /// </summary>
        DataSet dataset;
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="inMapControl"></param>
        public MHQueryForm(ESRI.ArcGIS.Controls.IMapControlDefault inMapControl)
        {
            InitializeComponent();
            // Layers are appended to this list each time InitTree runs.
            m_arrFtrLyr = new ArrayList();
            this.mapControl = inMapControl;
            // InitTree reads layers from this map, so the map control must already hold a map when
            // the form is built.
            m_pMap = inMapControl.Map;
            dataset = new DataSet();
        }

        /// <summary>
        /// 初始化
        /// </summary>
        private void MHQueryForm_Load(object sender, EventArgs e)
        {
            // The tree must exist before parent check states are derived from its leaves.
            InitTree();
            SetParentCheckedState();
        }

        #region Window组件事件
        /// <summary>
        /// 初始化树
        /// </summary>
        private void InitTree()
        {
            // Clearing first lets InitTree rebuild the tree from scratch; the single root added
            // next is always Nodes[0].
            treelayer.Nodes.Clear();
            treelayer.CheckBoxes = true;
            // The root uses image 87, which is not one of the layer indexes, so every other method
            // treats it as a group and recurses into it.
            TreeNode tnRoot = new TreeNode("空间数据库", 87, 87);
            tnRoot.Checked = true;
            treelayer.Nodes.Add(tnRoot);
            TreeNode newroot = new TreeNode();
            IFeatureWorkspace featureWorkspace = ZenroZo.FrameWork.Global.SdeFeatureWorkspace;
            ILayer pTmp = null;
            IFeatureLayer pFtrLyr = null;
            // Only top-level map layers are read here; anything nested inside a group layer is
            // reached through AddGroupLayer.
            for (int i = 0; i < m_pMap.LayerCount; i++)
            {
                pTmp = m_pMap.get_Layer(i);

                if (pTmp == null) continue;
                // Feature layers whose data source type is not SDE get no node at all, so they can
                // never be searched.
                if (pTmp is IFeatureLayer)
                {
                    pFtrLyr = pTmp as IFeatureLayer;
                    // Both the English and the Chinese wording of the data source type are
                    // matched, so SDE layers are found under either language setting.
                    if (pFtrLyr.DataSourceType.Contains("SDE Feature Class") || pFtrLyr.DataSourceType.Contains("SDE 要素类"))
                    {
                        m_arrFtrLyr.Add(pFtrLyr);

                        IDataset pdt = pFtrLyr.FeatureClass as IDataset;
                        newroot = new TreeNode();
                        // The caption is upper-cased before the prefix is removed, so the prefix
                        // is stripped only where its upper-case form appears.
                        newroot.Text = pTmp.Name.ToUpper().Replace(ComClass.SdeSeverPre, "");
                        newroot.Name = pdt.BrowseName.ToUpper().Replace(ComClass.SdeSeverPre, "");
                        newroot.Tag = pdt.BrowseName.ToUpper().Replace(ComClass.SdeSeverPre, "");
                        // The shape-type checks run after the annotation check, so a later match
                        // replaces 148. A layer that matches none of them keeps the TreeNode
                        // default index of -1; it is then handled like a group node and never
                        // queried.
                        if (pFtrLyr.FeatureClass.FeatureType == ESRI.ArcGIS.Geodatabase.esriFeatureType.esriFTAnnotation)
                        {
                            newroot.ImageIndex = 148;
                            newroot.SelectedImageIndex = 148;
                        }
                        if (pFtrLyr.FeatureClass.ShapeType == ESRI.ArcGIS.Geometry.esriGeometryType.esriGeometryPoint)
                        {
                            newroot.ImageIndex = 142;
                            newroot.SelectedImageIndex = 142;
                        }
                        if (pFtrLyr.FeatureClass.ShapeType == ESRI.ArcGIS.Geometry.esriGeometryType.esriGeometryMultipoint ||
                            pFtrLyr.FeatureClass.ShapeType == ESRI.ArcGIS.Geometry.esriGeometryType.esriGeometryPolyline)
                        {
                            newroot.ImageIndex = 144;
                            newroot.SelectedImageIndex = 144;
                        }
                        if (pFtrLyr.FeatureClass.ShapeType == ESRI.ArcGIS.Geometry.esriGeometryType.esriGeometryPolygon)
                        {
                            newroot.ImageIndex = 143;
                            newroot.SelectedImageIndex = 143;
                        }

                        tnRoot.Nodes.Add(newroot);
                        // A layer starts checked only if it is visible on the map and valid; group
                        // nodes always start checked.
                        if (((IMapLayers)m_pMap).IsLayerVisible(pFtrLyr) && pTmp.Valid)
                            newroot.Checked = true;
                        else
                            newroot.Checked = false;

                    }
                }
                // Group layers become nodes with image 59. Their children are added by
                // AddGroupLayer, with this node as parent.
                if (pTmp is IGroupLayer)
                {
                    newroot = new TreeNode();
                    newroot.Text = pTmp.Name;
                    newroot.ImageIndex = 59;
                    newroot.SelectedImageIndex = 59;
                    newroot.Tag = pTmp.Name;

                    newroot.Checked = true;
                    tnRoot.Nodes.Add(newroot);
                    ESRI.ArcGIS.Carto.ICompositeLayer pGrpLYr = pTmp as ESRI.ArcGIS.Carto.ICompositeLayer;
                    AddGroupLayer(pGrpLYr, newroot);
                }

            }
            // The root was added at the start of this method, so Nodes[0] always exists here.
            treelayer.Nodes[0].Expand();
        }
        /// <summary>
        /// 添加组图层
        /// </summary>
        /// <param name="grpLayer"></param>
        /// <param name="ParentNode"></param>
        private void AddGroupLayer(ESRI.ArcGIS.Carto.ICompositeLayer grpLayer, TreeNode ParentNode)
        {
            // Reused for every child. Each branch below assigns a new TreeNode before filling it,
            // so no child ever shares a node object with another.
            IFeatureLayer pFtrLyr = null;
            TreeNode pNode = new TreeNode();
            // A null composite adds nothing and leaves ParentNode without children.
            if (grpLayer != null)
            {
                for (int i = 0; i < grpLayer.Count; i++)
                {

                    ILayer ptmpLyr = grpLayer.get_Layer(i);

                    // Annotation layers are composite too, but they are not expanded as groups.
                    // They fall through to the feature-layer branch below and become a single
                    // node.
                    if (ptmpLyr is ESRI.ArcGIS.Carto.ICompositeLayer && (!(ptmpLyr is IAnnotationLayer)))
                    {
                        pNode = new TreeNode();
                        pNode.Text = ptmpLyr.Name;
                        pNode.Tag = ptmpLyr.Name;


                        pNode.ImageIndex = 59;
                        pNode.SelectedImageIndex = 59;

                        pNode.Checked = true;

                        ParentNode.Nodes.Add(pNode);

                        ESRI.ArcGIS.Carto.ICompositeLayer pGrpLayer = ptmpLyr as ESRI.ArcGIS.Carto.ICompositeLayer;

                        AddGroupLayer(pGrpLayer, pNode);

                    }

                    // This check runs even when the group branch above has just run; a layer that
                    // is both composite and a feature layer is handled by both branches.
                    if (ptmpLyr is IFeatureLayer)
                    {
                        pFtrLyr = ptmpLyr as IFeatureLayer;
                        // Layers inside groups start checked whatever their map visibility, unlike
                        // top-level layers in InitTree. SetParentCheckedState then adjusts the
                        // groups above them.
                        if (pFtrLyr.DataSourceType.Contains("SDE Feature Class") || pFtrLyr.DataSourceType.Contains("SDE 要素类"))
                        {
                            m_arrFtrLyr.Add(pFtrLyr);

                            IDataset pdt = pFtrLyr.FeatureClass as IDataset;
                            pNode = new TreeNode();
                            pNode.Text = ptmpLyr.Name.ToUpper().Replace(ComClass.SdeSeverPre, "");
                            pNode.Name = pdt.BrowseName.ToUpper().Replace(ComClass.SdeSeverPre, "");
                            // The tag stores the prefix-stripped upper-case browse name;
                            // btnQuery_Click and GetDate add the prefix back before looking the
                            // layer up.
                            pNode.Tag = pdt.BrowseName.ToUpper().Replace(ComClass.SdeSeverPre, "");
                            if (pFtrLyr.FeatureClass.FeatureType == ESRI.ArcGIS.Geodatabase.esriFeatureType.esriFTAnnotation)
                            {
                                pNode.ImageIndex = 148;
                                pNode.SelectedImageIndex = 148;
                            }
                            if (pFtrLyr.FeatureClass.ShapeType == ESRI.ArcGIS.Geometry.esriGeometryType.esriGeometryPoint)
                            {
                                pNode.ImageIndex = 142;
                                pNode.SelectedImageIndex = 142;
                            }

                            if (pFtrLyr.FeatureClass.ShapeType == ESRI.ArcGIS.Geometry.esriGeometryType.esriGeometryMultipoint ||
                                pFtrLyr.FeatureClass.ShapeType == ESRI.ArcGIS.Geometry.esriGeometryType.esriGeometryPolyline)
                            {
                                pNode.ImageIndex = 144;
                                pNode.SelectedImageIndex = 144;
                            }

                            if (pFtrLyr.FeatureClass.ShapeType == ESRI.ArcGIS.Geometry.esriGeometryType.esriGeometryPolygon)
                            {
                                pNode.ImageIndex = 143;
                                pNode.SelectedImageIndex = 143;
                            }

                            ParentNode.Nodes.Add(pNode);
                            // Checked is set after the node is attached. No AfterCheck handler is
                            // wired, so this raises no cascade.
                            pNode.Checked = true;
                        }

                    }
                }
            }

        }
        #endregion

        /// <summary>
        /// Called once after InitTree. For every layer leaf it pushes the leaf's state up to the
        /// root, so a group whose layers are all unchecked ends up unchecked.
        /// </summary>
        private void SetParentCheckedState()
        {
            foreach (TreeNode node in treelayer.Nodes)
            {
                // Image indexes 142, 143, 144 and 148 mark feature-layer nodes throughout this
                // form. The query and the check logic use them to tell layers from group nodes, so
                // they must match the icons set in InitTree and AddGroupLayer.
                if (node.ImageIndex == 142 || node.ImageIndex == 143 || node.ImageIndex == 144 || node.ImageIndex == 148)
                    SetCheckedParentNodes(node);
                else
                    SetParentCheckedState(node);

            }
        }
        /// <summary>
        /// Depth-first walk. Layer nodes stop the descent and start an upward pass; other nodes
        /// recurse into their children.
        /// </summary>
        private void SetParentCheckedState(TreeNode node)
        {
            if (node.ImageIndex == 142 || node.ImageIndex == 143 || node.ImageIndex == 144 || node.ImageIndex == 148)
                SetCheckedParentNodes(node);
            else
            {
                foreach (TreeNode tn in node.Nodes)
                {
                    if (tn.ImageIndex == 142 || tn.ImageIndex == 143 || tn.ImageIndex == 144 || tn.ImageIndex == 148)
                        SetCheckedParentNodes(tn);
                    else
                        SetParentCheckedState(tn);
                }
            }
        }

        /// <summary>
        /// 查询按钮响应函数
        /// </summary>
        private void btnQuery_Click(object sender, EventArgs e)
        {
            try
            {
                // Whitespace-only input counts as empty; nothing is cleared and no window opens.
                if (textBox1.Text.Trim() == "")
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("请先输入需要查询的关键字！", "提示");
                    return;
                }
                // Rows and tables from the previous search are removed, so the result window shows
                // only this query.
                dataset.Clear();
                dataset.Tables.Clear();
                // Quotes are doubled after the wildcard pattern is built, so a keyword such as
                // O'Neil stays inside the SQL literal. The result, e.g. " like '%a%b%' ", is kept
                // in strTmp and appended after each searched field name.
                strTmp = " like '" + GetSearchString(textBox1.Text.Trim(), "%").Replace("'", "''") + "' ";

                // Only nodes at the top level are visited here. In the tree InitTree builds, that
                // is the single root, which goes through the group branch into GetDate.
                for (int i = 0; i < treelayer.Nodes.Count; i++)
                {
                    TreeNode node = treelayer.Nodes[i];
                    if (node.Checked == true)
                    {
                        if (node.ImageIndex == 142 || node.ImageIndex == 143 || node.ImageIndex == 144 || node.ImageIndex == 148)
                        {
                            string inLyr = node.Tag.ToString().ToUpper();
                            // Tags are stored without the SDE prefix, and the prefix is added back
                            // when the name lacks it. The check uses the prefix without its dot.
                            if (!inLyr.Contains(ComStructEnumLib.ComClass.SdeSeverPre.Replace(".", "")))
                                inLyr = ComStructEnumLib.ComClass.SdeSeverPre + inLyr;

                            // The layer is resolved by its prefixed name. If none is found, a
                            // message is shown for each such layer and the search goes on with the
                            // next node.
                            IFeatureLayer geolayer = ZenroZo.FrameWork.Global.GetSDELayer(inLyr);
                            if (geolayer != null)
                            {
                                #region
                                DataTable dt = GetDataFromFeatureLayer(strTmp, treelayer.Nodes[i]);
                                // DataSet table names must be unique, so the layer name is
                                // appended after "|". Two nodes with the same caption therefore
                                // still get separate tables.
                                dt.TableName = dt.TableName + "|" + inLyr;
                                dataset.Tables.Add(dt);
                                #endregion
                            }
                            else
                            {
                                DevExpress.XtraEditors.XtraMessageBox.Show("请加载相关图层数据并使图层可见。", "打开图层", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                        }
                        else
                        {
                            // Group nodes are walked recursively; only their checked layer
                            // descendants are queried.
                            GetDate(node);
                        }

                    }
                }
                // The window opens even when no table was added; it then receives an empty
                // DataSet.
                result = new QueryResultForm();
                result.mapControl = mapControl;
                result.Text = "模糊查询";
                result.dataset = dataset;

                result.Show();
            }
            catch (Exception ex)
            {
                // Errors are written only to the console, and the result window is not opened.
                Console.WriteLine(ex.Message);
            }
        }

        int m_CurNodeImageIndex;
        /// <summary>
        /// Visits only checked descendants. An unchecked group hides all of its layers, even ones
        /// whose own boxes are still checked.
        /// </summary>
        private void GetDate(TreeNode node)
        {
            foreach (TreeNode n in node.Nodes)
            {
                if (n.Checked == false)
                    continue;
                else
                {
                    if (n.ImageIndex == 142 || n.ImageIndex == 143 || n.ImageIndex == 144 || n.ImageIndex == 148)
                    {
                        // Stored for GetDataFromFeatureLayer, which chooses the shape columns from
                        // this value.
                        m_CurNodeImageIndex = n.ImageIndex;
                        string inLyr = n.Tag.ToString().ToUpper();
                        if (!inLyr.Contains(ComStructEnumLib.ComClass.SdeSeverPre.Replace(".", "")))
                            inLyr = ComStructEnumLib.ComClass.SdeSeverPre + inLyr;
                        // The same lookup and message as in btnQuery_Click, once for each checked
                        // layer node.
                        IFeatureLayer geolayer = ZenroZo.FrameWork.Global.GetSDELayer(inLyr);
                        if (geolayer != null)
                        {
                            
                            DataTable dt = GetDataFromFeatureLayer(strTmp, n);
                            // Layers with no matches are left out here, unlike top-level layers,
                            // which are added even when empty.
                            if (dt == null || dt.Rows.Count == 0)
                                continue;
                            dt.TableName = dt.TableName + "|" + inLyr;
                            dataset.Tables.Add(dt);

                        }
                        else
                        {
                            DevExpress.XtraEditors.XtraMessageBox.Show("请加载相关图层数据并使图层可见。", "打开图层", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }
                    else
                        GetDate(n);
                }
            }
        }
        /// <summary>
        /// Set in btnQuery_Click before any layer is queried; GetDataFromFeatureLayer takes it as a
        /// parameter of the same name, which hides this field.
        /// </summary>
        string strTmp = "";
        /// <summary>
        /// Wraps every character of the keyword in the wildcard, so "abc" with "%" gives "%a%b%c%",
        /// matching the letters in order with anything between them. An empty input gives just "%".
        /// The caller trims the text and rejects empty input first.
        /// </summary>
        private string GetSearchString(string inString, string all)
        {
            // The result starts with one wildcard, and each character adds itself and one more, so
            // n characters give n+1 wildcards.
            string final = all;
            for (int i = 0; i < inString.Length; i++)
            {
                final += inString.Substring(i, 1);
                final += all;
            }

            return final;
        }

        /// <summary>
        /// 从图层中获取数据
        /// </summary>
        /// <param name="strTmp"></param>
        /// <param name="node"></param>
        /// <returns></returns>
        private DataTable GetDataFromFeatureLayer(string strTmp, TreeNode node)
        {
            // The SQLView for the node supplies the source column names, the display names, the
            // table name and the field type lookup used below.
            sqlView = SQLView.newSQLView(node, mapControl);

            string sqlTmp = "select";

            // A new table named after the node. The table returned from this method is the one
            // GetDBTable produces, not this one.
            DataTable mySqlView = new DataTable(node.Text);
            for (int i = 0; i < sqlView.OldColName.Count; i++)
            {
                // Display names lose ASCII and full-width brackets and slashes before use as
                // column aliases; for example 面积(m2) becomes 面积m2.
                string colName = sqlView.NewColName[i].ToString().Replace("(", "").Replace(")", "").Replace("（", "").Replace("）", "").Replace("/", "");
                // Each column is written as "a.OLD ALIAS," with a trailing comma, which the shape
                // columns below take up or TrimEnd removes.
                sqlTmp += " a." + sqlView.OldColName[i].ToString() + " " + colName + ",";
            }
            // This reads the image index last stored by GetDate. Polygons add area and length and
            // lines add length; these columns take up the trailing comma left by the loop, which
            // is trimmed otherwise.
            if (this.m_CurNodeImageIndex == 143)
                sqlTmp += "a.shape.area,a.shape.len";
            else if (m_CurNodeImageIndex == 144)
                sqlTmp += "a.shape.len";
            else
                sqlTmp = sqlTmp.TrimEnd(",".ToCharArray());

            // Example for a point layer with columns NAME and CODE, both searchable, and keyword
            // x: select a.NAME N1, a.CODE N2 from PREFIXTABLE a where (NAME like '%x%' or CODE
            // like '%x%' ) and the version clause.
            sqlTmp += " from " + ComStructEnumLib.ComClass.SdeSeverPre + sqlView.tableName + " a";

            for (int i = 0; i < sqlView.OldColName.Count; i++)
            {
                string f = sqlView.OldColName[i].ToString();

                // Only fields whose type code is 14 or 5 are searched. The first one opens "where
                // (" and later ones are joined with "or". The bracket is closed below, so the
                // version clause applies to every alternative.
                if (sqlView.GetFldType(node.Text, ZenroZo.Utility.Chi2EngConversion.GetInstance.GetChiFieldName(f, sqlView.tableName)) == 14 || sqlView.GetFldType(node.Text, ZenroZo.Utility.Chi2EngConversion.GetInstance.GetChiFieldName(f, sqlView.tableName)) == 5)
                {
                    // Whether a WHERE exists yet is decided by a text search of the whole
                    // statement built so far.
                    if (sqlTmp.Contains("where"))
                    {
                        sqlTmp += "or " + f + strTmp;
                    }
                    else
                    {
                        sqlTmp += " where (" + f + strTmp;
                    }
                }

            }

            // With no searchable field, only the version clause filters, and every record in the
            // current version is returned.
            if (sqlTmp.Contains("where"))
            {
                // Closes the bracket opened at the first searchable field.
                sqlTmp += ") and " + ZenroZo.FrameWork.Global.CurVersionWhereClause;
            }
            else
            {
                sqlTmp += " where " + ZenroZo.FrameWork.Global.CurVersionWhereClause;
            }

            // Returns null when the SQL fails, after showing the message.
            DataTable dtGras = null;
            try
            {
                // The finished SQL is run through DbUtil; any exception it throws is handled in
                // the catch below.
                dtGras = ZenroZo.Utility.DbUtil.GetInstance.GetDBTable(sqlTmp);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                DevExpress.XtraEditors.XtraMessageBox.Show("配置的SQL语句语法错误，请检查！");
                return null;
            }

            try
            {
                // Non-empty results are renamed to the node caption; an empty table keeps the name
                // GetDBTable gave it, and the caller then appends "|" and the layer name.
                if (dtGras != null && dtGras.Rows.Count != 0)
                {
                    dtGras.TableName = node.Text;
                }
            }
            catch (Exception)
            {
            }

            return dtGras;


        }
        /// <summary>
        /// Copies the node's current state to every descendant, depth first.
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
        /// Sets the direct children to bCheck. Each child's subtree then copies that child's new
        /// state through the one-argument overload.
        /// </summary>
        private void SetCheckedChildNodes(TreeNode node, bool bCheck)
        {
            for (int i = 0; i < node.Nodes.Count; i++)
            {
                node.Nodes[i].Checked = bCheck;
                // Deeper levels copy each child's new state through the one-argument overload.
                SetCheckedChildNodes(node.Nodes[i]);

            }
        }
        /// <summary>
        /// Compares the node with all its siblings, itself included. If they all agree, the parent
        /// takes their state; otherwise the parent is checked. It then repeats one level up, until
        /// a node with no parent is reached.
        /// </summary>
        private void SetCheckedParentNodes(TreeNode node)
        {
            if (node.Parent != null)
            {
                bool bCheck = true;
                for (int i = 0; i < node.Parent.Nodes.Count; i++)
                {

                    if (node.Checked != node.Parent.Nodes[i].Checked)
                    {
                        bCheck = false;
                        break;
                    }
                }
                // A parent is unchecked only when all its children are unchecked. With mixed
                // children it stays checked, because GetDate only descends into checked nodes and
                // would otherwise skip the checked children.
                node.Parent.Checked = bCheck ? node.Checked : true;
                SetCheckedParentNodes(node.Parent);
            }
        }
        /// <summary>
        /// Used only from SetCheckedNode, where bCheck is the state the clicked node is about to
        /// take.
        /// </summary>
        private void SetCheckedParentNodes(TreeNode node, bool bCheck)
        {
            if (node.Parent != null)
            {
                bool allAgree = true;
                for (int i = 0; i < node.Parent.Nodes.Count; i++)
                {

                    // The clicked node is left out of the comparison, because its Checked value
                    // has not flipped yet.
                    if (bCheck != node.Parent.Nodes[i].Checked && node != node.Parent.Nodes[i])
                    {
                        allAgree = false;
                        break;
                    }
                }
                node.Parent.Checked = allAgree ? bCheck : true;
                // Higher levels use the one-argument overload, which reads the parent's state just
                // set above.
                SetCheckedParentNodes(node.Parent);
            }
        }

        private void treelayer_AfterCheck(object sender, TreeViewEventArgs e)
        {
        }

        /// <summary>
        /// Only left clicks on the check box itself cascade; clicks on the label or icon only
        /// select the node in the usual way.
        /// </summary>
        private void treelayer_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                TreeViewHitTestInfo hitTestInfo = treelayer.HitTest(new Point(e.X, e.Y));
                if (hitTestInfo.Location == TreeViewHitTestLocations.StateImage)
                    SetCheckedNode(hitTestInfo.Node);
            }
        }

        /// <summary>
        /// Runs on MouseDown, before the TreeView toggles the box itself. The new state is
        /// therefore the inverse of node.Checked, and the node's own state is left for the control
        /// to flip.
        /// </summary>
        private void SetCheckedNode(TreeNode node)
        {
            // The clicked node is selected, and drawing is suspended until EndUpdate so the many
            // check changes below repaint once.
            this.treelayer.SelectedNode = node;
            this.treelayer.BeginUpdate();
            bool isChecked = false;
            if (node.Checked)
            {
                isChecked = false;
            }
            else
            {
                isChecked = true;
            }
            // Descendants are set before ancestors. The upward pass compares siblings with the new
            // state, and it does not depend on the subtree below the clicked node.
            SetCheckedChildNodes(node, isChecked);
            SetCheckedParentNodes(node, isChecked);
            this.treelayer.EndUpdate();
        }

    }
}
