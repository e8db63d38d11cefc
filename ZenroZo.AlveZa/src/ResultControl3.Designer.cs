namespace ZenroZo.AlveZa
{
    partial class ResultControl3
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ResultControl3));
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.MELVATIAMenuImageList = new System.Windows.Forms.ImageList();
            this.barManager1 = new DevExpress.XtraBars.BarManager();
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.barButtonExportExcel = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonPrint = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonLabel = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem7 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem8 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem9 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem10 = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControl1 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl2 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl3 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl4 = new DevExpress.XtraBars.BarDockControl();
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.bar3 = new DevExpress.XtraBars.Bar();
            this.tChart1 = new Steema.TeeChart.TChart();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.gridControl2 = new DevExpress.XtraGrid.GridControl();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.bandedGridView1 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridView();
            this.gridBand1 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bandedGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 0);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Location = new System.Drawing.Point(0, 0);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 0);
            this.barDockControlBottom.Size = new System.Drawing.Size(0, 0);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(0, 0);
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
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar2});
            this.barManager1.DockControls.Add(this.barDockControl1);
            this.barManager1.DockControls.Add(this.barDockControl2);
            this.barManager1.DockControls.Add(this.barDockControl3);
            this.barManager1.DockControls.Add(this.barDockControl4);
            this.barManager1.Form = this;
            this.barManager1.Images = this.MELVATIAMenuImageList;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonExportExcel,
            this.barButtonPrint,
            this.barButtonItem7,
            this.barButtonItem8,
            this.barButtonItem9,
            this.barButtonItem10,
            this.barButtonLabel});
            this.barManager1.MaxItemId = 16;
            // 
            // bar2
            // 
            this.bar2.BarName = "Custom 1";
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 0;
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonExportExcel),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonPrint),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonLabel),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem7),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem8),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem9),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem10)});
            this.bar2.Text = "Custom 1";
            // 
            // barButtonExportExcel
            // 
            this.barButtonExportExcel.Caption = "输出报表";
            this.barButtonExportExcel.Id = 8;
            this.barButtonExportExcel.ImageIndex = 0;
            this.barButtonExportExcel.Name = "barButtonExportExcel";
            this.barButtonExportExcel.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barButtonExportExcel.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonExportExcel_ItemClick);
            // 
            // barButtonPrint
            // 
            this.barButtonPrint.Caption = "打印";
            this.barButtonPrint.Id = 9;
            this.barButtonPrint.ImageIndex = 122;
            this.barButtonPrint.Name = "barButtonPrint";
            this.barButtonPrint.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barButtonPrint.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonPrint_ItemClick);
            // 
            // barButtonLabel
            // 
            this.barButtonLabel.Caption = "图上标注";
            this.barButtonLabel.Id = 15;
            this.barButtonLabel.ImageIndex = 132;
            this.barButtonLabel.Name = "barButtonLabel";
            this.barButtonLabel.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barButtonLabel.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonLabel_ItemClick);
            // 
            // barButtonItem7
            // 
            this.barButtonItem7.Caption = "定位闪烁";
            this.barButtonItem7.Id = 11;
            this.barButtonItem7.ImageIndex = 97;
            this.barButtonItem7.Name = "barButtonItem7";
            this.barButtonItem7.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barButtonItem7.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem7_ItemClick);
            // 
            // barButtonItem8
            // 
            this.barButtonItem8.Caption = "实地三维";
            this.barButtonItem8.Enabled = false;
            this.barButtonItem8.Id = 12;
            this.barButtonItem8.ImageIndex = 15;
            this.barButtonItem8.Name = "barButtonItem8";
            this.barButtonItem8.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barButtonItem8.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.barButtonItem8.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem8_ItemClick);
            // 
            // barButtonItem9
            // 
            this.barButtonItem9.Caption = "统计图表";
            this.barButtonItem9.Id = 13;
            this.barButtonItem9.ImageIndex = 63;
            this.barButtonItem9.Name = "barButtonItem9";
            this.barButtonItem9.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barButtonItem9.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem9_ItemClick);
            // 
            // barButtonItem10
            // 
            this.barButtonItem10.Caption = "图表设置";
            this.barButtonItem10.Id = 14;
            this.barButtonItem10.ImageIndex = 8;
            this.barButtonItem10.Name = "barButtonItem10";
            this.barButtonItem10.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barButtonItem10.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem10_ItemClick);
            // 
            // barDockControl1
            // 
            this.barDockControl1.CausesValidation = false;
            this.barDockControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControl1.Location = new System.Drawing.Point(0, 0);
            this.barDockControl1.Size = new System.Drawing.Size(707, 24);
            // 
            // barDockControl2
            // 
            this.barDockControl2.CausesValidation = false;
            this.barDockControl2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControl2.Location = new System.Drawing.Point(0, 253);
            this.barDockControl2.Size = new System.Drawing.Size(707, 0);
            // 
            // barDockControl3
            // 
            this.barDockControl3.CausesValidation = false;
            this.barDockControl3.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControl3.Location = new System.Drawing.Point(0, 24);
            this.barDockControl3.Size = new System.Drawing.Size(0, 229);
            // 
            // barDockControl4
            // 
            this.barDockControl4.CausesValidation = false;
            this.barDockControl4.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControl4.Location = new System.Drawing.Point(707, 24);
            this.barDockControl4.Size = new System.Drawing.Size(0, 229);
            // 
            // bar1
            // 
            this.bar1.DockCol = 0;
            // 
            // bar3
            // 
            this.bar3.BarName = "Custom 1";
            this.bar3.DockCol = 0;
            this.bar3.DockRow = 0;
            this.bar3.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar3.OptionsBar.AllowQuickCustomization = false;
            this.bar3.OptionsBar.DisableCustomization = true;
            this.bar3.OptionsBar.UseWholeRow = true;
            this.bar3.Text = "Custom 1";
            // 
            // tChart1
            // 
            this.tChart1.Aspect.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
            this.tChart1.Aspect.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.tChart1.Axes.Bottom.AxisPen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            this.tChart1.Axes.Bottom.Grid.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            this.tChart1.Axes.Bottom.Grid.Style = System.Drawing.Drawing2D.DashStyle.Dot;
            this.tChart1.Axes.Bottom.Labels.Align = Steema.TeeChart.AxisLabelAlign.Default;
            this.tChart1.Axes.Bottom.Labels.Bevel.Inner = Steema.TeeChart.Drawing.BevelStyles.None;
            this.tChart1.Axes.Bottom.Labels.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.tChart1.Axes.Bottom.Labels.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            this.tChart1.Axes.Bottom.Labels.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            this.tChart1.Axes.Bottom.Labels.Font.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.tChart1.Axes.Bottom.Labels.Font.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            this.tChart1.Axes.Bottom.Labels.Font.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            this.tChart1.Axes.Bottom.Labels.Font.Shadow.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.tChart1.Axes.Bottom.Labels.Font.Shadow.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            this.tChart1.Axes.Bottom.Labels.Font.Shadow.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            this.tChart1.Axes.Bottom.Labels.ImageBevel.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.tChart1.Axes.Bottom.Labels.ImageBevel.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            this.tChart1.Axes.Bottom.Labels.ImageBevel.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            this.tChart1.Axes.Bottom.Labels.ImageBevel.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            this.tChart1.Axes.Bottom.Labels.ImageMode = Steema.TeeChart.Drawing.ImageMode.Stretch;
            this.tChart1.Axes.Bottom.Labels.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            this.tChart1.Axes.Bottom.Labels.Shadow.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.tChart1.Axes.Bottom.Labels.Shadow.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            this.tChart1.Axes.Bottom.Labels.Shadow.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            this.tChart1.Axes.Bottom.Labels.ShapeStyle = Steema.TeeChart.Drawing.TextShapeStyle.Rectangle;
            this.tChart1.Axes.Bottom.Labels.Style = Steema.TeeChart.AxisLabelStyle.Auto;
            this.tChart1.Axes.Bottom.MinorGrid.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            this.tChart1.Axes.Bottom.MinorTicks.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            this.tChart1.Axes.Bottom.PositionUnits = Steema.TeeChart.PositionUnits.Percent;
            this.tChart1.Axes.Bottom.Ticks.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            this.tChart1.Axes.Bottom.TicksInner.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            this.tChart1.Axes.Bottom.Title.Bevel.Inner = Steema.TeeChart.Drawing.BevelStyles.None;
            this.tChart1.Axes.Bottom.Title.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.tChart1.Axes.Bottom.Title.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            this.tChart1.Axes.Bottom.Title.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            this.tChart1.Axes.Bottom.Title.Font.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.tChart1.Axes.Bottom.Title.Font.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            this.tChart1.Axes.Bottom.Title.Font.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            this.tChart1.Axes.Bottom.Title.Font.Shadow.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.tChart1.Axes.Bottom.Title.Font.Shadow.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            this.tChart1.Axes.Bottom.Title.Font.Shadow.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            this.tChart1.Axes.Bottom.Title.ImageBevel.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.tChart1.Axes.Bottom.Title.ImageBevel.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            this.tChart1.Axes.Bottom.Title.ImageBevel.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            this.tChart1.Axes.Bottom.Title.ImageBevel.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            this.tChart1.Axes.Bottom.Title.ImageMode = Steema.TeeChart.Drawing.ImageMode.Stretch;
            this.tChart1.Axes.Bottom.Title.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            this.tChart1.Axes.Bottom.Title.Shadow.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.tChart1.Axes.Bottom.Title.Shadow.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            this.tChart1.Axes.Bottom.Title.Shadow.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            this.tChart1.Axes.Bottom.Title.ShapeStyle = Steema.TeeChart.Drawing.TextShapeStyle.Rectangle;
            this.tChart1.Axes.Depth.AxisPen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            this.tChart1.Axes.Depth.Grid.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            this.tChart1.Axes.Depth.Grid.Style = System.Drawing.Drawing2D.DashStyle.Dot;
            this.tChart1.Axes.Depth.Labels.Align = Steema.TeeChart.AxisLabelAlign.Default;
            this.tChart1.Axes.Depth.Labels.Bevel.Inner = Steema.TeeChart.Drawing.BevelStyles.None;
            this.tChart1.Axes.Depth.Labels.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.tChart1.Axes.Depth.Labels.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            this.tChart1.Axes.Depth.Labels.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            this.tChart1.Axes.Depth.Labels.Font.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.tChart1.Axes.Depth.Labels.Font.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            this.tChart1.Axes.Depth.Labels.Font.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            this.tChart1.Axes.Depth.Labels.Font.Shadow.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.tChart1.Axes.Depth.Labels.Font.Shadow.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            this.tChart1.Axes.Depth.Labels.Font.Shadow.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            this.tChart1.Axes.Depth.Labels.ImageBevel.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.tChart1.Axes.Depth.Labels.ImageBevel.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            this.tChart1.Axes.Depth.Labels.ImageBevel.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            this.tChart1.Axes.Depth.Labels.ImageBevel.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            this.tChart1.Axes.Depth.Labels.ImageMode = Steema.TeeChart.Drawing.ImageMode.Stretch;
            this.tChart1.Axes.Depth.Labels.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            this.tChart1.Axes.Depth.Labels.Shadow.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.tChart1.Axes.Depth.Labels.Shadow.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            this.tChart1.Axes.Depth.Labels.Shadow.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            this.tChart1.Axes.Depth.Labels.ShapeStyle = Steema.TeeChart.Drawing.TextShapeStyle.Rectangle;
            this.tChart1.Axes.Depth.Labels.Style = Steema.TeeChart.AxisLabelStyle.Auto;
            this.tChart1.Axes.Depth.MinorGrid.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            this.tChart1.Axes.Depth.MinorTicks.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            this.tChart1.Axes.Depth.PositionUnits = Steema.TeeChart.PositionUnits.Percent;
            this.tChart1.Axes.Depth.Ticks.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            this.tChart1.Axes.Depth.TicksInner.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            this.tChart1.Axes.Depth.Title.Bevel.Inner = Steema.TeeChart.Drawing.BevelStyles.None;
            this.tChart1.Axes.Depth.Title.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.tChart1.Axes.Depth.Title.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            this.tChart1.Axes.Depth.Title.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            this.tChart1.Axes.Depth.Title.Font.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.tChart1.Axes.Depth.Title.Font.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            this.tChart1.Axes.Depth.Title.Font.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            this.tChart1.Axes.Depth.Title.Font.Shadow.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.tChart1.Axes.Depth.Title.Font.Shadow.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            this.tChart1.Axes.Depth.Title.Font.Shadow.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            this.tChart1.Axes.Depth.Title.ImageBevel.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.tChart1.Axes.Depth.Title.ImageBevel.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            this.tChart1.Axes.Depth.Title.ImageBevel.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            this.tChart1.Axes.Depth.Title.ImageBevel.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            this.tChart1.Axes.Depth.Title.ImageMode = Steema.TeeChart.Drawing.ImageMode.Stretch;
            this.tChart1.Axes.Depth.Title.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            this.tChart1.Axes.Depth.Title.Shadow.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.tChart1.Axes.Depth.Title.Shadow.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            this.tChart1.Axes.Depth.Title.Shadow.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            this.tChart1.Axes.Depth.Title.ShapeStyle = Steema.TeeChart.Drawing.TextShapeStyle.Rectangle;
            this.tChart1.Axes.DepthTop.AxisPen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            this.tChart1.Axes.DepthTop.Grid.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            this.tChart1.Axes.DepthTop.Grid.Style = System.Drawing.Drawing2D.DashStyle.Dot;
            this.tChart1.Axes.DepthTop.Labels.Align = Steema.TeeChart.AxisLabelAlign.Default;
            this.tChart1.Axes.DepthTop.Labels.Bevel.Inner = Steema.TeeChart.Drawing.BevelStyles.None;
            this.tChart1.Axes.DepthTop.Labels.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.tChart1.Axes.DepthTop.Labels.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            this.tChart1.Axes.DepthTop.Labels.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            this.tChart1.Axes.DepthTop.Labels.Font.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.tChart1.Axes.DepthTop.Labels.Font.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            this.tChart1.Axes.DepthTop.Labels.Font.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            this.tChart1.Axes.DepthTop.Labels.Font.Shadow.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.tChart1.Axes.DepthTop.Labels.Font.Shadow.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            this.tChart1.Axes.DepthTop.Labels.Font.Shadow.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            this.tChart1.Axes.DepthTop.Labels.ImageBevel.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.tChart1.Axes.DepthTop.Labels.ImageBevel.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            this.tChart1.Axes.DepthTop.Labels.ImageBevel.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            this.tChart1.Axes.DepthTop.Labels.ImageBevel.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            this.tChart1.Axes.DepthTop.Labels.ImageMode = Steema.TeeChart.Drawing.ImageMode.Stretch;
            this.tChart1.Axes.DepthTop.Labels.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            this.tChart1.Axes.DepthTop.Labels.Shadow.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.tChart1.Axes.DepthTop.Labels.Shadow.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            this.tChart1.Axes.DepthTop.Labels.Shadow.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            this.tChart1.Axes.DepthTop.Labels.ShapeStyle = Steema.TeeChart.Drawing.TextShapeStyle.Rectangle;
            this.tChart1.Axes.DepthTop.Labels.Style = Steema.TeeChart.AxisLabelStyle.Auto;
            this.tChart1.Axes.DepthTop.MinorGrid.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            this.tChart1.Axes.DepthTop.MinorTicks.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            this.tChart1.Axes.DepthTop.PositionUnits = Steema.TeeChart.PositionUnits.Percent;
            this.tChart1.Axes.DepthTop.Ticks.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            this.tChart1.Axes.DepthTop.TicksInner.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            this.tChart1.Axes.DepthTop.Title.Bevel.Inner = Steema.TeeChart.Drawing.BevelStyles.None;
            this.tChart1.Axes.DepthTop.Title.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.tChart1.Axes.DepthTop.Title.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            this.tChart1.Axes.DepthTop.Title.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            this.tChart1.Axes.DepthTop.Title.Font.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.tChart1.Axes.DepthTop.Title.Font.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            this.tChart1.Axes.DepthTop.Title.Font.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            this.tChart1.Axes.DepthTop.Title.Font.Shadow.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.tChart1.Axes.DepthTop.Title.Font.Shadow.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            this.tChart1.Axes.DepthTop.Title.Font.Shadow.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            this.tChart1.Axes.DepthTop.Title.ImageBevel.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.tChart1.Axes.DepthTop.Title.ImageBevel.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            this.tChart1.Axes.DepthTop.Title.ImageBevel.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            this.tChart1.Axes.DepthTop.Title.ImageBevel.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            this.tChart1.Axes.DepthTop.Title.ImageMode = Steema.TeeChart.Drawing.ImageMode.Stretch;
            this.tChart1.Axes.DepthTop.Title.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            this.tChart1.Axes.DepthTop.Title.Shadow.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.tChart1.Axes.DepthTop.Title.Shadow.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            this.tChart1.Axes.DepthTop.Title.Shadow.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            this.tChart1.Axes.DepthTop.Title.ShapeStyle = Steema.TeeChart.Drawing.TextShapeStyle.Rectangle;
            this.tChart1.Axes.Left.AxisPen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            this.tChart1.Axes.Left.Grid.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            this.tChart1.Axes.Left.Grid.Style = System.Drawing.Drawing2D.DashStyle.Dot;
            this.tChart1.Axes.Left.Labels.Align = Steema.TeeChart.AxisLabelAlign.Default;
            this.tChart1.Axes.Left.Labels.Bevel.Inner = Steema.TeeChart.Drawing.BevelStyles.None;
            this.tChart1.Axes.Left.Labels.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.tChart1.Axes.Left.Labels.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            this.tChart1.Axes.Left.Labels.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            this.tChart1.Axes.Left.Labels.Font.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.tChart1.Axes.Left.Labels.Font.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            this.tChart1.Axes.Left.Labels.Font.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            this.tChart1.Axes.Left.Labels.Font.Shadow.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.tChart1.Axes.Left.Labels.Font.Shadow.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            this.tChart1.Axes.Left.Labels.Font.Shadow.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            this.tChart1.Axes.Left.Labels.ImageBevel.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.tChart1.Axes.Left.Labels.ImageBevel.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            this.tChart1.Axes.Left.Labels.ImageBevel.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            this.tChart1.Axes.Left.Labels.ImageBevel.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            this.tChart1.Axes.Left.Labels.ImageMode = Steema.TeeChart.Drawing.ImageMode.Stretch;
            this.tChart1.Axes.Left.Labels.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            this.tChart1.Axes.Left.Labels.Shadow.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.tChart1.Axes.Left.Labels.Shadow.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            this.tChart1.Axes.Left.Labels.Shadow.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            this.tChart1.Axes.Left.Labels.ShapeStyle = Steema.TeeChart.Drawing.TextShapeStyle.Rectangle;
            this.tChart1.Axes.Left.Labels.Style = Steema.TeeChart.AxisLabelStyle.Auto;
            this.tChart1.Axes.Left.MinorGrid.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            this.tChart1.Axes.Left.MinorTicks.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            this.tChart1.Axes.Left.PositionUnits = Steema.TeeChart.PositionUnits.Percent;
            this.tChart1.Axes.Left.Ticks.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            this.tChart1.Axes.Left.TicksInner.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            this.tChart1.Axes.Left.Title.Bevel.Inner = Steema.TeeChart.Drawing.BevelStyles.None;
            this.tChart1.Axes.Left.Title.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.tChart1.Axes.Left.Title.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            this.tChart1.Axes.Left.Title.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            this.tChart1.Axes.Left.Title.Font.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.tChart1.Axes.Left.Title.Font.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            this.tChart1.Axes.Left.Title.Font.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            this.tChart1.Axes.Left.Title.Font.Shadow.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.tChart1.Axes.Left.Title.Font.Shadow.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            this.tChart1.Axes.Left.Title.Font.Shadow.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            this.tChart1.Axes.Left.Title.ImageBevel.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.tChart1.Axes.Left.Title.ImageBevel.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            this.tChart1.Axes.Left.Title.ImageBevel.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            this.tChart1.Axes.Left.Title.ImageBevel.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            this.tChart1.Axes.Left.Title.ImageMode = Steema.TeeChart.Drawing.ImageMode.Stretch;
            this.tChart1.Axes.Left.Title.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            this.tChart1.Axes.Left.Title.Shadow.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.tChart1.Axes.Left.Title.Shadow.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            this.tChart1.Axes.Left.Title.Shadow.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            this.tChart1.Axes.Left.Title.ShapeStyle = Steema.TeeChart.Drawing.TextShapeStyle.Rectangle;
            this.tChart1.Axes.Right.AxisPen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            this.tChart1.Axes.Right.Grid.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            this.tChart1.Axes.Right.Grid.Style = System.Drawing.Drawing2D.DashStyle.Dot;
            this.tChart1.Axes.Right.Labels.Align = Steema.TeeChart.AxisLabelAlign.Default;
            this.tChart1.Axes.Right.Labels.Bevel.Inner = Steema.TeeChart.Drawing.BevelStyles.None;
            this.tChart1.Axes.Right.Labels.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.tChart1.Axes.Right.Labels.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            this.tChart1.Axes.Right.Labels.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            this.tChart1.Axes.Right.Labels.Font.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.tChart1.Axes.Right.Labels.Font.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            this.tChart1.Axes.Right.Labels.Font.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            this.tChart1.Axes.Right.Labels.Font.Shadow.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.tChart1.Axes.Right.Labels.Font.Shadow.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            this.tChart1.Axes.Right.Labels.Font.Shadow.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            this.tChart1.Axes.Right.Labels.ImageBevel.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.tChart1.Axes.Right.Labels.ImageBevel.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            this.tChart1.Axes.Right.Labels.ImageBevel.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            this.tChart1.Axes.Right.Labels.ImageBevel.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            this.tChart1.Axes.Right.Labels.ImageMode = Steema.TeeChart.Drawing.ImageMode.Stretch;
            this.tChart1.Axes.Right.Labels.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            this.tChart1.Axes.Right.Labels.Shadow.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.tChart1.Axes.Right.Labels.Shadow.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            this.tChart1.Axes.Right.Labels.Shadow.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            this.tChart1.Axes.Right.Labels.ShapeStyle = Steema.TeeChart.Drawing.TextShapeStyle.Rectangle;
            this.tChart1.Axes.Right.Labels.Style = Steema.TeeChart.AxisLabelStyle.Auto;
            this.tChart1.Axes.Right.MinorGrid.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            this.tChart1.Axes.Right.MinorTicks.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            this.tChart1.Axes.Right.PositionUnits = Steema.TeeChart.PositionUnits.Percent;
            this.tChart1.Axes.Right.Ticks.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            this.tChart1.Axes.Right.TicksInner.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            this.tChart1.Axes.Right.Title.Bevel.Inner = Steema.TeeChart.Drawing.BevelStyles.None;
            this.tChart1.Axes.Right.Title.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.tChart1.Axes.Right.Title.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            this.tChart1.Axes.Right.Title.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            this.tChart1.Axes.Right.Title.Font.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.tChart1.Axes.Right.Title.Font.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            this.tChart1.Axes.Right.Title.Font.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            this.tChart1.Axes.Right.Title.Font.Shadow.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.tChart1.Axes.Right.Title.Font.Shadow.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            this.tChart1.Axes.Right.Title.Font.Shadow.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            this.tChart1.Axes.Right.Title.ImageBevel.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.tChart1.Axes.Right.Title.ImageBevel.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            this.tChart1.Axes.Right.Title.ImageBevel.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            this.tChart1.Axes.Right.Title.ImageBevel.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            this.tChart1.Axes.Right.Title.ImageMode = Steema.TeeChart.Drawing.ImageMode.Stretch;
            this.tChart1.Axes.Right.Title.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            this.tChart1.Axes.Right.Title.Shadow.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.tChart1.Axes.Right.Title.Shadow.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            this.tChart1.Axes.Right.Title.Shadow.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            this.tChart1.Axes.Right.Title.ShapeStyle = Steema.TeeChart.Drawing.TextShapeStyle.Rectangle;
            this.tChart1.Axes.Top.AxisPen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            this.tChart1.Axes.Top.Grid.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            this.tChart1.Axes.Top.Grid.Style = System.Drawing.Drawing2D.DashStyle.Dot;
            this.tChart1.Axes.Top.Labels.Align = Steema.TeeChart.AxisLabelAlign.Default;
            this.tChart1.Axes.Top.Labels.Bevel.Inner = Steema.TeeChart.Drawing.BevelStyles.None;
            this.tChart1.Axes.Top.Labels.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.tChart1.Axes.Top.Labels.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            this.tChart1.Axes.Top.Labels.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            this.tChart1.Axes.Top.Labels.Font.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.tChart1.Axes.Top.Labels.Font.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            this.tChart1.Axes.Top.Labels.Font.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            this.tChart1.Axes.Top.Labels.Font.Shadow.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.tChart1.Axes.Top.Labels.Font.Shadow.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            this.tChart1.Axes.Top.Labels.Font.Shadow.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            this.tChart1.Axes.Top.Labels.ImageBevel.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.tChart1.Axes.Top.Labels.ImageBevel.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            this.tChart1.Axes.Top.Labels.ImageBevel.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            this.tChart1.Axes.Top.Labels.ImageBevel.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            this.tChart1.Axes.Top.Labels.ImageMode = Steema.TeeChart.Drawing.ImageMode.Stretch;
            this.tChart1.Axes.Top.Labels.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            this.tChart1.Axes.Top.Labels.Shadow.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.tChart1.Axes.Top.Labels.Shadow.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            this.tChart1.Axes.Top.Labels.Shadow.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            this.tChart1.Axes.Top.Labels.ShapeStyle = Steema.TeeChart.Drawing.TextShapeStyle.Rectangle;
            this.tChart1.Axes.Top.Labels.Style = Steema.TeeChart.AxisLabelStyle.Auto;
            this.tChart1.Axes.Top.MinorGrid.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            this.tChart1.Axes.Top.MinorTicks.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            this.tChart1.Axes.Top.PositionUnits = Steema.TeeChart.PositionUnits.Percent;
            this.tChart1.Axes.Top.Ticks.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            this.tChart1.Axes.Top.TicksInner.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            this.tChart1.Axes.Top.Title.Bevel.Inner = Steema.TeeChart.Drawing.BevelStyles.None;
            this.tChart1.Axes.Top.Title.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.tChart1.Axes.Top.Title.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            this.tChart1.Axes.Top.Title.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            this.tChart1.Axes.Top.Title.Font.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.tChart1.Axes.Top.Title.Font.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            this.tChart1.Axes.Top.Title.Font.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            this.tChart1.Axes.Top.Title.Font.Shadow.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.tChart1.Axes.Top.Title.Font.Shadow.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            this.tChart1.Axes.Top.Title.Font.Shadow.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            this.tChart1.Axes.Top.Title.ImageBevel.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.tChart1.Axes.Top.Title.ImageBevel.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            this.tChart1.Axes.Top.Title.ImageBevel.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            this.tChart1.Axes.Top.Title.ImageBevel.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            this.tChart1.Axes.Top.Title.ImageMode = Steema.TeeChart.Drawing.ImageMode.Stretch;
            this.tChart1.Axes.Top.Title.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            this.tChart1.Axes.Top.Title.Shadow.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.tChart1.Axes.Top.Title.Shadow.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            this.tChart1.Axes.Top.Title.Shadow.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            this.tChart1.Axes.Top.Title.ShapeStyle = Steema.TeeChart.Drawing.TextShapeStyle.Rectangle;
            this.tChart1.Cursor = System.Windows.Forms.Cursors.Default;
            this.tChart1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tChart1.Footer.Alignment = System.Drawing.StringAlignment.Center;
            this.tChart1.Footer.Bevel.Inner = Steema.TeeChart.Drawing.BevelStyles.None;
            this.tChart1.Footer.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.tChart1.Footer.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            this.tChart1.Footer.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            this.tChart1.Footer.Font.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.tChart1.Footer.Font.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            this.tChart1.Footer.Font.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            this.tChart1.Footer.Font.Shadow.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.tChart1.Footer.Font.Shadow.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            this.tChart1.Footer.Font.Shadow.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            this.tChart1.Footer.ImageBevel.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.tChart1.Footer.ImageBevel.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            this.tChart1.Footer.ImageBevel.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            this.tChart1.Footer.ImageBevel.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            this.tChart1.Footer.ImageMode = Steema.TeeChart.Drawing.ImageMode.Stretch;
            this.tChart1.Footer.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            this.tChart1.Footer.Shadow.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.tChart1.Footer.Shadow.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            this.tChart1.Footer.Shadow.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            this.tChart1.Footer.ShapeStyle = Steema.TeeChart.Drawing.TextShapeStyle.Rectangle;
            this.tChart1.Header.Alignment = System.Drawing.StringAlignment.Center;
            this.tChart1.Header.Bevel.Inner = Steema.TeeChart.Drawing.BevelStyles.None;
            this.tChart1.Header.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.tChart1.Header.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            this.tChart1.Header.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            this.tChart1.Header.Font.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.tChart1.Header.Font.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            this.tChart1.Header.Font.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            this.tChart1.Header.Font.Shadow.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.tChart1.Header.Font.Shadow.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            this.tChart1.Header.Font.Shadow.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            this.tChart1.Header.ImageBevel.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.tChart1.Header.ImageBevel.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            this.tChart1.Header.ImageBevel.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            this.tChart1.Header.ImageBevel.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            this.tChart1.Header.ImageMode = Steema.TeeChart.Drawing.ImageMode.Stretch;
            this.tChart1.Header.Lines = new string[] {
        "TeeChart"};
            this.tChart1.Header.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            this.tChart1.Header.Shadow.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.tChart1.Header.Shadow.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            this.tChart1.Header.Shadow.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            this.tChart1.Header.ShapeStyle = Steema.TeeChart.Drawing.TextShapeStyle.Rectangle;
            this.tChart1.Legend.Alignment = Steema.TeeChart.LegendAlignments.Right;
            this.tChart1.Legend.Bevel.Inner = Steema.TeeChart.Drawing.BevelStyles.None;
            this.tChart1.Legend.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.tChart1.Legend.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            this.tChart1.Legend.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            this.tChart1.Legend.DividingLines.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            this.tChart1.Legend.Font.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.tChart1.Legend.Font.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            this.tChart1.Legend.Font.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            this.tChart1.Legend.Font.Shadow.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.tChart1.Legend.Font.Shadow.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            this.tChart1.Legend.Font.Shadow.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            this.tChart1.Legend.ImageBevel.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.tChart1.Legend.ImageBevel.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            this.tChart1.Legend.ImageBevel.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            this.tChart1.Legend.ImageBevel.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            this.tChart1.Legend.ImageMode = Steema.TeeChart.Drawing.ImageMode.Stretch;
            this.tChart1.Legend.LegendStyle = Steema.TeeChart.LegendStyles.Auto;
            this.tChart1.Legend.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            this.tChart1.Legend.Shadow.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.tChart1.Legend.Shadow.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            this.tChart1.Legend.Shadow.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            this.tChart1.Legend.ShapeStyle = Steema.TeeChart.Drawing.TextShapeStyle.Rectangle;
            this.tChart1.Legend.Symbol.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            this.tChart1.Legend.Symbol.Position = Steema.TeeChart.LegendSymbolPosition.Left;
            this.tChart1.Legend.Symbol.WidthUnits = Steema.TeeChart.LegendSymbolSize.Percentage;
            this.tChart1.Legend.TextStyle = Steema.TeeChart.LegendTextStyles.LeftValue;
            this.tChart1.Location = new System.Drawing.Point(0, 24);
            this.tChart1.Name = "tChart1";
            this.tChart1.Panel.Bevel.Inner = Steema.TeeChart.Drawing.BevelStyles.None;
            this.tChart1.Panel.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.tChart1.Panel.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            this.tChart1.Panel.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            this.tChart1.Panel.ImageBevel.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.tChart1.Panel.ImageBevel.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            this.tChart1.Panel.ImageBevel.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            this.tChart1.Panel.ImageBevel.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            this.tChart1.Panel.ImageMode = Steema.TeeChart.Drawing.ImageMode.Stretch;
            this.tChart1.Panel.MarginUnits = Steema.TeeChart.PanelMarginUnits.Percent;
            this.tChart1.Panel.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            this.tChart1.Panel.Shadow.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.tChart1.Panel.Shadow.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            this.tChart1.Panel.Shadow.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            this.tChart1.Panning.Allow = Steema.TeeChart.ScrollModes.Both;
            this.tChart1.Panning.MouseButton = System.Windows.Forms.MouseButtons.Right;
            this.tChart1.Printer.MarginUnits = Steema.TeeChart.PrintMarginUnits.Cm;
            this.tChart1.Size = new System.Drawing.Size(707, 229);
            this.tChart1.SubFooter.Alignment = System.Drawing.StringAlignment.Center;
            this.tChart1.SubFooter.Bevel.Inner = Steema.TeeChart.Drawing.BevelStyles.None;
            this.tChart1.SubFooter.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.tChart1.SubFooter.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            this.tChart1.SubFooter.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            this.tChart1.SubFooter.Font.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.tChart1.SubFooter.Font.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            this.tChart1.SubFooter.Font.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            this.tChart1.SubFooter.Font.Shadow.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.tChart1.SubFooter.Font.Shadow.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            this.tChart1.SubFooter.Font.Shadow.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            this.tChart1.SubFooter.ImageBevel.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.tChart1.SubFooter.ImageBevel.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            this.tChart1.SubFooter.ImageBevel.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            this.tChart1.SubFooter.ImageBevel.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            this.tChart1.SubFooter.ImageMode = Steema.TeeChart.Drawing.ImageMode.Stretch;
            this.tChart1.SubFooter.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            this.tChart1.SubFooter.Shadow.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.tChart1.SubFooter.Shadow.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            this.tChart1.SubFooter.Shadow.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            this.tChart1.SubFooter.ShapeStyle = Steema.TeeChart.Drawing.TextShapeStyle.Rectangle;
            this.tChart1.SubHeader.Alignment = System.Drawing.StringAlignment.Center;
            this.tChart1.SubHeader.Bevel.Inner = Steema.TeeChart.Drawing.BevelStyles.None;
            this.tChart1.SubHeader.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.tChart1.SubHeader.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            this.tChart1.SubHeader.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            this.tChart1.SubHeader.Font.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.tChart1.SubHeader.Font.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            this.tChart1.SubHeader.Font.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            this.tChart1.SubHeader.Font.Shadow.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.tChart1.SubHeader.Font.Shadow.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            this.tChart1.SubHeader.Font.Shadow.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            this.tChart1.SubHeader.ImageBevel.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.tChart1.SubHeader.ImageBevel.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            this.tChart1.SubHeader.ImageBevel.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            this.tChart1.SubHeader.ImageBevel.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            this.tChart1.SubHeader.ImageMode = Steema.TeeChart.Drawing.ImageMode.Stretch;
            this.tChart1.SubHeader.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            this.tChart1.SubHeader.Shadow.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.tChart1.SubHeader.Shadow.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            this.tChart1.SubHeader.Shadow.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            this.tChart1.SubHeader.ShapeStyle = Steema.TeeChart.Drawing.TextShapeStyle.Rectangle;
            this.tChart1.TabIndex = 35;
            this.tChart1.Visible = false;
            this.tChart1.Walls.Back.Bevel.Inner = Steema.TeeChart.Drawing.BevelStyles.None;
            this.tChart1.Walls.Back.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.tChart1.Walls.Back.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            this.tChart1.Walls.Back.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            this.tChart1.Walls.Back.ImageBevel.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.tChart1.Walls.Back.ImageBevel.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            this.tChart1.Walls.Back.ImageBevel.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            this.tChart1.Walls.Back.ImageBevel.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            this.tChart1.Walls.Back.ImageMode = Steema.TeeChart.Drawing.ImageMode.Stretch;
            this.tChart1.Walls.Back.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            this.tChart1.Walls.Back.Shadow.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.tChart1.Walls.Back.Shadow.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            this.tChart1.Walls.Back.Shadow.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            this.tChart1.Walls.Bottom.Bevel.Inner = Steema.TeeChart.Drawing.BevelStyles.None;
            this.tChart1.Walls.Bottom.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.tChart1.Walls.Bottom.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            this.tChart1.Walls.Bottom.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            this.tChart1.Walls.Bottom.ImageBevel.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.tChart1.Walls.Bottom.ImageBevel.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            this.tChart1.Walls.Bottom.ImageBevel.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            this.tChart1.Walls.Bottom.ImageBevel.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            this.tChart1.Walls.Bottom.ImageMode = Steema.TeeChart.Drawing.ImageMode.Stretch;
            this.tChart1.Walls.Bottom.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            this.tChart1.Walls.Bottom.Shadow.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.tChart1.Walls.Bottom.Shadow.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            this.tChart1.Walls.Bottom.Shadow.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            this.tChart1.Walls.Left.Bevel.Inner = Steema.TeeChart.Drawing.BevelStyles.None;
            this.tChart1.Walls.Left.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.tChart1.Walls.Left.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            this.tChart1.Walls.Left.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            this.tChart1.Walls.Left.ImageBevel.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.tChart1.Walls.Left.ImageBevel.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            this.tChart1.Walls.Left.ImageBevel.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            this.tChart1.Walls.Left.ImageBevel.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            this.tChart1.Walls.Left.ImageMode = Steema.TeeChart.Drawing.ImageMode.Stretch;
            this.tChart1.Walls.Left.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            this.tChart1.Walls.Left.Shadow.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.tChart1.Walls.Left.Shadow.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            this.tChart1.Walls.Left.Shadow.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            this.tChart1.Walls.Right.Bevel.Inner = Steema.TeeChart.Drawing.BevelStyles.None;
            this.tChart1.Walls.Right.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.tChart1.Walls.Right.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            this.tChart1.Walls.Right.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            this.tChart1.Walls.Right.ImageBevel.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.tChart1.Walls.Right.ImageBevel.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            this.tChart1.Walls.Right.ImageBevel.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            this.tChart1.Walls.Right.ImageBevel.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            this.tChart1.Walls.Right.ImageMode = Steema.TeeChart.Drawing.ImageMode.Stretch;
            this.tChart1.Walls.Right.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            this.tChart1.Walls.Right.Shadow.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.tChart1.Walls.Right.Shadow.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            this.tChart1.Walls.Right.Shadow.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            this.tChart1.Walls.Right.Visible = false;
            this.tChart1.Zoom.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.tChart1.Zoom.Brush.Gradient.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            this.tChart1.Zoom.Brush.Style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
            this.tChart1.Zoom.Direction = Steema.TeeChart.ZoomDirections.Both;
            this.tChart1.Zoom.KeyShift = System.Windows.Forms.Keys.None;
            this.tChart1.Zoom.MouseButton = System.Windows.Forms.MouseButtons.Left;
            this.tChart1.Zoom.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 24);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.treeView1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.gridControl2);
            this.splitContainer1.Size = new System.Drawing.Size(707, 229);
            this.splitContainer1.SplitterDistance = 129;
            this.splitContainer1.TabIndex = 36;
            // 
            // treeView1
            // 
            this.treeView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView1.ImageIndex = 0;
            this.treeView1.ImageList = this.MELVATIAMenuImageList;
            this.treeView1.Location = new System.Drawing.Point(0, 0);
            this.treeView1.Name = "treeView1";
            this.treeView1.SelectedImageIndex = 0;
            this.treeView1.Size = new System.Drawing.Size(129, 229);
            this.treeView1.TabIndex = 0;
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            // 
            // gridControl2
            // 
            this.gridControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl2.Location = new System.Drawing.Point(0, 0);
            this.gridControl2.MainView = this.gridView2;
            this.gridControl2.Name = "gridControl2";
            this.gridControl2.Size = new System.Drawing.Size(574, 229);
            this.gridControl2.TabIndex = 19;
            this.gridControl2.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView2,
            this.bandedGridView1});
            this.gridControl2.DoubleClick += new System.EventHandler(this.gridControl2_DoubleClick);
            // 
            // gridView2
            // 
            this.gridView2.Appearance.ColumnFilterButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(232)))), ((int)(((byte)(201)))));
            this.gridView2.Appearance.ColumnFilterButton.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(232)))), ((int)(((byte)(201)))));
            this.gridView2.Appearance.ColumnFilterButton.ForeColor = System.Drawing.Color.Black;
            this.gridView2.Appearance.ColumnFilterButton.Options.UseBackColor = true;
            this.gridView2.Appearance.ColumnFilterButton.Options.UseBorderColor = true;
            this.gridView2.Appearance.ColumnFilterButton.Options.UseForeColor = true;
            this.gridView2.Appearance.ColumnFilterButtonActive.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(231)))), ((int)(((byte)(234)))));
            this.gridView2.Appearance.ColumnFilterButtonActive.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(231)))), ((int)(((byte)(234)))));
            this.gridView2.Appearance.ColumnFilterButtonActive.ForeColor = System.Drawing.Color.Black;
            this.gridView2.Appearance.ColumnFilterButtonActive.Options.UseBackColor = true;
            this.gridView2.Appearance.ColumnFilterButtonActive.Options.UseBorderColor = true;
            this.gridView2.Appearance.ColumnFilterButtonActive.Options.UseForeColor = true;
            this.gridView2.Appearance.Empty.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(232)))), ((int)(((byte)(201)))));
            this.gridView2.Appearance.Empty.BackColor2 = System.Drawing.Color.White;
            this.gridView2.Appearance.Empty.Options.UseBackColor = true;
            this.gridView2.Appearance.EvenRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(231)))), ((int)(((byte)(234)))));
            this.gridView2.Appearance.EvenRow.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(231)))), ((int)(((byte)(234)))));
            this.gridView2.Appearance.EvenRow.ForeColor = System.Drawing.Color.Black;
            this.gridView2.Appearance.EvenRow.Options.UseBackColor = true;
            this.gridView2.Appearance.EvenRow.Options.UseBorderColor = true;
            this.gridView2.Appearance.EvenRow.Options.UseForeColor = true;
            this.gridView2.Appearance.FilterCloseButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(209)))), ((int)(((byte)(179)))));
            this.gridView2.Appearance.FilterCloseButton.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(209)))), ((int)(((byte)(179)))));
            this.gridView2.Appearance.FilterCloseButton.ForeColor = System.Drawing.Color.Black;
            this.gridView2.Appearance.FilterCloseButton.Options.UseBackColor = true;
            this.gridView2.Appearance.FilterCloseButton.Options.UseBorderColor = true;
            this.gridView2.Appearance.FilterCloseButton.Options.UseForeColor = true;
            this.gridView2.Appearance.FilterPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(232)))), ((int)(((byte)(201)))));
            this.gridView2.Appearance.FilterPanel.BackColor2 = System.Drawing.Color.White;
            this.gridView2.Appearance.FilterPanel.ForeColor = System.Drawing.Color.Black;
            this.gridView2.Appearance.FilterPanel.Options.UseBackColor = true;
            this.gridView2.Appearance.FilterPanel.Options.UseForeColor = true;
            this.gridView2.Appearance.FixedLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(114)))), ((int)(((byte)(113)))));
            this.gridView2.Appearance.FixedLine.Options.UseBackColor = true;
            this.gridView2.Appearance.FocusedCell.BackColor = System.Drawing.Color.White;
            this.gridView2.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
            this.gridView2.Appearance.FocusedCell.Options.UseBackColor = true;
            this.gridView2.Appearance.FocusedCell.Options.UseForeColor = true;
            this.gridView2.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(192)))), ((int)(((byte)(157)))));
            this.gridView2.Appearance.FocusedRow.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(219)))), ((int)(((byte)(188)))));
            this.gridView2.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
            this.gridView2.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gridView2.Appearance.FocusedRow.Options.UseBorderColor = true;
            this.gridView2.Appearance.FocusedRow.Options.UseForeColor = true;
            this.gridView2.Appearance.FooterPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(209)))), ((int)(((byte)(170)))));
            this.gridView2.Appearance.FooterPanel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(209)))), ((int)(((byte)(170)))));
            this.gridView2.Appearance.FooterPanel.ForeColor = System.Drawing.Color.Black;
            this.gridView2.Appearance.FooterPanel.Options.UseBackColor = true;
            this.gridView2.Appearance.FooterPanel.Options.UseBorderColor = true;
            this.gridView2.Appearance.FooterPanel.Options.UseForeColor = true;
            this.gridView2.Appearance.GroupButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(209)))), ((int)(((byte)(179)))));
            this.gridView2.Appearance.GroupButton.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(209)))), ((int)(((byte)(179)))));
            this.gridView2.Appearance.GroupButton.Options.UseBackColor = true;
            this.gridView2.Appearance.GroupButton.Options.UseBorderColor = true;
            this.gridView2.Appearance.GroupFooter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(232)))), ((int)(((byte)(201)))));
            this.gridView2.Appearance.GroupFooter.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(232)))), ((int)(((byte)(201)))));
            this.gridView2.Appearance.GroupFooter.ForeColor = System.Drawing.Color.Black;
            this.gridView2.Appearance.GroupFooter.Options.UseBackColor = true;
            this.gridView2.Appearance.GroupFooter.Options.UseBorderColor = true;
            this.gridView2.Appearance.GroupFooter.Options.UseForeColor = true;
            this.gridView2.Appearance.GroupPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(242)))), ((int)(((byte)(213)))));
            this.gridView2.Appearance.GroupPanel.BackColor2 = System.Drawing.Color.White;
            this.gridView2.Appearance.GroupPanel.ForeColor = System.Drawing.Color.Black;
            this.gridView2.Appearance.GroupPanel.Options.UseBackColor = true;
            this.gridView2.Appearance.GroupPanel.Options.UseForeColor = true;
            this.gridView2.Appearance.GroupRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(232)))), ((int)(((byte)(201)))));
            this.gridView2.Appearance.GroupRow.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(232)))), ((int)(((byte)(201)))));
            this.gridView2.Appearance.GroupRow.ForeColor = System.Drawing.Color.Black;
            this.gridView2.Appearance.GroupRow.Options.UseBackColor = true;
            this.gridView2.Appearance.GroupRow.Options.UseBorderColor = true;
            this.gridView2.Appearance.GroupRow.Options.UseForeColor = true;
            this.gridView2.Appearance.HeaderPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(209)))), ((int)(((byte)(170)))));
            this.gridView2.Appearance.HeaderPanel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(209)))), ((int)(((byte)(170)))));
            this.gridView2.Appearance.HeaderPanel.ForeColor = System.Drawing.Color.Black;
            this.gridView2.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.gridView2.Appearance.HeaderPanel.Options.UseBorderColor = true;
            this.gridView2.Appearance.HeaderPanel.Options.UseForeColor = true;
            this.gridView2.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(230)))), ((int)(((byte)(203)))));
            this.gridView2.Appearance.HideSelectionRow.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(230)))), ((int)(((byte)(203)))));
            this.gridView2.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            this.gridView2.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gridView2.Appearance.HideSelectionRow.Options.UseBorderColor = true;
            this.gridView2.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.gridView2.Appearance.HorzLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(209)))), ((int)(((byte)(170)))));
            this.gridView2.Appearance.HorzLine.Options.UseBackColor = true;
            this.gridView2.Appearance.OddRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(244)))), ((int)(((byte)(236)))));
            this.gridView2.Appearance.OddRow.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(244)))), ((int)(((byte)(236)))));
            this.gridView2.Appearance.OddRow.ForeColor = System.Drawing.Color.Black;
            this.gridView2.Appearance.OddRow.Options.UseBackColor = true;
            this.gridView2.Appearance.OddRow.Options.UseBorderColor = true;
            this.gridView2.Appearance.OddRow.Options.UseForeColor = true;
            this.gridView2.Appearance.Preview.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(252)))), ((int)(((byte)(247)))));
            this.gridView2.Appearance.Preview.Font = new System.Drawing.Font("Verdana", 7.5F);
            this.gridView2.Appearance.Preview.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(148)))), ((int)(((byte)(148)))), ((int)(((byte)(148)))));
            this.gridView2.Appearance.Preview.Options.UseBackColor = true;
            this.gridView2.Appearance.Preview.Options.UseFont = true;
            this.gridView2.Appearance.Preview.Options.UseForeColor = true;
            this.gridView2.Appearance.Row.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(244)))), ((int)(((byte)(236)))));
            this.gridView2.Appearance.Row.ForeColor = System.Drawing.Color.Black;
            this.gridView2.Appearance.Row.Options.UseBackColor = true;
            this.gridView2.Appearance.Row.Options.UseForeColor = true;
            this.gridView2.Appearance.RowSeparator.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(232)))), ((int)(((byte)(201)))));
            this.gridView2.Appearance.RowSeparator.BackColor2 = System.Drawing.Color.White;
            this.gridView2.Appearance.RowSeparator.Options.UseBackColor = true;
            this.gridView2.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(215)))), ((int)(((byte)(188)))));
            this.gridView2.Appearance.SelectedRow.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(230)))), ((int)(((byte)(203)))));
            this.gridView2.Appearance.SelectedRow.ForeColor = System.Drawing.Color.Black;
            this.gridView2.Appearance.SelectedRow.Options.UseBackColor = true;
            this.gridView2.Appearance.SelectedRow.Options.UseBorderColor = true;
            this.gridView2.Appearance.SelectedRow.Options.UseForeColor = true;
            this.gridView2.Appearance.TopNewRow.BackColor = System.Drawing.Color.White;
            this.gridView2.Appearance.TopNewRow.Options.UseBackColor = true;
            this.gridView2.Appearance.VertLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(209)))), ((int)(((byte)(170)))));
            this.gridView2.Appearance.VertLine.Options.UseBackColor = true;
            this.gridView2.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1});
            this.gridView2.GridControl = this.gridControl2;
            this.gridView2.Name = "gridView2";
            this.gridView2.OptionsBehavior.Editable = false;
            this.gridView2.OptionsView.ColumnAutoWidth = false;
            this.gridView2.OptionsView.EnableAppearanceEvenRow = true;
            this.gridView2.OptionsView.EnableAppearanceOddRow = true;
            this.gridView2.OptionsView.ShowGroupPanel = false;
            // 
            // gridColumn1
            // 
            this.gridColumn1.Caption = "gridColumn1";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 0;
            // 
            // bandedGridView1
            // 
            this.bandedGridView1.Appearance.ColumnFilterButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(232)))), ((int)(((byte)(201)))));
            this.bandedGridView1.Appearance.ColumnFilterButton.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(232)))), ((int)(((byte)(201)))));
            this.bandedGridView1.Appearance.ColumnFilterButton.ForeColor = System.Drawing.Color.Black;
            this.bandedGridView1.Appearance.ColumnFilterButton.Options.UseBackColor = true;
            this.bandedGridView1.Appearance.ColumnFilterButton.Options.UseBorderColor = true;
            this.bandedGridView1.Appearance.ColumnFilterButton.Options.UseForeColor = true;
            this.bandedGridView1.Appearance.ColumnFilterButtonActive.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(231)))), ((int)(((byte)(234)))));
            this.bandedGridView1.Appearance.ColumnFilterButtonActive.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(231)))), ((int)(((byte)(234)))));
            this.bandedGridView1.Appearance.ColumnFilterButtonActive.ForeColor = System.Drawing.Color.Black;
            this.bandedGridView1.Appearance.ColumnFilterButtonActive.Options.UseBackColor = true;
            this.bandedGridView1.Appearance.ColumnFilterButtonActive.Options.UseBorderColor = true;
            this.bandedGridView1.Appearance.ColumnFilterButtonActive.Options.UseForeColor = true;
            this.bandedGridView1.Appearance.Empty.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(232)))), ((int)(((byte)(201)))));
            this.bandedGridView1.Appearance.Empty.BackColor2 = System.Drawing.Color.White;
            this.bandedGridView1.Appearance.Empty.Options.UseBackColor = true;
            this.bandedGridView1.Appearance.EvenRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(231)))), ((int)(((byte)(234)))));
            this.bandedGridView1.Appearance.EvenRow.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(231)))), ((int)(((byte)(234)))));
            this.bandedGridView1.Appearance.EvenRow.ForeColor = System.Drawing.Color.Black;
            this.bandedGridView1.Appearance.EvenRow.Options.UseBackColor = true;
            this.bandedGridView1.Appearance.EvenRow.Options.UseBorderColor = true;
            this.bandedGridView1.Appearance.EvenRow.Options.UseForeColor = true;
            this.bandedGridView1.Appearance.FilterCloseButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(209)))), ((int)(((byte)(179)))));
            this.bandedGridView1.Appearance.FilterCloseButton.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(209)))), ((int)(((byte)(179)))));
            this.bandedGridView1.Appearance.FilterCloseButton.ForeColor = System.Drawing.Color.Black;
            this.bandedGridView1.Appearance.FilterCloseButton.Options.UseBackColor = true;
            this.bandedGridView1.Appearance.FilterCloseButton.Options.UseBorderColor = true;
            this.bandedGridView1.Appearance.FilterCloseButton.Options.UseForeColor = true;
            this.bandedGridView1.Appearance.FilterPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(232)))), ((int)(((byte)(201)))));
            this.bandedGridView1.Appearance.FilterPanel.BackColor2 = System.Drawing.Color.White;
            this.bandedGridView1.Appearance.FilterPanel.ForeColor = System.Drawing.Color.Black;
            this.bandedGridView1.Appearance.FilterPanel.Options.UseBackColor = true;
            this.bandedGridView1.Appearance.FilterPanel.Options.UseForeColor = true;
            this.bandedGridView1.Appearance.FixedLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(114)))), ((int)(((byte)(113)))));
            this.bandedGridView1.Appearance.FixedLine.Options.UseBackColor = true;
            this.bandedGridView1.Appearance.FocusedCell.BackColor = System.Drawing.Color.White;
            this.bandedGridView1.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
            this.bandedGridView1.Appearance.FocusedCell.Options.UseBackColor = true;
            this.bandedGridView1.Appearance.FocusedCell.Options.UseForeColor = true;
            this.bandedGridView1.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(192)))), ((int)(((byte)(157)))));
            this.bandedGridView1.Appearance.FocusedRow.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(219)))), ((int)(((byte)(188)))));
            this.bandedGridView1.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
            this.bandedGridView1.Appearance.FocusedRow.Options.UseBackColor = true;
            this.bandedGridView1.Appearance.FocusedRow.Options.UseBorderColor = true;
            this.bandedGridView1.Appearance.FocusedRow.Options.UseForeColor = true;
            this.bandedGridView1.Appearance.FooterPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(209)))), ((int)(((byte)(170)))));
            this.bandedGridView1.Appearance.FooterPanel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(209)))), ((int)(((byte)(170)))));
            this.bandedGridView1.Appearance.FooterPanel.ForeColor = System.Drawing.Color.Black;
            this.bandedGridView1.Appearance.FooterPanel.Options.UseBackColor = true;
            this.bandedGridView1.Appearance.FooterPanel.Options.UseBorderColor = true;
            this.bandedGridView1.Appearance.FooterPanel.Options.UseForeColor = true;
            this.bandedGridView1.Appearance.GroupButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(209)))), ((int)(((byte)(179)))));
            this.bandedGridView1.Appearance.GroupButton.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(209)))), ((int)(((byte)(179)))));
            this.bandedGridView1.Appearance.GroupButton.Options.UseBackColor = true;
            this.bandedGridView1.Appearance.GroupButton.Options.UseBorderColor = true;
            this.bandedGridView1.Appearance.GroupFooter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(232)))), ((int)(((byte)(201)))));
            this.bandedGridView1.Appearance.GroupFooter.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(232)))), ((int)(((byte)(201)))));
            this.bandedGridView1.Appearance.GroupFooter.ForeColor = System.Drawing.Color.Black;
            this.bandedGridView1.Appearance.GroupFooter.Options.UseBackColor = true;
            this.bandedGridView1.Appearance.GroupFooter.Options.UseBorderColor = true;
            this.bandedGridView1.Appearance.GroupFooter.Options.UseForeColor = true;
            this.bandedGridView1.Appearance.GroupPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(242)))), ((int)(((byte)(213)))));
            this.bandedGridView1.Appearance.GroupPanel.BackColor2 = System.Drawing.Color.White;
            this.bandedGridView1.Appearance.GroupPanel.ForeColor = System.Drawing.Color.Black;
            this.bandedGridView1.Appearance.GroupPanel.Options.UseBackColor = true;
            this.bandedGridView1.Appearance.GroupPanel.Options.UseForeColor = true;
            this.bandedGridView1.Appearance.GroupRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(232)))), ((int)(((byte)(201)))));
            this.bandedGridView1.Appearance.GroupRow.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(232)))), ((int)(((byte)(201)))));
            this.bandedGridView1.Appearance.GroupRow.ForeColor = System.Drawing.Color.Black;
            this.bandedGridView1.Appearance.GroupRow.Options.UseBackColor = true;
            this.bandedGridView1.Appearance.GroupRow.Options.UseBorderColor = true;
            this.bandedGridView1.Appearance.GroupRow.Options.UseForeColor = true;
            this.bandedGridView1.Appearance.HeaderPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(209)))), ((int)(((byte)(170)))));
            this.bandedGridView1.Appearance.HeaderPanel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(209)))), ((int)(((byte)(170)))));
            this.bandedGridView1.Appearance.HeaderPanel.ForeColor = System.Drawing.Color.Black;
            this.bandedGridView1.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.bandedGridView1.Appearance.HeaderPanel.Options.UseBorderColor = true;
            this.bandedGridView1.Appearance.HeaderPanel.Options.UseForeColor = true;
            this.bandedGridView1.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(230)))), ((int)(((byte)(203)))));
            this.bandedGridView1.Appearance.HideSelectionRow.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(230)))), ((int)(((byte)(203)))));
            this.bandedGridView1.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            this.bandedGridView1.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.bandedGridView1.Appearance.HideSelectionRow.Options.UseBorderColor = true;
            this.bandedGridView1.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.bandedGridView1.Appearance.HorzLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(209)))), ((int)(((byte)(170)))));
            this.bandedGridView1.Appearance.HorzLine.Options.UseBackColor = true;
            this.bandedGridView1.Appearance.OddRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(244)))), ((int)(((byte)(236)))));
            this.bandedGridView1.Appearance.OddRow.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(244)))), ((int)(((byte)(236)))));
            this.bandedGridView1.Appearance.OddRow.ForeColor = System.Drawing.Color.Black;
            this.bandedGridView1.Appearance.OddRow.Options.UseBackColor = true;
            this.bandedGridView1.Appearance.OddRow.Options.UseBorderColor = true;
            this.bandedGridView1.Appearance.OddRow.Options.UseForeColor = true;
            this.bandedGridView1.Appearance.Preview.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(252)))), ((int)(((byte)(247)))));
            this.bandedGridView1.Appearance.Preview.Font = new System.Drawing.Font("Verdana", 7.5F);
            this.bandedGridView1.Appearance.Preview.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(148)))), ((int)(((byte)(148)))), ((int)(((byte)(148)))));
            this.bandedGridView1.Appearance.Preview.Options.UseBackColor = true;
            this.bandedGridView1.Appearance.Preview.Options.UseFont = true;
            this.bandedGridView1.Appearance.Preview.Options.UseForeColor = true;
            this.bandedGridView1.Appearance.Row.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(244)))), ((int)(((byte)(236)))));
            this.bandedGridView1.Appearance.Row.ForeColor = System.Drawing.Color.Black;
            this.bandedGridView1.Appearance.Row.Options.UseBackColor = true;
            this.bandedGridView1.Appearance.Row.Options.UseForeColor = true;
            this.bandedGridView1.Appearance.RowSeparator.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(232)))), ((int)(((byte)(201)))));
            this.bandedGridView1.Appearance.RowSeparator.BackColor2 = System.Drawing.Color.White;
            this.bandedGridView1.Appearance.RowSeparator.Options.UseBackColor = true;
            this.bandedGridView1.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(215)))), ((int)(((byte)(188)))));
            this.bandedGridView1.Appearance.SelectedRow.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(230)))), ((int)(((byte)(203)))));
            this.bandedGridView1.Appearance.SelectedRow.ForeColor = System.Drawing.Color.Black;
            this.bandedGridView1.Appearance.SelectedRow.Options.UseBackColor = true;
            this.bandedGridView1.Appearance.SelectedRow.Options.UseBorderColor = true;
            this.bandedGridView1.Appearance.SelectedRow.Options.UseForeColor = true;
            this.bandedGridView1.Appearance.TopNewRow.BackColor = System.Drawing.Color.White;
            this.bandedGridView1.Appearance.TopNewRow.Options.UseBackColor = true;
            this.bandedGridView1.Appearance.VertLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(209)))), ((int)(((byte)(170)))));
            this.bandedGridView1.Appearance.VertLine.Options.UseBackColor = true;
            this.bandedGridView1.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.gridBand1});
            this.bandedGridView1.GridControl = this.gridControl2;
            this.bandedGridView1.Name = "bandedGridView1";
            this.bandedGridView1.OptionsBehavior.Editable = false;
            this.bandedGridView1.OptionsCustomization.AllowFilter = false;
            this.bandedGridView1.OptionsView.ColumnAutoWidth = false;
            this.bandedGridView1.OptionsView.EnableAppearanceEvenRow = true;
            this.bandedGridView1.OptionsView.EnableAppearanceOddRow = true;
            this.bandedGridView1.OptionsView.ShowGroupPanel = false;
            // 
            // gridBand1
            // 
            this.gridBand1.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 11F);
            this.gridBand1.AppearanceHeader.ForeColor = System.Drawing.Color.Red;
            this.gridBand1.AppearanceHeader.Options.UseFont = true;
            this.gridBand1.AppearanceHeader.Options.UseForeColor = true;
            this.gridBand1.AppearanceHeader.Options.UseTextOptions = true;
            this.gridBand1.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridBand1.Caption = "天津管线统计表";
            this.gridBand1.Name = "gridBand1";
            // 
            // ResultControl3
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.tChart1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Controls.Add(this.barDockControl3);
            this.Controls.Add(this.barDockControl4);
            this.Controls.Add(this.barDockControl2);
            this.Controls.Add(this.barDockControl1);
            this.Name = "ResultControl3";
            this.Size = new System.Drawing.Size(707, 253);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bandedGridView1)).EndInit();
            this.ResumeLayout(false);

        }

        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        internal System.Windows.Forms.ImageList MELVATIAMenuImageList;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControl1;
        private DevExpress.XtraBars.BarDockControl barDockControl2;
        private DevExpress.XtraBars.BarDockControl barDockControl3;
        private DevExpress.XtraBars.BarDockControl barDockControl4;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.Bar bar3;
        private DevExpress.XtraBars.Bar bar2;
        private DevExpress.XtraBars.BarButtonItem barButtonExportExcel;
        private DevExpress.XtraBars.BarButtonItem barButtonPrint;
        private DevExpress.XtraBars.BarButtonItem barButtonItem7;
        private DevExpress.XtraBars.BarButtonItem barButtonItem8;
        private DevExpress.XtraBars.BarButtonItem barButtonItem9;
        private DevExpress.XtraBars.BarButtonItem barButtonItem10;
        private Steema.TeeChart.TChart tChart1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TreeView treeView1;
        private DevExpress.XtraGrid.GridControl gridControl2;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridView bandedGridView1;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand1;
        private DevExpress.XtraBars.BarButtonItem barButtonLabel;
    }
}
