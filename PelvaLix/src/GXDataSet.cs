/*
 * A modal WinForms dialog that gathers the settings for importing a chosen list of .mdb files into
 * a target database, and writes them into the DataInspectSetI object given to the constructor.
 * Loading the form fills the sub-database combo. The choice then cascades: sub-database to
 * versions to sub-projects, and each handler clears and refills the next combo, then selects its
 * first entry so the chain runs to the end. The same sub-database choice rebuilds a checkable
 * three-level layer tree from GetTreeDataset and AddLayerTree. On OK the handler checks the file
 * list and the three combos, then pushes flags, paths, import kind, an optional layer list, the
 * project id and a server time into the settings object. The selection handlers write m_DatabaseID
 * and m_Pid, and OK reads them.
 */
using System;
using System.Data;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using ZenroZo.Utility;
using DevExpress.XtraEditors;

namespace PelvaLix
{
	/// <summary>
	/// The caller builds the form with a settings object, shows it modally and, after
	/// DialogResult.OK, may read DatabaseID, P_id and verTime.
	/// </summary>
	public class GXDataSet : XtraForm
	{

		/// <summary>
		/// Receives every import setting, and only in button_OK_Click after validation passes; it
		/// is never replaced after construction.
		/// </summary>
		private DataInspectSetI m_set;
		/// <summary>
		/// Holds the last file dialog selection until OK rebuilds it from listView1.
		/// </summary>
		private String[] mdbfiles;
		/// <summary>
		/// Filters subdatabaselist by its type column when the form loads.
		/// </summary>
		private string m_DataBaseType;
		/// <summary>
		/// Written each time a sub-database is selected, even if its version query returns nothing.
		/// It is passed to both child dialogs and to SetImpDatabaseID.
		/// </summary>
		private string m_DatabaseID;
		/// <summary>
		/// Read by the caller after OK. It is set whenever a sub-database is selected.
		/// </summary>
		public string DatabaseID { get { return m_DatabaseID; } }
		private string m_Pid;
		/// <summary>
		/// Set when a sub-project is selected and passed to SetProjcetId on OK.
		/// </summary>
		public string P_id { get { return m_Pid; } }
		private ImageList imageList2;
		private OpenFileDialog openFileDialog1;
		private CheckEdit checkBox6;
		private DevExpress.XtraEditors.GroupControl groupControl2;
		private DevExpress.XtraEditors.SimpleButton button_NewProject;
		private DevExpress.XtraEditors.SimpleButton button_NewEdition;
		private DevExpress.XtraEditors.TextEdit txttime;
		private DevExpress.XtraEditors.TextEdit txtPrDes;
		private DevExpress.XtraEditors.ComboBoxEdit comTargetChilever;
		private DevExpress.XtraEditors.ComboBoxEdit comTargetPR;
		private DevExpress.XtraEditors.LabelControl labelControl5;
		private DevExpress.XtraEditors.LabelControl labelControl4;
		private DevExpress.XtraEditors.ComboBoxEdit comTargetDB;
		private DevExpress.XtraEditors.LabelControl labelControl3;
		private DevExpress.XtraEditors.LabelControl labelControl2;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private DevExpress.XtraEditors.GroupControl groupControl1;
		private CheckEdit checkBox_History;
		private CheckEdit checkBox_BugLog;
		private CheckEdit checkBox_Join;
		private CheckEdit checkBox_DataCheck;
		private System.Windows.Forms.RadioButton radioButton1_YS;
		private System.Windows.Forms.RadioButton radioButton_Custom;
		private ListView listView1;
		private ColumnHeader columnHeader1;
		private System.Windows.Forms.RadioButton radioButton_First;
		private TreeView treeView1;
		private DevExpress.XtraEditors.SimpleButton button_Close;
		private DevExpress.XtraEditors.SimpleButton button_OK;
		private DevExpress.XtraEditors.SimpleButton btn_del;
		private DevExpress.XtraEditors.SimpleButton button_Clear;
		private DevExpress.XtraEditors.SimpleButton button_Path;
		private DevExpress.XtraEditors.LabelControl label2;

		/// <summary>
		/// Stays empty until an OK press passes validation.
		/// </summary>
		private String verTimeStr="";
		public String verTime{get {return verTimeStr;}}
		/// <summary> 
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Only stores its arguments. No database work happens until the Load event.
		/// </summary>
		public GXDataSet(DataInspectSetI DataInspectSet, string DataBaseType)
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();

			m_set = DataInspectSet;
			m_DataBaseType = DataBaseType;
		}

		//转义SQL字符串中的单引号
		private static string SqlStr(object value)
		{
			// Doubles single quotes for string literals in SQL, so a'b becomes a''b. Null becomes
			// the empty string.
			return value == null ? "" : value.ToString().Replace("'", "''");
		}

