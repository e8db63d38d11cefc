/*
 * Shows a modal dialog that lists a map's SDE feature layers, including those nested in group
 * layers, as a checkable tree, and reports which ones the user picked. The caller sets m_pMap, and
 * CheckVisible if wanted, before showing it. Load builds the tree, using AddGroupLayer for group
 * contents, and restores earlier check marks from the shared ComExpClass.m_CheckLayer list. Clicks
 * on a check box spread the new state down to children and up to ancestors through SetCheckedNode
 * and its helpers. On OK, simpleButton1_Click walks the map again, using ExportComLayer for
 * groups, and matches tree nodes by key. It fills m_arrCheckFtrLyr, rewrites m_CheckLayer and
 * copies the option check boxes into the read-only properties.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Carto;
using Elredex.GIS.Desktop.Utility;
using ComStructEnumLib;

using DevExpress.XtraEditors;
namespace ZenroZo.DataExp
{
	public class FrmLayerConfig2 : DevExpress.XtraEditors.XtraForm
	{
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Panel panel2;
		private DevExpress.XtraEditors.SimpleButton simpleButton1;
		private DevExpress.XtraEditors.SimpleButton simpleButton2;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Checked feature layers, as ILayer objects in map order. It stays null until OK is
		/// clicked, and each OK click replaces it with a new list.
		/// </summary>
		public System.Collections.ArrayList m_arrCheckFtrLyr;
		internal System.Windows.Forms.ImageList DCIMenuImageList;
		private TreeView treeView1;
		private CheckBox checkBox_ExpLaber;
		private bool m_isneedTK;
		/// <summary>
		/// Map whose layers fill the tree and are matched again on OK. It has to be assigned before
		/// the form loads, because Load reads m_pMap.LayerCount without a null check.
		/// </summary>
		public IMap m_pMap = null;
		private bool m_isUpdate;
		private CheckBox checkBox_Cleap;
		/// <summary>
		/// Starts true and is overwritten with checkBox_Cleap's state on OK. After Cancel it keeps
		/// its previous value.
		/// </summary>
		public bool IsCutFeature = true;

		/// <summary>
		/// Static, so the renumber choice persists across dialog instances until the next OK click.
		/// </summary>
		public static bool IsReRang = false;

		#region "发布属性"
		public bool isUpdate
		{
			set
			{
				m_isUpdate = value;
			}
		} 

		private bool m_ExpField;
		/// <summary>
		/// The three Exp getters read fields that only simpleButton1_Click writes. After Cancel
		/// they still return false, or whatever the last OK on this instance set.
		/// </summary>
		public bool ExpChiField
		{
			get
			{
				return m_ExpField;
			}
		} 

		private bool m_ExpLaber;
		public bool ExpLaber
		{
			get
			{
				return m_ExpLaber;
			}
		}

		private bool m_ExpElementLaber;
		public bool ExpElementLaber
		{
			get
			{
				return m_ExpElementLaber;
			}
		}
		#endregion

		/// <summary>
		/// Read once in Load to show or hide the element, label and clip check boxes, so it must be
		/// set before the form is shown. Hidden boxes keep their designer default of checked, and
		/// their states are still copied on OK, so IsCutFeature, ExpLaber and ExpElementLaber come
		/// out true.
		/// </summary>
		public bool m_CheckVisible = false;
		public bool CheckVisible
		{
			set
			{
				m_CheckVisible = value;
			}
		}
		public bool m_CheckExpFieldVisible=true;
		public bool CheckExpFieldVisible
		{
			set
			{
				m_CheckExpFieldVisible = value;
			}
		}

		private bool m_CheckExpLaber = true;
		public bool CheckExpLaber
		{
			set
			{
				m_CheckExpLaber = value;
			}
		}
		private CheckBox checkBox_ExpField;
		private CheckBox checkBox_Element;
		private CheckBox checkBox_ReRange;
		private DevExpress.XtraEditors.PanelControl panelControl1;



		/// <summary>
		/// isneedTK is stored for the dialog's use.
		/// </summary>
		public FrmLayerConfig2(bool isneedTK)
		{
			InitializeComponent();
			m_isneedTK = isneedTK;
		}

		/// <summary>
		/// components holds the designer-created components. Disposing it releases them before the
		/// base form cleans up.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmLayerConfig2));
			this.panel1 = new System.Windows.Forms.Panel();
			this.treeView1 = new System.Windows.Forms.TreeView();
			this.DCIMenuImageList = new System.Windows.Forms.ImageList();
			this.label1 = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			this.checkBox_ReRange = new System.Windows.Forms.CheckBox();
			this.simpleButton2 = new DevExpress.XtraEditors.SimpleButton();
			this.checkBox_Element = new System.Windows.Forms.CheckBox();
			this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
			this.checkBox_ExpLaber = new System.Windows.Forms.CheckBox();
			this.checkBox_Cleap = new System.Windows.Forms.CheckBox();
			this.checkBox_ExpField = new System.Windows.Forms.CheckBox();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			this.panelControl1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.treeView1);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(304, 387);
			this.panel1.TabIndex = 0;
			// 
			// treeView1
			// 
			this.treeView1.CheckBoxes = true;
			this.treeView1.ImageIndex = 0;
			this.treeView1.ImageList = this.DCIMenuImageList;
			this.treeView1.Location = new System.Drawing.Point(18, 29);
			this.treeView1.Name = "treeView1";
			this.treeView1.SelectedImageIndex = 0;
			this.treeView1.Size = new System.Drawing.Size(270, 348);
			this.treeView1.TabIndex = 14;
			this.treeView1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeView1_MouseDown);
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
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 9);
			this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(152, 17);
			this.label1.TabIndex = 5;
			this.label1.Text = "选择导出的图层";
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.panelControl1);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(0, 387);
			this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(304, 61);
			this.panel2.TabIndex = 1;
			// 
			// panelControl1
			// 
			this.panelControl1.Controls.Add(this.checkBox_ReRange);
			this.panelControl1.Controls.Add(this.simpleButton2);
			this.panelControl1.Controls.Add(this.checkBox_Element);
			this.panelControl1.Controls.Add(this.simpleButton1);
			this.panelControl1.Controls.Add(this.checkBox_ExpLaber);
			this.panelControl1.Controls.Add(this.checkBox_Cleap);
			this.panelControl1.Controls.Add(this.checkBox_ExpField);
			this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelControl1.Location = new System.Drawing.Point(0, 0);
			this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(304, 61);
			this.panelControl1.TabIndex = 1;
			// 
			// checkBox_ReRange
			// 
			this.checkBox_ReRange.AutoSize = true;
			this.checkBox_ReRange.Location = new System.Drawing.Point(18, 35);
			this.checkBox_ReRange.Name = "checkBox_ReRange";
			this.checkBox_ReRange.Size = new System.Drawing.Size(86, 18);
			this.checkBox_ReRange.TabIndex = 19;
			this.checkBox_ReRange.Text = "管点号重排";
			this.checkBox_ReRange.UseVisualStyleBackColor = true;
			this.checkBox_ReRange.Visible = false;
			// 
			// simpleButton2
			// 
			this.simpleButton2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.simpleButton2.Location = new System.Drawing.Point(185, 9);
			this.simpleButton2.Name = "simpleButton2";
			this.simpleButton2.Size = new System.Drawing.Size(75, 24);
			this.simpleButton2.TabIndex = 11;
			this.simpleButton2.Text = "取消(&Q)";
			// 
			// checkBox_Element
			// 
			this.checkBox_Element.AutoSize = true;
			this.checkBox_Element.Checked = true;
			this.checkBox_Element.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox_Element.Location = new System.Drawing.Point(114, 7);
			this.checkBox_Element.Name = "checkBox_Element";
			this.checkBox_Element.Size = new System.Drawing.Size(98, 18);
			this.checkBox_Element.TabIndex = 18;
			this.checkBox_Element.Text = "输出图面标注";
			this.checkBox_Element.UseVisualStyleBackColor = true;
			this.checkBox_Element.Visible = false;
			// 
			// simpleButton1
			// 
			this.simpleButton1.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.simpleButton1.Location = new System.Drawing.Point(38, 9);
			this.simpleButton1.Name = "simpleButton1";
			this.simpleButton1.Size = new System.Drawing.Size(75, 24);
			this.simpleButton1.TabIndex = 10;
			this.simpleButton1.Text = "确定(&S)";
			this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
			// 
			// checkBox_ExpLaber
			// 
			this.checkBox_ExpLaber.AutoSize = true;
			this.checkBox_ExpLaber.Checked = true;
			this.checkBox_ExpLaber.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox_ExpLaber.Location = new System.Drawing.Point(18, 7);
			this.checkBox_ExpLaber.Name = "checkBox_ExpLaber";
			this.checkBox_ExpLaber.Size = new System.Drawing.Size(98, 18);
			this.checkBox_ExpLaber.TabIndex = 17;
			this.checkBox_ExpLaber.Text = "输出属性标注";
			this.checkBox_ExpLaber.UseVisualStyleBackColor = true;
			this.checkBox_ExpLaber.Visible = false;
			// 
			// checkBox_Cleap
			// 
			this.checkBox_Cleap.AutoSize = true;
			this.checkBox_Cleap.Checked = true;
			this.checkBox_Cleap.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox_Cleap.Location = new System.Drawing.Point(219, 7);
			this.checkBox_Cleap.Name = "checkBox_Cleap";
			this.checkBox_Cleap.Size = new System.Drawing.Size(74, 18);
			this.checkBox_Cleap.TabIndex = 15;
			this.checkBox_Cleap.Text = "裁剪实体";
			this.checkBox_Cleap.UseVisualStyleBackColor = true;
			this.checkBox_Cleap.Visible = false;
			this.checkBox_Cleap.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
			// 
			// checkBox_ExpField
			// 
			this.checkBox_ExpField.AutoSize = true;
			this.checkBox_ExpField.Checked = true;
			this.checkBox_ExpField.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox_ExpField.Location = new System.Drawing.Point(167, 35);
			this.checkBox_ExpField.Name = "checkBox_ExpField";
			this.checkBox_ExpField.Size = new System.Drawing.Size(110, 18);
			this.checkBox_ExpField.TabIndex = 16;
			this.checkBox_ExpField.Text = "属性名称为中文";
			this.checkBox_ExpField.UseVisualStyleBackColor = true;
			this.checkBox_ExpField.Visible = false;
			// 
			// FrmLayerConfig2
			// 
			this.AcceptButton = this.simpleButton1;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.CancelButton = this.simpleButton2;
			this.ClientSize = new System.Drawing.Size(304, 448);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmLayerConfig2";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "导出图层";
			this.Load += new System.EventHandler(this.FrmLayerConfig_Load);
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			this.panelControl1.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		public void FrmLayerConfig_Load(object sender, System.EventArgs e)
		{
			checkBox_Element.Visible = m_CheckVisible;
			checkBox_ExpLaber.Visible = m_CheckVisible;
			checkBox_Cleap.Visible = m_CheckVisible;

			// Fixed height applied on load, overriding the designer client size.
			this.Height = 460;

			// A single root node holds every entry, with image 87 as its icon. SetCheckedNode and
			// the forced root check below rely on it being Nodes[0].
			TreeNode tNode = new TreeNode("空间数据库", 87, 87);
			treeView1.Nodes.Add(tNode);

			ILayer pLayer = null;
			IFeatureLayer pFeaLyr = null;
			TreeNode temNode = new TreeNode();
			
			// Only top-level layers are visited here. Group contents are added by AddGroupLayer.
			for(int i=0;i<m_pMap.LayerCount;i++)
			{
				pLayer = m_pMap.get_Layer(i);
				if(pLayer!=null)
				{
					if(pLayer is IFeatureLayer)
					{
						pFeaLyr = pLayer as IFeatureLayer;

						// Only SDE feature classes are listed. Both the English and the Chinese
						// data source strings are matched, so the check works under either ArcGIS
						// language.
						if(pFeaLyr.DataSourceType.Contains("SDE Feature Class")||pFeaLyr.DataSourceType.Contains("SDE 要素类"))
						{
							IDataset pTable = pFeaLyr as IDataset;
							temNode = new TreeNode();
							// Text is the uppercased layer name with ComClass.SdeSeverPre removed.
							// The remembered selection below is compared against this text, not
							// against Name.
							temNode.Text = pLayer.Name.ToUpper().Replace(ComClass.SdeSeverPre, "");
							// Name holds the uppercased browse name with the SDE prefix removed, and
							// Tag holds the layer itself. simpleButton1_Click finds nodes by this key,
							// so both places must build it the same way.
							temNode.Name = (pTable.BrowseName.ToUpper().Replace(ComClass.SdeSeverPre, ""));
							temNode.Tag = pLayer;

							if(pFeaLyr.FeatureClass.FeatureType==esriFeatureType.esriFTAnnotation)
							{
								// 1282 - 1134 = 148, the ann1.bmp slot in DCIMenuImageList.
								temNode.ImageIndex = 1282 - 1134;
								temNode.SelectedImageIndex = 1282 - 1134;
							}
							// Simple features get an icon by shape: 142 for point, 143 for
							// polyline, 144 for polygon or multipatch. Other shapes, and feature
							// types that are neither annotation nor simple, keep the tree's
							// default image 0.
							if(pFeaLyr.FeatureClass.FeatureType == esriFeatureType.esriFTSimple)
							{
								if(pFeaLyr.FeatureClass.ShapeType==esriGeometryType.esriGeometryPoint)
								{
									temNode.ImageIndex = 142;
									temNode.SelectedImageIndex = 142;
								}
								if(pFeaLyr.FeatureClass.ShapeType==esriGeometryType.esriGeometryPolygon||pFeaLyr.FeatureClass.ShapeType==esriGeometryType.esriGeometryMultiPatch)
								{
									temNode.ImageIndex = 144;
									temNode.SelectedImageIndex = 144;
								}
								if(pFeaLyr.FeatureClass.ShapeType==esriGeometryType.esriGeometryPolyline)
								{
									temNode.ImageIndex=143;
									temNode.SelectedImageIndex = 143;
								}
							}
							// A layer starts checked only when its display text is in the list
							// saved by the last OK. When that list is empty, Load checks
							// everything further down instead.
							if(ComExpClass.m_CheckLayer.Contains(temNode.Text)){
								temNode.Checked=true;
							}
							tNode.Nodes.Add(temNode);
						}
					}
					// Group nodes store the name string in Tag rather than the layer, so the Tag
					// identity test used for feature nodes on OK never matches them. A group is
					// listed whatever it contains, even when no SDE layer lies inside.
					if(pLayer is IGroupLayer)
					{
						temNode = new TreeNode();
						temNode.Text = pLayer.Name;
						temNode.Name = pLayer.Name;
						// 1197 - 1138 = 59. Group nodes are keyed by the plain layer name, and the
						// click handler searches by that same name.
						temNode.ImageIndex = 1197 - 1138;
						temNode.SelectedImageIndex = 1197 - 1138;
						temNode.Tag = pLayer.Name;
						if(ComExpClass.m_CheckLayer.Contains(temNode.Text))
						{
							temNode.Checked=true;
						}
						tNode.Nodes.Add(temNode);
						ICompositeLayer g_Layer = pLayer as ICompositeLayer;

						AddGroupLayer(g_Layer,temNode);
					}
				}
			}
			// With no remembered selection, SetCheckedNode on the still unchecked root computes
			// true and cascades it, so every layer starts checked.
			if(ComExpClass.m_CheckLayer.Count==0)
				SetCheckedNode(treeView1.Nodes[0]);
			// The root is forced checked in every case, even when the remembered selection leaves
			// some layers out.
			treeView1.Nodes[0].Checked = true;
			treeView1.Nodes[0].Expand();
		}
		/// <summary>
		/// Recursively adds the children of a composite layer under ParentNode, using the same
		/// keys, icons and restore rule as Load. Nested groups are found as any non-annotation
		/// ICompositeLayer, so the tree depth follows the map's nesting. A null grpLayer adds
		/// nothing.
		/// </summary>
		private void AddGroupLayer(ICompositeLayer grpLayer, TreeNode ParentNode)
		{
			IFeatureLayer pFeaLyr=null;
			TreeNode temNode = new TreeNode();
			if (grpLayer != null)
			{
				for (int i = 0; i < grpLayer.Count; i++)
				{
					ILayer pLayer = grpLayer.get_Layer(i);
					// Annotation layers are composite too. They are excluded here, so they are not
					// expanded as groups and appear only through the IFeatureLayer branch below.
					if (pLayer is ICompositeLayer && !(pLayer is IAnnotationLayer))
					{
						temNode = new TreeNode();
						temNode.Text = pLayer.Name;
						temNode.Tag = pLayer.Name;
						temNode.Name = pLayer.Name;
						temNode.ImageIndex = 1197 - 1138;
						temNode.SelectedImageIndex = 1197 - 1138;
						if(ComExpClass.m_CheckLayer.Contains(temNode.Text))
						{
							temNode.Checked=true;
						}
						ParentNode.Nodes.Add(temNode);
						ICompositeLayer g_Layer = pLayer as ICompositeLayer;
						AddGroupLayer(g_Layer,temNode);
					}
					if(pLayer is IFeatureLayer)
					{
						pFeaLyr = pLayer as IFeatureLayer;
						if (pFeaLyr.DataSourceType.Contains( "SDE Feature Class")|| pFeaLyr.DataSourceType.Contains("SDE 要素类"))
						{
							IDataset pTable = pFeaLyr as IDataset;
							temNode = new TreeNode();
							temNode.Text = pLayer.Name.ToUpper().Replace(ComClass.SdeSeverPre, "");
							temNode.Name = (pTable.BrowseName.ToUpper().Replace(ComClass.SdeSeverPre, ""));
							temNode.Tag = pLayer;

							if(pFeaLyr.FeatureClass.FeatureType==esriFeatureType.esriFTAnnotation)
							{
								temNode.ImageIndex = 1282 - 1134;
								temNode.SelectedImageIndex = 1282 - 1134;
							}
							if (pFeaLyr.FeatureClass.FeatureType == esriFeatureType.esriFTSimple)
							{
								if (pFeaLyr.FeatureClass.ShapeType == esriGeometryType.esriGeometryPoint)
								{
									temNode.ImageIndex = 142;
									temNode.SelectedImageIndex = 142;
								}
								if (pFeaLyr.FeatureClass.ShapeType == esriGeometryType.esriGeometryPolygon || pFeaLyr.FeatureClass.ShapeType == esriGeometryType.esriGeometryMultiPatch)
								{
									temNode.ImageIndex = 144;
									temNode.SelectedImageIndex = 144;
								}
								if (pFeaLyr.FeatureClass.ShapeType == esriGeometryType.esriGeometryPolyline)
								{
									temNode.ImageIndex = 143;
									temNode.SelectedImageIndex = 143;
								}
							}
							if(ComExpClass.m_CheckLayer.Contains(temNode.Text)){
								temNode.Checked=true;
							}
							ParentNode.Nodes.Add(temNode);
						}
					}
				}
			}
		}

		/// <summary>
		/// Runs before the dialog closes with OK, because the button's DialogResult is OK. It
		/// rebuilds ComExpClass.m_CheckLayer from scratch, so the next dialog restores exactly this
		/// selection.
		/// </summary>
		public void simpleButton1_Click(object sender, System.EventArgs e)
		{
			this.IsCutFeature = checkBox_Cleap.Checked;
			m_ExpField = checkBox_ExpField.Checked;
			m_ExpLaber = checkBox_ExpLaber.Checked;
			m_ExpElementLaber = checkBox_Element.Checked;

			IsReRang = checkBox_ReRange.Checked;
			// Both collections are replaced rather than cleared, so an earlier selection never
			// leaks into this one. Names are added in map order, depth-first through groups.
			ComExpClass.m_CheckLayer = new List<string>();
			m_arrCheckFtrLyr = new System.Collections.ArrayList();
			ILayer pLayer = null;
			TreeNode[] aryNode;
			for(int i = 0;i < m_pMap.LayerCount;i++)
			{
				pLayer = m_pMap.get_Layer(i);
				if(pLayer != null)
				{
					if(pLayer is IFeatureLayer)
					{
						var pFeaLyr = pLayer as IFeatureLayer;
						var pTable = pFeaLyr as IDataset;
						// Find searches the whole tree, so only the node whose Tag is this very
						// layer decides whether it is added.
						aryNode = treeView1.Nodes.Find(pTable.BrowseName.ToUpper().Replace(ComClass.SdeSeverPre, ""), true);
						foreach(TreeNode uNode in aryNode)
						{
							// The object cast makes this a reference comparison. Two layers with
							// the same browse name produce the same key, and this test keeps each
							// one from being counted through the other's node.
							if(uNode.Checked && uNode.Tag == (object)pLayer)
							{
								m_arrCheckFtrLyr.Add(pLayer);
								ComExpClass.m_CheckLayer.Add(pLayer.Name);
							}
						}
					}
					if(pLayer is IGroupLayer)
					{
						// Group nodes are keyed by plain name, so every checked node with this
						// name adds it once. Two checked groups sharing a name add it twice.
						aryNode = treeView1.Nodes.Find(pLayer.Name, true);
						foreach(TreeNode uNode in aryNode)
						{
							if(uNode.Checked)
							{
								ComExpClass.m_CheckLayer.Add(pLayer.Name);
							}
						}
						// Group members are collected even when the group node itself is
						// unchecked, since each member node carries its own check state.
						ExportComLayer(pLayer as ICompositeLayer);
					}
				}
			}
		}

		/// <summary>
		/// Recursive counterpart of the top-level loop for the children of grpLayer. Checked
		/// feature layers go into both collections, while checked composite nodes add only their
		/// names. A null grpLayer adds nothing.
		/// </summary>
		private void ExportComLayer(ICompositeLayer grpLayer)
		{
			if (grpLayer != null)
			{
				ILayer pLayer = null;
				for(int i = 0;i < grpLayer.Count;i++)
				{
					pLayer = grpLayer.get_Layer(i);
					if(pLayer is IFeatureLayer)
					{
						var pFeaLyr = pLayer as IFeatureLayer;
						var pTable = pFeaLyr as IDataset;
						TreeNode[] aryNode = treeView1.Nodes.Find(pTable.BrowseName.ToUpper().Replace(ComClass.SdeSeverPre, ""), true);
						foreach(TreeNode uNode in aryNode)
						{
							if(uNode.Checked && uNode.Tag == (object)pLayer)
							{
								m_arrCheckFtrLyr.Add(pLayer);
								ComExpClass.m_CheckLayer.Add(pLayer.Name);
							}
						}
					}
					// Annotation layers satisfy both this test and the feature layer test above.
					// They are still recursed into here, unlike in AddGroupLayer.
					if(pLayer is ICompositeLayer)
					{
						TreeNode[] aryNode = treeView1.Nodes.Find(pLayer.Name, true);
						foreach(TreeNode uNode in aryNode)
						{
							if(uNode.Checked)
							{
								ComExpClass.m_CheckLayer.Add(pLayer.Name);
							}
						}
						ICompositeLayer subGrpLayer = pLayer as ICompositeLayer;
						ExportComLayer(subGrpLayer);
					}
				}
			}
		}

		private void checkBox1_CheckedChanged(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Only a left click on the check box (the state image) goes through the cascade logic.
		/// Clicks on the label just select the node.
		/// </summary>
		private void treeView1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				var selectedTv = treeView1.HitTest(new Point(e.X, e.Y));
				if (selectedTv.Location == TreeViewHitTestLocations.StateImage)
				{
					SetCheckedNode(selectedTv.Node);
				}
			}
		}
		/// <summary>
		/// The target state is the opposite of the node's current Checked value, and children and
		/// ancestors are set to match it. BeginUpdate and EndUpdate keep the tree from redrawing
		/// once per node while the recursion runs.
		/// </summary>
		private void SetCheckedNode(TreeNode node)
		{
			// Selecting the node first highlights the one being changed, including the root when
			// Load calls this.
			treeView1.SelectedNode = node;
			treeView1.BeginUpdate();
			
			bool bCheck;
			if (node.Checked == false)
			{
				bCheck = true;
                
			}
			else 
			{
				bCheck = false;
			}
			
			// Only descendants and ancestors are set here, never node.Checked itself. After a
			// click, the TreeView's own check box toggle changes the clicked node. For the root at
			// load time, Load sets it.
			SetCheckedChildNodes(node, bCheck);
			SetCheckedParentNodes(node, bCheck);
			
			treeView1.EndUpdate();
		}
		/// <summary>
		/// Copies each node's Checked value to its children, depth-first, so a whole subtree ends
		/// up matching its top node.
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
		/// Only the first level receives bCheck. Deeper levels copy their own parent through the
		/// one-argument overload, which gives the same result once the first level is set.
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
		/// Same rule as the two-argument overload, but it compares against the node's current
		/// state. Higher levels are recomputed from the parent upward.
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
				// If every child of the parent matches node, the parent takes node's state, and
				// any disagreement makes the parent checked. For example, one checked and one
				// unchecked child give a checked parent, and two unchecked children give an
				// unchecked one.
				node.Parent.Checked = bCheck == false ? true : node.Checked;
				SetCheckedParentNodes(node.Parent);
			}
		}
		/// <summary>
		/// The clicked node is skipped in the sibling comparison, because its own Checked value has
		/// not yet taken the new state. A parent ends up unchecked only when every sibling agrees
		/// on unchecked. Any mix leaves it checked. For example, siblings A unchecked and B
		/// checked, with A clicked to true, give a checked parent.
		/// </summary>
		private void SetCheckedParentNodes(TreeNode node, bool bCheck)
		{
			if (node.Parent != null)
			{
				bool bCheckParent = true;
				for (int i = 0; i < node.Parent.Nodes.Count; i++)
				{
					// node != ... is a reference test, so only the clicked node itself is skipped,
					// not siblings that merely share its text.
					if (bCheck != node.Parent.Nodes[i].Checked && node != node.Parent.Nodes[i])
					{
						bCheckParent = false;
						break;
					}
				}
				node.Parent.Checked = bCheckParent == false ? true : bCheck;
				// From the parent upward, the one-argument overload uses real Checked values,
				// because the parent's state has just been assigned.
				SetCheckedParentNodes(node.Parent);
			}
		}
	}
}
