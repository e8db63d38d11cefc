/*
 * Lets the user choose which feature layers of the page layout's focus map get legend entries: all
 * feature layers are listed on the left, chosen ones on the right. Loading walks group layers
 * recursively to fill the left list and a shared name-to-layer dictionary in ParamClass, then
 * preselects visible layers with a feature intersecting ParamClass.pGeometry into a second shared
 * dictionary. Four buttons share one click handler that moves names between the lists and keeps
 * that second dictionary matching the right list. m_LegendItems maps the right list's names back
 * to layers, keeping those with a unique-value or simple renderer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Display;

namespace ComDll.Legend.UI
{
    using ParamClass = CustomLegendClassByTorrario.Legend.ParamClass;

    /// <summary>
    /// 自定义选择图例用户界面
    /// </summary>
    public class LegendSelectUI : System.Windows.Forms.UserControl
    {
        #region 定义字段
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Source of the active view whose focus map is scanned on load; it is set once by the
        /// constructor.
        /// </summary>
        private AxPageLayoutControl m_PageLayoutControl;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnToLeftAll;
        private System.Windows.Forms.Button btnToLeftOne;
        private System.Windows.Forms.Button btnToRightAll;
        private System.Windows.Forms.Button btnToRightOne;
        private System.Windows.Forms.ListBox MapLayersList;
        private System.Windows.Forms.ListBox LegendItemList;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        #endregion

        #region 析构函数
        /// <summary>
        /// 清除所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnToLeftAll = new System.Windows.Forms.Button();
            this.btnToLeftOne = new System.Windows.Forms.Button();
            this.btnToRightAll = new System.Windows.Forms.Button();
            this.btnToRightOne = new System.Windows.Forms.Button();
            this.MapLayersList = new System.Windows.Forms.ListBox();
            this.LegendItemList = new System.Windows.Forms.ListBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.LegendItemList);
            this.groupBox1.Controls.Add(this.MapLayersList);
            this.groupBox1.Controls.Add(this.btnToLeftAll);
            this.groupBox1.Controls.Add(this.btnToLeftOne);
            this.groupBox1.Controls.Add(this.btnToRightAll);
            this.groupBox1.Controls.Add(this.btnToRightOne);
            this.groupBox1.Location = new System.Drawing.Point(33, 14);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(444, 257);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "选择需要的图例";
            // 
            // btnToLeftAll
            // 
            this.btnToLeftAll.Location = new System.Drawing.Point(187, 187);
            this.btnToLeftAll.Name = "btnToLeftAll";
            this.btnToLeftAll.Size = new System.Drawing.Size(62, 23);
            this.btnToLeftAll.TabIndex = 2;
            this.btnToLeftAll.Text = "全不选";
            this.btnToLeftAll.UseVisualStyleBackColor = true;
            this.btnToLeftAll.Click += new System.EventHandler(menu_click);
            // 
            // btnToLeftOne
            // 
            this.btnToLeftOne.Location = new System.Drawing.Point(187, 158);
            this.btnToLeftOne.Name = "btnToLeftOne";
            this.btnToLeftOne.Size = new System.Drawing.Size(62, 23);
            this.btnToLeftOne.TabIndex = 2;
            this.btnToLeftOne.Text = "<<";
            this.btnToLeftOne.UseVisualStyleBackColor = true;
            this.btnToLeftOne.Click += new System.EventHandler(menu_click);
            // 
            // btnToRightAll
            // 
            this.btnToRightAll.Location = new System.Drawing.Point(187, 96);
            this.btnToRightAll.Name = "btnToRightAll";
            this.btnToRightAll.Size = new System.Drawing.Size(62, 23);
            this.btnToRightAll.TabIndex = 2;
            this.btnToRightAll.Text = "全选";
            this.btnToRightAll.UseVisualStyleBackColor = true;
            this.btnToRightAll.Click += new System.EventHandler(menu_click);
            // 
            // btnToRightOne
            // 
            this.btnToRightOne.Location = new System.Drawing.Point(187, 67);
            this.btnToRightOne.Name = "btnToRightOne";
            this.btnToRightOne.Size = new System.Drawing.Size(62, 23);
            this.btnToRightOne.TabIndex = 2;
            this.btnToRightOne.Text = ">>";
            this.btnToRightOne.UseVisualStyleBackColor = true;
            this.btnToRightOne.Click += new System.EventHandler(menu_click);
            // 
            // MapLayersList
            // 
            this.MapLayersList.ItemHeight = 12;
            this.MapLayersList.Location = new System.Drawing.Point(19, 42);
            this.MapLayersList.Name = "MapLayersList";
            this.MapLayersList.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.MapLayersList.Size = new System.Drawing.Size(136, 196);
            this.MapLayersList.TabIndex = 3;
            // 
            // LegendItemList
            // 
            this.LegendItemList.ItemHeight = 12;
            this.LegendItemList.Location = new System.Drawing.Point(283, 37);
            this.LegendItemList.Name = "LegendItemList";
            this.LegendItemList.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.LegendItemList.Size = new System.Drawing.Size(148, 196);
            this.LegendItemList.TabIndex = 4;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(17, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 5;
            this.label1.Text = "所有图层：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(284, 17);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(89, 12);
            this.label2.TabIndex = 6;
            this.label2.Text = "生成图例图层：";
            // 
            // LegendSelectUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightBlue;
            this.Controls.Add(this.groupBox1);
            this.Name = "LegendSelectUI";
            this.Size = new System.Drawing.Size(519, 291);
            this.Load += new System.EventHandler(this.LegendSelectUI_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        #endregion

        #region 成员属性

        /// <summary>
        /// 所有需要绘制图例图层集合
        /// </summary>
        public ArrayList m_LegendItems
        {
            // The list is rebuilt on every read, in right-list order, so the result reflects the
            // lists at that moment.
            get
            {
                try
                {
                    ILayer LayerTemp = null;
                    IGeoFeatureLayer pGeoFeatureLayerTemp = null;
                    IFeatureRenderer pFeatureRendererTemp = null;
                    ArrayList LayerList = new ArrayList();
                    for (int i = 0; i < this.LegendItemList.Items.Count; i++)
                    {
                        // Every right-list name must be a key of PartLayerChnAndEngName; a missing
                        // one throws, and the catch below turns the whole result into null rather
                        // than a partial list.
                        LayerTemp = ParamClass.PartLayerChnAndEngName[this.LegendItemList.Items[i].ToString()];
                        if (LayerTemp is IGeoFeatureLayer)
                        {
                            pGeoFeatureLayerTemp = LayerTemp as IGeoFeatureLayer;
                            pFeatureRendererTemp = pGeoFeatureLayerTemp.Renderer;
                            // Layers with any other renderer, and non-feature layers, are left out
                            // silently, so the result can be shorter than the right list or empty.
                            if (pFeatureRendererTemp is UniqueValueRenderer || pFeatureRendererTemp is SimpleRenderer)
                            {
                                LayerList.Add(LayerTemp);
                            }
                        }
                    }
                    return LayerList;
                }
                catch (Exception ex)
                {
                    NLogManage.NLogDebug(ex);
                    // Callers must treat null separately from an empty list, which means nothing
                    // usable was chosen.
                    return null;
                }
            }
        }
        #endregion

        #region 构造函数
        /// <summary>
        /// The control must be set before Load fires, because Init reads its ActiveView.
        /// </summary>
        public LegendSelectUI(AxPageLayoutControl pPageLayoutControl)
        {
            InitializeComponent();
            m_PageLayoutControl = pPageLayoutControl;
        }
        #endregion

        #region 成员事件
        private void LegendSelectUI_Load(object sender, EventArgs e)
        {
            try
            {
                // Init only fills the lists; errors escaping it are logged so the control still
                // appears.
                Init();
            }
            catch (Exception ex)
            {
                NLogManage.NLogDebug(ex);
            }
        }
        #endregion

        #region 成员方法

        #region 自定义私有成员
        /// <summary>
        /// 初始化私有变量
        /// </summary>
        private void Init()
        {
            InitLayerListView();
        }

        /// <summary>
        /// 初始化图层列表视图
        /// </summary>
        private void InitLayerListView()
        {
            try
            {
                // The first pass rebuilds the left list and replaces FullLayerChnAndEngName with a
                // new dictionary, so names from an earlier load do not linger.
                this.MapLayersList.Items.Clear();
                ParamClass.FullLayerChnAndEngName = new Dictionary<string, ILayer>();

                //添加所有图层                
                IActiveView pActiveView = m_PageLayoutControl.ActiveView;
                ArrayList layerList = new ArrayList();

                // Only top-level layers are enumerated here; LoadMapLayer descends into group
                // layers itself.
                for (int i = 0; i < pActiveView.FocusMap.LayerCount; i++)
                {
                    ILayer m_currentLyr = pActiveView.FocusMap.get_Layer(i);
                    LoadMapLayer(m_currentLyr);
                }
            }
            catch (Exception ex)
            {
                NLogManage.NLogDebug(ex);
            }

            //加载当前视图中存在数据的图层进行绘制图例                                    
            frmProgressBar pfrmProgressBar = new frmProgressBar();
            // The second pass runs even if the first one failed, and it hides the progress window
            // on both success and exception.
            pfrmProgressBar.Show();
            try
            {

                pfrmProgressBar.StepIt("正在获取打印视图内要素所在的图层，请稍等...");
                this.LegendItemList.Items.Clear();
                // PartLayerChnAndEngName is replaced here, so the right list and this dictionary
                // start empty together and stay paired.
                ParamClass.PartLayerChnAndEngName = new Dictionary<string, ILayer>();

                IActiveView pActiveView = m_PageLayoutControl.ActiveView;
                ArrayList layerList = new ArrayList();
                for (int i = 0; i < pActiveView.FocusMap.LayerCount; i++)
                {
                    ILayer m_currentLyr = pActiveView.FocusMap.get_Layer(i);
                    pfrmProgressBar.StepIt("正在判断[" + m_currentLyr.Name + "]" + "图层在视图范围内是否有数据，请稍等...");
                    // Each layer is queried against ParamClass.pGeometry, so this pass costs one
                    // spatial selection per feature layer, nested ones included.
                    NewLoadMapLayer(m_currentLyr);
                }
                pfrmProgressBar.Hide();
            }
            catch (Exception ex)
            {
                pfrmProgressBar.Hide();
                NLogManage.NLogDebug(ex);
            }
        }

        /// <summary>
        /// 将要素图层加载到所有图层列表
        /// </summary>
        /// <param name="pLayer"></param>
        private void LoadMapLayer(ILayer pLayer)
        {
            // Group layers are recursed through ICompositeLayer, so nesting of any depth is
            // flattened into the list. Layers that are neither group nor feature layers are
            // skipped.
            if (pLayer as IGroupLayer != null)
            {
                ICompositeLayer pCompositeLayerTemp = pLayer as ICompositeLayer;
                for (int c = 0; c < pCompositeLayerTemp.Count; c++)
                {
                    ILayer pSubLayer = pCompositeLayerTemp.get_Layer(c);
                    LoadMapLayer(pSubLayer);
                }
            }
            else if (pLayer as IFeatureLayer != null)
            {
                this.MapLayersList.Items.Add(pLayer.Name);
                try
                {
                    // With two layers of the same name, both names appear in the list, but the
                    // failed Add is swallowed, so the name maps to the first layer found.
                    ParamClass.FullLayerChnAndEngName.Add(pLayer.Name, pLayer);
                }
                catch
                {

                }
            }
        }

        /// <summary>
        /// 将范围内有数据且可见的要素图层加载到生成图例图层列表
        /// </summary>
        /// <param name="pLayer"></param>
        private void NewLoadMapLayer(ILayer pLayer)
        {
            // Any exception here rises to InitLayerListView's catch and ends the scan of the
            // remaining layers. A name already in PartLayerChnAndEngName is skipped.
            if (pLayer as IGroupLayer != null)
            {
                ICompositeLayer pCompositeLayerTemp = pLayer as ICompositeLayer;
                for (int c = 0; c < pCompositeLayerTemp.Count; c++)
                {
                    ILayer pSubLayer = pCompositeLayerTemp.get_Layer(c);
                    NewLoadMapLayer(pSubLayer);
                }
            }
            else if (pLayer as IFeatureLayer != null)
            {
                // A layer with no intersecting feature is left out of the right list even if it is
                // visible.
                bool hasFeature = GetFeatureInGeometry(pLayer as IFeatureLayer, ParamClass.pGeometry);
                if (hasFeature)
                {
                    IMapLayers pMapLayers = m_PageLayoutControl.ActiveView.FocusMap as IMapLayers;
                    if (pMapLayers.IsLayerVisible(pLayer) && !ParamClass.PartLayerChnAndEngName.ContainsKey(pLayer.Name.ToString()))
                    {
                        this.LegendItemList.Items.Add(pLayer.Name);
                        ParamClass.PartLayerChnAndEngName.Add(pLayer.Name.ToString(), pLayer);
                    }
                }
            }
        }
        #endregion

        #region 自定义事件
        /// <summary>
        /// 按钮单击事件，对图层进行操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menu_click(object sender, EventArgs e)
        {
            try
            {
                Button pBtn = sender as Button;
                // Dispatch is by button caption, so renaming a button's Text in the designer
                // silently disconnects it from its action.
                switch (pBtn.Text)
                {
                    case ">>":
                        ToRightOne();
                        break;
                    case "全选":
                        ToRightAll();
                        break;
                    case "<<":
                        ToLeftOne();
                        break;
                    case "全不选":
                        ToLeftAll();
                        break;
                }
            }
            catch (Exception ex)
            {
                NLogManage.NLogDebug(ex);
            }
        }

        /// <summary>
        /// 单点>>右移图层
        /// </summary>
        private void ToRightOne()
        {
            // The name is added to the list before the dictionary Add. Names already in the
            // legend list or dictionary are skipped.
            try
            {
                for (int j = 0; j < this.MapLayersList.SelectedItems.Count; j++)
                {
                    if (this.LegendItemList.Items.Contains(this.MapLayersList.SelectedItems[j].ToString()) || ParamClass.PartLayerChnAndEngName.ContainsKey(this.MapLayersList.SelectedItems[j].ToString()))
                        continue;
                    this.LegendItemList.Items.Add(this.MapLayersList.SelectedItems[j].ToString());
                    // A name missing from FullLayerChnAndEngName throws here, leaving it in the
                    // right list without a dictionary entry, and the catch ends the loop over the
                    // remaining selections.
                    ParamClass.PartLayerChnAndEngName.Add(this.MapLayersList.SelectedItems[j].ToString(), ParamClass.FullLayerChnAndEngName[this.MapLayersList.SelectedItems[j].ToString()]);
                }
            }
            catch (Exception ex)
            {
                NLogManage.NLogDebug(ex);
            }
        }

        /// <summary>
        /// 全选右移
        /// </summary>
        private void ToRightAll()
        {
            try
            {
                // Select-all replaces rather than merges: the right list and
                // PartLayerChnAndEngName are emptied first and rebuilt in left-list order.
                LegendItemList.Items.Clear();
                ParamClass.PartLayerChnAndEngName.Clear();
                ParamClass.PartLayerChnAndEngName = new Dictionary<string, ILayer>();

                //生成的图例图层列表
                for (int i = 0; i < this.MapLayersList.Items.Count; i++)
                {
                    // A name listed twice on the left (two layers of one name) is taken once.
                    if (this.LegendItemList.Items.Contains(this.MapLayersList.Items[i].ToString()))
                        continue;
                    this.LegendItemList.Items.Add(this.MapLayersList.Items[i].ToString());
                    try
                    {
                        // A failed lookup or Add is swallowed per item, so one bad name stays
                        // listed on the right without a layer while the remaining items still
                        // load.
                        ParamClass.PartLayerChnAndEngName.Add(this.MapLayersList.Items[i].ToString(), ParamClass.FullLayerChnAndEngName[this.MapLayersList.Items[i].ToString()]);
                    }
                    catch
                    { }
                }
            }
            catch (Exception ex)
            {
                NLogManage.NLogDebug(ex);
            }
        }

        /// <summary>
        /// 单击<<左移图层
        /// </summary>
        private void ToLeftOne()
        {
            try
            {
                for (int j = 0; j < this.LegendItemList.SelectedItems.Count; j++)
                {
                    ParamClass.PartLayerChnAndEngName.Remove(this.LegendItemList.SelectedItems[j].ToString());
                    this.LegendItemList.Items.Remove(this.LegendItemList.SelectedItems[j]);
                    // Removing an item also drops it from SelectedItems, so the next selection
                    // shifts into index j. The decrement cancels the loop increment and keeps
                    // reading index 0 until the selection is empty.
                    j--;
                }
            }
            catch (Exception ex)
            {
                NLogManage.NLogDebug(ex);
            }
        }

        /// <summary>
        /// 全选左移图层
        /// </summary>
        private void ToLeftAll()
        {
            try
            {
                // Both collections are cleared on the first pass, after which Items.Count is zero
                // and the loop ends; an already empty list does nothing.
                for (int j = 0; j < this.LegendItemList.Items.Count; j++)
                {
                    this.LegendItemList.Items.Clear();
                    ParamClass.PartLayerChnAndEngName.Clear();
                }
            }
            catch (Exception ex)
            {
                NLogManage.NLogDebug(ex);
            }
        }

        private bool GetFeatureInGeometry(IFeatureLayer pFeatureLayer, IGeometry pGeometry)
        {
            // The result is true as soon as one ID exists; the rest of the set is never read.
            bool hasFeature = false;
            ISpatialFilter pSpatialFilterTemp = new SpatialFilterClass();
            pSpatialFilterTemp.Geometry = pGeometry;
            pSpatialFilterTemp.SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;
            // An ID-set selection with no where clause holds only the object IDs of features whose
            // shape intersects the geometry.
            ISelectionSet pSelectionSetTemp = pFeatureLayer.FeatureClass.Select(pSpatialFilterTemp, esriSelectionType.esriSelectionTypeIDSet, esriSelectionOption.esriSelectionOptionNormal, null);
            IEnumIDs QueryIDsTemp = pSelectionSetTemp.IDs;
            // Next returns the first object ID or -1 when the set is empty; shapefile IDs start at 0.
            int pIDTemp = QueryIDsTemp.Next();
            if (pIDTemp >= 0)
            {
                hasFeature = true;
            }
            return hasFeature;
        }
        #endregion
        #endregion
    }
}