		/// <summary>
		/// If GetDBTable returns null, the combo stays empty and none of the cascading handlers
		/// run.
		/// </summary>
		private void MdbDataSet_Load(object sender, System.EventArgs e)
		{
			DataTable pdbTable = ZenroZo.Utility.DbUtil.GetInstance.GetDBTable(@"select * from subdatabaselist where type='" + SqlStr(m_DataBaseType) + "'");
			if (pdbTable != null)
			{
				comboxItem item;
				foreach (DataRow row in pdbTable.Rows)
				{
					item = new comboxItem();
					// SUBDATABASEDES is what the combo shows (via comboxItem.ToString). DATABASEID
					// is the key used by every later query.
					item.showname = row["SUBDATABASEDES"].ToString();
					item.DatabaseID = row["DATABASEID"].ToString();
					comTargetDB.Properties.Items.Add(item);
				}
				// Selecting the first sub-database fires comTargetDB_SelectedIndexChanged. That
				// handler fills the version list, then the sub-project list, and builds the layer
				// tree.
				comTargetDB.SelectedIndex = 0;
			}
		}
		//目标数据库
		private void comTargetDB_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The lists are only refilled for a comboxItem selection, but the tree-building part
			// below runs in every case.
			if (comTargetDB.SelectedItem is comboxItem)
			{
				comTargetPR.Properties.Items.Clear();
				comTargetPR.Text = "";
				txtPrDes.Text = "";
				comTargetChilever.Properties.Items.Clear();
				comTargetChilever.Text = "";
				txttime.Text = "";
				comboxItem item = new comboxItem();
				item = (comboxItem)comTargetDB.SelectedItem;
				if (item != null)
				{
					// Only editions whose end flag is not '是' are offered.
					string strSql = "select * from version_edition where DATABASEID ='" + SqlStr(item.DatabaseID) + "' and end<>'是'";
					// Rows come in whatever order the database returns, so the version selected
					// first is the first row.
					DataTable _edition = ZenroZo.Utility.DbUtil.GetInstance.GetDBTable(strSql);
					if (_edition != null)
					{
						TargetPrItem _targetitem = new TargetPrItem();
						foreach (DataRow parentRow in _edition.Rows)
						{
							_targetitem = new TargetPrItem();
							_targetitem.E_ID = parentRow["E_id"].ToString();
							_targetitem.E_Name = parentRow["E_Name"].ToString();
							_targetitem.E_Des = parentRow["e_DESCRIBE"].ToString();
							comTargetPR.Properties.Items.Add(_targetitem);
						}
						if (comTargetPR.Properties.Items.Count > 0)
						{
							// Selecting the first version triggers the sub-project lookup for it.
							comTargetPR.SelectedIndex = 0;
						}
					}
					// Set outside the null check on the version table, so it tracks the selected
					// sub-database even when no versions come back.
					m_DatabaseID = item.DatabaseID;
				}
			}
			//构造树状态的数据结构

