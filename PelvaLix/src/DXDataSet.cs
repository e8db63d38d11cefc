/*
 * Collects the settings for importing a list of .mdb files into a chosen sub-database, version and
 * sub-project, and hands them to the DataInspectSetI given by the caller. On load, sub-databases
 * of one type fill the first combo. Each selection then cascades through the SelectedIndexChanged
 * handlers into the next combo, and a sub-database change also rebuilds a checkable layer tree
 * through GetTreeDataset and AddLayerTree. The handlers write m_DatabaseID and m_Pid, which the
 * create buttons and OK read later. OK validates the input, pushes the settings into m_set and
 * sets DialogResult.OK, after which the caller can read DatabaseID, P_id and verTime.
 */
namespace PelvaLix
{
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using ZenroZo.Utility;

    /// <summary>
    /// Modal dialog. The caller builds it with the settings sink and the database type, shows it,
    /// and reads the result properties only when DialogResult is OK.
    /// </summary>
    public class DXDataSet : XtraForm
    {
        /// <summary>
        /// Disposed in Dispose only when it is not null.
        /// </summary>
        private IContainer components = null;
        private SimpleButton btn_del;
        private SimpleButton button_Clear;
        private SimpleButton button_Close;
        private SimpleButton button_NewEdition;
        private SimpleButton button_NewProject;
        private SimpleButton button_OK;
        private SimpleButton button_Path;
        private CheckEdit checkBox6;
        private ComboBoxEdit comTargetChilever;
        private ComboBoxEdit comTargetDB;
        private ComboBoxEdit comTargetPR;
        /// <summary>
        /// Settings sink. It is written only in button_OK_Click, and only after every validation
        /// has passed.
        /// </summary>
        private DataInspectSetI m_set;
        /// <summary>
        /// Two methods write this. button_Path_Click stores the last file pick here, and
        /// button_OK_Click rebuilds it from listView1, so the list view decides which files are
        /// imported.
        /// </summary>
        private string[] mdbfiles;
        /// <summary>
        /// Written by comTargetDB_SelectedIndexChanged. It is read by the new-version button, the
        /// new-project button, OK and the DatabaseID property, and it stays null until a
        /// sub-database has been selected.
        /// </summary>
        private string m_DatabaseID;
        /// <summary>
        /// Value matched against the type column of subdatabaselist when the first combo is filled
        /// on load.
        /// </summary>
        private string m_DataBaseType;
        private string m_Pid;
        private ImageList imageList2;
        private CheckEdit checkBox_BugLog;
        private CheckEdit checkBox_DataCheck;
        private CheckEdit checkBox_History;
        private CheckEdit checkBox_Join;
        private GroupControl groupControl1;
        private GroupControl groupControl2;
        private Label label1;
        private LabelControl label2;
        private LabelControl labelControl1;
        private LabelControl labelControl2;
        private LabelControl labelControl3;
        private LabelControl labelControl4;
        private LabelControl labelControl5;
        private ListView listView1;
        private ColumnHeader columnHeader1;
        private OpenFileDialog openFileDialog1;
        private RadioButton radioButton1_YS;
        private RadioButton radioButton_Custom;
        private RadioButton radioButton_First;
        private TextEdit txtPrDes;
        private TextEdit txttime;
        /// <summary>
        /// Stays empty until OK succeeds, then holds the server time string that verTime returns.
        /// </summary>
        private string verTimeStr = "";

