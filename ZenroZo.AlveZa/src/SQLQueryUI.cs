/*
 * Lets the user pick a feature layer from the map, choose its columns and build a WHERE condition,
 * then runs that as SQL through DbUtil. Loading fills a tree with the map's layers and group
 * layers. Clicking a layer node creates the SQLView and fills the field list from the layerlist
 * table. Field names, sample values and operator buttons are appended to txtSQL as text. In query
 * mode btnQuery shows the rows in a QueryResultForm; otherwise button15 validates selStr and
 * closes with OK. When checkBox1 is ticked, a SelectionQS built from the map's selection prunes
 * the tree and adds its condition to every query.
 */
namespace ZenroZo.AlveZa
{
    using ComStructEnumLib;
    using ZenroZo.FrameWork;
    using ZenroZo.Utility;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using ESRI.ArcGIS.Carto;
    using ESRI.ArcGIS.Controls;
    using ESRI.ArcGIS.Geodatabase;
    using ESRI.ArcGIS.Geometry;
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    internal partial class SQLQueryUI : XtraForm
    {
        private ESRI.ArcGIS.Controls.IMapControlDefault mapControl;
        private IContainer components;
        /// <summary>
        /// Stays null unless checkBox1 is ticked; checkBox1_CheckedChanged creates it and the query
        /// handlers call its GetWhere only when the box is ticked.
        /// </summary>
        private SelectionQS selQS;
        /// <summary>
        /// A new result form is created on every btnQuery click, so several result windows can be
        /// open at once.
        /// </summary>
        private QueryResultForm dlg;
        /// <summary>
        /// Set by treeView1_NodeMouseClick for the clicked layer; the query and value handlers read
        /// its tableName and helpers, so a layer node must be clicked first.
        /// </summary>
        private SQLView sqlView;
        /// <summary>
        /// Captured from mapControl by the public constructor; InitQueryTable walks its layers each
        /// time the tree is rebuilt.
        /// </summary>
        private IMap m_pMap;
        /// <summary>
        /// Tree node ImageIndex values double as layer-kind markers: InitQueryTable sets them and
        /// btnQuery_Click reads them back to choose the shape columns.
        /// </summary>
        internal ImageList MELVATIAMenuImageList;
        /// <summary>
        /// True shows btnQuery (show results); false shows button15 (return the SQL to the caller).
        /// </summary>
        private bool IsQuery;
        private SimpleButton btnQuery;
        private SimpleButton button15;
        private SimpleButton btnClear;
        private SimpleButton btnExit;
        private TextEdit txtSQL;
        private LabelControl labelControl4;
        private SimpleButton btnGetValues;
        private LabelControl labelControl3;
        private LabelControl labelControl2;
        private CheckEdit checkBox1;
        private LabelControl labelControl1;
        private ComboBoxEdit comboBoxEdit1;
        private ListView lvwValues;
        public ListView lvwFields;
        /// <summary>
        /// Check boxes mark the columns to select, and the selected item is the field that the
        /// value and double-click handlers work on.
        /// </summary>
        private TreeView treeView1;
        private PanelControl panelControl1;
        private PanelControl panelControl2;
        private SimpleButton simpleButton14;
        private SimpleButton simpleButton13;
        private SimpleButton simpleButton12;
        private SimpleButton simpleButton11;
        private SimpleButton simpleButton10;
        private SimpleButton simpleButton9;
        private SimpleButton simpleButton8;
        private SimpleButton simpleButton7;
        private SimpleButton simpleButton6;
        private SimpleButton simpleButton5;
        private SimpleButton simpleButton4;
        private SimpleButton simpleButton3;
        private SimpleButton simpleButton2;
        private SimpleButton button1;
        /// <summary>
        /// This field and m_SDELayerName are only set after button15 gets a non-null result; before
        /// that the public properties return null.
        /// </summary>
        private string m_SDELayerAlias;
        private string m_SDELayerName;
        /// <summary>
        /// The complete statement built by button15_Click, public so the caller can read it after
        /// the dialog returns OK.
        /// </summary>
        public string selStr;

        /// <summary>
        /// Leaves mapControl and m_pMap null; only the public constructor supplies a map.
        /// </summary>
        private SQLQueryUI()
        {
            this.selQS = null;
            this.dlg = null;
            this.mapControl = null;
            this.sqlView = null;
            this.m_pMap = null;
            this.selStr = "";
            this.InitializeComponent();
        }

        /// <summary>
        /// inMapControl must not be null, because its Map is read at once; IsQuery1 picks which
        /// action button SQLQueryUI_Load makes visible.
        /// </summary>
        public SQLQueryUI(IMapControlDefault inMapControl, bool IsQuery1)
        {
            this.selQS = null;
            this.dlg = null;
            this.mapControl = null;
            this.sqlView = null;
            this.m_pMap = null;
            this.selStr = "";
            this.InitializeComponent();
            this.mapControl = inMapControl;
            this.m_pMap = this.mapControl.Map;
            this.IsQuery = IsQuery1;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. The tree's image list comes from the form resources, and all fourteen
        /// operator buttons in panelControl2 share ButtonRel_Click, which appends their caption.
        /// comboBoxEdit1 is disabled and only echoes the clicked node's text; its placeholder
        /// caption is the value the query handlers test to see whether a layer was chosen. The Load
        /// handler is attached last.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SQLQueryUI));
            this.MELVATIAMenuImageList = new ImageList();
            this.panelControl1 = new PanelControl();
            this.panelControl2 = new PanelControl();
            this.simpleButton14 = new SimpleButton();
            this.simpleButton13 = new SimpleButton();
            this.simpleButton12 = new SimpleButton();
            this.simpleButton11 = new SimpleButton();
            this.simpleButton10 = new SimpleButton();
            this.simpleButton9 = new SimpleButton();
            this.simpleButton8 = new SimpleButton();
            this.simpleButton7 = new SimpleButton();
            this.simpleButton6 = new SimpleButton();
            this.simpleButton5 = new SimpleButton();
            this.simpleButton4 = new SimpleButton();
            this.simpleButton3 = new SimpleButton();
            this.simpleButton2 = new SimpleButton();
            this.button1 = new SimpleButton();
            this.btnQuery = new SimpleButton();
            this.button15 = new SimpleButton();
            this.btnClear = new SimpleButton();
            this.btnExit = new SimpleButton();
            this.txtSQL = new TextEdit();
            this.labelControl4 = new LabelControl();
            this.btnGetValues = new SimpleButton();
            this.labelControl3 = new LabelControl();
            this.labelControl2 = new LabelControl();
            this.checkBox1 = new CheckEdit();
            this.labelControl1 = new LabelControl();
            this.comboBoxEdit1 = new ComboBoxEdit();
            this.lvwValues = new ListView();
            this.lvwFields = new ListView();
            this.treeView1 = new TreeView();
            ((ISupportInitialize) this.panelControl1).BeginInit();
            this.panelControl1.SuspendLayout();
            ((ISupportInitialize) this.panelControl2).BeginInit();
            this.panelControl2.SuspendLayout();
            ((ISupportInitialize) this.txtSQL.Properties).BeginInit();
            ((ISupportInitialize) this.checkBox1.Properties).BeginInit();
            ((ISupportInitialize) this.comboBoxEdit1.Properties).BeginInit();
            base.SuspendLayout();
            this.MELVATIAMenuImageList.ImageStream = (ImageListStreamer) resources.GetObject("MELVATIAMenuImageList.ImageStream");
            this.MELVATIAMenuImageList.TransparentColor = Color.Transparent;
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
            this.MELVATIAMenuImageList.Images.SetKeyName(0x10, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(0x11, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(0x12, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(0x13, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(20, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(0x15, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(0x16, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(0x17, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(0x18, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(0x19, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(0x1a, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(0x1b, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(0x1c, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(0x1d, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(30, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(0x1f, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(0x20, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(0x21, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(0x22, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(0x23, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(0x24, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(0x25, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(0x26, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(0x27, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(40, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(0x29, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(0x2a, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(0x2b, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(0x2c, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(0x2d, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(0x2e, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(0x2f, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(0x30, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(0x31, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(50, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(0x33, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(0x34, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(0x35, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(0x36, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(0x37, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(0x38, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(0x39, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(0x3a, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(0x3b, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(60, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(0x3d, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(0x3e, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(0x3f, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(0x40, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(0x41, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(0x42, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(0x43, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(0x44, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(0x45, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(70, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(0x47, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(0x48, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(0x49, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(0x4a, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(0x4b, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(0x4c, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(0x4d, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(0x4e, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(0x4f, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(80, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(0x51, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(0x52, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(0x53, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(0x54, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(0x55, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(0x56, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(0x57, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(0x58, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(0x59, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(90, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(0x5b, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(0x5c, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(0x5d, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(0x5e, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(0x5f, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(0x60, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(0x61, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(0x62, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(0x63, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(100, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(0x65, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(0x66, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(0x67, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(0x68, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(0x69, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(0x6a, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(0x6b, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(0x6c, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(0x6d, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(110, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(0x6f, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(0x70, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(0x71, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(0x72, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(0x73, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(0x74, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(0x75, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(0x76, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(0x77, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(120, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(0x79, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(0x7a, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(0x7b, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(0x7c, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(0x7d, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(0x7e, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(0x7f, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(0x80, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(0x81, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(130, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(0x83, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(0x84, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(0x85, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(0x86, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(0x87, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(0x88, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(0x89, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(0x8a, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(0x8b, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(140, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(0x8d, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(0x8e, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(0x8f, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(0x90, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(0x91, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(0x92, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(0x93, "");
            this.MELVATIAMenuImageList.Images.SetKeyName(0x94, "ann1.bmp");
            this.panelControl1.Controls.Add(this.panelControl2);
            this.panelControl1.Controls.Add(this.btnQuery);
            this.panelControl1.Controls.Add(this.button15);
            this.panelControl1.Controls.Add(this.btnClear);
            this.panelControl1.Controls.Add(this.btnExit);
            this.panelControl1.Controls.Add(this.txtSQL);
            this.panelControl1.Controls.Add(this.labelControl4);
            this.panelControl1.Controls.Add(this.btnGetValues);
            this.panelControl1.Controls.Add(this.labelControl3);
            this.panelControl1.Controls.Add(this.labelControl2);
            this.panelControl1.Controls.Add(this.checkBox1);
            this.panelControl1.Controls.Add(this.labelControl1);
            this.panelControl1.Controls.Add(this.comboBoxEdit1);
            this.panelControl1.Controls.Add(this.lvwValues);
            this.panelControl1.Controls.Add(this.lvwFields);
            this.panelControl1.Controls.Add(this.treeView1);
            this.panelControl1.Dock = DockStyle.Fill;
            this.panelControl1.Location = new Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new Size(670, 0x1a8);
            this.panelControl1.TabIndex = 7;
            this.panelControl2.Controls.Add(this.simpleButton14);
            this.panelControl2.Controls.Add(this.simpleButton13);
            this.panelControl2.Controls.Add(this.simpleButton12);
            this.panelControl2.Controls.Add(this.simpleButton11);
            this.panelControl2.Controls.Add(this.simpleButton10);
            this.panelControl2.Controls.Add(this.simpleButton9);
            this.panelControl2.Controls.Add(this.simpleButton8);
            this.panelControl2.Controls.Add(this.simpleButton7);
            this.panelControl2.Controls.Add(this.simpleButton6);
            this.panelControl2.Controls.Add(this.simpleButton5);
            this.panelControl2.Controls.Add(this.simpleButton4);
            this.panelControl2.Controls.Add(this.simpleButton3);
            this.panelControl2.Controls.Add(this.simpleButton2);
            this.panelControl2.Controls.Add(this.button1);
            this.panelControl2.Location = new Point(0x197, 0x47);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new Size(0x57, 0x101);
            this.panelControl2.TabIndex = 0x2d;
            this.simpleButton14.Location = new Point(40, 0xdf);
            this.simpleButton14.Name = "simpleButton14";
            this.simpleButton14.Size = new Size(40, 0x1a);
            this.simpleButton14.TabIndex = 0x29;
            this.simpleButton14.Text = "Not";
            this.simpleButton14.Click += new EventHandler(this.ButtonRel_Click);
            this.simpleButton13.Location = new Point(40, 0xbb);
            this.simpleButton13.Name = "simpleButton13";
            this.simpleButton13.Size = new Size(40, 0x1a);
            this.simpleButton13.TabIndex = 40;
            this.simpleButton13.Text = "Like";
            this.simpleButton13.Click += new EventHandler(this.ButtonRel_Click);
            this.simpleButton12.Location = new Point(40, 0x97);
            this.simpleButton12.Name = "simpleButton12";
            this.simpleButton12.Size = new Size(40, 0x1a);
            this.simpleButton12.TabIndex = 0x27;
            this.simpleButton12.Text = "Or";
            this.simpleButton12.Click += new EventHandler(this.ButtonRel_Click);
            this.simpleButton11.Location = new Point(40, 0x73);
            this.simpleButton11.Name = "simpleButton11";
            this.simpleButton11.Size = new Size(40, 0x1a);
            this.simpleButton11.TabIndex = 0x26;
            this.simpleButton11.Text = "And";
            this.simpleButton11.Click += new EventHandler(this.ButtonRel_Click);
            this.simpleButton10.Location = new Point(40, 0x4f);
            this.simpleButton10.Name = "simpleButton10";
            this.simpleButton10.Size = new Size(40, 0x1a);
            this.simpleButton10.TabIndex = 0x25;
            this.simpleButton10.Text = "<=";
            this.simpleButton10.Click += new EventHandler(this.ButtonRel_Click);
            this.simpleButton9.Location = new Point(40, 0x2b);
            this.simpleButton9.Name = "simpleButton9";
            this.simpleButton9.Size = new Size(40, 0x1a);
            this.simpleButton9.TabIndex = 0x24;
            this.simpleButton9.Text = ">=";
            this.simpleButton9.Click += new EventHandler(this.ButtonRel_Click);
            this.simpleButton8.Location = new Point(40, 7);
            this.simpleButton8.Name = "simpleButton8";
            this.simpleButton8.Size = new Size(40, 0x1a);
            this.simpleButton8.TabIndex = 0x23;
            this.simpleButton8.Text = "<>";
            this.simpleButton8.Click += new EventHandler(this.ButtonRel_Click);
            this.simpleButton7.Location = new Point(10, 0xdf);
            this.simpleButton7.Name = "simpleButton7";
            this.simpleButton7.Size = new Size(0x18, 0x1a);
            this.simpleButton7.TabIndex = 0x22;
            this.simpleButton7.Text = ")";
            this.simpleButton7.Click += new EventHandler(this.ButtonRel_Click);
            this.simpleButton6.Location = new Point(10, 0xbb);
            this.simpleButton6.Name = "simpleButton6";
            this.simpleButton6.Size = new Size(0x18, 0x1a);
            this.simpleButton6.TabIndex = 0x21;
            this.simpleButton6.Text = "(";
            this.simpleButton6.Click += new EventHandler(this.ButtonRel_Click);
            this.simpleButton5.Location = new Point(10, 0x97);
            this.simpleButton5.Name = "simpleButton5";
            this.simpleButton5.Size = new Size(0x18, 0x1a);
            this.simpleButton5.TabIndex = 0x20;
            this.simpleButton5.Text = "*";
            this.simpleButton5.Click += new EventHandler(this.ButtonRel_Click);
            this.simpleButton4.Location = new Point(10, 0x73);
            this.simpleButton4.Name = "simpleButton4";
            this.simpleButton4.Size = new Size(0x18, 0x1a);
            this.simpleButton4.TabIndex = 0x1f;
            this.simpleButton4.Text = "?";
            this.simpleButton4.Click += new EventHandler(this.ButtonRel_Click);
            this.simpleButton3.Location = new Point(10, 0x4f);
            this.simpleButton3.Name = "simpleButton3";
            this.simpleButton3.Size = new Size(0x18, 0x1a);
            this.simpleButton3.TabIndex = 30;
            this.simpleButton3.Text = "<";
            this.simpleButton3.Click += new EventHandler(this.ButtonRel_Click);
            this.simpleButton2.Location = new Point(10, 0x2b);
            this.simpleButton2.Name = "simpleButton2";
            this.simpleButton2.Size = new Size(0x18, 0x1a);
            this.simpleButton2.TabIndex = 0x1d;
            this.simpleButton2.Text = ">";
            this.simpleButton2.Click += new EventHandler(this.ButtonRel_Click);
            this.button1.Location = new Point(10, 7);
            this.button1.Name = "button1";
            this.button1.Size = new Size(0x18, 0x1a);
            this.button1.TabIndex = 0x1c;
            this.button1.Text = "=";
            this.button1.Click += new EventHandler(this.ButtonRel_Click);
            this.btnQuery.Location = new Point(0x216, 0x17f);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new Size(0x6f, 0x1e);
            this.btnQuery.TabIndex = 0x2c;
            this.btnQuery.Text = "显示查询结果";
            this.btnQuery.Click += new EventHandler(this.btnQuery_Click);
            this.button15.Location = new Point(0x1aa, 0x17f);
            this.button15.Name = "button15";
            this.button15.Size = new Size(0x66, 0x1e);
            this.button15.TabIndex = 0x2b;
            this.button15.Text = "确定";
            this.button15.Click += new EventHandler(this.button15_Click);
            this.btnClear.Location = new Point(0x62, 0x17f);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new Size(0x42, 0x1e);
            this.btnClear.TabIndex = 0x2a;
            this.btnClear.Text = "清除";
            this.btnClear.Click += new EventHandler(this.btnClear_Click);
            this.btnExit.Location = new Point(0x1a, 0x17f);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new Size(0x42, 0x1e);
            this.btnExit.TabIndex = 0x29;
            this.btnExit.Text = "退出";
            this.btnExit.Click += new EventHandler(this.btnExit_Click);
            this.txtSQL.Location = new Point(0x4e, 0x15d);
            this.txtSQL.Name = "txtSQL";
            this.txtSQL.Size = new Size(0x237, 0x15);
            this.txtSQL.TabIndex = 40;
            this.labelControl4.Location = new Point(0x1a, 0x160);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new Size(0x30, 14);
            this.labelControl4.TabIndex = 0x27;
            this.labelControl4.Text = "查询条件";
            this.btnGetValues.Location = new Point(500, 0x126);
            this.btnGetValues.Name = "btnGetValues";
            this.btnGetValues.Size = new Size(0x94, 0x23);
            this.btnGetValues.TabIndex = 0x26;
            this.btnGetValues.Text = "显示参考值";
            this.btnGetValues.Click += new EventHandler(this.btnGetValues_Click);
            this.labelControl3.Location = new Point(500, 0x30);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new Size(60, 14);
            this.labelControl3.TabIndex = 0x25;
            this.labelControl3.Text = "参考值列表";
            this.labelControl2.Location = new Point(0x106, 0x2e);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new Size(0x6c, 14);
            this.labelControl2.TabIndex = 0x24;
            this.labelControl2.Text = "结果中要显示的字段";
            this.checkBox1.Location = new Point(0x18, 0x2b);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Properties.Caption = "针对地图选择集进行查询";
            this.checkBox1.Size = new Size(0xa2, 0x13);
            this.checkBox1.TabIndex = 0x23;
            this.checkBox1.CheckedChanged += new EventHandler(this.checkBox1_CheckedChanged);
            this.labelControl1.Location = new Point(0x1a, 0x13);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new Size(0x30, 14);
            this.labelControl1.TabIndex = 0x22;
            this.labelControl1.Text = "查询对象";
            this.comboBoxEdit1.Anchor = AnchorStyles.None;
            this.comboBoxEdit1.EditValue = "请选择图层";
            this.comboBoxEdit1.Enabled = false;
            this.comboBoxEdit1.Location = new Point(0x51, 0x10);
            this.comboBoxEdit1.Name = "comboBoxEdit1";
            this.comboBoxEdit1.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            this.comboBoxEdit1.Size = new Size(180, 0x15);
            this.comboBoxEdit1.TabIndex = 0x20;
            this.lvwValues.Anchor = AnchorStyles.None;
            this.lvwValues.BorderStyle = BorderStyle.FixedSingle;
            this.lvwValues.HeaderStyle = ColumnHeaderStyle.None;
            this.lvwValues.Location = new Point(500, 0x47);
            this.lvwValues.Name = "lvwValues";
            this.lvwValues.Size = new Size(0x94, 0xd8);
            this.lvwValues.TabIndex = 30;
            this.lvwValues.UseCompatibleStateImageBehavior = false;
            this.lvwValues.View = View.List;
            this.lvwValues.DoubleClick += new EventHandler(this.lvwValues_DoubleClick);
            this.lvwFields.Anchor = AnchorStyles.None;
            this.lvwFields.BorderStyle = BorderStyle.FixedSingle;
            this.lvwFields.CheckBoxes = true;
            this.lvwFields.HeaderStyle = ColumnHeaderStyle.None;
            this.lvwFields.HideSelection = false;
            this.lvwFields.Location = new Point(0x106, 0x47);
            this.lvwFields.MultiSelect = false;
            this.lvwFields.Name = "lvwFields";
            this.lvwFields.Size = new Size(0x90, 0x101);
            this.lvwFields.TabIndex = 0x1d;
            this.lvwFields.UseCompatibleStateImageBehavior = false;
            this.lvwFields.View = View.List;
            this.lvwFields.SelectedIndexChanged += new EventHandler(this.lvwFields_SelectedIndexChanged);
            this.lvwFields.DoubleClick += new EventHandler(this.lvwFields_DoubleClick);
            this.treeView1.Anchor = AnchorStyles.None;
            this.treeView1.BorderStyle = BorderStyle.FixedSingle;
            this.treeView1.HideSelection = false;
            this.treeView1.ImageIndex = 0;
            this.treeView1.ImageList = this.MELVATIAMenuImageList;
            this.treeView1.Location = new Point(0x1a, 0x47);
            this.treeView1.Name = "treeView1";
            this.treeView1.SelectedImageIndex = 0;
            this.treeView1.Size = new Size(0xe8, 0x101);
            this.treeView1.StateImageList = this.MELVATIAMenuImageList;
            this.treeView1.TabIndex = 0x21;
            this.treeView1.NodeMouseClick += new TreeNodeMouseClickEventHandler(this.treeView1_NodeMouseClick);
            this.treeView1.MouseEnter += new EventHandler(this.treeView1_MouseEnter);
            this.AutoScaleBaseSize = new Size(6, 15);
            base.ClientSize = new Size(670, 0x1a8);
            base.Controls.Add(this.panelControl1);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.Icon = (Icon) resources.GetObject("$this.Icon");
            base.MaximizeBox = false;
            base.Name = "SQLQueryUI";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "查询交互界面";
            base.Load += new EventHandler(this.SQLQueryUI_Load);
            ((ISupportInitialize) this.panelControl1).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((ISupportInitialize) this.panelControl2).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((ISupportInitialize) this.txtSQL.Properties).EndInit();
            ((ISupportInitialize) this.checkBox1.Properties).EndInit();
            ((ISupportInitialize) this.comboBoxEdit1.Properties).EndInit();
            base.ResumeLayout(false);
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            // Needs a layer chosen and a node with a Name; only feature-layer nodes get a Name, so
            // group nodes and the root are ignored.
            if ((this.comboBoxEdit1.Text != "请选择图层") && (this.treeView1.SelectedNode != null) && (this.treeView1.SelectedNode.Name != ""))
            {
                // The form is minimized rather than closed, so the user can return and change the
                // condition after viewing the results.
                base.WindowState = FormWindowState.Minimized;
                this.dlg = new QueryResultForm();
                this.dlg.mapControl = this.mapControl;
                DataSet set = new DataSet();
                string selectSql = "select ";
                string columnAlias = "";
                // Each checked field except DDESCRFIELD adds " a.<mapped name> <alias>,". The
                // alias is the displayed text with ASCII and full-width parentheses and slashes
                // removed, e.g. "LEN(M)" gives alias "LENM".
                for (int i = 0; i < this.lvwFields.Items.Count; i++)
                {
                    if (this.lvwFields.Items[i].Checked && (this.lvwFields.Items[i].Text != "DDESCRFIELD"))
                    {
                        columnAlias = this.lvwFields.Items[i].Text.Replace("(", "").Replace(")", "").Replace("（", "").Replace("）", "").Replace("/", "");
                        selectSql = selectSql + " a." + Chi2EngConversion.GetInstance.GetEngFieldName(this.lvwFields.Items[i].Text, this.treeView1.SelectedNode.Name) + " " + columnAlias + ",";
                    }
                }
                // 0x8f is the image InitQueryTable gives polygon layers and 0x90 the one for
                // polylines. These append the shape area and/or length columns, which use up the
                // loop's trailing comma. Other layers have the comma trimmed, so "select  a.F1
                // A1," becomes "select  a.F1 A1".
                if (this.treeView1.SelectedNode.ImageIndex == 0x8f)
                {
                    selectSql = selectSql + "a.shape.area,a.shape.len";
                }
                else if (this.treeView1.SelectedNode.ImageIndex == 0x90)
                {
                    selectSql = selectSql + "a.shape.len";
                }
                else
                {
                    selectSql = selectSql.TrimEnd(",".ToCharArray());
                }
                // The condition text follows "a." directly, so txtSQL must begin with a column
                // name: "NAME = 'X'" becomes "where a.NAME = 'X'". The table prefix is lowercased
                // here.
                selectSql = selectSql + " from " + ComClass.SdeSeverPre.ToLower() + this.sqlView.tableName + " a where a." + this.txtSQL.Text;
                // The statement always contains "where" at this point, so the version clause is
                // always ANDed on.
                if (selectSql.Contains("where"))
                {
                    selectSql = selectSql + " and " + Global.CurVersionWhereClause;
                }
                if (this.checkBox1.Checked)
                {
                    // The selection condition names the table by prefix plus lowercased name;
                    // replacing that with the alias "a" makes it refer to the aliased table in
                    // this statement.
                    string where = this.selQS.GetWhere(this.sqlView.tableName);
                    where = where.Replace(ComClass.SdeSeverPre + this.sqlView.tableName.ToLower(), "a");
                    selectSql = selectSql + " and " + where;
                }
                DataTable dBTable = null;
                dBTable = DbUtil.GetInstance.GetDBTable(selectSql);
                // A null table from DbUtil is the only failure signal here and is reported as an
                // SQL syntax error.
                if (dBTable == null)
                {
                    XtraMessageBox.Show("配置的SQL语句语法错误，请检查！");
                }
                else
                {
                    // The result table is named "<display layer name>|<table name>" before it is
                    // handed to the result form.
                    dBTable.TableName = Chi2EngConversion.GetInstance.GetChiLayerName(this.sqlView.tableName) + "|" + this.sqlView.tableName;
                    set.Tables.Add(dBTable);
                    this.dlg.dataset = set;
                    // Shown modeless, so this form stays open (minimized) behind it.
                    this.dlg.Show();
                }
            }
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        /// <summary>
        /// Clears only the condition; the field checks and the value list are kept.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            this.txtSQL.Text = "";
        }

        /// <summary>
        /// Appends the mapped English name of the double-clicked field with no surrounding spaces
        /// (the operator buttons add those) and checks the field so it is also selected. The
        /// mapping uses the current tree node's Name, so the field list must belong to that node.
        /// </summary>
        private void lvwFields_DoubleClick(object sender, EventArgs e)
        {
            if (this.lvwFields.SelectedItems.Count == 1)
            {
                string engFieldName = Chi2EngConversion.GetInstance.GetEngFieldName(this.lvwFields.SelectedItems[0].Text, this.treeView1.SelectedNode.Name);
                this.txtSQL.Text = this.txtSQL.Text + engFieldName;
                this.lvwFields.SelectedItems[0].Checked = true;
            }
        }

        /// <summary>
        /// Fills lvwValues with the distinct values of the selected field so the user can pick a
        /// literal; the display format depends on the column's .NET type.
        /// </summary>
        private void btnGetValues_Click(object sender, EventArgs e)
        {
            DateTime time;
            // Cleared first, so values from an earlier field never mix in, even when the query
            // returns nothing.
            this.lvwValues.Clear();
            if ((this.lvwFields.SelectedItems != null) && (this.lvwFields.SelectedItems.Count > 0))
            {
                string engFieldName = Chi2EngConversion.GetInstance.GetEngFieldName(this.lvwFields.SelectedItems[0].Text, this.treeView1.SelectedNode.Name);
                string tableName = "";
                string fieldName = "";
                tableName = this.treeView1.SelectedNode.Tag.ToString().ToUpper();
                fieldName = engFieldName;
                // Unlike btnQuery_Click, the prefix is used as is and the table name comes from
                // the node's Tag, uppercased.
                string sqlstring = "select distinct " + fieldName + " from " + ComClass.SdeSeverPre + tableName;
                if (this.checkBox1.Checked)
                {
                    sqlstring = sqlstring + " where " + this.selQS.GetWhere(tableName);
                }
                DataTable dBTable = DbUtil.GetInstance.GetDBTable(sqlstring);
                // A failed query and an empty result give the same "no matching records" message.
                if ((dBTable == null) || (dBTable.Rows.Count == 0))
                {
                    XtraMessageBox.Show("没有符合要求的记录！");
                }
                else if (dBTable.Columns[0].DataType == typeof(DateTime))
                {
                    // Dates are shown as yyyy-MM-dd, the same format that lvwValues_DoubleClick
                    // wraps in to_date. Rows that fail to parse are written to the console and
                    // skipped.
                    for (int i = 0; i < dBTable.Rows.Count; i++)
                    {
                        try
                        {
                            time = DateTime.Parse(dBTable.Rows[i][0].ToString());
                            this.lvwValues.Items.Add(time.ToString("yyyy-MM-dd"));
                        }
                        catch (Exception exception)
                        {
                            Console.WriteLine(exception.Message);
                        }
                    }
                }
                else if ((dBTable.Columns[0].DataType == typeof(decimal)) && !this.sqlView.isRoadFld(fieldName))
                {
                    for (int j = 0; j < dBTable.Rows.Count; j++)
                    {
                        this.lvwValues.Items.Add(dBTable.Rows[j][0].ToString());
                    }
                }
                else if ((dBTable.Columns[0].DataType == typeof(decimal)) && this.sqlView.isRoadFld(fieldName))
                {
                    // Road fields hold numeric codes; each is shown as its road name, and
                    // lvwValues_DoubleClick turns the name back into a code with GetRoadCode.
                    for (int k = 0; k < dBTable.Rows.Count; k++)
                    {
                        int roadID = int.Parse(dBTable.Rows[k][0].ToString());
                        string roadName = this.sqlView.GetRoadName(roadID);
                        this.lvwValues.Items.Add(roadName);
                    }
                }
                else if (dBTable.Columns[0].DataType == typeof(string))
                {
                    // String values are listed as they are; column types not matched by any branch
                    // add nothing and show no message.
                    for (int m = 0; m < dBTable.Rows.Count; m++)
                    {
                        this.lvwValues.Items.Add(dBTable.Rows[m][0].ToString());
                    }
                }
            }
        }

        private void SQLQueryUI_Load(object sender, EventArgs e)
        {
            // IsQuery decides whether this opens as a result viewer (btnQuery) or as a dialog that
            // returns SQL (button15).
            if (this.IsQuery)
            {
                this.btnQuery.Visible = true;
                this.button15.Visible = false;
            }
            else
            {
                this.btnQuery.Visible = false;
                this.button15.Visible = true;
            }
            // Querying within the selection is only offered when the map has selected features.
            if (this.mapControl == null)
            {
                this.checkBox1.Enabled = false;
            }
            else if (this.mapControl.Map.SelectionCount > 0)
            {
                this.checkBox1.Enabled = true;
            }
            else
            {
                this.checkBox1.Enabled = false;
            }
            this.InitQueryTable();
            this.treeView1.BringToFront();
        }

        /// <summary>
        /// Rebuilds the tree under one root node. Each top-level feature layer with a non-null
        /// feature class becomes a leaf, and group layers recurse through AddGroupLayer. Leaf Text
        /// is the uppercased layer name without the prefix; Name and Tag are the dataset BrowseName
        /// without the prefix, and that non-empty Name is what later marks a node as queryable.
        /// </summary>
        private void InitQueryTable()
        {
            TreeNode groupNode;
            this.treeView1.Nodes.Clear();
            this.treeView1.CheckBoxes = false;
            TreeNode rootNode = new TreeNode("空间数据库", 0x57, 0x57);
            this.treeView1.Nodes.Add(rootNode);
            IFeatureWorkspace sdeFeatureWorkspace = Global.SdeFeatureWorkspace;
            for (int i = 0; i < this.m_pMap.LayerCount; i++)
            {
                IFeatureLayer featureLayer;
                TreeNode layerNode;
                IDataset dataset;
                ILayer layer = this.m_pMap.get_Layer(i);
                if (!(layer == null))
                {
                    if (layer is IFeatureLayer)
                    {
                        featureLayer = layer as IFeatureLayer;
                        if (featureLayer.FeatureClass != null)
                        {
                            dataset = layer as IDataset;
                            layerNode = new TreeNode();
                            layerNode.Text = layer.Name.ToUpper().Replace(ComClass.SdeSeverPre, "");
                            layerNode.Name = dataset.BrowseName.Replace(ComClass.SdeSeverPre, "");
                            layerNode.Tag = dataset.BrowseName.Replace(ComClass.SdeSeverPre, "");
                            // The image checks run in order and a later match wins, so an
                            // annotation class whose ShapeType is polygon ends up with 0x8f
                            // instead of 0x94.
                            if (featureLayer.FeatureClass.FeatureType == esriFeatureType.esriFTAnnotation)
                            {
                                layerNode.ImageIndex = 0x94;
                                layerNode.SelectedImageIndex = 0x94;
                            }
                            if (featureLayer.FeatureClass.ShapeType == esriGeometryType.esriGeometryPoint)
                            {
                                layerNode.ImageIndex = 0x8e;
                                layerNode.SelectedImageIndex = 0x8e;
                            }
                            if ((featureLayer.FeatureClass.ShapeType == esriGeometryType.esriGeometryPolyline) || (featureLayer.FeatureClass.ShapeType == esriGeometryType.esriGeometryPath))
                            {
                                layerNode.ImageIndex = 0x90;
                                layerNode.SelectedImageIndex = 0x90;
                            }
                            if (featureLayer.FeatureClass.ShapeType == esriGeometryType.esriGeometryPolygon)
                            {
                                layerNode.ImageIndex = 0x8f;
                                layerNode.SelectedImageIndex = 0x8f;
                            }
                            rootNode.Nodes.Add(layerNode);
                        }
                    }
                    // Group nodes get image 0x3b and a Tag but no Name, so clicking them never
                    // loads fields and btnQuery_Click rejects them.
                    if (layer is IGroupLayer)
                    {
                        groupNode = new TreeNode();
                        groupNode.Text = layer.Name;
                        groupNode.ImageIndex = 0x3b;
                        groupNode.SelectedImageIndex = 0x3b;
                        groupNode.Tag = layer.Name;
                        rootNode.Nodes.Add(groupNode);
                        ICompositeLayer grpLayer = layer as ICompositeLayer;
                        this.AddGroupLayer(grpLayer, groupNode);
                    }
                }
            }
            // Only the root is expanded here; checkBox1_CheckedChanged expands the whole tree
            // after rebuilding.
            this.treeView1.Nodes[0].Checked = true;
            this.treeView1.Nodes[0].Expand();
        }

        /// <summary>
        /// Adds the children of grpLayer under ParentNode. Composite layers recurse as new group
        /// nodes. Annotation layers are left out of that branch, but one that is also an
        /// IFeatureLayer is added as a leaf by the next branch. Leaves get the same Text, Name, Tag
        /// and image rules as in InitQueryTable.
        /// </summary>
        private void AddGroupLayer(ICompositeLayer grpLayer, TreeNode ParentNode)
        {
            IFeatureLayer featureLayer = null;
            TreeNode groupNode = new TreeNode();
            if (grpLayer != null)
            {
                for (int i = 0; i < grpLayer.Count; i++)
                {
                    TreeNode layerNode;
                    IDataset dataset;
                    ILayer childLayer = grpLayer.get_Layer(i);
                    if ((childLayer is ICompositeLayer) && !(childLayer is IAnnotationLayer))
                    {
                        groupNode = new TreeNode();
                        groupNode.Text = childLayer.Name;
                        groupNode.Tag = childLayer.Name;
                        groupNode.ImageIndex = 0x3b;
                        groupNode.SelectedImageIndex = 0x3b;
                        ParentNode.Nodes.Add(groupNode);
                        ICompositeLayer childGroupLayer = childLayer as ICompositeLayer;
                        this.AddGroupLayer(childGroupLayer, groupNode);
                    }
                    if (childLayer is IFeatureLayer)
                    {
                        featureLayer = childLayer as IFeatureLayer;
                        if (featureLayer.FeatureClass != null)
                        {
                            dataset = childLayer as IDataset;
                            layerNode = new TreeNode();
                            layerNode.Text = childLayer.Name.ToUpper().Replace(ComClass.SdeSeverPre, "");
                            layerNode.Name = dataset.BrowseName.Replace(ComClass.SdeSeverPre, "");
                            layerNode.Tag = dataset.BrowseName.Replace(ComClass.SdeSeverPre, "");
                            if (featureLayer.FeatureClass.FeatureType == esriFeatureType.esriFTAnnotation)
                            {
                                layerNode.ImageIndex = 0x94;
                                layerNode.SelectedImageIndex = 0x94;
                            }
                            if (featureLayer.FeatureClass.ShapeType == esriGeometryType.esriGeometryPoint)
                            {
                                layerNode.ImageIndex = 0x8e;
                                layerNode.SelectedImageIndex = 0x8e;
                            }
                            if ((featureLayer.FeatureClass.ShapeType == esriGeometryType.esriGeometryPolyline) || (featureLayer.FeatureClass.ShapeType == esriGeometryType.esriGeometryPath))
                            {
                                layerNode.ImageIndex = 0x90;
                                layerNode.SelectedImageIndex = 0x90;
                            }
                            if (featureLayer.FeatureClass.ShapeType == esriGeometryType.esriGeometryPolygon)
                            {
                                layerNode.ImageIndex = 0x8f;
                                layerNode.SelectedImageIndex = 0x8f;
                            }
                            ParentNode.Nodes.Add(layerNode);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Any change of field selection clears values listed for the previous field.
        /// </summary>
        private void lvwFields_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.lvwValues.Clear();
        }

        /// <summary>
        /// Appends the double-clicked sample value as a literal whose form depends on the column's
        /// sde_type in the column_registry table. Table, column and owner (the prefix without dots)
        /// are matched with single quotes doubled. If no registry row is found, nothing is
        /// appended.
        /// </summary>
        private void lvwValues_DoubleClick(object sender, EventArgs e)
        {
            if ((this.lvwValues.Items.Count > 0) && (this.lvwFields.SelectedItems != null))
            {
                string engFieldName = Chi2EngConversion.GetInstance.GetEngFieldName(this.lvwFields.SelectedItems[0].Text, this.treeView1.SelectedNode.Name);
                string tableName = "";
                string fieldName = "";
                if (!(engFieldName.IndexOf('_') == -1))
                {
                    tableName = this.treeView1.SelectedNode.Tag.ToString().ToUpper();
                    fieldName = engFieldName;
                }
                else
                {
                    tableName = this.treeView1.SelectedNode.Tag.ToString().ToUpper();
                    fieldName = engFieldName;
                }
                string sqlstring = "select sde_type from " + ComClass.SdeDefault + "column_registry where table_name = '" + tableName.Replace("'", "''") + "' and column_name = '" + fieldName.Replace("'", "''") + "' and owner='" + ComClass.SdeSeverPre.Replace(".", "").Replace("'", "''") + "'";
                if ((DbUtil.GetInstance.GetDBTable(sqlstring) == null) || (DbUtil.GetInstance.GetDBTable(sqlstring).Rows.Count == 0))
                {
                    return;
                }
                int sdeType = int.Parse(DbUtil.GetInstance.GetDBTable(sqlstring).Rows[0][0].ToString());
                // Codes 1 to 4 are appended unquoted. Domain fields are trimmed, and road fields
                // change the shown name back into its code so the condition compares codes.
                if ((sdeType == 1) || (sdeType == 2) || (sdeType == 3) || (sdeType == 4))
                {
                    if (this.sqlView.isDomainFld(tableName, fieldName))
                    {
                        this.txtSQL.Text = this.txtSQL.Text + this.lvwValues.SelectedItems[0].Text.Trim();
                    }
                    else if (this.sqlView.isRoadFld(fieldName))
                    {
                        this.txtSQL.Text = this.txtSQL.Text + this.sqlView.GetRoadCode(this.lvwValues.SelectedItems[0].Text);
                    }
                    else
                    {
                        this.txtSQL.Text = this.txtSQL.Text + this.lvwValues.SelectedItems[0].Text;
                    }
                }
                else if ((sdeType == 5) || (sdeType == 14))
                {
                    // Codes 5 and 14 are quoted with embedded quotes doubled, e.g. O'Brien becomes
                    // 'O''Brien'.
                    this.txtSQL.Text = this.txtSQL.Text + "'" + this.lvwValues.SelectedItems[0].Text.Replace("'", "''") + "'";
                }
                else if (sdeType == 7)
                {
                    // Code 7 is wrapped in to_date with the yyyy-MM-dd pattern used when
                    // btnGetValues_Click listed the dates.
                    this.txtSQL.Text = this.txtSQL.Text + "to_date('" + this.lvwValues.SelectedItems[0].Text + "','yyyy-MM-dd')";
                }
            }
        }

        private void comboBoxEdit1_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
        }

        private void panel1_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Gives the tree focus when the pointer enters it, so it takes keyboard and wheel input
        /// without a click.
        /// </summary>
        private void treeView1_MouseEnter(object sender, EventArgs e)
        {
            this.treeView1.Select();
        }

        private void ButtonRel_Click(object sender, EventArgs e)
        {
            SimpleButton button = sender as SimpleButton;
            // Pads the caption with a space on each side, e.g. "NAME" then "=" gives "NAME = ".
            this.txtSQL.Text = this.txtSQL.Text + " " + button.Text + " ";
        }

        private void comboBoxEdit1_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Returns the field names stored for a layer in the layerlist table, or null when there is
        /// no row. fieldinfo holds ';'-separated entries, and each name is the text before an
        /// entry's first ','. Example: "NAME,x;CODE,y;" gives NAME, CODE and a trailing empty
        /// string, which treeView1_NodeMouseClick skips.
        /// </summary>
        private ArrayList GetLayerField(string layername)
        {
            layername = layername.ToUpper().Replace(ComClass.SdeSeverPre, "");
            string sqlstring = "select * from layerlist where layerfullname='" + layername.Replace("'", "''") + "'";
            DataTable dBTable = DbUtil.GetInstance.GetDBTable(sqlstring);
            if ((dBTable == null) || (dBTable.Rows.Count == 0))
            {
                return null;
            }
            string fieldInfo = dBTable.Rows[0]["fieldinfo"].ToString();
            ArrayList fieldNames = new ArrayList();
            string[] fieldEntries = fieldInfo.Split(new char[] { ';' });
            for (int i = 0; i < fieldEntries.GetLength(0); i++)
            {
                string fieldName = fieldEntries[i].Split(new char[] { ',' })[0].ToString();
                fieldNames.Add(fieldName);
            }
            return fieldNames;
        }

        /// <summary>
        /// Any toggle resets the layer caption, lists and condition, then rebuilds the tree fully
        /// expanded; the selection filter is applied only when the box is now ticked.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            this.comboBoxEdit1.Text = "请选择图层";
            this.treeView1.Nodes.Clear();
            this.lvwFields.Items.Clear();
            this.lvwValues.Items.Clear();
            this.txtSQL.Text = "";
            this.selQS = null;
            this.InitQueryTable();
            this.treeView1.ExpandAll();
            if (this.checkBox1.Checked)
            {
                this.selQS = new SelectionQS(this.mapControl.Map);
                if (this.treeView1.Nodes != null)
                {
                    // The loops run backwards so that removing a node does not shift the indices
                    // still to be visited. Levels are root, top layers and groups, their children,
                    // and one level below.
                    for (int i = this.treeView1.Nodes.Count - 1; i >= 0; i--)
                    {
                        if (this.treeView1.Nodes[i].Nodes != null)
                        {
                            for (int j = this.treeView1.Nodes[i].Nodes.Count - 1; j >= 0; j--)
                            {
                                if (this.treeView1.Nodes[i].Nodes[j].Nodes != null)
                                {
                                    for (int m = this.treeView1.Nodes[i].Nodes[j].Nodes.Count - 1; m >= 0; m--)
                                    {
                                        for (int n = this.treeView1.Nodes[i].Nodes[j].Nodes[m].Nodes.Count - 1; n >= 0; n--)
                                        {
                                            // Nodes at the deepest level visited are removed when
                                            // SelectionQS reports no selection for their Tag;
                                            // nodes below that level are never examined.
                                            if ((this.treeView1.Nodes[i].Nodes[j].Nodes[m].Nodes[n].Nodes != null) && !this.selQS.isSelect(this.treeView1.Nodes[i].Nodes[j].Nodes[m].Nodes[n].Tag.ToString()))
                                            {
                                                this.treeView1.Nodes[i].Nodes[j].Nodes[m].Nodes[n].Remove();
                                            }
                                        }
                                        // A node is removed once it has no children and is either
                                        // a group (empty Name) or a layer with no selection.
                                        // Example: group G with L1 selected and L2 not keeps L1
                                        // and stays; if neither is selected, both go and then G
                                        // goes.
                                        if ((this.treeView1.Nodes[i].Nodes[j].Nodes[m].Nodes.Count == 0) && ((this.treeView1.Nodes[i].Nodes[j].Nodes[m].Name == "") || !this.selQS.isSelect(this.treeView1.Nodes[i].Nodes[j].Nodes[m].Tag.ToString())))
                                        {
                                            this.treeView1.Nodes[i].Nodes[j].Nodes[m].Remove();
                                        }
                                    }
                                    if ((this.treeView1.Nodes[i].Nodes[j].Nodes.Count == 0) && ((this.treeView1.Nodes[i].Nodes[j].Name == "") || !this.selQS.isSelect(this.treeView1.Nodes[i].Nodes[j].Tag.ToString())))
                                    {
                                        this.treeView1.Nodes[i].Nodes[j].Remove();
                                    }
                                }
                            }
                            // The root is dropped when nothing survived under it, leaving the tree
                            // empty.
                            if (this.treeView1.Nodes[i].Nodes.Count == 0)
                            {
                                this.treeView1.Nodes[i].Remove();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Resets the field list, values and condition and shows the node text in the layer box.
        /// Only nodes with a Name create a new SQLView and list fields; all listed fields start
        /// checked.
        /// </summary>
        private void treeView1_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            int num;
            this.lvwFields.Clear();
            this.lvwValues.Clear();
            this.txtSQL.Text = "";
            this.comboBoxEdit1.Text = e.Node.Text;
            if (e.Node.Name != "")
            {
                this.sqlView = SQLView.newSQLView(e.Node, this.mapControl);
                ArrayList fieldNames = new ArrayList();
                if (e.Node.Tag != null)
                {
                    fieldNames = this.GetLayerField(e.Node.Tag.ToString().ToUpper());
                    if ((fieldNames == null) || (fieldNames.Count == 0))
                    {
                        return;
                    }
                    // OBJECTID is always added to the fields read from layerlist, so it is listed
                    // and selected by default.
                    fieldNames.Add("OBJECTID");
                    for (num = 0; num < fieldNames.Count; num++)
                    {
                        if (fieldNames[num].ToString() != "")
                        {
                            this.lvwFields.Items.Add(Chi2EngConversion.GetInstance.GetChiFieldName(fieldNames[num].ToString(), e.Node.Name));
                        }
                    }
                    for (num = 0; num < this.lvwFields.Items.Count; num++)
                    {
                        this.lvwFields.Items[num].Checked = true;
                    }
                }
            }
        }

        /// <summary>
        /// Builds selStr for the caller instead of showing results. Table a is joined to
        /// sqlView.G_TableName as b on a.shape = b.fid, and b.area and b.len are always selected.
        /// Checked items take OldColName[i] and NewColName[i] by list position, so those lists must
        /// be in the same order as lvwFields.
        /// </summary>
        private void button15_Click(object sender, EventArgs e)
        {
            if (this.comboBoxEdit1.Text != "请选择图层")
            {
                base.WindowState = FormWindowState.Minimized;
                this.selStr = "select ";
                for (int i = 0; i < this.lvwFields.Items.Count; i++)
                {
                    if (this.lvwFields.Items[i].Checked)
                    {
                        this.selStr = this.selStr + " a." + this.sqlView.OldColName[i].ToString() + " " + this.sqlView.NewColName[i].ToString() + ",";
                    }
                }
                this.selStr = this.selStr + "b.area,b.len";
                this.selStr = this.selStr + " from " + ComClass.SdeSeverPre + this.sqlView.tableName + " a," + this.sqlView.G_TableName + " b where a." + this.txtSQL.Text;
                // Both checks are always true because "where" was just added, so the join and the
                // version clause are always appended.
                if (this.selStr.Contains("where"))
                {
                    this.selStr = this.selStr + " and a.shape = b.fid ";
                }
                if (this.selStr.Contains("where"))
                {
                    this.selStr = this.selStr + " and " + Global.CurVersionWhereClause;
                }
                DataTable dBTable = null;
                try
                {
                    // The statement runs only to check it; the rows are not used. The caller gets
                    // the SQL through selStr.
                    dBTable = DbUtil.GetInstance.GetDBTable(this.selStr);
                    if (dBTable == null)
                    {
                        XtraMessageBox.Show("配置的SQL语句语法错误，请检查！");
                        return;
                    }
                    // Setting DialogResult closes a modally shown form. The layer properties are
                    // filled only on this success path.
                    base.DialogResult = DialogResult.OK;
                    this.m_SDELayerAlias = this.comboBoxEdit1.Text;
                    this.m_SDELayerName = this.sqlView.tableName;
                }
                catch (Exception exception)
                {
                    // On an exception, as on a null result, DialogResult is left unset, so the
                    // form stays open for the user to fix the condition.
                    Console.WriteLine(exception.Message);
                    XtraMessageBox.Show("配置的SQL语句语法错误，请检查！");
                }
            }
        }

        public string SDELayerName
        {
            get
            {
                return this.m_SDELayerName;
            }
        }

        public string SDELayerAlias
        {
            get
            {
                return this.m_SDELayerAlias;
            }
        }
    }
}