			treeView1.ImageList = imageList2;
			// The layer tree stays disabled until partial update is checked; see
			// checkBox6_CheckedChanged.
			treeView1.Enabled = false;
			//图层
			try
			{

				treeView1.Nodes.Clear();
				comboxItem item = new comboxItem();
				// With no selection this is null, so reading DatabaseID throws; the catch below
				// shows the message and the tree stays empty.
				item = (comboxItem)comTargetDB.SelectedItem;
				// The returned nodes belong to a temporary TreeView. They are copied into new
				// nodes, because a WinForms TreeNode cannot be added to a second tree while it
				// belongs to another.
				TreeNodeCollection parentNode = GetTreeDataset(item.DatabaseID);

				foreach (TreeNode item2 in parentNode)
				{
					// Only the text of a sub-database node is copied; its dataset children are
					// rebuilt one by one below.
					TreeNode tn = new TreeNode(item2.Text);
					for (int i = 0; i < item2.Nodes.Count; i++)
					{
						TreeNode chnode = new TreeNode();
						chnode.Text = item2.Nodes[i].Text;
						// Image 1 marks a dataset node, the same as in GetTreeDataset.
						chnode.ImageIndex = 1;
						tn.Nodes.Add(chnode);
						// The new node already has a parent here, so AddLayerTree takes its layer
						// branch and fills the node with layers.
						AddLayerTree(chnode);
						item2.Expand();
					}
					tn.Expand();
					treeView1.Nodes.Add(tn);
				}
			}
			catch (Exception err)
			{
				// Errors from building the tree are shown but do not undo the version list filled
				// above.
				XtraMessageBox.Show(err.Message);
			}
		}
		//目标工程
		private void comTargetPR_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Cleared first, so a sub-project from the previous version never stays listed. m_Pid
			// is not reset here, so OK relies on the empty sub-project text check.
			comTargetChilever.Properties.Items.Clear();
			comTargetChilever.Text = "";
			txttime.Text = "";
			if (comTargetPR.SelectedItem is TargetPrItem)
			{
				TargetPrItem item = new TargetPrItem();
				item = (TargetPrItem)comTargetPR.SelectedItem;
				if (item != null)
				{
					// Fills the version description box from the selected TargetPrItem.
					txtPrDes.Text = item.E_Des;

					// Joins the version-to-project link table with the project table. DISTINCT
					// keeps a project linked to the version more than once from being listed
					// twice.
					string strSql = "SELECT distinct P_NAME,P_DESCRIBE,d.P_Id FROM"
						+ "(select p_id from Version_Edition_Project a where a.e_id=" + item.E_ID + ")c, "
						+ "version_Project d where c.p_id=d.p_id";
					DataTable _edition = ZenroZo.Utility.DbUtil.GetInstance.GetDBTable(strSql);
					if (_edition != null)
					{
						PrChildItem _targetitem = new PrChildItem();
						foreach (DataRow parentRow in _edition.Rows)
						{
							_targetitem = new PrChildItem();
							_targetitem.P_NAME = parentRow["P_NAME"].ToString();
							_targetitem.P_Id = parentRow["P_Id"].ToString();
							_targetitem.P_DESCRIBE = parentRow["P_DESCRIBE"].ToString();
							comTargetChilever.Properties.Items.Add(_targetitem);
						}
						if (comTargetChilever.Properties.Items.Count > 0)
						{
							// Selecting the first sub-project fires
							// comTargetChilever_SelectedIndexChanged, which sets m_Pid.
							comTargetChilever.SelectedIndex = 0;
						}
					}
				}
			}
		}
		//子工程
		private void comTargetChilever_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (comTargetChilever.SelectedItem is PrChildItem)
			{
				PrChildItem item = (PrChildItem)comTargetChilever.SelectedItem;
				if (item != null)
				{
					// P_DESCRIBE goes into txttime, the box labelled as project description.
					txttime.Text = item.P_DESCRIBE;
					m_Pid = item.P_Id;
				}
			}
		}
		//新建版本
		private void button_NewEdition_Click(object sender, System.EventArgs e)
		{
			if (comTargetDB.SelectedItem == null)
				MessageBox.Show(@"请先选择一个数据子库！", "注意");
			else
			{
				// The child dialog gets the current sub-database id, so the new version belongs to
				// it.
				frmEditionCreat form = new frmEditionCreat(m_DatabaseID);
				form.ShowDialog();
				// Re-running the handler reloads the version and sub-project lists so a version
				// just created in the child dialog shows up; it also clears both lists and the
				// description boxes first.
				comTargetDB_SelectedIndexChanged(null, null);
				// Leaving DialogResult at None keeps this dialog open after the child dialog
				// closes.
				this.DialogResult = DialogResult.None;
			}
		}
		//创建子工程
		private void button_NewProject_Click(object sender, System.EventArgs e)
		{
			if (comTargetPR.SelectedItem == null)
				XtraMessageBox.Show(@"请先选择一个工程！", "注意");
			else
			{
				// The new sub-project is tied to the selected version's E_ID and to the current
				// sub-database.
				frmProjectCreat form = new frmProjectCreat(((TargetPrItem)comTargetPR.SelectedItem).E_ID, m_DatabaseID);
				form.ShowDialog();
				// Re-running the handler reloads the sub-project list for the selected version, so
				// a sub-project just created appears in it.
				comTargetPR_SelectedIndexChanged(null, null);
				this.DialogResult = DialogResult.None;
			}
		}
		private void button_Path_Click(object sender, System.EventArgs e)
		{
			// With ValidateNames on, the dialog only accepts names that are valid Win32 file
			// names.
			openFileDialog1.ValidateNames = true;
			// The default file name is today's date in the short local format.
			openFileDialog1.FileName = System.DateTime.Now.Date.ToShortDateString(); ;
			openFileDialog1.Filter = "个人空间数据库（*.mdb）|*.mdb";
			// Several files can be picked in one pass. Each one becomes its own list row.
			openFileDialog1.Multiselect = true;
			if (openFileDialog1.ShowDialog() == DialogResult.OK)
			{
				// Each selection is appended to the list, so picking the same file twice lists it
				// twice.
				mdbfiles = openFileDialog1.FileNames;
				for (int i = 0; i < mdbfiles.Length; i++)
				{
					ListViewItem listitem = new ListViewItem();
					listitem.Text = mdbfiles[i];
					listView1.Items.Add(listitem);
				}
			}
		}
		//确认
		private void button_OK_Click(object sender, System.EventArgs e)
		{
			// The file list is rebuilt from the list view, because Open appends to it and Delete
			// and Clear edit it. The last file dialog result alone would miss these changes.
			mdbfiles = new String[listView1.Items.Count];
			for (int i = 0; i < listView1.Items.Count; i++)
			{
				mdbfiles[i] = listView1.Items[i].Text;
			}

			// Checks run in a fixed order — files, sub-database, version, sub-project — and only
			// the first failure is reported per click.
			if (mdbfiles == null || mdbfiles.Length == 0)
			{
				// Setting None stops the dialog from closing, so the user can correct the input
				// and press the button again.
				this.DialogResult = DialogResult.None;
				XtraMessageBox.Show(@"请选择需要入库的Mdb文件！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			else if (comTargetDB.Text.Trim() == "")
			{
				XtraMessageBox.Show(@"请选择目标数据库", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				this.DialogResult = DialogResult.None;
			}
			else if (comTargetPR.Text.Trim() == "")
			{
				XtraMessageBox.Show(@"请选择数据所属工程", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				this.DialogResult = DialogResult.None;
			}
			else if (comTargetChilever.Text.Trim() == "")
			{
				XtraMessageBox.Show(@"请选择数据的子工程", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				// If no sub-project is chosen, the project description box is enabled.
				txttime.Enabled = true;
				this.DialogResult = DialogResult.None;
			}
			else
			{
				// The settings are written in this order, and SetHisCon is always given false from
				// this dialog.
				m_set.SetCadPaths(mdbfiles);
				m_set.SetDataInspect(checkBox_DataCheck.Checked);
				m_set.SetErrorLog(checkBox_BugLog.Checked);
				m_set.SetJointData(checkBox_Join.Checked);
				m_set.SetOldData2History(checkBox_History.Checked);
				m_set.SetImpDatabaseID(m_DatabaseID);
				m_set.SetHisCon(false);

				// If no radio button is checked, the import kind stays FirstTimeImp.
				ImpKind tmpKind = ImpKind.FirstTimeImp;
				// The designer checks radioButton_Custom by default, so unless the user changes it
				// the kind sent is ConsumerUpdate.
				if (radioButton_First.Checked)
					tmpKind = ImpKind.FirstTimeImp;
				else if (radioButton_Custom.Checked)
					tmpKind = ImpKind.ConsumerUpdate;
				else if (radioButton1_YS.Checked)
					tmpKind = ImpKind.YSUpdate;

				m_set.SetImpKind(tmpKind);
				// SetImpsdelayer is only called when partial update is checked. Otherwise the
				// import settings never receive a layer list from this dialog.
				if (checkBox6.Checked)//以部分选择的方式进行更新
				{
					// The list is semicolon-terminated: two checked layers with full names X and Y
					// give "X;Y;". If nothing is checked, the result is the empty string.
					string imp_dlayers = "";
					for (int j = 0; j < treeView1.Nodes.Count; j++)
					{
						for (int i = 0; i < treeView1.Nodes[j].Nodes.Count; i++)
						{
							// Only third-level nodes are read, that is, layers under a dataset
							// under a sub-database. Checks on the upper levels only matter through
							// the cascade in AfterCheck.
							for (int k = 0; k < treeView1.Nodes[j].Nodes[i].Nodes.Count; k++)
							{
								// A layer's Checked flag is read even if the tree is disabled;
								// only checkBox6 decides whether the list is built.
								if (treeView1.Nodes[j].Nodes[i].Nodes[k].Checked == true)
								{
									// One display name can match several LAYERFULLNAME rows; every
									// match is appended.
									string strSql = @"select LAYERFULLNAME from layerlist where layerchnname='" + SqlStr(treeView1.Nodes[j].Nodes[i].Nodes[k].Text) + "'";
									// Looks the full layer names up by display name in layerlist;
									// every returned value is appended with a trailing semicolon.
									ArrayList ChangeYear = ZenroZo.Utility.DbUtil.GetInstance.GetFieldValue("LAYERFULLNAME", strSql);
									foreach (string cy in ChangeYear)
										imp_dlayers += cy + ";";
								}
							}
						}
					}
					m_set.SetImpsdelayer(imp_dlayers);
				}

				// The version time comes from the database server rather than the local clock. The
				// verTime property exposes it after OK.
				verTimeStr = ZenroZo.Utility.DbUtil.GetInstance.GetServerNowDateStr();
				// P_id is whatever the last sub-project selection stored.
				m_set.SetProjcetId(this.P_id);
				m_set.SetVersionTimeStr(verTimeStr);
				// Setting OK closes the modal dialog and returns OK to the caller.
				this.DialogResult = DialogResult.OK;
			}
		}
		//清空
		private void button_Clear_Click(object sender, System.EventArgs e)
		{
			// Only the visible list is cleared; mdbfiles is rebuilt from the list on OK, so it
			// needs no reset here.
			listView1.Items.Clear();
		}
		//删除
		private void btn_del_Click(object sender, System.EventArgs e)
		{
			// Removes every selected row. The list view allows multiple selection.
			foreach (ListViewItem item in listView1.SelectedItems)
			{
				item.Remove();
			}
		}
		//退出
		private void button_Close_Click(object sender, System.EventArgs e)
		{
			// Closes without calling any setter, so the settings object gets nothing from this
			// dialog.
			this.Close();
		}
		//部分layer是否进行入库
		private void checkBox6_CheckedChanged(object sender, System.EventArgs e)
		{
			// comTargetDB_SelectedIndexChanged disables the tree on every sub-database change, so
			// after such a change the tree stays disabled until this box is toggled again.
			treeView1.Enabled = checkBox6.Checked;
		}
		private void treeView1_AfterCheck(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			TreeNode tn = e.Node;
			// Guards the handler against an event that carries no node.
			if (tn == null) return;

			// A node with children passes its check state down to them. Each child assignment
			// raises AfterCheck again, so the change reaches the whole subtree.
			if (tn.LastNode != null)
			{
				foreach (TreeNode parentnode in tn.Nodes)
				{
					parentnode.Checked = tn.Checked;
				}
			}
		}
		//图层
		public TreeNodeCollection GetTreeDataset(string databaseid)
		{
			//创建树状图
			TreeView tree = new TreeView();
			// A placeholder at index 0 lets the first sub-database node be assigned by index. If
			// the query finds no sub-databases, this empty node is what gets returned.
			TreeNode tnode = new TreeNode();
			tree.Nodes.Add(tnode);
			TreeNodeCollection tnode2 = tree.Nodes;
			try
			{
				//获取该数据库编号对应下的所有子树型数据库
				ArrayList reinfor_cate = new ArrayList();
				ArrayList id = new ArrayList();

				// Builds the sub-database → dataset levels of the layer tree. On failure it shows
				// the message and returns whatever nodes were built so far.
				string strSql = @"select distinct subdatabasedes from subdatabaselist where databaseid='" + SqlStr(databaseid) + "'";
				// Lists the distinct sub-database descriptions for the given database id.
				reinfor_cate = ZenroZo.Utility.DbUtil.GetInstance.GetFieldValue("subdatabasedes", strSql);
				//获取数据集编号

				for (int b = 0; b < reinfor_cate.Count; b++)//通过读取数据集名获取数据集编号
				{
					string datasetid = @"select databaseid from subdatabaselist where subdatabasedes='" + SqlStr(reinfor_cate[b]) + "'";
					// Takes the first databaseid row for each description. If no row matches,
					// indexing [0] throws, and the catch returns the nodes built up to then.
					string subDatabaseId = ZenroZo.Utility.DbUtil.GetInstance.GetFieldValue("databaseid", datasetid)[0].ToString();
					id.Add(subDatabaseId);
				}
				//数据集名转化为TreeNodeCollection
				for (int a = 0; a < reinfor_cate.Count; a++)
				{
					// Index 0 already exists from the placeholder; later indexes need a dummy
					// added before the indexer can replace it.
					if (a >= tnode2.Count)
						tnode2.Add(new TreeNode());
					// Sub-database nodes use image index 0.
					tnode2[a] = new TreeNode(reinfor_cate[a].ToString(), 0, 0);
					ArrayList datasetNames = new ArrayList();
					//根据数据集编号读取数据集下的所有小类名（如供热管线）
					string datasetchnname = @"select distinct datasetchnname from datasetlist where databaseid='" + SqlStr(id[a]) + "'";
					// Reads the distinct dataset display names for that sub-database's id.
					datasetNames = ZenroZo.Utility.DbUtil.GetInstance.GetFieldValue("datasetchnname", datasetchnname);
					//将小类名添加为子节点
					for (int j = 0; j < datasetNames.Count; j++)
					{
						// Dataset nodes use image index 1 and have an empty key.
						tnode2[a].Nodes.Add("", datasetNames[j].ToString(), 1, 1);
					}
				}
			}
			catch (Exception err)
			{
				XtraMessageBox.Show(err.Message + "GetTreeNode");
			}
			return tnode2;
		}
		//读取图层
		public void AddLayerTree(TreeNode node)
		{
			// Children are cleared first, so repeated calls do not duplicate nodes. If the lookup
			// below throws, the node is left empty.
			node.Nodes.Clear();
			if (node.Parent != null)
			{
				try
				{
					// The parent's text is a sub-database description; only the first matching
					// databaseid is used.
					String strSql = @"select databaseid from subdatabaselist where subdatabasedes='" + SqlStr(node.Parent.Text) + "'";
					ArrayList dataid = new ArrayList();
					dataid = ZenroZo.Utility.DbUtil.GetInstance.GetFieldValue("databaseid", strSql);
					// Finds the dataset id from the dataset name together with the sub-database
					// id, since the same dataset name can appear under several sub-databases.
					string strSql2 = @"select id  from datasetlist where datasetchnname='" + SqlStr(node.Text) + @"'and databaseid='" + SqlStr(dataid[0]) + "'";
					dataid = ZenroZo.Utility.DbUtil.GetInstance.GetFieldValue("id", strSql2);
					// The same query is run twice, once per column. The name list and the type
					// list are paired by index, so both must come back in the same order.
					string strSql3 = "select layerchnname,type from layerlist where datasetid='" + SqlStr(dataid[0]) + "' order by layerchnname";
					ArrayList laychnname = new ArrayList();
					laychnname = ZenroZo.Utility.DbUtil.GetInstance.GetFieldValue("layerchnname", strSql3);
					ArrayList laytype = new ArrayList();
					int imageindex = 0;
					laytype = ZenroZo.Utility.DbUtil.GetInstance.GetFieldValue("type", strSql3);
					// Layers are added grouped by type: A, then P, then L, then R. Each type gets
					// image index 5, 2, 3 and 4 in turn, and is sorted by name within its group.
					// Other types are not shown.
					for (int i = 0; i < laychnname.Count; i++)
					{
						// ToUpper lets lower-case type codes such as "a" match as well.
						if (laytype[i].ToString().ToUpper() == "A")
						{
							imageindex = 5;
							TreeNode tnode = new TreeNode(laychnname[i].ToString(), imageindex, imageindex);
							node.Nodes.Add(tnode);
						}
					}
					for (int i = 0; i < laychnname.Count; i++)
					{
						if (laytype[i].ToString().ToUpper() == "P")
						{
							imageindex = 2;
							TreeNode tnode = new TreeNode(laychnname[i].ToString(), imageindex, imageindex);
							node.Nodes.Add(tnode);
						}
					}
					for (int i = 0; i < laychnname.Count; i++)
					{
						if (laytype[i].ToString().ToUpper() == "L")
						{
							imageindex = 3;
							TreeNode tnode = new TreeNode(laychnname[i].ToString(), imageindex, imageindex);
							node.Nodes.Add(tnode);
						}
					}
					for (int i = 0; i < laychnname.Count; i++)
					{
						if (laytype[i].ToString().ToUpper() == "R")
						{
							imageindex = 4;
							TreeNode tnode = new TreeNode(laychnname[i].ToString(), imageindex, imageindex);
							node.Nodes.Add(tnode);
						}
					}
				}
				catch (Exception)
				{
				}
			}
			else
			{
				// A node without a parent is treated as a sub-database and filled with its dataset
				// names.
				ArrayList reinfor_cate = new ArrayList();
				// This branch runs outside any try, so a description with no databaseid row makes
				// [0] throw to the caller.
				String strSql1 = @"select databaseid from subdatabaselist where subdatabasedes='" + SqlStr(node.Text) + "'";
				string subDatabaseId = ZenroZo.Utility.DbUtil.GetInstance.GetFieldValue("databaseid", strSql1)[0].ToString();
				string datasetchnname = @"select distinct datasetchnname from datasetlist where databaseid='" + SqlStr(subDatabaseId) + "'";
				reinfor_cate = ZenroZo.Utility.DbUtil.GetInstance.GetFieldValue("datasetchnname", datasetchnname);

				for (int j = 0; j < reinfor_cate.Count; j++)
				{
					node.Nodes.Add("", reinfor_cate[j].ToString(), 1, 1);
				}
			}
		}
		//将选中状态传递给小类
		private void SetNodeCheckStatus(TreeNode tn, bool Checked)
		{
			if (tn == null)
				return;
			if (tn.Nodes.Count == 0)
			{
				tn.Checked = Checked;
			}
			else
			{
				tn.Checked = Checked;

				foreach (TreeNode tnch in tn.Nodes)
				{
					// The child is set here, and the recursive call sets it once more before
					// walking its own children.
					tnch.Checked = Checked;
					SetNodeCheckStatus(tnch, Checked);
				}

			}
		}
		//子节点选中时，同步选中父节点
		public static void ParentCheck(TreeNode node)
		{
			// An unchecked node stops the walk at once, so unchecking never changes a parent.
			if (node.Checked)
			{
				if (node.Parent != null)
				{
					node.Parent.Checked = node.Checked;
					ParentCheck(node.Parent);
				}
			}
		}


		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Disposes the designer's component container only when called from Dispose(), not
			// from a finalizer.
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GXDataSet));
			this.imageList2 = new System.Windows.Forms.ImageList();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.checkBox6 = new DevExpress.XtraEditors.CheckEdit();
			this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
			this.button_NewProject = new DevExpress.XtraEditors.SimpleButton();
			this.button_NewEdition = new DevExpress.XtraEditors.SimpleButton();
			this.txttime = new DevExpress.XtraEditors.TextEdit();
			this.txtPrDes = new DevExpress.XtraEditors.TextEdit();
			this.comTargetChilever = new DevExpress.XtraEditors.ComboBoxEdit();
			this.comTargetPR = new DevExpress.XtraEditors.ComboBoxEdit();
			this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
			this.comTargetDB = new DevExpress.XtraEditors.ComboBoxEdit();
			this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
			this.checkBox_History = new DevExpress.XtraEditors.CheckEdit();
			this.checkBox_BugLog = new DevExpress.XtraEditors.CheckEdit();
			this.checkBox_Join = new DevExpress.XtraEditors.CheckEdit();
			this.checkBox_DataCheck = new DevExpress.XtraEditors.CheckEdit();
			this.radioButton1_YS = new System.Windows.Forms.RadioButton();
			this.radioButton_Custom = new System.Windows.Forms.RadioButton();
			this.listView1 = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.radioButton_First = new System.Windows.Forms.RadioButton();
			this.treeView1 = new System.Windows.Forms.TreeView();
			this.button_Close = new DevExpress.XtraEditors.SimpleButton();
			this.button_OK = new DevExpress.XtraEditors.SimpleButton();
			this.btn_del = new DevExpress.XtraEditors.SimpleButton();
			this.button_Clear = new DevExpress.XtraEditors.SimpleButton();
			this.button_Path = new DevExpress.XtraEditors.SimpleButton();
			this.label2 = new DevExpress.XtraEditors.LabelControl();
			((System.ComponentModel.ISupportInitialize)(this.checkBox6.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
			this.groupControl2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txttime.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPrDes.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comTargetChilever.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comTargetPR.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comTargetDB.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
			this.groupControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.checkBox_History.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkBox_BugLog.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkBox_Join.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkBox_DataCheck.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// imageList2
			// 
			this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
			this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList2.Images.SetKeyName(0, "图层.bmp");
			this.imageList2.Images.SetKeyName(1, "图层可选设置.ico");
			this.imageList2.Images.SetKeyName(2, "变灰_02_.ico");
			this.imageList2.Images.SetKeyName(3, "变灰_04_.ico");
			this.imageList2.Images.SetKeyName(4, "变灰_03_.ico");
			this.imageList2.Images.SetKeyName(5, "未命名.bmp");
			this.imageList2.Images.SetKeyName(6, "CAD.jpg");
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.FileName = "openFileDialog1";
			// 
			// checkBox6
			// 
			this.checkBox6.Location = new System.Drawing.Point(506, 303);
			this.checkBox6.Name = "checkBox6";
			this.checkBox6.Properties.Caption = "部分SDE图层更新";
			this.checkBox6.Size = new System.Drawing.Size(126, 19);
			this.checkBox6.TabIndex = 60;
			this.checkBox6.CheckedChanged += new System.EventHandler(this.checkBox6_CheckedChanged);
			// 
			// groupControl2
			// 
			this.groupControl2.Controls.Add(this.button_NewProject);
			this.groupControl2.Controls.Add(this.button_NewEdition);
			this.groupControl2.Controls.Add(this.txttime);
			this.groupControl2.Controls.Add(this.txtPrDes);
			this.groupControl2.Controls.Add(this.comTargetChilever);
			this.groupControl2.Controls.Add(this.comTargetPR);
			this.groupControl2.Controls.Add(this.labelControl5);
			this.groupControl2.Controls.Add(this.labelControl4);
			this.groupControl2.Controls.Add(this.comTargetDB);
			this.groupControl2.Controls.Add(this.labelControl3);
			this.groupControl2.Controls.Add(this.labelControl2);
			this.groupControl2.Controls.Add(this.labelControl1);
			this.groupControl2.Location = new System.Drawing.Point(30, 135);
			this.groupControl2.Name = "groupControl2";
			this.groupControl2.Size = new System.Drawing.Size(760, 162);
			this.groupControl2.TabIndex = 59;
			this.groupControl2.Text = "入库参数设置";
			// 
			// button_NewProject
			// 
			this.button_NewProject.Location = new System.Drawing.Point(648, 120);
			this.button_NewProject.Name = "button_NewProject";
			this.button_NewProject.Size = new System.Drawing.Size(96, 24);
			this.button_NewProject.TabIndex = 11;
			this.button_NewProject.Text = "创建子工程";
			this.button_NewProject.Click += new System.EventHandler(this.button_NewProject_Click);
			// 
			// button_NewEdition
			// 
			this.button_NewEdition.Location = new System.Drawing.Point(648, 76);
			this.button_NewEdition.Name = "button_NewEdition";
			this.button_NewEdition.Size = new System.Drawing.Size(96, 24);
			this.button_NewEdition.TabIndex = 10;
			this.button_NewEdition.Text = "创建新版本";
			this.button_NewEdition.Click += new System.EventHandler(this.button_NewEdition_Click);
			// 
			// txttime
			// 
			this.txttime.Location = new System.Drawing.Point(416, 123);
			this.txttime.Name = "txttime";
			this.txttime.Size = new System.Drawing.Size(212, 21);
			this.txttime.TabIndex = 9;
			// 
			// txtPrDes
			// 
			this.txtPrDes.Location = new System.Drawing.Point(416, 79);
			this.txtPrDes.Name = "txtPrDes";
			this.txtPrDes.Size = new System.Drawing.Size(214, 21);
			this.txtPrDes.TabIndex = 8;
			// 
			// comTargetChilever
			// 
			this.comTargetChilever.Location = new System.Drawing.Point(104, 123);
			this.comTargetChilever.Name = "comTargetChilever";
			this.comTargetChilever.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.comTargetChilever.Size = new System.Drawing.Size(224, 21);
			this.comTargetChilever.TabIndex = 7;
			this.comTargetChilever.SelectedIndexChanged += new System.EventHandler(this.comTargetChilever_SelectedIndexChanged);
			// 
			// comTargetPR
			// 
			this.comTargetPR.Location = new System.Drawing.Point(104, 80);
			this.comTargetPR.Name = "comTargetPR";
			this.comTargetPR.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.comTargetPR.Size = new System.Drawing.Size(225, 21);
			this.comTargetPR.TabIndex = 6;
			this.comTargetPR.SelectedIndexChanged += new System.EventHandler(this.comTargetPR_SelectedIndexChanged);
			// 
			// labelControl5
			// 
			this.labelControl5.Location = new System.Drawing.Point(346, 126);
			this.labelControl5.Name = "labelControl5";
			this.labelControl5.Size = new System.Drawing.Size(52, 14);
			this.labelControl5.TabIndex = 5;
			this.labelControl5.Text = "工程描述:";
			// 
			// labelControl4
			// 
			this.labelControl4.Location = new System.Drawing.Point(346, 79);
			this.labelControl4.Name = "labelControl4";
			this.labelControl4.Size = new System.Drawing.Size(52, 14);
			this.labelControl4.TabIndex = 4;
			this.labelControl4.Text = "版本描述:";
			// 
			// comTargetDB
			// 
			this.comTargetDB.Location = new System.Drawing.Point(104, 34);
			this.comTargetDB.Name = "comTargetDB";
			this.comTargetDB.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.comTargetDB.Size = new System.Drawing.Size(650, 21);
			this.comTargetDB.TabIndex = 3;
			this.comTargetDB.SelectedIndexChanged += new System.EventHandler(this.comTargetDB_SelectedIndexChanged);
			// 
			// labelControl3
			// 
			this.labelControl3.Location = new System.Drawing.Point(29, 126);
			this.labelControl3.Name = "labelControl3";
			this.labelControl3.Size = new System.Drawing.Size(52, 14);
			this.labelControl3.TabIndex = 2;
			this.labelControl3.Text = "版本工程:";
			// 
			// labelControl2
			// 
			this.labelControl2.Location = new System.Drawing.Point(29, 79);
			this.labelControl2.Name = "labelControl2";
			this.labelControl2.Size = new System.Drawing.Size(52, 14);
			this.labelControl2.TabIndex = 1;
			this.labelControl2.Text = "数据版本:";
			// 
			// labelControl1
			// 
			this.labelControl1.Location = new System.Drawing.Point(17, 37);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new System.Drawing.Size(64, 14);
			this.labelControl1.TabIndex = 0;
			this.labelControl1.Text = "目标数据库:";
			// 
			// groupControl1
			// 
			this.groupControl1.Controls.Add(this.checkBox_History);
			this.groupControl1.Controls.Add(this.checkBox_BugLog);
			this.groupControl1.Controls.Add(this.checkBox_Join);
			this.groupControl1.Controls.Add(this.checkBox_DataCheck);
			this.groupControl1.Location = new System.Drawing.Point(30, 52);
			this.groupControl1.Name = "groupControl1";
			this.groupControl1.Size = new System.Drawing.Size(760, 67);
			this.groupControl1.TabIndex = 58;
			this.groupControl1.Text = "流程定制";
			// 
			// checkBox_History
			// 
			this.checkBox_History.Location = new System.Drawing.Point(184, 34);
			this.checkBox_History.Name = "checkBox_History";
			this.checkBox_History.Properties.Caption = "旧数据转为历史数据";
			this.checkBox_History.Size = new System.Drawing.Size(148, 19);
			this.checkBox_History.TabIndex = 3;
			// 
			// checkBox_BugLog
			// 
			this.checkBox_BugLog.EditValue = true;
			this.checkBox_BugLog.Location = new System.Drawing.Point(39, 34);
			this.checkBox_BugLog.Name = "checkBox_BugLog";
			this.checkBox_BugLog.Properties.Caption = "错误记录";
			this.checkBox_BugLog.Size = new System.Drawing.Size(70, 19);
			this.checkBox_BugLog.TabIndex = 2;
			// 
			// checkBox_Join
			// 
			this.checkBox_Join.Location = new System.Drawing.Point(404, 34);
			this.checkBox_Join.Name = "checkBox_Join";
			this.checkBox_Join.Properties.Caption = "接边处理";
			this.checkBox_Join.Size = new System.Drawing.Size(74, 19);
			this.checkBox_Join.TabIndex = 1;
			this.checkBox_Join.Visible = false;
			// 
			// checkBox_DataCheck
			// 
			this.checkBox_DataCheck.Location = new System.Drawing.Point(569, 34);
			this.checkBox_DataCheck.Name = "checkBox_DataCheck";
			this.checkBox_DataCheck.Properties.Caption = "数据监理";
			this.checkBox_DataCheck.Size = new System.Drawing.Size(96, 19);
			this.checkBox_DataCheck.TabIndex = 0;
			this.checkBox_DataCheck.Visible = false;
			// 
			// radioButton1_YS
			// 
			this.radioButton1_YS.AutoSize = true;
			this.radioButton1_YS.Location = new System.Drawing.Point(508, 12);
			this.radioButton1_YS.Name = "radioButton1_YS";
			this.radioButton1_YS.Size = new System.Drawing.Size(85, 18);
			this.radioButton1_YS.TabIndex = 57;
			this.radioButton1_YS.Text = "要素级更新";
			this.radioButton1_YS.UseVisualStyleBackColor = true;
			// 
			// radioButton_Custom
			// 
			this.radioButton_Custom.AutoSize = true;
			this.radioButton_Custom.Checked = true;
			this.radioButton_Custom.Location = new System.Drawing.Point(253, 12);
			this.radioButton_Custom.Name = "radioButton_Custom";
			this.radioButton_Custom.Size = new System.Drawing.Size(85, 18);
			this.radioButton_Custom.TabIndex = 56;
			this.radioButton_Custom.TabStop = true;
			this.radioButton_Custom.Text = "按范围更新";
			this.radioButton_Custom.UseVisualStyleBackColor = true;
			// 
			// listView1
			// 
			this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
			this.listView1.FullRowSelect = true;
			this.listView1.Location = new System.Drawing.Point(30, 305);
			this.listView1.Name = "listView1";
			this.listView1.Size = new System.Drawing.Size(461, 248);
			this.listView1.TabIndex = 55;
			this.listView1.UseCompatibleStateImageBehavior = false;
			this.listView1.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "将入库的pdb文件";
			this.columnHeader1.Width = 457;
			// 
			// radioButton_First
			// 
			this.radioButton_First.AutoSize = true;
			this.radioButton_First.Location = new System.Drawing.Point(26, 12);
			this.radioButton_First.Name = "radioButton_First";
			this.radioButton_First.Size = new System.Drawing.Size(85, 18);
			this.radioButton_First.TabIndex = 54;
			this.radioButton_First.Text = "普查库建立";
			this.radioButton_First.UseVisualStyleBackColor = true;
			// 
			// treeView1
			// 
			this.treeView1.CheckBoxes = true;
			this.treeView1.Location = new System.Drawing.Point(508, 329);
			this.treeView1.Name = "treeView1";
			this.treeView1.Size = new System.Drawing.Size(282, 224);
			this.treeView1.TabIndex = 53;
			this.treeView1.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterCheck);
			// 
			// button_Close
			// 
			this.button_Close.Location = new System.Drawing.Point(692, 569);
			this.button_Close.Name = "button_Close";
			this.button_Close.Size = new System.Drawing.Size(87, 32);
			this.button_Close.TabIndex = 66;
			this.button_Close.Text = "退出(&E)";
			this.button_Close.Click += new System.EventHandler(this.button_Close_Click);
			// 
			// button_OK
			// 
			this.button_OK.Location = new System.Drawing.Point(577, 569);
			this.button_OK.Name = "button_OK";
			this.button_OK.Size = new System.Drawing.Size(87, 32);
			this.button_OK.TabIndex = 65;
			this.button_OK.Text = "开始入库(&S)";
			this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
			// 
			// btn_del
			// 
			this.btn_del.Location = new System.Drawing.Point(353, 569);
			this.btn_del.Name = "btn_del";
			this.btn_del.Size = new System.Drawing.Size(87, 32);
			this.btn_del.TabIndex = 64;
			this.btn_del.Text = "删除";
			this.btn_del.Click += new System.EventHandler(this.btn_del_Click);
			// 
			// button_Clear
			// 
			this.button_Clear.Location = new System.Drawing.Point(232, 569);
			this.button_Clear.Name = "button_Clear";
			this.button_Clear.Size = new System.Drawing.Size(87, 32);
			this.button_Clear.TabIndex = 63;
			this.button_Clear.Text = "清空";
			this.button_Clear.Click += new System.EventHandler(this.button_Clear_Click);
			// 
			// button_Path
			// 
			this.button_Path.Location = new System.Drawing.Point(113, 569);
			this.button_Path.Name = "button_Path";
			this.button_Path.Size = new System.Drawing.Size(87, 32);
			this.button_Path.TabIndex = 62;
			this.button_Path.Text = "打开";
			this.button_Path.Click += new System.EventHandler(this.button_Path_Click);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(30, 578);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(62, 14);
			this.label2.TabIndex = 61;
			this.label2.Text = "PDB数据源:";
			// 
			// GXDataSet
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(819, 625);
			this.Controls.Add(this.button_Close);
			this.Controls.Add(this.button_OK);
			this.Controls.Add(this.btn_del);
			this.Controls.Add(this.button_Clear);
			this.Controls.Add(this.button_Path);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.checkBox6);
			this.Controls.Add(this.groupControl2);
			this.Controls.Add(this.groupControl1);
			this.Controls.Add(this.radioButton1_YS);
			this.Controls.Add(this.radioButton_Custom);
			this.Controls.Add(this.listView1);
			this.Controls.Add(this.radioButton_First);
			this.Controls.Add(this.treeView1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "GXDataSet";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "管线数据监理入库";
			this.Load += new System.EventHandler(this.MdbDataSet_Load);
			((System.ComponentModel.ISupportInitialize)(this.checkBox6.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
			this.groupControl2.ResumeLayout(false);
			this.groupControl2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.txttime.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPrDes.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comTargetChilever.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comTargetPR.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comTargetDB.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
			this.groupControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.checkBox_History.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkBox_BugLog.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkBox_Join.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkBox_DataCheck.Properties)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// ToString supplies the text the combo box displays.
		/// </summary>
		private class comboxItem
		{
			/// <summary>
			/// The combo shows this text, and button_OK_Click's check on comTargetDB.Text compares
			/// against it.
			/// </summary>
			public override string ToString()
			{
				return showname;
			}
			public string DatabaseID
			{
				get { return m_DatabaseID; }
				set { m_DatabaseID = value; }
			}
			/// <summary>
			/// Filled from SUBDATABASEDES in MdbDataSet_Load. It defaults to "" so ToString never
			/// returns null.
			/// </summary>
			public string showname = "";
			private string m_DatabaseID = "";
		}

		/// <summary>
		/// E_Name is both the display text and the stored name.
		/// </summary>
		private class TargetPrItem
		{

			/// <summary>
			/// The version combo displays E_Name through this override.
			/// </summary>
			public override string ToString()
			{
				return m_showname;
			}
			public string E_Name
			{
				get { return m_showname; }
				set { m_showname = value; }
			}
			/// <summary>
			/// Used in comTargetPR_SelectedIndexChanged to find the version's sub-projects, and
			/// handed to frmProjectCreat.
			/// </summary>
			public string E_ID
			{
				get { return m_EID; }
				set { m_EID = value; }
			}
			/// <summary>
			/// Copied into txtPrDes when the version is selected.
			/// </summary>
			public string E_Des
			{
				get { return m_EDes; }
				set { m_EDes = value; }
			}
			private string m_showname = "";
			private string m_EID = "";
			private string m_EDes = "";
		}

		/// <summary>
		/// P_NAME is both the display text and the stored name. P_DESCRIBE fills the project
		/// description box.
		/// </summary>
		private class PrChildItem
		{
			/// <summary>
			/// This text becomes comTargetChilever.Text, which must not be empty for OK to pass.
			/// </summary>
			public override string ToString()
			{
				return m_showname;
			}
			public string P_NAME
			{
				get { return m_showname; }
				set { m_showname = value; }
			}
			/// <summary>
			/// Copied into m_Pid on selection and sent to SetProjcetId on OK.
			/// </summary>
			public string P_Id
			{
				get { return m_PID; }
				set { m_PID = value; }
			}
			public string P_DESCRIBE
			{
				get { return m_PDESCRIBE; }
				set { m_PDESCRIBE = value; }
			}
			private string m_showname = "";
			private string m_PID = "";
			private string m_PDESCRIBE = "";
		}
	}
}