        /// <summary>
        /// The controls exist once InitializeComponent has run, but no database access happens
        /// until the Load event. Both fields are therefore set before MdbDataSet_Load reads
        /// m_DataBaseType.
        /// </summary>
        public DXDataSet(DataInspectSetI DataInspectSet, string DataBaseType)
        {
            this.InitializeComponent();
            this.m_set = DataInspectSet;
            this.m_DataBaseType = DataBaseType;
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
        /// Doubles single quotes so a value can sit inside a quoted SQL literal, for example O'Neil
        /// becomes O''Neil. A null value gives an empty string rather than throwing.
        /// </summary>
        private static string SqlText(object value)
        {
            if (value == null)
            {
                return "";
            }
            // Only single quotes change; every other character passes through as ToString produced
            // it.
            return value.ToString().Replace("'", "''");
        }

        private void MdbDataSet_Load(object sender, EventArgs e)
        {
            // Sub-databases of the type passed to the constructor fill the first combo. Setting
            // SelectedIndex to 0 raises comTargetDB_SelectedIndexChanged, which in turn fills the
            // version combo, the sub-project combo and the layer tree, so the whole chain is ready
            // when the dialog opens.
            DataTable dBTable = DbUtil.GetInstance.GetDBTable("select * from subdatabaselist where type='" + SqlText(this.m_DataBaseType) + "'");
            // A null table leaves the combo empty. The cascade then never runs, and the version
            // list, sub-project list and tree stay empty.
            if (dBTable != null)
            {
                comboxItem item = new comboxItem();
                foreach (DataRow row in dBTable.Rows)
                {
                    item = new comboxItem();
                    // The combo shows SUBDATABASEDES through comboxItem.ToString, while DATABASEID
                    // travels with the item for later queries.
                    item.showname = row["SUBDATABASEDES"].ToString();
                    item.DatabaseID = row["DATABASEID"].ToString();
                    this.comTargetDB.Properties.Items.Add(item);
                }
                this.comTargetDB.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Fills the children of a tree node. A node without a parent is a sub-database, and it
        /// gets its dataset names. A node with a parent is a dataset, and it gets its layers,
        /// grouped by type in the order A, P, L, R, with image indices 5, 2, 3 and 4.
        /// </summary>
        public void AddLayerTree(TreeNode node)
        {
            // Clearing first means calling this again on the same node rebuilds its children
            // instead of adding duplicates.
            node.Nodes.Clear();
            // comTargetDB_SelectedIndexChanged adds a dataset node to its sub-database node before
            // calling here, so that call always takes this parent branch.
            if (node.Parent != null)
            {
                // Any failure inside, for example indexing [0] on an empty lookup result, ends
                // here silently. The node keeps only the children added before the failure.
                try
                {
                    string selectCommandText = "select databaseid from subdatabaselist where subdatabasedes='" + SqlText(node.Parent.Text) + "'";
                    ArrayList fieldValue = new ArrayList();
                    // The parent's text is a sub-database description, and it is turned back into
                    // an id because the tree stores only display text.
                    fieldValue = DbUtil.GetInstance.GetFieldValue("databaseid", selectCommandText);
                    // Only the first match of each lookup is used, so duplicate descriptions or
                    // dataset names resolve to whichever row the database returns first.
                    string datasetIdSql = "select id  from datasetlist where datasetchnname='" + SqlText(node.Text) + "'and databaseid='" + SqlText(fieldValue[0]) + "'";
                    fieldValue = DbUtil.GetInstance.GetFieldValue("id", datasetIdSql);
                    string layerNameSql = "select  layerchnname from layerlist where datasetid ='" + SqlText(fieldValue[0]) + "'";
                    string layerTypeSql = "select  type from layerlist where datasetid ='" + SqlText(fieldValue[0]) + "'";
                    ArrayList layerTypes = new ArrayList();
                    int imageIndex = 0;
                    // The type list and the name list come from two separate queries and are read
                    // as parallel by index, so entry i of each must describe the same layer.
                    layerTypes = DbUtil.GetInstance.GetFieldValue("type", layerTypeSql);
                    ArrayList layerNames = DbUtil.GetInstance.GetFieldValue("layerchnname", layerNameSql);
                    // Each pass over the list adds only one type, which keeps all layers of a type
                    // together under the dataset.
                    for (int i = 0; i < layerNames.Count; i++)
                    {
                        // ToUpper makes the match case-insensitive. With types [P, a, L] and names
                        // [x, y, z], the passes add y, then x, then z; a type outside A, P, L and
                        // R is never added.
                        if (layerTypes[i].ToString().ToUpper() == "A")
                        {
                            imageIndex = 5;
                            node.Nodes.Add(new TreeNode(layerNames[i].ToString(), imageIndex, imageIndex));
                        }
                    }
                    for (int j = 0; j < layerNames.Count; j++)
                    {
                        if (layerTypes[j].ToString().ToUpper() == "P")
                        {
                            imageIndex = 2;
                            node.Nodes.Add(new TreeNode(layerNames[j].ToString(), imageIndex, imageIndex));
                        }
                    }
                    for (int k = 0; k < layerNames.Count; k++)
                    {
                        if (layerTypes[k].ToString().ToUpper() == "L")
                        {
                            imageIndex = 3;
                            node.Nodes.Add(new TreeNode(layerNames[k].ToString(), imageIndex, imageIndex));
                        }
                    }
                    for (int m = 0; m < layerNames.Count; m++)
                    {
                        if (layerTypes[m].ToString().ToUpper() == "R")
                        {
                            imageIndex = 4;
                            node.Nodes.Add(new TreeNode(layerNames[m].ToString(), imageIndex, imageIndex));
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
            else
            {
                // A root node is a sub-database, so the dataset names are listed directly under
                // it.
                ArrayList datasetNames = new ArrayList();
                string subDatabaseIdSql = "select databaseid from subdatabaselist where subdatabasedes='" + SqlText(node.Text) + "'";
                // This branch has no try, so an empty id lookup throws out of AddLayerTree to its
                // caller.
                string subDatabaseId = DbUtil.GetInstance.GetFieldValue("databaseid", subDatabaseIdSql)[0].ToString();
                string datasetNameSql = "select distinct datasetchnname from datasetlist where databaseid='" + SqlText(subDatabaseId) + "'";
                datasetNames = DbUtil.GetInstance.GetFieldValue("datasetchnname", datasetNameSql);
                for (int n = 0; n < datasetNames.Count; n++)
                {
                    // Dataset children get an empty key and image index 1, the same image
                    // GetTreeDataset uses for datasets.
                    node.Nodes.Add("", datasetNames[n].ToString(), 1, 1);
                }
            }
        }

        /// <summary>
        /// Opens the dialog that creates a new version for the selected sub-database. Afterwards
        /// the sub-database change handler runs again so the new version appears in the list.
        /// DialogResult is reset to None so the click does not close this form.
        /// </summary>
        private void button5_Click(object sender, EventArgs e)
        {
            // A version belongs to a sub-database, so creating one needs a selected sub-database.
            if (this.comTargetDB.SelectedItem == null)
            {
                XtraMessageBox.Show("请先选择一个数据子库！", "注意");
            }
            else
            {
                // The dialog receives the id recorded by the last sub-database selection, not the
                // combo text.
                frmEditionCreat creat = new frmEditionCreat(this.m_DatabaseID);
                creat.ShowDialog();
                // The handler ignores sender and e, so it can be called with nulls. It also clears
                // the version, the sub-project and the layer tree, and rebuilds them.
                this.comTargetDB_SelectedIndexChanged(null, null);
                base.DialogResult = DialogResult.None;
            }
        }

        /// <summary>
        /// Removed rows are not imported, because OK reads the file list from the list view and not
        /// from mdbfiles.
        /// </summary>
        private void btn_del_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in this.listView1.SelectedItems)
            {
                item.Remove();
            }
        }

        /// <summary>
        /// With the list empty, OK stops at its first check and shows the no-file message.
        /// </summary>
        private void button_Clear_Click(object sender, EventArgs e)
        {
            this.listView1.Items.Clear();
        }

        /// <summary>
        /// When the form is shown modally, Close without a DialogResult makes ShowDialog return
        /// Cancel, and m_set has not been given any settings.
        /// </summary>
        private void button_Close_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        /// <summary>
        /// Creates a sub-project under the selected version, then reloads the sub-project list.
        /// DialogResult is reset to None to keep this form open.
        /// </summary>
        private void button_NewProject_Click(object sender, EventArgs e)
        {
            // A sub-project is attached to a version, so a version has to be selected first.
            if (this.comTargetPR.SelectedItem == null)
            {
                XtraMessageBox.Show("请先选择一个工程！", "注意");
            }
            else
            {
                // The new sub-project is tied to both the selected version's E_ID and the current
                // sub-database id.
                frmProjectCreat creat = new frmProjectCreat(((TargetPrItem)this.comTargetPR.SelectedItem).E_ID, this.m_DatabaseID);
                creat.ShowDialog();
                // Re-running the version handler reloads the sub-project combo and selects its
                // first entry, which updates m_Pid.
                this.comTargetPR_SelectedIndexChanged(null, null);
                base.DialogResult = DialogResult.None;
            }
        }

        /// <summary>
        /// The checks run in a fixed order: files, then sub-database, then version, then
        /// sub-project. The first check that fails sets DialogResult to None, which keeps the
        /// dialog open. Settings are passed to m_set only after every check has passed.
        /// </summary>
        private void button_OK_Click(object sender, EventArgs e)
        {
            // The file array is rebuilt from the rows now in the list view, replacing whatever the
            // last file pick stored.
            this.mdbfiles = new string[this.listView1.Items.Count];
            for (int i = 0; i < this.listView1.Items.Count; i++)
            {
                this.mdbfiles[i] = this.listView1.Items[i].Text;
            }
            if ((this.mdbfiles == null) || (this.mdbfiles.Length == 0))
            {
                base.DialogResult = DialogResult.None;
                XtraMessageBox.Show("请选择需要入库的Mdb文件！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else if (this.comTargetDB.Text.Trim() == "")
            {
                XtraMessageBox.Show("请选择目标数据库", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                base.DialogResult = DialogResult.None;
            }
            else if (this.comTargetPR.Text.Trim() == "")
            {
                XtraMessageBox.Show("请选择数据所属工程", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                base.DialogResult = DialogResult.None;
            }
            else if (this.comTargetChilever.Text.Trim() == "")
            {
                XtraMessageBox.Show("请选择数据的子工程", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                // The description box is enabled again so the user can work in the sub-project
                // area.
                this.txttime.Enabled = true;
                base.DialogResult = DialogResult.None;
            }
            else
            {
                // Every setter call below happens only on this branch, so a failed check leaves
                // m_set unchanged.
                this.m_set.SetCadPaths(this.mdbfiles);
                this.m_set.SetDataInspect(this.checkBox_DataCheck.Checked);
                this.m_set.SetErrorLog(this.checkBox_BugLog.Checked);
                this.m_set.SetJointData(this.checkBox_Join.Checked);
                this.m_set.SetOldData2History(this.checkBox_History.Checked);
                this.m_set.SetImpDatabaseID(this.m_DatabaseID);
                // The HisCon flag is always passed as false from this dialog.
                this.m_set.SetHisCon(false);
                // If none of the radio buttons is checked, the import kind stays FirstTimeImp.
                ImpKind firstTimeImp = ImpKind.FirstTimeImp;
                // radioButton_Custom starts checked and radioButton1_YS is hidden, so with the
                // defaults the kind sent is TFUpdate.
                if (this.radioButton_First.Checked)
                {
                    firstTimeImp = ImpKind.FirstTimeImp;
                }
                else if (this.radioButton_Custom.Checked)
                {
                    firstTimeImp = ImpKind.TFUpdate;
                }
                else if (this.radioButton1_YS.Checked)
                {
                    firstTimeImp = ImpKind.YSUpdate;
                }
                this.m_set.SetImpKind(firstTimeImp);
                // Only the third tree level is read, which is sub-database, then dataset, then
                // layer. Each checked layer name is mapped to its full name and followed by ';',
                // so two layers a and b give "a;b;".
                if (this.checkBox6.Checked)
                {
                    string layerFullNames = "";
                    for (int i = 0; i < this.treeView1.Nodes.Count; i++)
                    {
                        for (int j = 0; j < this.treeView1.Nodes[i].Nodes.Count; j++)
                        {
                            for (int k = 0; k < this.treeView1.Nodes[i].Nodes[j].Nodes.Count; k++)
                            {
                                if (this.treeView1.Nodes[i].Nodes[j].Nodes[k].Checked)
                                {
                                    // The full name is looked up by layer display name alone, and
                                    // only the first row is used. No matching row makes the [0]
                                    // index throw before DialogResult is set.
                                    string selectCommandText = "select LAYERFULLNAME from layerlist where layerchnname='" + SqlText(this.treeView1.Nodes[i].Nodes[j].Nodes[k].Text) + "'";
                                    string layerFullName = DbUtil.GetInstance.GetFieldValue("LAYERFULLNAME", selectCommandText)[0].ToString();
                                    layerFullNames = layerFullNames + layerFullName + ";";
                                }
                            }
                        }
                    }
                    this.m_set.SetImpsdelayer(layerFullNames);
                }
                // The version time comes from the server clock at the moment OK is pressed, not
                // from the local machine.
                this.verTimeStr = DbUtil.GetInstance.GetServerNowDateStr();
                // m_Pid is set only when a sub-project is selected, so this value follows the
                // sub-project combo.
                this.m_set.SetProjcetId(this.P_id);
                this.m_set.SetVersionTimeStr(this.verTimeStr);
                // Setting DialogResult to OK on a modal form closes it, and ShowDialog returns OK
                // to the caller.
                base.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Chosen files are added after the ones already listed. Duplicates are not filtered out.
        /// </summary>
        private void button_Path_Click(object sender, EventArgs e)
        {
            // ValidateNames makes the dialog accept only valid file names.
            this.openFileDialog1.ValidateNames = true;
            // The file name box starts with today's date.
            this.openFileDialog1.FileName = DateTime.Now.Date.ToShortDateString();
            // Only .mdb files are offered, and Multiselect allows several to be added in one pick.
            this.openFileDialog1.Filter = "个人空间数据库（*.mdb）|*.mdb";
            this.openFileDialog1.Multiselect = true;
            if (this.openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // FileNames holds every selected path, and each becomes one row in the list view.
                this.mdbfiles = this.openFileDialog1.FileNames;
                for (int i = 0; i < this.mdbfiles.Length; i++)
                {
                    ListViewItem item = new ListViewItem();
                    item.Text = this.mdbfiles[i];
                    this.listView1.Items.Add(item);
                }
            }
        }

        /// <summary>
        /// The layer tree can be used only while partial layer update is checked.
        /// </summary>
        private void checkBox6_CheckedChanged(object sender, EventArgs e)
        {
            this.treeView1.Enabled = this.checkBox6.Checked;
        }

        /// <summary>
        /// Shows the sub-project description and records its id for the import.
        /// </summary>
        private void comTargetChilever_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The type test also rejects a null selection, which happens after the combo is
            // cleared.
            if (this.comTargetChilever.SelectedItem is PrChildItem)
            {
                PrChildItem selectedItem = (PrChildItem)this.comTargetChilever.SelectedItem;
                if (selectedItem != null)
                {
                    // txttime holds the sub-project description, and m_Pid keeps the id that OK
                    // passes to SetProjcetId.
                    this.txttime.Text = selectedItem.P_DESCRIBE;
                    this.m_Pid = selectedItem.P_Id;
                }
            }
        }

        /// <summary>
        /// Changing the sub-database clears the version, the sub-project and both description boxes
        /// before reloading them. This way nothing from the previous sub-database stays selected.
        /// Selecting the first version raises the version handler, which then fills the
        /// sub-projects.
        /// </summary>
        private void comTargetDB_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This runs both on a user choice and when called from button5_Click with null
            // arguments; the sender is not used.
            if (this.comTargetDB.SelectedItem is comboxItem)
            {
                this.comTargetPR.Properties.Items.Clear();
                this.comTargetPR.Text = "";
                this.txtPrDes.Text = "";
                this.comTargetChilever.Properties.Items.Clear();
                this.comTargetChilever.Text = "";
                this.txttime.Text = "";
                comboxItem selectedItem = new comboxItem();
                selectedItem = (comboxItem)this.comTargetDB.SelectedItem;
                if (selectedItem != null)
                {
                    // Only versions of the selected sub-database whose end column differs from the
                    // literal marker are listed.
                    DataTable dBTable = DbUtil.GetInstance.GetDBTable("select * from version_edition where DATABASEID ='" + SqlText(selectedItem.DatabaseID) + "' and end<>'是'");
                    if (dBTable != null)
                    {
                        TargetPrItem editionItem = new TargetPrItem();
                        foreach (DataRow row in dBTable.Rows)
                        {
                            editionItem = new TargetPrItem();
                            editionItem.E_ID = row["E_id"].ToString();
                            editionItem.E_Name = row["E_Name"].ToString();
                            editionItem.E_Des = row["e_DESCRIBE"].ToString();
                            this.comTargetPR.Properties.Items.Add(editionItem);
                        }
                        if (this.comTargetPR.Properties.Items.Count > 0)
                        {
                            // Selecting the first version raises comTargetPR_SelectedIndexChanged,
                            // which fills the sub-projects.
                            this.comTargetPR.SelectedIndex = 0;
                        }
                    }
                    // The id is kept for the import and for creating new versions.
                    this.m_DatabaseID = selectedItem.DatabaseID;
                }
            }
            // The tree is rebuilt and disabled every time the sub-database changes, so any earlier
            // layer choice is dropped even if the partial-update box stays checked.
            this.treeView1.ImageList = this.imageList2;
            this.treeView1.Enabled = false;
            try
            {
                this.treeView1.Nodes.Clear();
                comboxItem targetDatabase = new comboxItem();
                // If nothing is selected, the cast yields null, and reading DatabaseID throws. The
                // catch below then shows the message and the tree stays empty.
                targetDatabase = (comboxItem)this.comTargetDB.SelectedItem;
                TreeNodeCollection treeDataset = this.GetTreeDataset(targetDatabase.DatabaseID);
                foreach (TreeNode node in treeDataset)
                {
                    int datasetIndex;
                    // New nodes are built because the nodes from GetTreeDataset belong to another
                    // TreeView, and a node that already belongs to one tree cannot be added to a
                    // second.
                    TreeNode subDatabaseNode = new TreeNode(node.Text);
                    for (datasetIndex = 0; datasetIndex < node.Nodes.Count; datasetIndex++)
                    {
                        TreeNode datasetNode = new TreeNode();
                        datasetNode.Text = node.Nodes[datasetIndex].Text;
                        // Image index 1 matches the dataset image used in AddLayerTree and
                        // GetTreeDataset.
                        datasetNode.ImageIndex = 1;
                        subDatabaseNode.Nodes.Add(datasetNode);
                        // Each dataset node is given its layer children here. The tree that
                        // GetTreeDataset returns holds only sub-database and dataset levels.
                        this.AddLayerTree(datasetNode);
                        node.Expand();
                    }
                    subDatabaseNode.Expand();
                    this.treeView1.Nodes.Add(subDatabaseNode);
                }
            }
            catch (Exception exception)
            {
                // The message is shown, and the tree keeps any sub-database nodes added before the
                // failure.
                XtraMessageBox.Show(exception.Message);
            }
        }

        /// <summary>
        /// Clears the sub-project list and reloads it from the projects linked to the selected
        /// version. Selecting the first entry updates m_Pid.
        /// </summary>
        private void comTargetPR_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clearing happens before the selection test, so a missing version leaves the
            // sub-project combo empty.
            this.comTargetChilever.Properties.Items.Clear();
            this.comTargetChilever.Text = "";
            this.txttime.Text = "";
            if (this.comTargetPR.SelectedItem is TargetPrItem)
            {
                TargetPrItem selectedItem = new TargetPrItem();
                selectedItem = (TargetPrItem)this.comTargetPR.SelectedItem;
                if (selectedItem != null)
                {
                    this.txtPrDes.Text = selectedItem.E_Des;
                    // The inner select picks the project ids linked to the version in
                    // Version_Edition_Project. The join then fetches each project's name and
                    // description, and distinct drops repeated rows.
                    string projectSql = "SELECT distinct P_NAME,P_DESCRIBE,d.P_Id FROM(select p_id from Version_Edition_Project a where a.e_id=" + selectedItem.E_ID + ")c, version_Project d where c.p_id=d.p_id";
                    DataTable dBTable = DbUtil.GetInstance.GetDBTable(projectSql);
                    if (dBTable != null)
                    {
                        PrChildItem childItem = new PrChildItem();
                        foreach (DataRow row in dBTable.Rows)
                        {
                            childItem = new PrChildItem();
                            childItem.P_NAME = row["P_NAME"].ToString();
                            childItem.P_Id = row["P_Id"].ToString();
                            childItem.P_DESCRIBE = row["P_DESCRIBE"].ToString();
                            this.comTargetChilever.Properties.Items.Add(childItem);
                        }
                        if (this.comTargetChilever.Properties.Items.Count > 0)
                        {
                            // Selecting the first entry raises
                            // comTargetChilever_SelectedIndexChanged, which fills txttime and
                            // m_Pid.
                            this.comTargetChilever.SelectedIndex = 0;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Creates, positions and wires every control and hooks Load to MdbDataSet_Load. It sets
        /// the defaults the handlers depend on: radioButton_Custom checked, checkBox_BugLog and
        /// checkBox_Join checked, radioButton1_YS hidden, and treeView1 with check boxes raising
        /// treeView1_AfterCheck. The imageList2 entries are in index order 0 to 6, and indices 1 to
        /// 5 match the dataset and layer images used when the tree is built.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DXDataSet));
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.imageList2 = new System.Windows.Forms.ImageList();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.radioButton_First = new System.Windows.Forms.RadioButton();
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeader1 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.label1 = new System.Windows.Forms.Label();
            this.radioButton_Custom = new System.Windows.Forms.RadioButton();
            this.radioButton1_YS = new System.Windows.Forms.RadioButton();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.checkBox_History = new DevExpress.XtraEditors.CheckEdit();
            this.checkBox_BugLog = new DevExpress.XtraEditors.CheckEdit();
            this.checkBox_Join = new DevExpress.XtraEditors.CheckEdit();
            this.checkBox_DataCheck = new DevExpress.XtraEditors.CheckEdit();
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
            this.checkBox6 = new DevExpress.XtraEditors.CheckEdit();
            this.label2 = new DevExpress.XtraEditors.LabelControl();
            this.button_Path = new DevExpress.XtraEditors.SimpleButton();
            this.button_Clear = new DevExpress.XtraEditors.SimpleButton();
            this.btn_del = new DevExpress.XtraEditors.SimpleButton();
            this.button_OK = new DevExpress.XtraEditors.SimpleButton();
            this.button_Close = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkBox_History.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBox_BugLog.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBox_Join.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBox_DataCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txttime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPrDes.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comTargetChilever.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comTargetPR.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comTargetDB.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBox6.Properties)).BeginInit();
            this.SuspendLayout();
            this.treeView1.CheckBoxes = true;
            this.treeView1.Location = new System.Drawing.Point(510, 313);
            this.treeView1.Name = "treeView1";
            this.treeView1.Size = new System.Drawing.Size(282, 224);
            this.treeView1.TabIndex = 22;
            this.treeView1.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterCheck);
            this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList2.Images.SetKeyName(0, "图层.bmp");
            this.imageList2.Images.SetKeyName(1, "图层可选设置.ico");
            this.imageList2.Images.SetKeyName(2, "变灰_02_.ico");
            this.imageList2.Images.SetKeyName(3, "变灰_04_.ico");
            this.imageList2.Images.SetKeyName(4, "变灰_03_.ico");
            this.imageList2.Images.SetKeyName(5, "未命名.bmp");
            this.imageList2.Images.SetKeyName(6, "CAD.jpg");
            this.openFileDialog1.FileName = "openFileDialog1";
            this.radioButton_First.AutoSize = true;
            this.radioButton_First.Location = new System.Drawing.Point(28, 12);
            this.radioButton_First.Name = "radioButton_First";
            this.radioButton_First.Size = new System.Drawing.Size(85, 18);
            this.radioButton_First.TabIndex = 34;
            this.radioButton_First.Text = "普查库建立";
            this.radioButton_First.UseVisualStyleBackColor = true;
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.listView1.FullRowSelect = true;
            this.listView1.Location = new System.Drawing.Point(32, 289);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(461, 248);
            this.listView1.TabIndex = 35;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.columnHeader1.Text = "将入库的pdb文件";
            this.columnHeader1.Width = 457;
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(210, 626);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(0, 14);
            this.label1.TabIndex = 46;
            this.radioButton_Custom.AutoSize = true;
            this.radioButton_Custom.Checked = true;
            this.radioButton_Custom.Location = new System.Drawing.Point(255, 12);
            this.radioButton_Custom.Name = "radioButton_Custom";
            this.radioButton_Custom.Size = new System.Drawing.Size(109, 18);
            this.radioButton_Custom.TabIndex = 48;
            this.radioButton_Custom.TabStop = true;
            this.radioButton_Custom.Text = "按图幅范围更新";
            this.radioButton_Custom.UseVisualStyleBackColor = true;
            this.radioButton1_YS.AutoSize = true;
            this.radioButton1_YS.Location = new System.Drawing.Point(510, 12);
            this.radioButton1_YS.Name = "radioButton1_YS";
            this.radioButton1_YS.Size = new System.Drawing.Size(85, 18);
            this.radioButton1_YS.TabIndex = 49;
            this.radioButton1_YS.Text = "要素级更新";
            this.radioButton1_YS.UseVisualStyleBackColor = true;
            this.radioButton1_YS.Visible = false;
            this.groupControl1.Controls.Add(this.checkBox_History);
            this.groupControl1.Controls.Add(this.checkBox_BugLog);
            this.groupControl1.Controls.Add(this.checkBox_Join);
            this.groupControl1.Controls.Add(this.checkBox_DataCheck);
            this.groupControl1.Location = new System.Drawing.Point(32, 46);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(760, 67);
            this.groupControl1.TabIndex = 50;
            this.groupControl1.Text = "流程定制";
            this.checkBox_History.Location = new System.Drawing.Point(521, 34);
            this.checkBox_History.Name = "checkBox_History";
            this.checkBox_History.Properties.Caption = "旧数据转为历史数据";
            this.checkBox_History.Size = new System.Drawing.Size(148, 19);
            this.checkBox_History.TabIndex = 3;
            this.checkBox_BugLog.EditValue = true;
            this.checkBox_BugLog.Location = new System.Drawing.Point(368, 34);
            this.checkBox_BugLog.Name = "checkBox_BugLog";
            this.checkBox_BugLog.Properties.Caption = "错误记录";
            this.checkBox_BugLog.Size = new System.Drawing.Size(70, 19);
            this.checkBox_BugLog.TabIndex = 2;
            this.checkBox_Join.EditValue = true;
            this.checkBox_Join.Location = new System.Drawing.Point(200, 34);
            this.checkBox_Join.Name = "checkBox_Join";
            this.checkBox_Join.Properties.Caption = "街边处理";
            this.checkBox_Join.Size = new System.Drawing.Size(74, 19);
            this.checkBox_Join.TabIndex = 1;
            this.checkBox_DataCheck.Location = new System.Drawing.Point(26, 32);
            this.checkBox_DataCheck.Name = "checkBox_DataCheck";
            this.checkBox_DataCheck.Properties.Caption = "数据监理";
            this.checkBox_DataCheck.Size = new System.Drawing.Size(96, 19);
            this.checkBox_DataCheck.TabIndex = 0;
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
            this.groupControl2.Location = new System.Drawing.Point(32, 119);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new System.Drawing.Size(760, 162);
            this.groupControl2.TabIndex = 51;
            this.groupControl2.Text = "入库参数设置";
            this.button_NewProject.Location = new System.Drawing.Point(648, 120);
            this.button_NewProject.Name = "button_NewProject";
            this.button_NewProject.Size = new System.Drawing.Size(96, 24);
            this.button_NewProject.TabIndex = 11;
            this.button_NewProject.Text = "创建子工程";
            this.button_NewProject.Click += new System.EventHandler(this.button_NewProject_Click);
            this.button_NewEdition.Location = new System.Drawing.Point(648, 76);
            this.button_NewEdition.Name = "button_NewEdition";
            this.button_NewEdition.Size = new System.Drawing.Size(96, 24);
            this.button_NewEdition.TabIndex = 10;
            this.button_NewEdition.Text = "创建新版本";
            this.button_NewEdition.Click += new System.EventHandler(this.button5_Click);
            this.txttime.Location = new System.Drawing.Point(416, 123);
            this.txttime.Name = "txttime";
            this.txttime.Size = new System.Drawing.Size(212, 21);
            this.txttime.TabIndex = 9;
            this.txtPrDes.Location = new System.Drawing.Point(416, 79);
            this.txtPrDes.Name = "txtPrDes";
            this.txtPrDes.Size = new System.Drawing.Size(214, 21);
            this.txtPrDes.TabIndex = 8;
            this.comTargetChilever.Location = new System.Drawing.Point(104, 123);
            this.comTargetChilever.Name = "comTargetChilever";
            this.comTargetChilever.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comTargetChilever.Size = new System.Drawing.Size(224, 21);
            this.comTargetChilever.TabIndex = 7;
            this.comTargetChilever.SelectedIndexChanged += new System.EventHandler(this.comTargetChilever_SelectedIndexChanged);
            this.comTargetPR.Location = new System.Drawing.Point(104, 80);
            this.comTargetPR.Name = "comTargetPR";
            this.comTargetPR.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comTargetPR.Size = new System.Drawing.Size(225, 21);
            this.comTargetPR.TabIndex = 6;
            this.comTargetPR.SelectedIndexChanged += new System.EventHandler(this.comTargetPR_SelectedIndexChanged);
            this.labelControl5.Location = new System.Drawing.Point(346, 126);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(52, 14);
            this.labelControl5.TabIndex = 5;
            this.labelControl5.Text = "工程描述:";
            this.labelControl4.Location = new System.Drawing.Point(346, 79);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(52, 14);
            this.labelControl4.TabIndex = 4;
            this.labelControl4.Text = "版本描述:";
            this.comTargetDB.Location = new System.Drawing.Point(104, 34);
            this.comTargetDB.Name = "comTargetDB";
            this.comTargetDB.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comTargetDB.Size = new System.Drawing.Size(650, 21);
            this.comTargetDB.TabIndex = 3;
            this.comTargetDB.SelectedIndexChanged += new System.EventHandler(this.comTargetDB_SelectedIndexChanged);
            this.labelControl3.Location = new System.Drawing.Point(29, 126);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(52, 14);
            this.labelControl3.TabIndex = 2;
            this.labelControl3.Text = "版本工程:";
            this.labelControl2.Location = new System.Drawing.Point(29, 79);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(52, 14);
            this.labelControl2.TabIndex = 1;
            this.labelControl2.Text = "数据版本:";
            this.labelControl1.Location = new System.Drawing.Point(17, 37);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(64, 14);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "目标数据库:";
            this.checkBox6.Location = new System.Drawing.Point(508, 287);
            this.checkBox6.Name = "checkBox6";
            this.checkBox6.Properties.Caption = "部分SDE图层更新";
            this.checkBox6.Size = new System.Drawing.Size(126, 19);
            this.checkBox6.TabIndex = 52;
            this.checkBox6.CheckedChanged += new System.EventHandler(this.checkBox6_CheckedChanged);
            this.label2.Location = new System.Drawing.Point(32, 562);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(62, 14);
            this.label2.TabIndex = 53;
            this.label2.Text = "PDB数据源:";
            this.button_Path.Location = new System.Drawing.Point(115, 553);
            this.button_Path.Name = "button_Path";
            this.button_Path.Size = new System.Drawing.Size(87, 32);
            this.button_Path.TabIndex = 54;
            this.button_Path.Text = "打开";
            this.button_Path.Click += new System.EventHandler(this.button_Path_Click);
            this.button_Clear.Location = new System.Drawing.Point(234, 553);
            this.button_Clear.Name = "button_Clear";
            this.button_Clear.Size = new System.Drawing.Size(87, 32);
            this.button_Clear.TabIndex = 55;
            this.button_Clear.Text = "清空";
            this.button_Clear.Click += new System.EventHandler(this.button_Clear_Click);
            this.btn_del.Location = new System.Drawing.Point(355, 553);
            this.btn_del.Name = "btn_del";
            this.btn_del.Size = new System.Drawing.Size(87, 32);
            this.btn_del.TabIndex = 56;
            this.btn_del.Text = "删除";
            this.btn_del.Click += new System.EventHandler(this.btn_del_Click);
            this.button_OK.Location = new System.Drawing.Point(579, 553);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(87, 32);
            this.button_OK.TabIndex = 57;
            this.button_OK.Text = "开始入库(&S)";
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            this.button_Close.Location = new System.Drawing.Point(694, 553);
            this.button_Close.Name = "button_Close";
            this.button_Close.Size = new System.Drawing.Size(87, 32);
            this.button_Close.TabIndex = 58;
            this.button_Close.Text = "退出(&E)";
            this.button_Close.Click += new System.EventHandler(this.button_Close_Click);
            this.AutoScaleDimensions = new System.Drawing.SizeF(7f, 14f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(819, 595);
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
            this.Controls.Add(this.label1);
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.radioButton_First);
            this.Controls.Add(this.treeView1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DXDataSet";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "地形数据监理入库";
            this.Load += new System.EventHandler(this.MdbDataSet_Load);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkBox_History.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBox_BugLog.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBox_Join.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBox_DataCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            this.groupControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txttime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPrDes.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comTargetChilever.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comTargetPR.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comTargetDB.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBox6.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Moves a checked state up to every ancestor. Unchecking a node leaves its parents as they
        /// are.
        /// </summary>
        public static void ParentCheck(TreeNode node)
        {
            // For example, checking a layer checks its dataset and then its sub-database. The
            // parents set here raise AfterCheck with an Unknown action, so no downward cascade
            // follows.
            if (node.Checked)
            {
                if (node.Parent != null)
                {
                    node.Parent.Checked = node.Checked;
                    // Recursion ends at a root node, where Parent is null.
                    ParentCheck(node.Parent);
                }
            }
        }

        /// <summary>
        /// Sets the given state on a node and on all of its descendants.
        /// </summary>
        private void SetNodeCheckStatus(TreeNode tn, bool Checked)
        {
            if (tn != null)
            {
                // Checking a dataset node checks every layer under it. Because OK reads only the
                // layer level, those layers are what get imported.
                if (tn.Nodes.Count != 0)
                {
                    tn.Checked = Checked;
                    foreach (TreeNode node in tn.Nodes)
                    {
                        node.Checked = Checked;
                        this.SetNodeCheckStatus(node, Checked);
                    }
                }
                else
                {
                    tn.Checked = Checked;
                }
            }
        }

        /// <summary>
        /// Checking a leaf also applies the same state to a sibling that has the same non-empty Name
        /// but different text. Cascading runs only for user actions: changes made in code report
        /// TreeViewAction.Unknown. Because of this, the nested Checked assignments in
        /// SetNodeCheckStatus and ParentCheck do not cascade again.
        /// </summary>
        private void treeView1_AfterCheck(object sender, TreeViewEventArgs e)
        {
            TreeNode node = e.Node;
            if (node != null)
            {
                // LastNode is null only for a node without children, so only leaves take part in
                // sibling matching.
                if ((node.LastNode == null) && (node.Parent != null) && !string.IsNullOrEmpty(node.Name))
                {
                    foreach (TreeNode siblingNode in node.Parent.Nodes)
                    {
                        if (((siblingNode.Name == node.Name) && (siblingNode.Text != node.Text)) && (siblingNode.Checked != node.Checked))
                        {
                            siblingNode.Checked = node.Checked;
                            // Only the first matching sibling is updated.
                            break;
                        }
                    }
                }
                if (e.Action != TreeViewAction.Unknown)
                {
                    // A user check goes down to all descendants first and then up to the
                    // ancestors. Unchecking a layer therefore leaves its dataset checked, which OK
                    // ignores because it reads only the layer level.
                    this.SetNodeCheckStatus(node, node.Checked);
                    ParentCheck(node);
                }
            }
        }

        /// <summary>
        /// Builds sub-database nodes, each with its dataset children, in a detached TreeView. The
        /// placeholder node makes index 0 exist so it can be replaced by assignment; a node is
        /// added for each further sub-database. Errors are shown to the user and do not propagate,
        /// and the collection is returned as far as it was built.
        /// </summary>
        public TreeNodeCollection GetTreeDataset(string databaseid)
        {
            // The detached view owns every node built here, and the returned collection belongs to
            // it.
            TreeView view = new TreeView();
            TreeNode node = new TreeNode();
            view.Nodes.Add(node);
            TreeNodeCollection nodes = view.Nodes;
            try
            {
                ArrayList fieldValue = new ArrayList();
                ArrayList subDatabaseIds = new ArrayList();
                // distinct gives each description once, and each one becomes one sub-database
                // node.
                string selectCommandText = "select distinct subdatabasedes from subdatabaselist where databaseid='" + SqlText(databaseid) + "'";
                fieldValue = DbUtil.GetInstance.GetFieldValue("subdatabasedes", selectCommandText);
                for (int i = 0; i < fieldValue.Count; i++)
                {
                    // A description is mapped back to its id with a separate lookup, and only the
                    // first matching row is used.
                    string subDatabaseIdSql = "select databaseid from subdatabaselist where subdatabasedes='" + SqlText(fieldValue[i]) + "'";
                    // An empty lookup makes [0] throw. The catch below shows the message, and the
                    // nodes built up to that point are returned.
                    string subDatabaseId = DbUtil.GetInstance.GetFieldValue("databaseid", subDatabaseIdSql)[0].ToString();
                    subDatabaseIds.Add(subDatabaseId);
                }
                for (int j = 0; j < fieldValue.Count; j++)
                {
                    // Index 0 already exists because of the placeholder, so for three descriptions
                    // slot 0 is replaced and two more are appended and replaced. With no
                    // descriptions, the empty placeholder is returned.
                    if (j >= nodes.Count)
                        nodes.Add(new TreeNode());
                    nodes[j] = new TreeNode(fieldValue[j].ToString(), 0, 0);
                    ArrayList datasetNames = new ArrayList();
                    string datasetNameSql = "select distinct datasetchnname from datasetlist where databaseid='" + SqlText(subDatabaseIds[j]) + "'";
                    datasetNames = DbUtil.GetInstance.GetFieldValue("datasetchnname", datasetNameSql);
                    for (int k = 0; k < datasetNames.Count; k++)
                    {
                        // Dataset children get an empty key and image index 1, and layers are
                        // added later by AddLayerTree.
                        nodes[j].Nodes.Add("", datasetNames[k].ToString(), 1, 1);
                    }
                }
            }
            catch (Exception exception)
            {
                XtraMessageBox.Show(exception.Message + "GetTreeNode");
            }
            return nodes;
        }

        /// <summary>
        /// Id of the sub-database selected last. It is null if none was ever selected.
        /// </summary>
        public string DatabaseID
        {
            get
            {
                return this.m_DatabaseID;
            }
        }

        /// <summary>
        /// Id of the sub-project selected last, set by comTargetChilever_SelectedIndexChanged.
        /// </summary>
        public string P_id
        {
            get
            {
                return this.m_Pid;
            }
        }

        /// <summary>
        /// Empty until OK succeeds, then the server time string sent to SetVersionTimeStr.
        /// </summary>
        public string verTime
        {
            get
            {
                return this.verTimeStr;
            }
        }
        /// <summary>
        /// Created in InitializeComponent with check boxes enabled. Its three levels are
        /// sub-database, dataset and layer.
        /// </summary>
        private TreeView treeView1;
        /// <summary>
        /// Combo entry for a sub-database. ToString supplies the text the combo shows.
        /// </summary>
        private class comboxItem
        {
            /// <summary>
            /// The text shown in the combo, taken from SUBDATABASEDES.
            /// </summary>
            public string showname = "";
            private string m_DatabaseID = "";

            public override string ToString()
            {
                return this.showname;
            }

            /// <summary>
            /// Taken from DATABASEID. The sub-database handler copies it into the form's
            /// m_DatabaseID.
            /// </summary>
            public string DatabaseID
            {
                get { return m_DatabaseID; }
                set { m_DatabaseID = value; }
            }
        }

        /// <summary>
        /// Combo entry for a sub-project, shown by its name.
        /// </summary>
        private class PrChildItem
        {
            private string m_showname = "";
            private string m_PID = "";
            private string m_PDESCRIBE = "";
            public override string ToString()
            {
                return this.m_showname;
            }

            /// <summary>
            /// Taken from P_NAME and shown in the sub-project combo.
            /// </summary>
            public string P_NAME
            {
                get { return m_showname; }
                set { m_showname = value; }
            }

            /// <summary>
            /// Taken from P_Id and copied into m_Pid when the entry is selected.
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
        }

        /// <summary>
        /// Combo entry for a version, shown by its name.
        /// </summary>
        private class TargetPrItem
        {
            private string m_showname = "";
            private string m_EID = "";
            private string m_EDes = "";

            public override string ToString()
            {
                return this.m_showname;
            }

            public string E_Name
            {
                get { return m_showname; }
                set { m_showname = value; }
            }

            /// <summary>
            /// Taken from E_id, and the sub-project query concatenates it without quotes.
            /// </summary>
            public string E_ID
            {
                get { return m_EID; }
                set { m_EID = value; }
            }

            /// <summary>
            /// Taken from e_DESCRIBE and shown in txtPrDes when the version is selected.
            /// </summary>
            public string E_Des
            {
                get { return m_EDes; }
                set { m_EDes = value; }
            }
        }
    }
}
