/*
 * A modal dialog for browsing local drives, folders, geodatabases and SDE connection files and
 * picking GIS data; after it returns OK the caller reads the ordered layers from arrLayers and the
 * raw selected Tags from FilePath. listView1 is the browser pane, and each of its items stores its
 * kind as text in the second column and a Tag holding either a path string or an ArcGIS dataset or
 * layer object. GetItemType turns that text into a type code. A double click descends through
 * InitFolds for drives and folders and through InitDataList for CAD drawings, geodatabases,
 * feature datasets and SDE files. treeView1, shown as a drop-down under imageComboBoxEdit1, keeps
 * the walked path for the up button and tree clicks. The file filter comes from the constructor
 * argument when one is given and otherwise from cmbTypeList, and btnOK_Click turns the selection
 * into layers through LayerUtil before ordering them with SortLayerList.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System.IO;

using ESRI.ArcGIS;
using ESRI.ArcGIS.Carto;
namespace ZenroZo.RalveDex
{
    /// <summary>
    /// Construct with a type argument to fix the data filter, or with no argument to let the user
    /// choose it in cmbTypeList; read arrLayers and FilePath only after ShowDialog returns OK.
    /// </summary>
    public class DataFoldDialog : DevExpress.XtraEditors.XtraForm
    {
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Each item's second column holds the type text that GetItemType reads back, and its image
        /// index usually equals the same type code; the Tag is a path string for drives, folders
        /// and files, or an ArcGIS dataset or layer object for geodatabase contents.
        /// </summary>
        private System.Windows.Forms.ListView listView1;
        /// <summary>
        /// Shows the current location; InitCurDirCombo rewrites the text and image of its first
        /// item in place instead of adding entries, so the box never lists a history.
        /// </summary>
        private DevExpress.XtraEditors.ImageComboBoxEdit imageComboBoxEdit1;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        /// <summary>
        /// Hidden drop-down holding the drives and the path opened so far; node Tags are paths, and
        /// the root node's Tag is null, which the up button treats as the top of the hierarchy.
        /// </summary>
        private System.Windows.Forms.TreeView treeView1;
        private System.Windows.Forms.ImageList imageList2;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Empty means the file filter follows cmbTypeList; otherwise InitFolds compares each file
        /// extension with this value case-insensitively and ignores the combo entirely.
        /// </summary>
        private string fileExtion = "";
        private DevExpress.XtraEditors.SimpleButton btnBrowserFold;
        private DevExpress.XtraEditors.SimpleButton btnListDetail;
        private DevExpress.XtraEditors.SimpleButton btnListSketch;
        private DevExpress.XtraEditors.TextEdit editBoxName;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private DevExpress.XtraEditors.SimpleButton btnListViewList;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        /// <summary>
        /// The item order fixes the filter indexes used by the constructor, InitFolds and
        /// GetItemType: 0 CAD, 1 images, 2 shapefiles, 3 .mdb, 4 .sde, 5 .dgn, 6 .gdb.
        /// </summary>
        private DevExpress.XtraEditors.ImageComboBoxEdit cmbTypeList;
        /// <summary>
        /// Folder last listed by InitFolds or picked in the folder browser; while it is empty, the
        /// up button and a filter change do nothing.
        /// </summary>
        private string strCurPath;
        /// <summary>
        /// Public output list; btnOK_Click appends the layers built from the selection and then
        /// replaces the list with the sorted copy from SortLayerList.
        /// </summary>
        public ArrayList arrLayers;

        public DataFoldDialog()
        {
            InitializeComponent();
            strCurPath="";
            // strCurPath is assigned first, so the SelectedIndexChanged handler that this
            // assignment raises returns at once; index 0 starts the filter on CAD files.
            cmbTypeList.SelectedIndex = 0;
            arrLayers = new ArrayList();
        }
        public DataFoldDialog(string FileExtion)
        {
            InitializeComponent();
            strCurPath = "";
            arrLayers = new ArrayList();
            fileExtion = FileExtion;
            // Maps the argument to the cmbTypeList index of the same kind, e.g. "shp" gives 2; the
            // comparison uses upper case, so "Shp" also works, while an unknown value selects no
            // index and makes InitFolds skip every file but still list folders.
            if(fileExtion.ToUpper() == "CAD")cmbTypeList.SelectedIndex = 0;
            if (fileExtion.ToUpper() == "DGN") cmbTypeList.SelectedIndex = 5;
            if (fileExtion.ToUpper() == "IMG") cmbTypeList.SelectedIndex = 1;
            if (fileExtion.ToUpper() == "SHP") cmbTypeList.SelectedIndex = 2;
            if (fileExtion.ToUpper() == "MDB") cmbTypeList.SelectedIndex = 3;
            if (fileExtion.ToUpper() == "SDE") cmbTypeList.SelectedIndex = 4;
            if (fileExtion.ToUpper() == "GDB") cmbTypeList.SelectedIndex = 6;

            // Locking the combo keeps the filter fixed to the kind chosen by the argument.
            cmbTypeList.Enabled = false;
        }
        #region 成员变量
        /// <summary>
        /// Tags of the items selected when OK was pressed, in selection order; it stays null until
        /// btnOK_Click runs.
        /// </summary>
        private System.Collections.ArrayList m_Path;
        private bool m_Mult;
        /// <summary>
        /// Copied into listView1.MultiSelect during Load, so it must be set before the dialog is
        /// shown; it has no getter.
        /// </summary>
        public bool MultiSelect
        {
            set { m_Mult = value; }
        }
        /// <summary>
        /// Returns the m_Path list itself, which holds path strings for file items and ArcGIS
        /// objects for dataset and layer items.
        /// </summary>
        public System.Collections.ArrayList FilePath
        {
            get { return m_Path; }
        }
        #endregion
        #region Dispose
        /// <summary>
        /// Disposes the designer container, which owns imageList2, before the base form disposes
        /// the controls.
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
        #endregion

        #region InitializeComponent
        /// <summary>
        /// Designer layout and event wiring; it also loads imageList2, whose 29 images (indexes 0
        /// to 28) double as type codes in this class, so reordering the list changes the icon that
        /// each kind of item shows.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataFoldDialog));
            this.label1 = new System.Windows.Forms.Label();
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.imageComboBoxEdit1 = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.btnBrowserFold = new DevExpress.XtraEditors.SimpleButton();
            this.btnListDetail = new DevExpress.XtraEditors.SimpleButton();
            this.btnListSketch = new DevExpress.XtraEditors.SimpleButton();
            this.label2 = new System.Windows.Forms.Label();
            this.editBoxName = new DevExpress.XtraEditors.TextEdit();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.label3 = new System.Windows.Forms.Label();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.btnListViewList = new DevExpress.XtraEditors.SimpleButton();
            this.cmbTypeList = new DevExpress.XtraEditors.ImageComboBoxEdit();
            ((System.ComponentModel.ISupportInitialize)(this.imageComboBoxEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editBoxName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbTypeList.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(0, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(96, 17);
            this.label1.TabIndex = 0;
            this.label1.Text = "查找范围(&I)：";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // listView1
            // 
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.listView1.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.listView1.LargeImageList = this.imageList2;
            this.listView1.Location = new System.Drawing.Point(8, 43);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(424, 171);
            this.listView1.SmallImageList = this.imageList2;
            this.listView1.TabIndex = 1;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.SelectedIndexChanged += new System.EventHandler(this.listView1_SelectedIndexChanged);
            this.listView1.DoubleClick += new System.EventHandler(this.listView1_DoubleClick);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "名称";
            this.columnHeader1.Width = 260;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "类型";
            this.columnHeader2.Width = 140;
            // 
            // imageList2
            // 
            this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = System.Drawing.Color.Magenta;
            this.imageList2.Images.SetKeyName(0, "");
            this.imageList2.Images.SetKeyName(1, "");
            this.imageList2.Images.SetKeyName(2, "");
            this.imageList2.Images.SetKeyName(3, "");
            this.imageList2.Images.SetKeyName(4, "");
            this.imageList2.Images.SetKeyName(5, "");
            this.imageList2.Images.SetKeyName(6, "");
            this.imageList2.Images.SetKeyName(7, "");
            this.imageList2.Images.SetKeyName(8, "");
            this.imageList2.Images.SetKeyName(9, "");
            this.imageList2.Images.SetKeyName(10, "");
            this.imageList2.Images.SetKeyName(11, "");
            this.imageList2.Images.SetKeyName(12, "");
            this.imageList2.Images.SetKeyName(13, "");
            this.imageList2.Images.SetKeyName(14, "");
            this.imageList2.Images.SetKeyName(15, "");
            this.imageList2.Images.SetKeyName(16, "");
            this.imageList2.Images.SetKeyName(17, "");
            this.imageList2.Images.SetKeyName(18, "");
            this.imageList2.Images.SetKeyName(19, "");
            this.imageList2.Images.SetKeyName(20, "");
            this.imageList2.Images.SetKeyName(21, "");
            this.imageList2.Images.SetKeyName(22, "");
            this.imageList2.Images.SetKeyName(23, "");
            this.imageList2.Images.SetKeyName(24, "");
            this.imageList2.Images.SetKeyName(25, "");
            this.imageList2.Images.SetKeyName(26, "Point.JPG");
            this.imageList2.Images.SetKeyName(27, "Line.JPG");
            this.imageList2.Images.SetKeyName(28, "Polygon.JPG");
            // 
            // imageComboBoxEdit1
            // 
            this.imageComboBoxEdit1.EditValue = 0;
            this.imageComboBoxEdit1.Location = new System.Drawing.Point(104, 9);
            this.imageComboBoxEdit1.Name = "imageComboBoxEdit1";
            this.imageComboBoxEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.imageComboBoxEdit1.Properties.DropDownRows = 1;
            this.imageComboBoxEdit1.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("目录", 0, 0),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("驱动器", 1, 1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("文件夹", 2, 2),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("CAD", 5, 3),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("mdb", 3, 5),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("dataset", 4, 6)});
            this.imageComboBoxEdit1.Properties.PopupBorderStyle = DevExpress.XtraEditors.Controls.PopupBorderStyles.Simple;
            this.imageComboBoxEdit1.Properties.ReadOnly = true;
            this.imageComboBoxEdit1.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.DoubleClick;
            this.imageComboBoxEdit1.Properties.SmallImages = this.imageList2;
            this.imageComboBoxEdit1.Properties.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.imageComboBoxEdit1_Properties_ButtonClick);
            this.imageComboBoxEdit1.Size = new System.Drawing.Size(192, 21);
            this.imageComboBoxEdit1.TabIndex = 2;
            this.imageComboBoxEdit1.Click += new System.EventHandler(this.imageComboBoxEdit1_Click);
            // 
            // simpleButton1
            // 
            this.simpleButton1.ImageIndex = 13;
            this.simpleButton1.ImageList = this.imageList2;
            this.simpleButton1.Location = new System.Drawing.Point(304, 9);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(24, 24);
            this.simpleButton1.TabIndex = 3;
            this.simpleButton1.ToolTip = "上一级";
            this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // btnBrowserFold
            // 
            this.btnBrowserFold.ImageIndex = 15;
            this.btnBrowserFold.ImageList = this.imageList2;
            this.btnBrowserFold.Location = new System.Drawing.Point(336, 9);
            this.btnBrowserFold.Name = "btnBrowserFold";
            this.btnBrowserFold.Size = new System.Drawing.Size(24, 24);
            this.btnBrowserFold.TabIndex = 4;
            this.btnBrowserFold.ToolTip = "连接到文件夹";
            this.btnBrowserFold.Click += new System.EventHandler(this.btnBrowserFold_Click);
            // 
            // btnListDetail
            // 
            this.btnListDetail.ImageIndex = 16;
            this.btnListDetail.ImageList = this.imageList2;
            this.btnListDetail.Location = new System.Drawing.Point(384, 9);
            this.btnListDetail.Name = "btnListDetail";
            this.btnListDetail.Size = new System.Drawing.Size(24, 24);
            this.btnListDetail.TabIndex = 6;
            this.btnListDetail.ToolTip = "详细信息";
            this.btnListDetail.Click += new System.EventHandler(this.btnListDetail_Click);
            // 
            // btnListSketch
            // 
            this.btnListSketch.ImageIndex = 18;
            this.btnListSketch.ImageList = this.imageList2;
            this.btnListSketch.Location = new System.Drawing.Point(408, 9);
            this.btnListSketch.Name = "btnListSketch";
            this.btnListSketch.Size = new System.Drawing.Size(24, 24);
            this.btnListSketch.TabIndex = 7;
            this.btnListSketch.ToolTip = "缩略图";
            this.btnListSketch.Click += new System.EventHandler(this.btnListSketch_Click);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(0, 223);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(48, 24);
            this.label2.TabIndex = 8;
            this.label2.Text = "名称：";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // editBoxName
            // 
            this.editBoxName.EditValue = "";
            this.editBoxName.Location = new System.Drawing.Point(72, 223);
            this.editBoxName.Name = "editBoxName";
            this.editBoxName.Size = new System.Drawing.Size(280, 21);
            this.editBoxName.TabIndex = 9;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(360, 223);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(72, 24);
            this.btnOK.TabIndex = 10;
            this.btnOK.Text = "添加";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(0, 249);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(72, 24);
            this.label3.TabIndex = 11;
            this.label3.Text = "显示类型：";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(360, 249);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(72, 24);
            this.btnCancel.TabIndex = 13;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // treeView1
            // 
            this.treeView1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.treeView1.FullRowSelect = true;
            this.treeView1.HideSelection = false;
            this.treeView1.HotTracking = true;
            this.treeView1.ImageIndex = 0;
            this.treeView1.ImageList = this.imageList2;
            this.treeView1.Location = new System.Drawing.Point(104, 32);
            this.treeView1.Name = "treeView1";
            this.treeView1.Scrollable = false;
            this.treeView1.SelectedImageIndex = 0;
            this.treeView1.ShowRootLines = false;
            this.treeView1.Size = new System.Drawing.Size(192, 165);
            this.treeView1.TabIndex = 15;
            this.treeView1.Visible = false;
            this.treeView1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeView1_MouseDown);
            this.treeView1.MouseLeave += new System.EventHandler(this.treeView1_MouseLeave);
            // 
            // folderBrowserDialog1
            // 
            this.folderBrowserDialog1.Description = "选择要连接的文件夹...";
            // 
            // btnListViewList
            // 
            this.btnListViewList.ImageIndex = 17;
            this.btnListViewList.ImageList = this.imageList2;
            this.btnListViewList.Location = new System.Drawing.Point(360, 9);
            this.btnListViewList.Name = "btnListViewList";
            this.btnListViewList.Size = new System.Drawing.Size(24, 24);
            this.btnListViewList.TabIndex = 5;
            this.btnListViewList.ToolTip = "列表";
            this.btnListViewList.Click += new System.EventHandler(this.btnListViewList_Click);
            // 
            // cmbTypeList
            // 
            this.cmbTypeList.EditValue = "";
            this.cmbTypeList.Location = new System.Drawing.Point(72, 249);
            this.cmbTypeList.Name = "cmbTypeList";
            this.cmbTypeList.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbTypeList.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("CAD数据(*.dxf;*.dwg)", 5, 23),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("影像数据(*.jpg;*.png;*.tif)", 6, 22),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("SHP文件", 8, 25),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("个人空间数据库(*.mdb)", 4, 24),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("SDE数据", 3, 10),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("DGN文件(*.dgn)", 11, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("个人空间数据库(*.gdb)", 12, -1)});
            this.cmbTypeList.Properties.LargeImages = this.imageList2;
            this.cmbTypeList.Size = new System.Drawing.Size(280, 21);
            this.cmbTypeList.TabIndex = 14;
            this.cmbTypeList.SelectedIndexChanged += new System.EventHandler(this.cmbTypeList_SelectedIndexChanged);
            // 
            // DataFoldDialog
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
            this.ClientSize = new System.Drawing.Size(440, 270);
            this.Controls.Add(this.treeView1);
            this.Controls.Add(this.cmbTypeList);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.editBoxName);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnListSketch);
            this.Controls.Add(this.btnListDetail);
            this.Controls.Add(this.btnListViewList);
            this.Controls.Add(this.btnBrowserFold);
            this.Controls.Add(this.simpleButton1);
            this.Controls.Add(this.imageComboBoxEdit1);
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DataFoldDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "打开图层数据";
            this.Load += new System.EventHandler(this.DataFoldDialog_Load);
            ((System.ComponentModel.ISupportInitialize)(this.imageComboBoxEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editBoxName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbTypeList.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        #region Form_Load
        /// <summary>
        /// Runs when the dialog is shown: it selects the location entry, applies MultiSelect and
        /// fills both the list and the tree with the drives.
        /// </summary>
        private void DataFoldDialog_Load(object sender, System.EventArgs e)
        {
            imageComboBoxEdit1.SelectedIndex =0;
            listView1.MultiSelect = m_Mult;
            InitDrives();
            InitDrivesTree("");
        }
        #endregion
        #region 初始化磁盘
        /// <summary>
        /// Fills listView1 with the top level: optical drives whether or not they are ready,
        /// removable drives only when ready, fixed drives, and then two SDE entries; drives of
        /// other types, such as network drives, are not listed.
        /// </summary>
        private void InitDrives()
        {
            try
            {
                listView1.Items.Clear();
                System.Windows.Forms.ListViewItem item = null;
                System.IO.DriveInfo di = null;
                //首先列出本机所有磁盘
                string[] drives = System.IO.Directory.GetLogicalDrives();
                foreach (string strP in drives)
                {
                    di = new System.IO.DriveInfo(strP);
                    if (di.DriveType == System.IO.DriveType.CDRom)
                    {
                        if (di.IsReady)
                        {
                            // A root such as "E:\" is shown as "E" in brackets after the volume
                            // label, or after a drive-kind caption when the label is empty, while
                            // the Tag keeps the full root path.
                            if (di.VolumeLabel != "") item = new System.Windows.Forms.ListViewItem(di.VolumeLabel + "(" + strP.Replace(":\\", "") + ")");
                            else item = new System.Windows.Forms.ListViewItem("光驱驱动器(" + strP.Replace(":\\", "") + ")");
                        }
                        else item = new System.Windows.Forms.ListViewItem("光驱驱动器(" + strP.Replace(":\\", "") + ")");
                        // Images 19, 20 and 21 mark optical, removable and fixed drives; the
                        // second-column captions are the ones GetItemType maps to code 1, so a
                        // double click lists the drive as a folder.
                        item.ImageIndex = 19;
                        item.SubItems.Add("光驱驱动器");
                        item.Tag = strP;
                        listView1.Items.Add(item);
                    }
                    if (di.DriveType == System.IO.DriveType.Removable)
                    {
                        if (di.IsReady)
                        {
                            if (di.VolumeLabel != "") item = new System.Windows.Forms.ListViewItem(di.VolumeLabel + "(" + strP.Replace(":\\", "") + ")");
                            else item = new System.Windows.Forms.ListViewItem("可移动磁盘(" + strP.Replace(":\\", "") + ")");
                            item.ImageIndex = 20;
                            item.SubItems.Add("可移动磁盘");
                            item.Tag = strP;
                            listView1.Items.Add(item);
                        }
                    }
                    if (di.DriveType == System.IO.DriveType.Fixed)
                    {
                        if (di.VolumeLabel != "") item = new System.Windows.Forms.ListViewItem(di.VolumeLabel + "(" + strP.Replace(":\\", "") + ")");
                        else item = new System.Windows.Forms.ListViewItem("本地磁盘(" + strP.Replace(":\\", "") + ")");
                        item.ImageIndex = 21;
                        item.SubItems.Add("本地磁盘");
                        item.Tag = strP;
                        listView1.Items.Add(item);
                    }
                }
                // Both SDE entries point at the same ArcCatalog folder under APPDATA; the first
                // maps to code 10, while the second has no code and is recognised by its item text
                // in listView1_DoubleClick.
                System.Windows.Forms.ListViewItem sdeItem = new System.Windows.Forms.ListViewItem("SDE空间数据库",1);
                sdeItem.SubItems.Add("SDE空间数据库");
                sdeItem.Tag = System.Environment.GetEnvironmentVariable("APPDATA") + "\\ESRI\\Desktop10.1\\ArcCatalog\\";
                listView1.Items.Add(sdeItem);
                sdeItem = new System.Windows.Forms.ListViewItem("创建SDE空间数据库连接", 1);
                sdeItem.SubItems.Add("创建SDE空间数据库连接");
                sdeItem.Tag = System.Environment.GetEnvironmentVariable("APPDATA") + "\\ESRI\\Desktop10.1\\ArcCatalog\\";
                listView1.Items.Add(sdeItem);
            }
            catch (Exception SErr)
            {
                // A failure keeps the items that were already added and shows the exception source
                // together with the message.
                DevExpress.XtraEditors.XtraMessageBox.Show(SErr.Source + SErr.Message);
            }

        }
        #endregion
        #region 初始化树
        /// <summary>
        /// Rebuilds the tree from scratch: a root node with a null Tag, the same drive entries as
        /// InitDrives, an optional chain of folder nodes down to strPath, and the two SDE nodes,
        /// then expands everything; pass "" to get the drives only.
        /// </summary>
        private void InitDrivesTree(string strPath)
        {
            try
            {
                treeView1.Nodes.Clear();
                string strPathTemp = "";
                System.IO.DriveInfo di = null;
                System.Windows.Forms.TreeNode item = null;
                System.Windows.Forms.TreeNode rootNode = new System.Windows.Forms.TreeNode("目录", 0, 0);
                treeView1.Nodes.Add(rootNode);
                //首先列出本机所有磁盘
                string[] drives = System.IO.Directory.GetLogicalDrives();
                foreach (string strP in drives)
                {
                    di = new System.IO.DriveInfo(strP);
                    if (di.DriveType == System.IO.DriveType.CDRom)
                    {
                        if (di.IsReady)
                        {
                            if (di.VolumeLabel != null) item = new System.Windows.Forms.TreeNode(di.VolumeLabel + "(" + strP.Replace(":\\", "") + ")");
                            else item = new System.Windows.Forms.TreeNode("光驱驱动器(" + strP.Replace(":\\", "") + ")");
                        }
                        else item = new System.Windows.Forms.TreeNode("光驱驱动器(" + strP.Replace(":\\", "") + ")");
                        item.ImageIndex = 19;
                        item.Tag = strP;
                        rootNode.Nodes.Add(item);
                    }
                    if (di.DriveType == System.IO.DriveType.Removable)
                    {
                        if (di.IsReady)
                        {
                            if (di.VolumeLabel != "") item = new System.Windows.Forms.TreeNode(di.VolumeLabel + "(" + strP.Replace(":\\", "") + ")");
                            else item = new System.Windows.Forms.TreeNode("可移动磁盘(" + strP.Replace(":\\", "") + ")");
                            item.ImageIndex = 20;
                            item.Tag = strP;
                            rootNode.Nodes.Add(item);
                        }
                    }
                    if (di.DriveType == System.IO.DriveType.Fixed)
                    {
                        if (di.VolumeLabel != "") item = new System.Windows.Forms.TreeNode(di.VolumeLabel + "(" + strP.Replace(":\\", "") + ")");
                        else item = new System.Windows.Forms.TreeNode("本地磁盘(" + strP.Replace(":\\", "") + ")");
                        item.ImageIndex = 21;
                        item.Tag = strP;
                        rootNode.Nodes.Add(item);
                    }
                    // strPathTemp starts as the drive root, and each further path segment appends
                    // a backslash and that segment to become the Tag of a nested folder node.
                    strPathTemp = strP;
                    if (strPath != "")
                    {
                        char[] s = { '\\' };
                        string[] strList = strPath.Split(s);
                        // Split drops the root's separator, so the first segment plus a backslash
                        // is compared with the drive root: for "D:\data\maps" the segments are
                        // "D:", "data" and "maps", and "D:" matches "D:\"; the comparison is
                        // case-sensitive.
                        if (strList[0] + "\\" == strP)
                        {
                            for (int i = 1; i < strList.Length; i++)
                            {
                                System.Windows.Forms.TreeNode childItem = new System.Windows.Forms.TreeNode(strList[i], 2, 2);
                                strPathTemp = strPathTemp + "\\" + strList[i];
                                childItem.Tag = strPathTemp;
                                item.Nodes.Add(childItem);
                                // Moving item down on each pass makes every segment a child of the
                                // one before it rather than of the drive.
                                item = childItem;
                            }
                        }
                    }
                }
                System.Windows.Forms.TreeNode sdeNode = new System.Windows.Forms.TreeNode("SDE空间数据库", 1, 1);
                sdeNode.Tag = System.Environment.GetEnvironmentVariable("APPDATA") + "\\ESRI\\Desktop10.1\\ArcCatalog\\";
                rootNode.Nodes.Add(sdeNode);
                sdeNode = new System.Windows.Forms.TreeNode("创建SDE空间数据库连接", 1, 1);
                sdeNode.Tag = System.Environment.GetEnvironmentVariable("APPDATA") + "\\ESRI\\Desktop10.1\\ArcCatalog\\";
                rootNode.Nodes.Add(sdeNode);
                treeView1.ExpandAll();
            }
            catch (Exception SErr)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(SErr.Message);
            }
        }
        #endregion
        #region 其它
        /// <summary>
        /// Refills listView1 for a path. A file path is opened in place when it is a CAD, .mdb or
        /// .sde file and is ignored otherwise. A directory lists its subfolders, then its valid
        /// .gdb folders under the .gdb filter, then the files that pass the active filter.
        /// </summary>
        private void InitFolds(string strPath)
        {
            System.Collections.ArrayList arrFile = new System.Collections.ArrayList();
            int iType = -1;
            string strTypeName;
            System.IO.DirectoryInfo di = null;
            string strExtion;
            string[] folders;
            listView1.Items.Clear();
            try
            {
                System.IO.FileInfo fi = new System.IO.FileInfo(strPath);
                strExtion = fi.Extension.ToLower();
                //文件，要判断数据类型
                if ((fi.Attributes & System.IO.FileAttributes.Directory) == 0)
                {
                    if (fi.Extension.ToLower() != "")
                    {
                        if (strExtion == ".dwg" || strExtion == ".dxf")
                        {
                            // The codes chosen here select the InitDataList branch: 3 for a CAD
                            // drawing, 5 for a path containing ".MDB", and 10 for an SDE
                            // connection file.
                            iType = 3;//CAD文件
                        }
                        else if (strExtion == ".mdb") iType = 5;//个人数据库
                        else if (strExtion == ".sde") iType = 10;//SDE
                        else return;
                        InitDataList(iType, strPath);
                        return;
                    }
                }
            }
            catch (Exception er)
            {
                // After this message the directory stages still run; for a file path,
                // Directory.GetDirectories then fails, and the next catch returns the view to the
                // drive list.
                DevExpress.XtraEditors.XtraMessageBox.Show(er.Message, "错误信息");
            }
            try
            {
                //要读取的根目录
                folders = Directory.GetDirectories(strPath);
                foreach (string strF in folders)
                {
                    //为每一个目录建立一个ListView对象
                    if (!strF.ToUpper().Contains(".GDB"))
                    {
                        di = new System.IO.DirectoryInfo(strF);
                        System.Windows.Forms.ListViewItem lvi = new System.Windows.Forms.ListViewItem(di.Name, 2);
                        lvi.SubItems.Add("文件夹");
                        lvi.Tag = strF;
                        listView1.Items.Add(lvi);
                        // strCurPath moves to strPath only once something has been listed, here or
                        // in the file loop, so an empty folder leaves it unchanged.
                        strCurPath = strPath;
                    }
                }
            }
            catch (Exception er)
            {
                // A folder that cannot be read, such as a drive that is not ready or one without
                // access, sends the view back to the drive list, the root location entry and a
                // fresh tree.
                DevExpress.XtraEditors.XtraMessageBox.Show(er.Message, "错误信息");
                InitDrives();
                InitCurDirCombo("目录", 0);
                InitDrivesTree("");
                return;
            }
            try
            {
                //为*.gdb目录创建ListView对象
                if (cmbTypeList.SelectedIndex == 6)
                {
                    folders = Directory.GetDirectories(strPath);
                    foreach (string strF in folders)
                    {
                        if (strF.ToUpper().Contains(".GDB"))
                        {
                            if (LayerUtil.ValidateGDBGdb(strF))
                            {
                                di = new System.IO.DirectoryInfo(strF);
                                System.Windows.Forms.ListViewItem lvi = new System.Windows.Forms.ListViewItem(di.Name, 2);
                                iType = 5;
                                strTypeName = "Personal Geodatabase";
                                System.Windows.Forms.ListViewItem lvig = new System.Windows.Forms.ListViewItem(di.Name, iType);
                                lvig.SubItems.Add(strTypeName);
                                lvig.Tag = strF;
                                listView1.Items.Add(lvig);
                            }
                        }
                    }
                }
                //获取要读取的文件
                string[] files = Directory.GetFiles(strPath);
                //文件名和扩展名
                string strName;
                string strExtName;
                foreach (string strF in files)
                {
                    strCurPath = strPath;
                    System.IO.FileInfo fi = new System.IO.FileInfo(strF);
                    strName = fi.Name;
                    strExtion = fi.Extension.ToLower();
                    // With a fixed fileExtion the combo is ignored; a matching branch sets iType,
                    // which becomes the image index, and strTypeName, which GetItemType later
                    // reads back, while a file that matches no branch is skipped by continue.
                    if (fileExtion != "")
                    {
                        // CAD files get an item with image 14 and the text "CAD绘图" (code 14, added
                        // whole on OK) as well as the "CAD要素数据集" item (code 3) added after the
                        // branch, which opens the drawing's layers on a double click.
                        if (fileExtion.ToLower() == "cad" && (strExtion == ".dwg" || strExtion == ".dxf"))
                        {
                            iType = 3;//CAD文件
                            strTypeName = "CAD要素数据集";
                            System.Windows.Forms.ListViewItem lvifile = new System.Windows.Forms.ListViewItem(strName, 14);
                            lvifile.SubItems.Add("CAD绘图");
                            lvifile.Tag = strF;
                            listView1.Items.Add(lvifile);
                        }
                        else if (fileExtion.ToLower() == "dgn" && strExtion == ".dgn")
                        {
                            iType = 14;//DGN文件
                            strTypeName = "DGN文件";
                        }
                        else if (fileExtion.ToLower() == "img" && (strExtion == ".jpg" || strExtion == ".tif" || strExtion == ".png"))
                        {
                            iType = 6;//影像文件
                            strTypeName = "影像数据集";
                        }
                        else if (fileExtion.ToLower() == "shp" && strExtion == ".shp")
                        {
                            iType = 4;//Shape文件
                            strTypeName = "Shape文件";
                        }
                        else if (fileExtion.ToLower() == "mdb" && strExtion == ".mdb")
                        {
                            // A .mdb file is listed only when LayerUtil.ValidateGDBMdb accepts it;
                            // otherwise continue skips it.
                            if (LayerUtil.ValidateGDBMdb(strF))
                            {
                                iType = 5;//个人数据库
                                strTypeName = "Personal Geodatabase";
                            }
                            else continue;
                        }
                        else if (fileExtion.ToLower() == "gdb" && strExtion == ".gdb")
                        {
                            if (LayerUtil.ValidateGDBGdb(strF))
                            {
                                iType = 6;//文件数据库
                                strTypeName = "File Geodatabase";
                            }
                            else continue;
                        }
                        else if (fileExtion.ToLower() == "sde" && strExtion == ".sde")
                        {
                            // .sde connection files get image 1 and the text that GetItemType maps
                            // to code 10, so a double click opens them through InitDataList
                            // whichever branch listView1_DoubleClick takes.
                            iType = 1;//SDE
                            strTypeName = "SDE空间数据库";
                        }
                        else continue;
                    }
                    else
                    {
                        // Without fileExtion the combo index picks the branch, using the same
                        // index order as the constructor mapping.
                        if (cmbTypeList.SelectedIndex == 0 && (strExtion == ".dwg" || strExtion == ".dxf"))
                        {
                            iType = 3;//CAD文件
                            strTypeName = "CAD要素数据集";
                            System.Windows.Forms.ListViewItem lvifile = new System.Windows.Forms.ListViewItem(strName, 14);
                            lvifile.SubItems.Add("CAD绘图");
                            lvifile.Tag = strF;
                            listView1.Items.Add(lvifile);
                        }
                        else if (cmbTypeList.SelectedIndex == 1 && (strExtion == ".jpg" || strExtion == ".tif" || strExtion == ".png"))
                        {
                            iType = 6;//影像文件
                            strTypeName = "影像数据集";
                        }
                        else if (cmbTypeList.SelectedIndex == 2 && strExtion == ".shp")
                        {
                            iType = 4;//Shape文件
                            strTypeName = "Shape文件";
                        }
                        else if (cmbTypeList.SelectedIndex == 3 && strExtion == ".mdb")
                        {
                            if (LayerUtil.ValidateGDBMdb(strF))
                            {
                                iType = 5;//个人数据库
                                strTypeName = "Personal Geodatabase";
                            }
                            else continue;
                        }
                        else if (cmbTypeList.SelectedIndex == 4 && strExtion == ".sde")
                        {
                            iType = 1;//SDE
                            strTypeName = "SDE空间数据库";
                        }
                        else if (cmbTypeList.SelectedIndex == 5 && strExtion == ".dgn")
                        {
                            iType = 14;//DGN文件
                            strTypeName = "DGN文件";
                        }
                        else if (cmbTypeList.SelectedIndex == 6 && strExtion == ".gdb")
                        {
                            if (LayerUtil.ValidateGDBMdb(strF))
                            {
                                iType = 5;
                                strTypeName = "File Geodatabase";
                            }
                            else continue;
                        }
                        else continue;
                    }
                    // Each file that passed a branch ends here with iType as its image,
                    // strTypeName in the second column and its full path as the Tag.
                    System.Windows.Forms.ListViewItem lvi = new System.Windows.Forms.ListViewItem(strName, iType);
                    lvi.SubItems.Add(strTypeName);
                    lvi.Tag = strF;
                    listView1.Items.Add(lvi);
                }
            }
            catch (System.Exception er)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(er.Message);
            }
        }
        /// <summary>
        /// Rewrites the first location item in place with the given text and image index; for
        /// example, a double-clicked folder passes code 2 and shows the folder image, while -1
        /// leaves the entry with no image.
        /// </summary>
        private void InitCurDirCombo(string strCurPathName, int iType)
        {

            DevExpress.XtraEditors.Controls.ImageComboBoxItem item = imageComboBoxEdit1.Properties.Items[0];
            item.ImageIndex = iType;
            item.Description = strCurPathName;
        }
        #endregion
        #region 获取数据类型
        /// <summary>
        /// Maps the "type" column text of a list item to a type code that doubles as an image index
        /// and selects the next action. Geodatabases map to 5, all drives to 1, folders to 2,
        /// feature datasets to 7, vector layers to 8, SDE items to
        /// 10, and CAD drawings and DGN files to 14. Any text not listed, including "File
        /// Geodatabase", returns -1.
        /// </summary>
        private int GetItemType(System.Windows.Forms.ListViewItem item)
        {
            //根据ListViewItem的子项判断数据类型
            int iType = -1;
            // Matching is by exact caption text, so each caption written elsewhere in this class
            // must stay identical to its case label here, or the item falls back to -1; every list
            // item built in this class has this second column.
            switch (item.SubItems[1].Text)
            {
                case "Personal Geodatabase":
                    iType = 5;
                    break;
                // All drives share code 1, so a double click on them lists them as folders.
                case "可移动磁盘":
                case "光驱驱动器":
                case "本地磁盘":
                    iType = 1;
                    break;
                case "文件夹":
                    iType = 2;
                    break;
                case "CAD要素数据集":
                    iType = 3;
                    break;
                case "CAD绘图":
                    iType = 14;
                    break;
                case "Shape文件":
                    iType = 4;
                    break;
                case "影像数据集":
                    iType = 6;
                    break;
                case "数据集":
                    iType = 7;
                    break;
                case "矢量图层":
                    iType = 8;
                    break;
                case "SDE空间数据库":
                    // Setting the index raises cmbTypeList_SelectedIndexChanged when the value
                    // changes, which can reload the list from the selected tree node before the
                    // caller continues.
                    cmbTypeList.SelectedIndex = 4;
                    iType = 10;
                    break;
                case "DGN文件":
                    iType = 14;
                    break;
            }
            return iType;
        }
        #endregion
        #region 初始化数据列表项
        /// <summary>
        /// Replaces the list with the contents of a container chosen by code: 3 a CAD drawing's
        /// layers, 5 an .mdb or .gdb geodatabase, 7 the selected feature dataset, 10 an SDE
        /// connection file; any other code, or code 5 with neither extension in the path, leaves
        /// the list untouched.
        /// </summary>
        private void InitDataList(int iType, string strPath)
        {
            //要素类名称
            string strFeatClsName = "";
            int iDot = -1;
            if (iType == 3)
            {
                //文件夹路径
                iDot = strPath.LastIndexOf("\\");
                strFeatClsName = strPath.Substring(iDot + 1, strPath.Length - iDot - 1);
                strPath = strPath.Substring(0, iDot);
                // Each returned element is treated as an IFeatureLayer and listed as a vector
                // layer with the layer itself as the Tag, so OK adds it directly as code 8.
                ArrayList arr = LayerUtil.AddCADFeatureLayers(strPath, strFeatClsName);
                listView1.Items.Clear();
                for (int i = 0; i < arr.Count; i++)
                {
                    ESRI.ArcGIS.Carto.IFeatureLayer pLyr = arr[i] as ESRI.ArcGIS.Carto.IFeatureLayer;
                    System.Windows.Forms.ListViewItem lvi = new System.Windows.Forms.ListViewItem(pLyr.Name, 4);
                    lvi.SubItems.Add("矢量图层");
                    lvi.Tag = pLyr;
                    listView1.Items.Add(lvi);
                }
            }
            else if (iType == 5 && strPath.ToUpper().Contains(".MDB"))
            {
                // Feature datasets become "数据集" items (code 7) that hold the dataset; feature
                // classes are wrapped in a new feature layer so OK can add them as code 8; other
                // dataset kinds are not listed.
                ArrayList arr = LayerUtil.GetDatasetFromMDB(strPath);
                listView1.Items.Clear();
                for (int i = 0; i < arr.Count; i++)
                {
                    ESRI.ArcGIS.Geodatabase.IDataset pDataset = arr[i] as ESRI.ArcGIS.Geodatabase.IDataset;
                    if (pDataset is ESRI.ArcGIS.Geodatabase.IFeatureDataset)
                    {
                        System.Windows.Forms.ListViewItem lvi = new System.Windows.Forms.ListViewItem(pDataset.Name, 7);
                        lvi.SubItems.Add("数据集");
                        lvi.Tag = pDataset;
                        listView1.Items.Add(lvi);
                    }
                    else if (pDataset is ESRI.ArcGIS.Geodatabase.IFeatureClass)
                    {
                        System.Windows.Forms.ListViewItem lvi = new System.Windows.Forms.ListViewItem(pDataset.Name, 4);
                        lvi.SubItems.Add("矢量图层");
                        ESRI.ArcGIS.Carto.IFeatureLayer pLyr = new ESRI.ArcGIS.Carto.FeatureLayerClass();
                        pLyr.FeatureClass = pDataset as ESRI.ArcGIS.Geodatabase.IFeatureClass;
                        lvi.Tag = pLyr;
                        listView1.Items.Add(lvi);
                    }
                }

            }
            else if (iType == 5 && strPath.ToUpper().Contains(".GDB"))
            {
                // Same listing as the .mdb branch, read through LayerUtil.GetDatasetFromGDB.
                ArrayList arr = LayerUtil.GetDatasetFromGDB(strPath);
                listView1.Items.Clear();
                for (int i = 0; i < arr.Count; i++)
                {
                    ESRI.ArcGIS.Geodatabase.IDataset pDataset = arr[i] as ESRI.ArcGIS.Geodatabase.IDataset;
                    if (pDataset is ESRI.ArcGIS.Geodatabase.IFeatureDataset)
                    {
                        System.Windows.Forms.ListViewItem lvi = new System.Windows.Forms.ListViewItem(pDataset.Name, 7);
                        lvi.SubItems.Add("数据集");
                        lvi.Tag = pDataset;
                        listView1.Items.Add(lvi);
                    }
                    else if (pDataset is ESRI.ArcGIS.Geodatabase.IFeatureClass)
                    {
                        System.Windows.Forms.ListViewItem lvi = new System.Windows.Forms.ListViewItem(pDataset.Name, 4);
                        lvi.SubItems.Add("矢量图层");
                        ESRI.ArcGIS.Carto.IFeatureLayer pLyr = new ESRI.ArcGIS.Carto.FeatureLayerClass();
                        pLyr.FeatureClass = pDataset as ESRI.ArcGIS.Geodatabase.IFeatureClass;
                        lvi.Tag = pLyr;
                        listView1.Items.Add(lvi);
                    }
                }
            }
            else if (iType == 7)
            {
                // Code 7 ignores strPath and reads the feature dataset from the first selected
                // item's Tag, so the double-clicked item must still be selected; with nothing
                // selected the list is kept.
                if (listView1.SelectedItems.Count == 0) return;
                ESRI.ArcGIS.Geodatabase.IFeatureDataset pDataset = listView1.SelectedItems[0].Tag as ESRI.ArcGIS.Geodatabase.IFeatureDataset;
                ArrayList arr = LayerUtil.AddDatasetsLayers(pDataset);
                listView1.Items.Clear();
                for (int i = 0; i < arr.Count; i++)
                {
                    System.Windows.Forms.ListViewItem lvi = null;
                    ESRI.ArcGIS.Carto.IFeatureLayer pLyr = arr[i] as ESRI.ArcGIS.Carto.IFeatureLayer;
                    // Images 26, 27 and 28 are the Point, Line and Polygon entries of imageList2;
                    // the three checks are independent, and none of them fires for other shape
                    // types.
                    if (pLyr.FeatureClass.ShapeType == ESRI.ArcGIS.Geometry.esriGeometryType.esriGeometryPoint)
                    {
                        lvi = new System.Windows.Forms.ListViewItem(pLyr.Name, 26);
                    }             
                    if (pLyr.FeatureClass.ShapeType == ESRI.ArcGIS.Geometry.esriGeometryType.esriGeometryLine|| pLyr.FeatureClass.ShapeType == ESRI.ArcGIS.Geometry.esriGeometryType.esriGeometryPolyline)
                    {
                        lvi = new System.Windows.Forms.ListViewItem(pLyr.Name, 27);
                    }
                    if (pLyr.FeatureClass.ShapeType == ESRI.ArcGIS.Geometry.esriGeometryType.esriGeometryPolygon)
                    {
                        lvi = new System.Windows.Forms.ListViewItem(pLyr.Name, 28);                   
                    }
                    // Point, line, polyline and polygon layers get their own image; any other
                    // shape type uses the general vector layer image.
                    if (lvi == null) lvi = new System.Windows.Forms.ListViewItem(pLyr.Name, 4);
                    lvi.SubItems.Add("矢量图层");
                    lvi.Tag = pLyr;
                    listView1.Items.Add(lvi);
                }
            }
            else if (iType == 10)
            {
                try
                {
                    // The connection file path goes to LayerUtil.GetDatasetFromSDE; any exception
                    // in this branch is caught silently, leaving the list as it was or partly
                    // filled.
                    ArrayList arr = LayerUtil.GetDatasetFromSDE(strPath);
                    listView1.Items.Clear();
                    for (int i = 0; i < arr.Count; i++)
                    {
                        ESRI.ArcGIS.Geodatabase.IDataset pDataset = arr[i] as ESRI.ArcGIS.Geodatabase.IDataset;
                        if (pDataset is ESRI.ArcGIS.Geodatabase.IFeatureDataset)
                        {
                            System.Windows.Forms.ListViewItem lvi = new System.Windows.Forms.ListViewItem(pDataset.Name, 7);
                            lvi.SubItems.Add("数据集");
                            lvi.Tag = pDataset;
                            listView1.Items.Add(lvi);
                        }
                        else if (pDataset is ESRI.ArcGIS.Geodatabase.IFeatureClass)
                        {

                            var lay = pDataset as ESRI.ArcGIS.Carto.IFeatureLayer;
  
                            if (lay == null)
                                continue;

                            System.Windows.Forms.ListViewItem lvi = null;

                            if (lay.FeatureClass.ShapeType == ESRI.ArcGIS.Geometry.esriGeometryType.esriGeometryPoint)
                            {
                                lvi = new System.Windows.Forms.ListViewItem(lay.Name, 26);
                            }
                            if (lay.FeatureClass.ShapeType == ESRI.ArcGIS.Geometry.esriGeometryType.esriGeometryLine || lay.FeatureClass.ShapeType == ESRI.ArcGIS.Geometry.esriGeometryType.esriGeometryPolyline)
                            {
                                lvi = new System.Windows.Forms.ListViewItem(lay.Name, 27);
                            }
                            if (lay.FeatureClass.ShapeType == ESRI.ArcGIS.Geometry.esriGeometryType.esriGeometryPolygon)
                            {
                                lvi = new System.Windows.Forms.ListViewItem(lay.Name, 28);
                            }
                            lvi.SubItems.Add("矢量图层");



                            var fc = pDataset as ESRI.ArcGIS.Geodatabase.IFeatureClass;
                            ESRI.ArcGIS.Carto.IFDOGraphicsLayerFactory pFGFac = null;
                            // A feature class with an extension is opened as annotation: for an
                            // IAnnoClass extension, FDOGraphicsLayerFactory.OpenGraphicsLayer
                            // opens it by name from the dataset's workspace, and coverage
                            // annotation is wrapped in a CoverageAnnotationLayerClass.
                            if (fc.Extension != null)
                            {
                                
                                ESRI.ArcGIS.Carto.IFeatureLayer pLyr=null;
                                if (fc.Extension is ESRI.ArcGIS.Carto.IAnnoClass)
                                {
                                    pLyr = new ESRI.ArcGIS.Carto.FeatureLayerClass();
                                    pFGFac = new ESRI.ArcGIS.Carto.FDOGraphicsLayerFactoryClass();
                                    pLyr = (ESRI.ArcGIS.Carto.IFeatureLayer)pFGFac.OpenGraphicsLayer(
                                        pDataset.Workspace as ESRI.ArcGIS.Geodatabase.IFeatureWorkspace, null,
                                        pDataset.Name);
                                }
                                else if (fc.FeatureType == ESRI.ArcGIS.Geodatabase.esriFeatureType.esriFTCoverageAnnotation)
                                {
                                    pLyr = new ESRI.ArcGIS.Carto.CoverageAnnotationLayerClass();
                                    pLyr.FeatureClass = fc;
                                }
                                lvi.Tag = pLyr;
                            }
                            else
                            {
                                // Feature classes without an extension get a plain feature layer
                                // named after the dataset.
                                ESRI.ArcGIS.Carto.IFeatureLayer pLyr = new ESRI.ArcGIS.Carto.FeatureLayerClass();
                                pLyr.FeatureClass = pDataset as ESRI.ArcGIS.Geodatabase.IFeatureClass;
                                pLyr.Name = pDataset.Name;
                                lvi.Tag = pLyr;
                            }
                            listView1.Items.Add(lvi);
                        }
                    }
                }
                catch
                {
                }
            }
        }
        #endregion
        #region listView控件双击事件
        /// <summary>
        /// Opens the first selected item. Leaf files (codes 4, 6, 14) are left for OK. Otherwise a
        /// node for the item is hung under the selected tree node, and drives and folders (1, 2)
        /// are listed with InitFolds, while containers go to InitDataList.
        /// </summary>
        private void listView1_DoubleClick(object sender, System.EventArgs e)
        {
            try
            {
                int iCount = listView1.SelectedItems.Count;
                if (iCount > 0)
                {
                    // For string Tags this is the path; for ArcGIS object Tags it only becomes the
                    // new tree node's Tag, because code 7 reads the selection instead.
                    string strPath = listView1.SelectedItems[0].Tag.ToString();
                    string strTypeName = listView1.SelectedItems[0].Text;
                    // The create-connection entry opens ConnectionConfig modally with the
                    // ArcCatalog folder; its code is -1, so the else branch below then lists that
                    // folder, showing its .sde files when the SDE filter is active.
                    if (strTypeName == "创建SDE空间数据库连接")
                    {
                        ConnectionConfig pfrm = new ConnectionConfig();
                        pfrm.dirPath = strPath;
                        pfrm.ShowDialog();
                    }
                    this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                    int iType = GetItemType(listView1.SelectedItems[0]);
                    // Code 14 covers both CAD drawings and DGN files.
                    if (iType == 6 || iType == 4 || iType == 14)
                    {
                        this.Cursor = System.Windows.Forms.Cursors.Default;
                        return;
                    }
                    InitCurDirCombo(strTypeName, iType);//设置当前路径显示
                    //将子节点加入到根节点中
                    if (iType != -1 && this.treeView1.SelectedNode != null)
                    {
                        // The selected node's children are replaced by this one node, so the tree
                        // holds only the single walked path, and the new node becomes the starting
                        // point for the up button; its image index is the type code.
                        System.Windows.Forms.TreeNode nd = new System.Windows.Forms.TreeNode(strTypeName, iType, iType);
                        nd.Tag = strPath;
                        this.treeView1.SelectedNode.Nodes.Clear();
                        this.treeView1.SelectedNode.Nodes.Add(nd);
                        this.treeView1.SelectedNode = nd;
                        this.treeView1.ExpandAll();
                        if (iType != 1 && iType != 2) InitDataList(iType, strPath);
                        else InitFolds(strPath);
                    }
                    else
                    {
                        // With no tree selection, or with code -1, the top-level node whose
                        // display text equals the item text (a drive or SDE entry) is selected, so
                        // the up button and the filter change have a node to work from; the path
                        // is then listed as a folder.
                        System.Windows.Forms.TreeNodeCollection Nds = this.treeView1.Nodes[0].Nodes;
                        for (int i = 0; i < Nds.Count; i++)
                        {
                            if (strTypeName == Nds[i].Text)
                            {
                                this.treeView1.SelectedNode = Nds[i];
                                break;
                            }
                        }
                        InitFolds(strPath);
                    }
                    this.Cursor = System.Windows.Forms.Cursors.Default;
                }
            }
            catch (Exception SErr)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(SErr.Source + SErr.Message);
            }
        }
        #endregion
        #region 返回上一级
        /// <summary>
        /// Steps back one tree level. The parent's Tag is listed with InitFolds, the current node
        /// is removed and the parent is selected. At the root, whose Tag is null, the drive list is
        /// shown and the selection is cleared. It does nothing before a folder has been listed or
        /// when no tree node is selected.
        /// </summary>
        private void simpleButton1_Click(object sender, System.EventArgs e)
        {
            editBoxName.Text = "";
            if (strCurPath.Trim() == "") return;
            if (treeView1.SelectedNode == null) return;
            System.Windows.Forms.TreeNode nd = treeView1.SelectedNode.Parent;
            if (nd != null)
            {
                string strTmp = "";
                if (nd.Tag != null) strTmp = nd.Tag.ToString();
                if (strTmp == "")
                {
                    InitCurDirCombo("目录", 0);
                    InitDrives();
                    treeView1.SelectedNode = null;
                }
                else
                {
                    InitCurDirCombo(nd.Text, nd.ImageIndex);
                    InitFolds(strTmp);
                    // Removing the child keeps the tree to one path, in the same way that
                    // listView1_DoubleClick replaces children.
                    if (treeView1.SelectedNode != null) treeView1.Nodes.Remove(treeView1.SelectedNode);
                    treeView1.SelectedNode = nd;
                }
            }
        }
        #endregion
        #region ListView View
        private void btnListViewList_Click(object sender, System.EventArgs e)
        {
            listView1.View = System.Windows.Forms.View.List;
        }

        private void btnListDetail_Click(object sender, System.EventArgs e)
        {
            listView1.View = System.Windows.Forms.View.Details;
        }

        private void btnListSketch_Click(object sender, System.EventArgs e)
        {
            listView1.View = System.Windows.Forms.View.LargeIcon;
        }
        #endregion
        #region 搜索文件夹
        /// <summary>
        /// A picked folder becomes the current path; for example, "D:\data\maps" shows "maps" with
        /// the folder image, lists its contents and rebuilds the tree with a node chain down to it.
        /// </summary>
        private void btnBrowserFold_Click(object sender, System.EventArgs e)
        {
            if (System.Windows.Forms.DialogResult.OK == folderBrowserDialog1.ShowDialog())
            {
                strCurPath = folderBrowserDialog1.SelectedPath;
                System.IO.DirectoryInfo dir = new System.IO.DirectoryInfo(strCurPath);
                InitCurDirCombo(dir.Name, 2);
                InitFolds(strCurPath);
                InitDrivesTree(strCurPath);
            }
        }
        #endregion
        #region 显示树
        /// <summary>
        /// The tree drop-down is toggled from two events, so a click that raises both of them can
        /// open and close it again.
        /// </summary>
        private void imageComboBoxEdit1_Properties_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            treeView1.Visible = !treeView1.Visible;
        }

        /// <summary>
        /// Hiding on mouse leave closes the drop-down without a click.
        /// </summary>
        private void treeView1_MouseLeave(object sender, System.EventArgs e)
        {
            treeView1.Visible = false;
        }

        /// <summary>
        /// Selects the node under the cursor and acts on it: the root shows the drive list and
        /// keeps the tree open, and any other node with a Tag lists that path and closes the tree.
        /// A press on empty space gives a null node, whose exception is caught and shown.
        /// </summary>
        private void treeView1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                System.Windows.Forms.TreeNode nd = treeView1.GetNodeAt(e.X, e.Y);
                treeView1.SelectedNode = nd;
                string strTypeName = nd.Text;
                if (strTypeName == "目录" || nd.Level == 0)
                {
                    InitCurDirCombo(nd.Text, nd.ImageIndex);
                    InitDrives();
                }
                else if (nd.Tag != null)
                {
                    string strPath = nd.Tag.ToString();
                    InitCurDirCombo(nd.Text, nd.ImageIndex);
                    InitFolds(strPath);
                    treeView1.Visible = false;
                }
            }
            catch (System.Exception er)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(er.Message);
            }
        }
        #endregion
        #region 选择ListView中的Item
        /// <summary>
        /// Mirrors the selection into the name box as comma-separated item texts.
        /// </summary>
        private void listView1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            string strFileName = "";
            int ListCount = listView1.SelectedItems.Count;
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            for (int i = 0; i < ListCount; i++)
            {
                System.Windows.Forms.ListViewItem item = listView1.SelectedItems[i];
                int iType = GetItemType(item);
                // Codes above 2 other than 5 are kept, so drives, folders, geodatabases and
                // entries with no code stay out of the box; selecting "a.shp" (4), a folder (2)
                // and layer "roads" (8) gives "a.shp,roads".
                if (iType > 2 && iType != 5)
                {
                    if (strFileName == "") strFileName = item.Text;
                    else strFileName = strFileName + "," + item.Text;
                }

            }
            editBoxName.Text = strFileName;
            this.Cursor = System.Windows.Forms.Cursors.Default;
        }
        #endregion
        #region 取消(退出)
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }
        #endregion
        //图层顺序调整
        private ArrayList SortLayerList(ArrayList arr)
        {
            // Orders layers as polygons and multipatches first, then polylines, then the rest, and
            // removes the first two groups from arr. Each pass runs backwards, so every group is
            // reversed: [A polygon, B point, C polyline, D polygon] gives [D, A], then [D, A, C],
            // then [D, A, C, B].
            ArrayList arrNew = new ArrayList();
            for (int i = arr.Count - 1; i >= 0; i--)
            {
                var lyr = arr[i] as ILayer;
                if (lyr is IFeatureLayer)
                {
                    var flyr = lyr as IFeatureLayer;
                    if (flyr.FeatureClass.ShapeType == ESRI.ArcGIS.Geometry.esriGeometryType.esriGeometryPolygon||flyr.FeatureClass.ShapeType == ESRI.ArcGIS.Geometry.esriGeometryType.esriGeometryMultiPatch)
                    {
                        arrNew.Add(flyr);
                        arr.RemoveAt(i);
                    }

                }
            }
            for (int i = arr.Count-1; i >=0; i--)
            {
                var lyr = arr[i] as ILayer;
                // Elements that are not feature layers, or are null, skip both grouping passes and
                // end up in the final group.
                if (lyr is IFeatureLayer)
                {
                    var flyr = lyr as IFeatureLayer;
                    if (flyr.FeatureClass.ShapeType == ESRI.ArcGIS.Geometry.esriGeometryType.esriGeometryPolyline)
                    {
                        arrNew.Add(flyr);
                        arr.RemoveAt(i);
                    }

                }
            }
            for (int i = arr.Count - 1; i >= 0; i--)
            {
                // Everything left, points and non-feature layers included, follows in reverse
                // order.
                arrNew.Add(arr[i]);
            }
            return arrNew;
        }
        #region 确定->创建要素类
        /// <summary>
        /// Converts each selected item into layers by its code, collects all selected Tags into
        /// m_Path, orders arrLayers and closes with OK.
        /// </summary>
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            int ListCount = listView1.SelectedItems.Count;
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            m_Path = new System.Collections.ArrayList();
            for (int x = 0; x < ListCount; x++)
            {
                System.Windows.Forms.ListViewItem item = listView1.SelectedItems[x];
                object obj = listView1.SelectedItems[x].Tag;
                // Every selected Tag goes into m_Path, whether or not it yields layers.
                m_Path.Add(listView1.SelectedItems[x].Tag);
                int iType = GetItemType(item);
                System.Collections.ArrayList arrL = new System.Collections.ArrayList();
                // File items pass their path string and code to LayerUtil.AddLayersFromFile; code
                // 7 expands the feature dataset held in the Tag, and code 8 adds the layer object
                // from the Tag directly.
                if (iType == 3 || iType == 4 || iType == 6 || iType == 14)
                {
                    string strFile = obj.ToString();
                    arrL = LayerUtil.AddLayersFromFile(strFile, iType);
                }
                else if (iType == 7)
                {
                    ESRI.ArcGIS.Geodatabase.IFeatureDataset pFeaDataset = obj as ESRI.ArcGIS.Geodatabase.IFeatureDataset;
                    if (pFeaDataset != null)
                    {
                        arrL = LayerUtil.AddDatasetsLayers(pFeaDataset);
                    }
                }
                else if (iType == 8)
                {
                    ESRI.ArcGIS.Carto.IFeatureLayer pLayer = obj as ESRI.ArcGIS.Carto.IFeatureLayer;
                    arrL.Add(pLayer);
                }
                // LayerUtil results may be null; only non-empty lists are appended. Other codes,
                // such as folders, geodatabases and SDE entries, add nothing.
                if (arrL != null)
                {
                    if (arrL.Count > 0) arrLayers.AddRange(arrL);
                }
            }
            // SortLayerList removes the polygon and polyline layers from the old list and returns
            // a new one, which replaces arrLayers.
            arrLayers = SortLayerList(arrLayers);
            this.Cursor = System.Windows.Forms.Cursors.Default;
            // Setting DialogResult makes ShowDialog return OK; btnCancel_Click closes without it,
            // so the result there is Cancel.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        #endregion

        private void imageComboBoxEdit1_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            treeView1.Visible = !treeView1.Visible;
        }

        private void imageComboBoxEdit1_Click(object sender, EventArgs e)
        {
            treeView1.Visible = !treeView1.Visible;
        }

        /// <summary>
        /// Lists the selected tree node's folder again under the new filter. It returns until a
        /// folder has been listed and a node with a path is selected, which also keeps the
        /// constructors' index changes from listing anything.
        /// </summary>
        private void cmbTypeList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (strCurPath == "" || treeView1.Nodes.Count==0) return;
            if (treeView1.SelectedNode == null || treeView1.SelectedNode.Tag == null) return;
            string strPath = treeView1.SelectedNode.Tag.ToString();
            InitFolds(strPath);
        }

    }
}
