namespace Elredex.Pipe.PipeCheck
{
    partial class MainForm
    {
        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法：创建 MainForm.cs 声明的控件，挂接 MainForm*.cs 的事件处理。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ribbon = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.applicationMenu1 = new DevExpress.XtraBars.Ribbon.ApplicationMenu(this.components);
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem4 = new DevExpress.XtraBars.BarButtonItem();
            this.barStaticInfo = new DevExpress.XtraBars.BarStaticItem();
            this.barStaticItem1 = new DevExpress.XtraBars.BarStaticItem();
            this.barStaticItem3 = new DevExpress.XtraBars.BarStaticItem();
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barMap = new DevExpress.XtraBars.Bar();
            this.repositoryItemButtonEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.repositoryItemButtonEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.repositoryItemComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.riicStyle = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.ribbonStatusBar = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
            this.defaultLookAndFeel1 = new DevExpress.LookAndFeel.DefaultLookAndFeel(this.components);
            this.dockManager1 = new DevExpress.XtraBars.Docking.DockManager(this.components);
            this.dockPanel1 = new DevExpress.XtraBars.Docking.DockPanel();
            this.dockPanel1_Container = new DevExpress.XtraBars.Docking.ControlContainer();
            this.dockPanel2 = new DevExpress.XtraBars.Docking.DockPanel();
            this.dockPanel2_Container = new DevExpress.XtraBars.Docking.ControlContainer();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.trvPipe = new System.Windows.Forms.TreeView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.MenuImageList = new System.Windows.Forms.ImageList(this.components);
            this.axTOCControl1 = new ESRI.ArcGIS.Controls.AxTOCControl();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.axMapControl1 = new ESRI.ArcGIS.Controls.AxMapControl();
            this.xtraTabControlMap = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPageMap = new DevExpress.XtraTab.XtraTabPage();
            this.xtraTabPageLayout = new DevExpress.XtraTab.XtraTabPage();
            this.axPageLayoutControl1 = new ESRI.ArcGIS.Controls.AxPageLayoutControl();
            this.dockPanelResult = new DevExpress.XtraBars.Docking.DockPanel();
            this.dockPanelResult_Container = new DevExpress.XtraBars.Docking.ControlContainer();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.grdBrowse = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView3 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.xtraTabControl2 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage3 = new DevExpress.XtraTab.XtraTabPage();
            this.xtraTabPage4 = new DevExpress.XtraTab.XtraTabPage();
            this.xtraTabPage5 = new DevExpress.XtraTab.XtraTabPage();
            this.xtraTabPage6 = new DevExpress.XtraTab.XtraTabPage();
            this.xtraTabPage7 = new DevExpress.XtraTab.XtraTabPage();
            this.xtraTabPage8 = new DevExpress.XtraTab.XtraTabPage();
            this.xtraTabPage9 = new DevExpress.XtraTab.XtraTabPage();
            this.xtraTabPage10 = new DevExpress.XtraTab.XtraTabPage();
            this.xtraTabPage11 = new DevExpress.XtraTab.XtraTabPage();
            this.gridCheckStruct = new DevExpress.XtraGrid.GridControl();
            this.gridViewStruct = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridCheckPoint = new DevExpress.XtraGrid.GridControl();
            this.gridViewPoint = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridCheckLine = new DevExpress.XtraGrid.GridControl();
            this.gridViewLine = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridCheckAssPoint = new DevExpress.XtraGrid.GridControl();
            this.gridViewAssPoint = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridCheckAssLine = new DevExpress.XtraGrid.GridControl();
            this.gridViewAssLine = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridCheckMark = new DevExpress.XtraGrid.GridControl();
            this.gridViewMark = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridCheckText = new DevExpress.XtraGrid.GridControl();
            this.gridViewText = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridCheckTopo = new DevExpress.XtraGrid.GridControl();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn5 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridControlCollision = new DevExpress.XtraGrid.GridControl();
            this.gridView6 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView7 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.contextMenu1 = new System.Windows.Forms.ContextMenu();
            this.menuItemPoint = new System.Windows.Forms.MenuItem();
            this.menuItemPipe = new System.Windows.Forms.MenuItem();
            this.menuItem4 = new System.Windows.Forms.MenuItem();
            this.menuItem5 = new System.Windows.Forms.MenuItem();
            this.menuItem8 = new System.Windows.Forms.MenuItem();
            this.menuItem11 = new System.Windows.Forms.MenuItem();
            this.menuItemLocation = new System.Windows.Forms.MenuItem();
            this.menuItemPointRelation = new System.Windows.Forms.MenuItem();
            this.menuItemPipeRelation = new System.Windows.Forms.MenuItem();
            this.menuItemModifyPipePoint = new System.Windows.Forms.MenuItem();
            this.menuItemModifyPipeLine = new System.Windows.Forms.MenuItem();
            this.menuItemFind = new System.Windows.Forms.MenuItem();
            this.menuItemExcel = new System.Windows.Forms.MenuItem();
            this.contextMenu2 = new System.Windows.Forms.ContextMenu();
            this.mnuMapLocate = new System.Windows.Forms.MenuItem();
            this.mnuTableLocate = new System.Windows.Forms.MenuItem();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItemEdit = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.menuItemDelRecord = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.mnuImportError = new System.Windows.Forms.MenuItem();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuTopLocation = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuTopoImport = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTopoExport = new System.Windows.Forms.ToolStripMenuItem();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.SuspendLayout();
            //
            // ribbon
            //
            this.ribbon.ApplicationButtonDropDownControl = this.applicationMenu1;
            this.ribbon.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonItem1,
            this.barButtonItem4,
            this.barStaticInfo,
            this.barStaticItem1,
            this.barStaticItem3});
            this.ribbon.Name = "ribbon";
            this.ribbon.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemButtonEdit1,
            this.repositoryItemButtonEdit2,
            this.repositoryItemComboBox1,
            this.riicStyle});
            this.ribbon.StatusBar = this.ribbonStatusBar;
            this.ribbon.Dock = System.Windows.Forms.DockStyle.Top;
            //
            // applicationMenu1
            //
            this.applicationMenu1.ItemLinks.Add(this.barButtonItem1);
            this.applicationMenu1.Name = "applicationMenu1";
            this.applicationMenu1.Ribbon = this.ribbon;
            //
            // barButtonItem1
            //
            this.barButtonItem1.Caption = "退出";
            this.barButtonItem1.Name = "barButtonItem1";
            this.barButtonItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem1_ItemClick);
            //
            // barButtonItem4
            //
            this.barButtonItem4.Caption = "皮肤";
            this.barButtonItem4.Name = "barButtonItem4";
            this.barButtonItem4.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem3_ItemClick);
            //
            // barStaticInfo, barStaticItem1, barStaticItem3
            //
            this.barStaticInfo.Name = "barStaticInfo";
            this.barStaticItem1.Name = "barStaticItem1";
            this.barStaticItem3.Name = "barStaticItem3";
            //
            // bar1, barMap
            //
            this.bar1.BarName = "bar1";
            this.barMap.BarName = "barMap";
            //
            // ribbonStatusBar
            //
            this.ribbonStatusBar.ItemLinks.Add(this.barStaticInfo);
            this.ribbonStatusBar.ItemLinks.Add(this.barStaticItem1);
            this.ribbonStatusBar.ItemLinks.Add(this.barStaticItem3);
            this.ribbonStatusBar.Name = "ribbonStatusBar";
            this.ribbonStatusBar.Ribbon = this.ribbon;
            this.ribbonStatusBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            //
            // dockManager1
            //
            this.dockManager1.Form = this;
            this.dockManager1.RootPanels.AddRange(new DevExpress.XtraBars.Docking.DockPanel[] {
            this.dockPanel1,
            this.dockPanel2,
            this.dockPanelResult});
            //
            // dockPanel1: 数据目录（管线目录树与图层）
            //
            this.dockPanel1.Controls.Add(this.dockPanel1_Container);
            this.dockPanel1.Dock = DevExpress.XtraBars.Docking.DockingStyle.Left;
            this.dockPanel1.Name = "dockPanel1";
            this.dockPanel1.Text = "数据目录";
            this.dockPanel1.Width = 260;
            this.dockPanel1_Container.Controls.Add(this.splitContainer1);
            this.dockPanel1_Container.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dockPanel1_Container.Name = "dockPanel1_Container";
            //
            // splitContainer1
            //
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.trvPipe);
            this.splitContainer1.Panel2.Controls.Add(this.axTOCControl1);
            this.splitContainer1.SplitterDistance = 300;
            //
            // trvPipe
            //
            this.trvPipe.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trvPipe.HideSelection = false;
            this.trvPipe.ImageList = this.imageList1;
            this.trvPipe.Name = "trvPipe";
            this.trvPipe.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.trvPipe_AfterSelect);
            //
            // imageList1, MenuImageList
            //
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.MenuImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.MenuImageList.ImageSize = new System.Drawing.Size(16, 16);
            //
            // axTOCControl1
            //
            this.axTOCControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.axTOCControl1.Name = "axTOCControl1";
            //
            // dockPanel2: 检查结果
            //
            this.dockPanel2.Controls.Add(this.dockPanel2_Container);
            this.dockPanel2.Dock = DevExpress.XtraBars.Docking.DockingStyle.Bottom;
            this.dockPanel2.Name = "dockPanel2";
            this.dockPanel2.Text = "检查结果";
            this.dockPanel2.Height = 220;
            this.dockPanel2_Container.Controls.Add(this.xtraTabControl2);
            this.dockPanel2_Container.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dockPanel2_Container.Name = "dockPanel2_Container";
            //
            // dockPanelResult: 查询统计结果（014 SQLStatics.ReturnResult 的结果控件），有结果时显示
            //
            this.dockPanelResult.Controls.Add(this.dockPanelResult_Container);
            this.dockPanelResult.Dock = DevExpress.XtraBars.Docking.DockingStyle.Right;
            this.dockPanelResult.Name = "dockPanelResult";
            this.dockPanelResult.Text = "查询结果";
            this.dockPanelResult.Width = 420;
            this.dockPanelResult.Visibility = DevExpress.XtraBars.Docking.DockVisibility.Hidden;
            this.dockPanelResult_Container.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dockPanelResult_Container.Name = "dockPanelResult_Container";
            //
            // xtraTabControl2: 检查结果页
            //
            this.xtraTabControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControl2.Name = "xtraTabControl2";
            this.xtraTabControl2.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage3,
            this.xtraTabPage4,
            this.xtraTabPage5,
            this.xtraTabPage6,
            this.xtraTabPage7,
            this.xtraTabPage8,
            this.xtraTabPage9,
            this.xtraTabPage10,
            this.xtraTabPage11});
            this.xtraTabControl2.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.xtraTabControl2_SelectedPageChanged);
            this.InitCheckGrid(this.xtraTabPage3, "结构检查", this.gridCheckStruct, this.gridViewStruct, this.contextMenu2);
            this.InitCheckGrid(this.xtraTabPage4, "管点检查", this.gridCheckPoint, this.gridViewPoint, this.contextMenu2);
            this.InitCheckGrid(this.xtraTabPage5, "管线检查", this.gridCheckLine, this.gridViewLine, this.contextMenu2);
            this.InitCheckGrid(this.xtraTabPage6, "辅助点检查", this.gridCheckAssPoint, this.gridViewAssPoint, this.contextMenu2);
            this.InitCheckGrid(this.xtraTabPage7, "辅助线检查", this.gridCheckAssLine, this.gridViewAssLine, this.contextMenu2);
            this.InitCheckGrid(this.xtraTabPage8, "注记检查", this.gridCheckMark, this.gridViewMark, this.contextMenu2);
            this.InitCheckGrid(this.xtraTabPage9, "文本检查", this.gridCheckText, this.gridViewText, this.contextMenu2);
            this.InitCheckGrid(this.xtraTabPage10, "拓扑检查", this.gridCheckTopo, this.gridView2, null);
            this.InitCheckGrid(this.xtraTabPage11, "碰撞检查", this.gridControlCollision, this.gridView6, null);
            this.gridControlCollision.ViewCollection.Add(this.gridView7);
            this.gridView7.GridControl = this.gridControlCollision;
            //
            // gridCheckTopo / gridView2: 拓扑错误（TopoCheckItem）
            //
            this.gridCheckTopo.ContextMenuStrip = this.contextMenuStrip1;
            this.gridView2.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1,
            this.gridColumn2,
            this.gridColumn3,
            this.gridColumn4,
            this.gridColumn5});
            this.gridView2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gridView2_MouseDown);
            this.gridColumn1.Caption = "图层名称";
            this.gridColumn1.FieldName = "LayerName";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 0;
            this.gridColumn2.Caption = "管点编号";
            this.gridColumn2.FieldName = "GDBH";
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.Visible = true;
            this.gridColumn2.VisibleIndex = 1;
            this.gridColumn3.Caption = "X坐标";
            this.gridColumn3.FieldName = "XZB";
            this.gridColumn3.Name = "gridColumn3";
            this.gridColumn3.Visible = true;
            this.gridColumn3.VisibleIndex = 2;
            this.gridColumn4.Caption = "Y坐标";
            this.gridColumn4.FieldName = "YZB";
            this.gridColumn4.Name = "gridColumn4";
            this.gridColumn4.Visible = true;
            this.gridColumn4.VisibleIndex = 3;
            this.gridColumn5.Caption = "错误类型";
            this.gridColumn5.FieldName = "ErrorType";
            this.gridColumn5.Name = "gridColumn5";
            this.gridColumn5.Visible = true;
            this.gridColumn5.VisibleIndex = 4;
            //
            // panel2 / xtraTabControl1: 数据浏览 与 地图
            //
            this.panel2.Controls.Add(this.xtraTabControl1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Name = "panel2";
            this.xtraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1,
            this.xtraTabPage2});
            this.xtraTabControl1.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.xtraTabControl1_SelectedPageChanged);
            this.xtraTabPage1.Controls.Add(this.grdBrowse);
            this.xtraTabPage1.Name = "xtraTabPage1";
            this.xtraTabPage1.Text = "数据浏览";
            this.xtraTabPage2.Controls.Add(this.xtraTabControlMap);
            this.xtraTabPage2.Name = "xtraTabPage2";
            this.xtraTabPage2.Text = "地图";
            //
            // xtraTabControlMap: 地图视图与打印视图（页 1 为打印页，地图打印切换选它）
            //
            this.xtraTabControlMap.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControlMap.HeaderLocation = DevExpress.XtraTab.TabHeaderLocation.Bottom;
            this.xtraTabControlMap.Name = "xtraTabControlMap";
            this.xtraTabControlMap.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPageMap,
            this.xtraTabPageLayout});
            this.xtraTabControlMap.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.xtraTabControlMap_SelectedPageChanged);
            this.xtraTabPageMap.Controls.Add(this.panel1);
            this.xtraTabPageMap.Name = "xtraTabPageMap";
            this.xtraTabPageMap.Text = "地图视图";
            this.xtraTabPageLayout.Controls.Add(this.axPageLayoutControl1);
            this.xtraTabPageLayout.Name = "xtraTabPageLayout";
            this.xtraTabPageLayout.Text = "打印视图";
            //
            // axPageLayoutControl1: 打印页面
            //
            this.axPageLayoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.axPageLayoutControl1.Name = "axPageLayoutControl1";
            //
            // grdBrowse / gridView1
            //
            this.grdBrowse.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdBrowse.MainView = this.gridView1;
            this.grdBrowse.Name = "grdBrowse";
            this.grdBrowse.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1,
            this.gridView3});
            this.grdBrowse.DoubleClick += new System.EventHandler(this.grdBrowse_DoubleClick);
            this.grdBrowse.MouseDown += new System.Windows.Forms.MouseEventHandler(this.grdBrowse_MouseDown);
            this.gridView1.GridControl = this.grdBrowse;
            this.gridView1.Name = "gridView1";
            this.gridView3.GridControl = this.grdBrowse;
            this.gridView3.Name = "gridView3";
            //
            // panel1 / axMapControl1
            //
            this.panel1.Controls.Add(this.axMapControl1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Name = "panel1";
            this.axMapControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.axMapControl1.Name = "axMapControl1";
            //
            // contextMenu1: 浏览表格右键菜单
            //
            this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemPoint,
            this.menuItemPipe,
            this.menuItem4,
            this.menuItem5,
            this.menuItem8,
            this.menuItem11,
            this.menuItemLocation,
            this.menuItemPointRelation,
            this.menuItemPipeRelation,
            this.menuItemModifyPipePoint,
            this.menuItemFind,
            this.menuItemExcel});
            this.contextMenu1.Popup += new System.EventHandler(this.contextMenu1_Popup);
            this.menuItemPoint.Text = "管点表";
            this.menuItemPoint.Click += new System.EventHandler(this.menuItemPoint_Click);
            this.menuItemPipe.Text = "管线表";
            this.menuItemPipe.Click += new System.EventHandler(this.menuItemPipe_Click);
            this.menuItem4.Text = "管点辅助点";
            this.menuItem4.Click += new System.EventHandler(this.menuItem_pointAus_Click);
            this.menuItem5.Text = "管线辅助线";
            this.menuItem5.Click += new System.EventHandler(this.menuItem_LineAus_Click);
            this.menuItem8.Text = "管点注记";
            this.menuItem8.Click += new System.EventHandler(this.menuItem_PointText_Click);
            this.menuItem11.Text = "管线注记";
            this.menuItem11.Click += new System.EventHandler(this.menuItem_LineText_Click);
            this.menuItemLocation.Text = "地图定位";
            this.menuItemLocation.Click += new System.EventHandler(this.menuItemLocation_Click);
            this.menuItemPointRelation.Text = "关联管点";
            this.menuItemPointRelation.Click += new System.EventHandler(this.menuItemPointRelation_Click);
            this.menuItemPipeRelation.Text = "关联管线";
            this.menuItemPipeRelation.Click += new System.EventHandler(this.menuItemPipeRelation_Click);
            this.menuItemModifyPipePoint.Text = "修改记录";
            this.menuItemModifyPipePoint.Click += new System.EventHandler(this.menuItemModifyPipePoint_Click);
            this.menuItemModifyPipeLine.Text = "修改管线";
            this.menuItemModifyPipeLine.Visible = false;
            this.menuItemFind.Text = "查找";
            this.menuItemFind.Click += new System.EventHandler(this.menuItemFind_Click);
            this.menuItemExcel.Text = "导出Excel";
            this.menuItemExcel.Click += new System.EventHandler(this.menuItemExcel_Click);
            //
            // contextMenu2: 检查结果右键菜单
            //
            this.contextMenu2.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuMapLocate,
            this.menuItemEdit,
            this.menuItem3,
            this.menuItemDelRecord,
            this.menuItem2,
            this.mnuImportError});
            this.mnuMapLocate.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuTableLocate,
            this.menuItem1});
            this.mnuMapLocate.Text = "定位";
            this.mnuTableLocate.Text = "表格定位";
            this.mnuTableLocate.Click += new System.EventHandler(this.mnuTableLocate_Click);
            this.menuItem1.Text = "地图定位";
            this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
            this.menuItemEdit.Text = "修改记录";
            this.menuItemEdit.Click += new System.EventHandler(this.menuItemEdit_Click);
            this.menuItem3.Text = "关联点线";
            this.menuItem3.Click += new System.EventHandler(this.menuItem3_Click);
            this.menuItemDelRecord.Text = "删除记录";
            this.menuItemDelRecord.Click += new System.EventHandler(this.menuItemDelRecord_Click);
            this.menuItem2.Text = "导出Excel";
            this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
            this.mnuImportError.Text = "导入错误";
            this.mnuImportError.Click += new System.EventHandler(this.mnuImportError_Click);
            //
            // contextMenuStrip1: 拓扑错误右键菜单
            //
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuTopLocation,
            this.toolStripMenuItem1,
            this.mnuTopoImport,
            this.mnuTopoExport});
            this.mnuTopLocation.Text = "定位";
            this.mnuTopLocation.Click += new System.EventHandler(this.mnuTopLocation_Click);
            this.mnuTopoImport.Text = "导入";
            this.mnuTopoImport.Click += new System.EventHandler(this.mnuTopoImport_Click);
            this.mnuTopoExport.Text = "导出";
            this.mnuTopoExport.Click += new System.EventHandler(this.mnuTopoExport_Click);
            //
            // saveFileDialog1
            //
            this.saveFileDialog1.Filter = "Excel文件(*.xls)|*.xls";
            //
            // MainForm
            //
            this.ClientSize = new System.Drawing.Size(1200, 800);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.dockPanelResult);
            this.Controls.Add(this.dockPanel2);
            this.Controls.Add(this.dockPanel1);
            this.Controls.Add(this.ribbonStatusBar);
            this.Controls.Add(this.ribbon);
            this.Name = "MainForm";
            this.Ribbon = this.ribbon;
            this.StatusBar = this.ribbonStatusBar;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// 检查结果页：页标题、表格与其视图、右键菜单。
        /// </summary>
        private void InitCheckGrid(DevExpress.XtraTab.XtraTabPage page, string text, DevExpress.XtraGrid.GridControl grid, DevExpress.XtraGrid.Views.Grid.GridView view, System.Windows.Forms.ContextMenu menu)
        {
            page.Text = text;
            page.Controls.Add(grid);
            grid.Dock = System.Windows.Forms.DockStyle.Fill;
            grid.MainView = view;
            grid.ViewCollection.Add(view);
            grid.ContextMenu = menu;
            view.GridControl = grid;
        }

        #endregion

        private DevExpress.XtraTab.XtraTabControl xtraTabControlMap;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageMap;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageLayout;
        /// <summary>打印页面（地图打印切换所选的打印页），交给 Global.PageLayoutControl。</summary>
        private ESRI.ArcGIS.Controls.AxPageLayoutControl axPageLayoutControl1;
        private DevExpress.XtraBars.Docking.DockPanel dockPanelResult;
        private DevExpress.XtraBars.Docking.ControlContainer dockPanelResult_Container;
    }
}
