/*
 * Provides a file-and-database browser dialog whose chosen feature layers are collected into
 * arrLayers. On load, the list shows logical drives plus two items for the ArcCatalog connection
 * folder under APPDATA; the hidden tree is rebuilt with the same drives. Double-clicking, the up
 * button and tree clicks all route through GetItemType, which reads each list item's second column
 * text as a numeric type. Types 1 and 2 go to InitFolds (directory listing); 3, 5, 7 and 10 go to
 * InitDataList (ArcGIS datasets and layers). List item Tags hold either path strings or ArcGIS
 * objects, and btnOK_Click turns the selection into layers through LayerUtil before closing with
 * DialogResult.OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.IO;
using System.Collections;

namespace BELNOREL
{
	/// <summary>
	/// 数据管理对话框
	/// </summary>
	public partial class DataFoldDialog : DevExpress.XtraEditors.XtraForm
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ListView listView1;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private DevExpress.XtraEditors.ImageComboBoxEdit imageComboBoxEdit1;
		private System.Windows.Forms.ImageList imageList2;
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraEditors.SimpleButton btnListViewList;
		private DevExpress.XtraEditors.SimpleButton btnBrowserFold;
		private DevExpress.XtraEditors.SimpleButton simpleButton1;
		private DevExpress.XtraEditors.SimpleButton btnListDetail;
		private DevExpress.XtraEditors.SimpleButton btnListSketch;
		private System.Windows.Forms.Label label2;
		private DevExpress.XtraEditors.TextEdit editBoxName;
		private DevExpress.XtraEditors.SimpleButton btnOK;
		private System.Windows.Forms.Label label3;
		private DevExpress.XtraEditors.ImageComboBoxEdit cmbTypeList;
		private DevExpress.XtraEditors.SimpleButton btnCancel;
		private System.Windows.Forms.TreeView treeView1;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
		/// <summary>
		/// Set by InitFolds only when the listed folder has at least one subfolder or file, and by
		/// the folder browser; the up button does nothing while it is blank.
		/// </summary>
		private string strCurPath;

		/// <summary>
		/// Appended to by btnOK_Click and then replaced by the result of SortLayerList; it is never
		/// cleared, so layers from an earlier OK remain in it.
		/// </summary>
		public System.Collections.ArrayList arrLayers;
				public DataFoldDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			strCurPath = "";
			arrLayers = new ArrayList();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components owns imageList2, so it is disposed only on explicit disposal, not from a
			// finalizer.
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
			this.cmbTypeList = new DevExpress.XtraEditors.ImageComboBoxEdit();
			this.treeView1 = new System.Windows.Forms.TreeView();
			this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
			this.btnListViewList = new DevExpress.XtraEditors.SimpleButton();
			((System.ComponentModel.ISupportInitialize)(this.imageComboBoxEdit1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.editBoxName.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbTypeList.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(0, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(96, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "查找范围(&I)：";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// listView1
			// 
			this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						this.columnHeader1,
																						this.columnHeader2});
			this.listView1.LargeImageList = this.imageList2;
			this.listView1.Location = new System.Drawing.Point(8, 40);
			this.listView1.Name = "listView1";
			this.listView1.Size = new System.Drawing.Size(424, 160);
			this.listView1.SmallImageList = this.imageList2;
			this.listView1.TabIndex = 1;
			this.listView1.UseCompatibleStateImageBehavior = false;
			this.listView1.View = System.Windows.Forms.View.Details;
			this.listView1.DoubleClick += new System.EventHandler(this.listView1_DoubleClick);
			this.listView1.SelectedIndexChanged += new System.EventHandler(this.listView1_SelectedIndexChanged);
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
			// 
			// imageComboBoxEdit1
			// 
			this.imageComboBoxEdit1.EditValue = 0;
			this.imageComboBoxEdit1.Location = new System.Drawing.Point(104, 8);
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
			// 
			// simpleButton1
			// 
			this.simpleButton1.ImageIndex = 13;
			this.simpleButton1.ImageList = this.imageList2;
			this.simpleButton1.Location = new System.Drawing.Point(304, 8);
			this.simpleButton1.Name = "simpleButton1";
			this.simpleButton1.Size = new System.Drawing.Size(24, 23);
			this.simpleButton1.TabIndex = 3;
			this.simpleButton1.ToolTip = "上一级";
			this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
			// 
			// btnBrowserFold
			// 
			this.btnBrowserFold.ImageIndex = 15;
			this.btnBrowserFold.ImageList = this.imageList2;
			this.btnBrowserFold.Location = new System.Drawing.Point(336, 8);
			this.btnBrowserFold.Name = "btnBrowserFold";
			this.btnBrowserFold.Size = new System.Drawing.Size(24, 23);
			this.btnBrowserFold.TabIndex = 4;
			this.btnBrowserFold.ToolTip = "连接到文件夹";
			this.btnBrowserFold.Click += new System.EventHandler(this.btnBrowserFold_Click);
			// 
			// btnListDetail
			// 
			this.btnListDetail.ImageIndex = 16;
			this.btnListDetail.ImageList = this.imageList2;
			this.btnListDetail.Location = new System.Drawing.Point(384, 8);
			this.btnListDetail.Name = "btnListDetail";
			this.btnListDetail.Size = new System.Drawing.Size(24, 23);
			this.btnListDetail.TabIndex = 6;
			this.btnListDetail.ToolTip = "详细信息";
			this.btnListDetail.Click += new System.EventHandler(this.btnListDetail_Click);
			// 
			// btnListSketch
			// 
			this.btnListSketch.ImageIndex = 18;
			this.btnListSketch.ImageList = this.imageList2;
			this.btnListSketch.Location = new System.Drawing.Point(408, 8);
			this.btnListSketch.Name = "btnListSketch";
			this.btnListSketch.Size = new System.Drawing.Size(24, 23);
			this.btnListSketch.TabIndex = 7;
			this.btnListSketch.ToolTip = "缩略图";
			this.btnListSketch.Click += new System.EventHandler(this.btnListSketch_Click);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(0, 208);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(48, 23);
			this.label2.TabIndex = 8;
			this.label2.Text = "名称：";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// editBoxName
			// 
			this.editBoxName.EditValue = "";
			this.editBoxName.Location = new System.Drawing.Point(72, 208);
			this.editBoxName.Name = "editBoxName";
			this.editBoxName.Size = new System.Drawing.Size(280, 21);
			this.editBoxName.TabIndex = 9;
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(360, 208);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(72, 23);
			this.btnOK.TabIndex = 10;
			this.btnOK.Text = "添加";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(0, 232);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(72, 23);
			this.label3.TabIndex = 11;
			this.label3.Text = "显示类型：";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(360, 232);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(72, 23);
			this.btnCancel.TabIndex = 13;
			this.btnCancel.Text = "取消";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// cmbTypeList
			// 
			this.cmbTypeList.EditValue = "";
			this.cmbTypeList.Location = new System.Drawing.Point(72, 232);
			this.cmbTypeList.Name = "cmbTypeList";
			this.cmbTypeList.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																												new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cmbTypeList.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
																												   new DevExpress.XtraEditors.Controls.ImageComboBoxItem("数据集和图层(*.lyr)", 4, -1)});
			this.cmbTypeList.Size = new System.Drawing.Size(280, 21);
			this.cmbTypeList.TabIndex = 14;
			// 
			// treeView1
			// 
			this.treeView1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.treeView1.FullRowSelect = true;
			this.treeView1.HideSelection = false;
			this.treeView1.HotTracking = true;
			this.treeView1.ImageIndex = 0;
			this.treeView1.ImageList = this.imageList2;
			this.treeView1.Location = new System.Drawing.Point(104, 30);
			this.treeView1.Name = "treeView1";
			this.treeView1.Scrollable = false;
			this.treeView1.SelectedImageIndex = 0;
			this.treeView1.ShowRootLines = false;
			this.treeView1.Size = new System.Drawing.Size(192, 154);
			this.treeView1.TabIndex = 15;
			this.treeView1.Visible = false;
			this.treeView1.MouseLeave += new System.EventHandler(this.treeView1_MouseLeave);
			this.treeView1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeView1_MouseDown);
			// 
			// folderBrowserDialog1
			// 
			this.folderBrowserDialog1.Description = "选择要连接的文件夹...";
			// 
			// btnListViewList
			// 
			this.btnListViewList.ImageIndex = 17;
			this.btnListViewList.ImageList = this.imageList2;
			this.btnListViewList.Location = new System.Drawing.Point(360, 8);
			this.btnListViewList.Name = "btnListViewList";
			this.btnListViewList.Size = new System.Drawing.Size(24, 23);
			this.btnListViewList.TabIndex = 5;
			this.btnListViewList.ToolTip = "列表";
			this.btnListViewList.Click += new System.EventHandler(this.btnListViewList_Click);
			// 
			// DataFoldDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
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

		/// <summary>
		/// 窗体加载事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void DataFoldDialog_Load(object sender, System.EventArgs e)
		{
			imageComboBoxEdit1.SelectedIndex = 0;
			cmbTypeList.SelectedIndex = 0;
			// The list and the tree are filled separately; passing an empty path builds only the
			// drive and connection nodes, with no folder chain.
			InitDrives();
			InitDrivesTree("");
		}
		/// <summary>
		/// 初始化驱动列表
		/// </summary>
		private void InitDrives()
		{
			try
			{
				//初始化controls......
				listView1.Items.Clear();
				// Each drive item gets image 1 and the Tag of its root string, for example "C:\",
				// which InitFolds later lists directly.
				string[] ss=Directory.GetLogicalDrives();
				foreach(string s in ss)
				{
					ListViewItem item=new ListViewItem(s,1);
					item.SubItems.Add("驱动器");
					item.Tag=s;
					listView1.Items.Add(item);
				}
				//增加连接数据库
				ListViewItem item0=new ListViewItem("数据库连接",1);
				item0.SubItems.Add("数据库连接文件夹");
				// Both connection items share the ArcCatalog folder as Tag, but their
				// second-column text maps to type -1 in GetItemType. Double-click therefore either
				// opens ConnectionConfig or takes the fallback branch that lists the folder.
				item0.Tag=System.Environment.GetEnvironmentVariable("APPDATA")+"\\ESRI\\ArcCatalog\\";
				listView1.Items.Add(item0);
				item0=new ListViewItem("创建数据库连接",1);
				item0.SubItems.Add("数据库连接文件夹");
				item0.Tag=System.Environment.GetEnvironmentVariable("APPDATA")+"\\ESRI\\ArcCatalog\\";
				listView1.Items.Add(item0);
			}
			catch{}
		}
		/// <summary>
		/// 从当前路径初始化目录树
		/// </summary>
		/// <param name="strPath">当前目录</param>
		private void InitDrivesTree(string strPath)
		{
			try
			{
				string strTemp="";
				treeView1.Nodes.Clear();
				// The root node has no Tag; the up button treats an empty Tag as "back to the
				// drive list", and clicking it in the tree lists nothing.
				TreeNode treenode1=new TreeNode("目录",0,0);
				treeView1.Nodes.Add(treenode1);
				string[] ss=Directory.GetLogicalDrives();
				foreach (string s in ss)
				{
					TreeNode treenode2=new TreeNode(s,1,1);
					treenode2.Tag=s;
					treenode1.Nodes.Add(treenode2);
					strTemp=s;
					if (strPath!="")
					{
						char[] splitchar={'\\'};
						string[] dirArr=strPath.Split(splitchar);
						// For strPath "D:\Data\Maps", dirArr is {"D:","Data","Maps"}; "D:"+"\"
						// matches drive "D:\", so nodes Data and then Maps are chained under that
						// drive, each nested in the previous one.
						if (dirArr[0]+"\\"==s)
						{
							for (int i=1;i<dirArr.Length;i++)
							{
								TreeNode t=new TreeNode(dirArr[i],2,2);
								strTemp=strTemp+"\\"+dirArr[i];
								t.Tag=strTemp;
								treenode2.Nodes.Add(t);
								treenode2=t;
							}
						}
					}

				}
				//添加数据库连接文件夹
				TreeNode dbnode=new TreeNode("数据库连接",1,1);
				dbnode.Tag=System.Environment.GetEnvironmentVariable("APPDATA")+"\\ESRI\\ArcCatalog\\";
				treenode1.Nodes.Add(dbnode);
				treeView1.ExpandAll();
			}
			catch(Exception ex)
			{
				XtraMessageBox.Show(ex.Message);
			}
		}
		/// <summary>
		/// 根据当前路径显示
		/// </summary>
		/// <param name="strPath">当前路径</param>
		private void InitFolds(string strPath)
		{
			ArrayList arrList=new ArrayList();
			int iType=-1;//控制要素列表类型
			listView1.Items.Clear();
			try
			{
				#region MyRegion
				string itemType="";
				// A path naming a file (not a folder, even one whose name holds a '.') is opened as
				// data. Only .dwg, .dxf, .mdb and .sde files are opened; for any other extension the
				// method returns with the list already cleared.
				if(File.Exists(strPath))//如果文件为一个文件
				{
					FileInfo fFile=new FileInfo(strPath);
					string f_lcEx=fFile.Extension.ToLower();
					if(f_lcEx==".dwg"||f_lcEx==".dxf")iType=3;
					else if(f_lcEx==".mdb")iType=5;
					else if(f_lcEx==".sde")iType=10;
					else return;
					InitDataList(iType,strPath);
					return;
				}
				// Subfolders are listed first with image 2 and the type text that GetItemType maps
				// to 2, so double-click reopens them through InitFolds.
				string[] ss=Directory.GetDirectories(strPath);
				foreach(string s in ss)
				{
					DirectoryInfo dir=new DirectoryInfo(s);
					ListViewItem item=new ListViewItem(dir.Name,2);
					item.SubItems.Add("文件夹");
					item.Tag=s;
					listView1.Items.Add(item);
					strCurPath=strPath;
				}
				string[] files=Directory.GetFiles(strPath);
				foreach(string f in files)
				{
					strCurPath=strPath;
					FileInfo fFile=new FileInfo(f);
					string name=fFile.Name;
					string lcEx=fFile.Extension.ToLower();
					// A CAD file is added here as "CAD绘图" (type 14, not opened on double-click)
					// and again below as "CAD要素数据集" (type 3, which InitDataList expands into
					// layers), so each .dwg or .dxf appears twice.
					if(lcEx==".dwg"||lcEx==".dxf")
					{
						iType=3;
						itemType="CAD要素数据集";
						ListViewItem item=new ListViewItem(name,14);
						item.SubItems.Add("CAD绘图");
						item.Tag=f;
						listView1.Items.Add(item);
					}
					else if(lcEx==".shp")
					{
						iType=4;
						itemType="Shape文件";
					}
					else if(lcEx==".mdb")//gdb
					{
						// An .mdb is listed only when LayerUtil.ValidateGDBMdb accepts it;
						// otherwise the file is skipped.
						if(LayerUtil.ValidateGDBMdb(f))
						{
							iType=5;
							itemType="Personal Geodatabase";
						}
						else continue;
					}
					else if(lcEx==".jpg"||lcEx==".tif"||lcEx==".png")
					{
						iType=6;
						itemType="栅格数据集";
					}
					else if(lcEx==".sde")
					{
						iType=1;
						itemType="SDE空间数据库";
					}
					else continue;
					// iType doubles as the imageList2 index, so .shp gets image 4, .mdb 5, rasters
					// 6 and .sde 1.
					ListViewItem item1=new ListViewItem(name,iType);
					item1.SubItems.Add(itemType);
					item1.Tag=f;
					listView1.Items.Add(item1);
				}
				#endregion
			}
			catch(Exception ex)
			{
				XtraMessageBox.Show(ex.Message);
			}
		}
		/// <summary>
		/// 初始化左上角的下拉框
		/// </summary>
		/// <param name="strCurPathName">前路径名称</param>
		/// <param name="iType">当前类型</param>
		private void InitCurDirCombo(string strCurPathName,int iType)
		{
			// Only the first combo entry is rewritten to show the current location; iType is used
			// as its image index.
			DevExpress.XtraEditors.Controls.ImageComboBoxItem item=imageComboBoxEdit1.Properties.Items[0];
			item.ImageIndex=iType;
			item.Description=strCurPathName;
		}
		/// <summary>
		/// 得到对象类型
		/// </summary>
		/// <param name="item">当前listview的子项</param>
		/// <returns>对象类型</returns>
		private int GetItemType(ListViewItem item)
		{
			int tempIType=-1;
			// Unlisted texts, including "数据库连接文件夹", give -1. Callers treat 1 and 2 as containers,
			// 3, 5, 7 and 10 as openable data, and 4, 6 and 14 as files passed straight to
			// LayerUtil.
			switch(item.SubItems[1].Text)
			{
				case "驱动器":
					tempIType=1;
					break;
				case "文件夹":
					tempIType=2;
					break;
				case "CAD要素数据集":
					tempIType=3;
					break;
				case "CAD绘图":
					tempIType=14;
					break;
				case "Shape文件":
					tempIType=4;
					break;
				case "Personal Geodatabase":
					tempIType=5;
					break;
				case "栅格数据集":
					tempIType=6;
					break;
				case "数据集":
					tempIType=7;
					break;
				case "矢量图层":
					tempIType=8;
					break;
				case "SDE空间数据库":
					tempIType=10;
					break;
			}
			return tempIType;
		}
		/// <summary>
		/// 初始化所有的要素列表
		/// </summary>
		/// <param name="iType">类型</param>
		/// <param name="strPath">当前路径</param>
		private void InitDataList(int iType,string strPath)
		{
			string fileName="";
			int index=-1;
			ArrayList arrList;
			if(iType==3)
			{
				// For "D:\cad\a.dwg", index points at the last backslash, so fileName is "a.dwg"
				// and strPath becomes "D:\cad".
				index=strPath.LastIndexOf("\\");
				fileName=strPath.Substring(index+1,strPath.Length-index-1);
				strPath=strPath.Substring(0,index);
				arrList=LayerUtil.AddCADFeatureLayers(strPath,fileName);
				listView1.Items.Clear();
				for(int i=0;i<arrList.Count;i++)
				{
					ESRI.ArcGIS.Carto.IFeatureLayer fl=arrList[i] as ESRI.ArcGIS.Carto.IFeatureLayer;
					ListViewItem item=new ListViewItem(fl.Name,4);
					item.SubItems.Add("矢量图层");
					item.Tag=fl;
					listView1.Items.Add(item);
				}
			}
			else if(iType==5)
			{
				// Feature datasets keep the IDataset itself as Tag (type 7, opened further later);
				// feature classes are wrapped in a new FeatureLayerClass (type 8).
				ArrayList ids=LayerUtil.GetDatasetFromMDB(strPath);
				listView1.Items.Clear();
				for(int i=0;i<ids.Count;i++)
					{
					ESRI.ArcGIS.Geodatabase.IDataset id=ids[i] as ESRI.ArcGIS.Geodatabase.IDataset;
					if(id is ESRI.ArcGIS.Geodatabase.IFeatureDataset)
					{
						ListViewItem item=new ListViewItem(id.Name,7);
						item.SubItems.Add("数据集");
						item.Tag=id;
						listView1.Items.Add(item);
					}
					else if(id is ESRI.ArcGIS.Geodatabase.IFeatureClass)
					{
						ListViewItem item=new ListViewItem(id.Name,4);
						item.SubItems.Add("矢量图层");
						ESRI.ArcGIS.Carto.IFeatureLayer fl=new ESRI.ArcGIS.Carto.FeatureLayerClass();
						fl.FeatureClass=id as ESRI.ArcGIS.Geodatabase.IFeatureClass;
						item.Tag=fl;
						listView1.Items.Add(item);
					}
				}
			}
			else if(iType==7)
			{
				if(listView1.SelectedItems.Count==0)return;
				// This branch reads the dataset from the current selection rather than strPath, so
				// it must run before the list is cleared; with nothing selected it leaves the list
				// untouched.
				ESRI.ArcGIS.Geodatabase.IFeatureDataset fDataset=listView1.SelectedItems[0].Tag as ESRI.ArcGIS.Geodatabase.IFeatureDataset;
				arrList=LayerUtil.AddDatasetsLayers(fDataset);
				listView1.Items.Clear();
				for(int i=0;i<arrList.Count;i++)
				{
					ESRI.ArcGIS.Carto.IFeatureLayer fl=arrList[i] as ESRI.ArcGIS.Carto.IFeatureLayer;
					ListViewItem item=new ListViewItem(fl.Name,4);
					item.SubItems.Add("矢量图层");
					item.Tag=fl;
					listView1.Items.Add(item);
				}	
			}
			else if(iType==10)//sde
			{
				ArrayList ids=LayerUtil.GetDatasetFromSDE(strPath);
				listView1.Items.Clear();
				for(int i=0;i<ids.Count;i++)
				{
					ESRI.ArcGIS.Geodatabase.IDataset id=ids[i] as ESRI.ArcGIS.Geodatabase.IDataset;
					if(id is ESRI.ArcGIS.Geodatabase.IFeatureDataset)
					{
						ListViewItem item=new ListViewItem(id.Name,7);
						item.SubItems.Add("数据集");
						item.Tag=id;
						listView1.Items.Add(item);
					}
					else if(id is ESRI.ArcGIS.Geodatabase.IFeatureClass)
					{
						ListViewItem item=new ListViewItem(id.Name,4);
						item.SubItems.Add("矢量图层");
						ESRI.ArcGIS.Geodatabase.IFeatureClass featureClass=id as ESRI.ArcGIS.Geodatabase.IFeatureClass;
						// Classes whose Extension is an annotation class are opened through the
						// FDO graphics layer factory. Coverage annotation gets its own layer
						// class, and any other class with a non-null Extension leaves fl, and thus
						// the Tag, null.
						if(featureClass.Extension!=null)
						{
							ESRI.ArcGIS.Carto.IFeatureLayer fl=null;
							if(featureClass.Extension is ESRI.ArcGIS.Carto.IAnnoClass)
							{
								fl=new ESRI.ArcGIS.Carto.FeatureLayerClass();
								ESRI.ArcGIS.Carto.IFDOGraphicsLayerFactory gFactory=new ESRI.ArcGIS.Carto.FDOGraphicsLayerFactoryClass();
								fl=(ESRI.ArcGIS.Carto.IFeatureLayer)gFactory.OpenGraphicsLayer(id.Workspace as ESRI.ArcGIS.Geodatabase.IFeatureWorkspace,null,id.Name);
							}
							else if(featureClass.FeatureType==ESRI.ArcGIS.Geodatabase.esriFeatureType.esriFTCoverageAnnotation)
							{
								fl=new ESRI.ArcGIS.Carto.CoverageAnnotationLayerClass();
								fl.FeatureClass=featureClass;
							}
							item.Tag=fl;
						}
						else
						{
							ESRI.ArcGIS.Carto.IFeatureLayer fl=new ESRI.ArcGIS.Carto.FeatureLayerClass();
							fl.FeatureClass=id as ESRI.ArcGIS.Geodatabase.IFeatureClass;
							fl.Name=id.Name;
							item.Tag=fl;
						}
						listView1.Items.Add(item);
					}
				}
			}
		}
		/// <summary>
		/// listview列表的双击事件
		/// 创建数据库连接，或打开文件夹、数据库、CAD要素数据集和要素数据集并列出其内容
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void listView1_DoubleClick(object sender, System.EventArgs e)
		{
			try
			{
				int iCount=listView1.SelectedItems.Count;
				if(iCount>0)
				{
					string path=listView1.SelectedItems[0].Tag.ToString();
					string name=listView1.SelectedItems[0].Text;
					if(!Directory.Exists(path))
					{
					}
					// Opens the connection editor non-modally with the ArcCatalog folder and
					// stops, without changing the list or tree.
					if(name=="创建数据库连接")
					{
						ConnectionConfig config=new ConnectionConfig();
						config.dirPath=path;
						config.Show();
						return;
					}
					//所有的列表项处理包括文件,文件夹等
					this.Cursor=Cursors.WaitCursor;
					int i_iType=GetItemType(listView1.SelectedItems[0]);
					// Rasters, shapefiles and CAD drawings cannot be browsed into; they are only
					// consumed by btnOK_Click.
					if(i_iType==6||i_iType==4||i_iType==14)//栅格数据和形状文件
					{
						this.Cursor=Cursors.Default;
						return;
					}
					InitCurDirCombo(name,i_iType);
					if(i_iType!=-1&&treeView1.SelectedNode!=null)
					{
						#region 初始化当前TreeView项的操作
						// Replaces the selected node's children with one node for the opened item,
						// so the tree records the chain of opened items that the up button later
						// walks back.
						TreeNode treenode1=new TreeNode(name,i_iType,i_iType);
						treenode1.Tag=path;
						treeView1.SelectedNode.Nodes.Clear();
						treeView1.SelectedNode.Nodes.Add(treenode1);
						treeView1.SelectedNode=treenode1;
						treeView1.ExpandAll();
						if(i_iType!=1&&i_iType!=2)
							InitDataList(i_iType,path);
						else
							InitFolds(path);	
						#endregion
					}
					else
					{
						#region 如果是数据库连接或者超级连接，则定位到当前项
						// Reached for type -1 items or when no tree node is selected. It selects
						// the top-level node with the same text, such as a drive or "数据库连接", and
						// lists the item's path as a folder.
						TreeNodeCollection treenodes=treeView1.Nodes[0].Nodes;
						for(int i=0;i<treenodes.Count;i++)
						{
							if(name==treenodes[i].Text)
							{
								treeView1.SelectedNode=treenodes[i];
					
								break;
							}
						}
					
						InitFolds(path);
						#endregion
					}
				}
				this.Cursor=Cursors.Default;
			}
			catch(Exception)
			{

			}
			
		}
		/// <summary>
		/// 返回上一级
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void simpleButton1_Click(object sender, System.EventArgs e)
		{
			// Nothing is done until some folder has been listed or browsed to.
			if(strCurPath.Trim()=="")return;
			if(treeView1.SelectedNode==null)return;
			TreeNode treeNode1=treeView1.SelectedNode.Parent;
			if(treeNode1!=null)
			{
				string path="";
				if(treeNode1.Tag!=null)
					path=treeNode1.Tag.ToString();
				// A parent without a Tag is the root node, so the view resets to the drive list
				// and the current node is kept.
				if(path=="")
				{
					InitCurDirCombo("目录",0);
					InitDrives();
				}
				else
				{
					InitCurDirCombo(treeNode1.Text,treeNode1.ImageIndex);
					InitFolds(path);
					// The current node is removed after its parent is listed, which shortens the
					// chain built by the double-click handler by one level.
					treeView1.Nodes.Remove(treeView1.SelectedNode);
					treeView1.SelectedNode=treeNode1;
				}
			}
		}
		/// <summary>
		/// View List
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnListViewList_Click(object sender, System.EventArgs e)
		{
			listView1.View=View.List;
		}
		/// <summary>
		/// 更改listview的显示方式为详细信息
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnListDetail_Click(object sender, System.EventArgs e)
		{
			listView1.View=View.Details;
		}
		/// <summary>
		/// 更改listview的显示方式为缩略图
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnListSketch_Click(object sender, System.EventArgs e)
		{
			listView1.View=View.LargeIcon;
		}

		private void btnBrowserFold_Click(object sender, System.EventArgs e)
		{
			if(DialogResult.OK==folderBrowserDialog1.ShowDialog())
			{
				// After browsing, the combo, list and tree are all rebuilt from the chosen path,
				// and the tree gets a folder chain for it.
				strCurPath=folderBrowserDialog1.SelectedPath;
				DirectoryInfo dir=new DirectoryInfo(strCurPath);
				InitCurDirCombo(dir.Name,2);
				InitFolds(strCurPath);
				InitDrivesTree(strCurPath);
			}
		}
		/// <summary>
		/// 控制树可见
		/// </summary>
		private void imageComboBoxEdit1_Properties_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
		{
			treeView1.Visible=!treeView1.Visible;
		}
		/// <summary>
		/// 隐藏树
		/// </summary>
		private void treeView1_MouseLeave(object sender, System.EventArgs e)
		{
			treeView1.Visible=false;
		}
		/// <summary>
		/// 树MouseDown事件
		/// 树节点的MouseDown事件
		/// </summary>
		private void treeView1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				// GetNodeAt returns null over empty space, and the selection is cleared before the
				// null check.
				TreeNode treenode=treeView1.GetNodeAt(e.X,e.Y);
				treeView1.SelectedNode=treenode;
				if(treenode==null)return;
				string textName=treenode.Text;
				// InitFolds handles both folder paths and data files (.dwg, .dxf, .mdb, .sde), so
				// tree nodes of either kind can be listed from here.
				if(treenode.Tag!=null)
				{
					string path=treenode.Tag.ToString();
					InitFolds(path);
					InitCurDirCombo(treenode.Text,treenode.ImageIndex);
					treeView1.Visible=false;
				}
			}
			catch (Exception ex)
			{
				XtraMessageBox.Show(ex.Message);
			}
		}
		/// <summary>
		/// 根据选中的值自动改变名称编辑文本框中的显示
		/// </summary>
		private void listView1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			string names="";
			int icount=listView1.SelectedItems.Count;
			this.Cursor=Cursors.WaitCursor;
			for(int i=0;i<icount;i++)
			{
				ListViewItem item=listView1.SelectedItems[i];
				int nType=GetItemType(item);
				// Drives (1), folders (2), geodatabase files (5) and unknown items (-1) are left
				// out. Selecting layer "roads" (8) and folder "Data" (2) gives the name text
				// "roads".
				if(nType>2 && nType!=5)
				{
					//只有是要素类和数据集才被添加
					if(names=="")names=item.Text;
					else names=names+","+item.Text;
				}
			}
			editBoxName.Text=names;
			this.Cursor=Cursors.Default;
		}
		/// <summary>
		/// 取消事件
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
		/// <summary>
		/// 添加listview中选中的文件的结果到当前地图
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			int count=listView1.SelectedItems.Count;
            this.Cursor = Cursors.WaitCursor;
			for(int i=0;i<count;i++)
			{
				ListViewItem lvItem=listView1.SelectedItems[i];
				object o=listView1.SelectedItems[i].Tag;
				int itype=GetItemType(lvItem);
				ArrayList arr = new ArrayList();
                // These items come from InitFolds, whose Tag is the file path string handed to
                // AddLayersFromFile together with the type.
                if (itype == 3 || itype == 4 || itype == 6 || itype == 14)
                {
                    string strFileName = o.ToString();
                    arr = LayerUtil.AddLayersFromFile(strFileName, itype);
                }
                else if (itype == 7)
                {
                    ESRI.ArcGIS.Geodatabase.IFeatureDataset featureDataset = o as ESRI.ArcGIS.Geodatabase.IFeatureDataset;
                    if (featureDataset != null)
					{
						arr=LayerUtil.AddDatasetsLayers(featureDataset);
					}
				}
				else if(itype==8)
				{
					// A type 8 item's Tag is already a feature layer, built in InitDataList, and
					// is added as it is.
					ESRI.ArcGIS.Carto.IFeatureLayer fl=o as ESRI.ArcGIS.Carto.IFeatureLayer;
					arr.Add(fl);
				}
				if(arr!=null)
				{
					// Types 1, 2, 5, 10 and -1 fall through with arr still empty, so they add
					// nothing.
					if(arr.Count>0) arrLayers.AddRange(arr);
				}
			}
            // The accumulated list is replaced by the value SortLayerList returns before the
            // dialog closes with OK.
            arrLayers = SortLayerList(arrLayers);
			this.Cursor=Cursors.Default;
			this.DialogResult=DialogResult.OK;
			this.Close();
		}
	}
}
