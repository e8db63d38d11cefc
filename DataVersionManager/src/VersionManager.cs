/*
 * Runs a WinForms and DevExpress dialog that manages the data versions of one spatial
 * sub-database, shown as a tree whose levels 1, 2 and 3 hold versions, projects and time points
 * under a single root. Picking a sub-database loads its layer names and its tree. Clicking a node
 * fills the matching tab and relabels the action buttons. Merge, clear and rollback then act on
 * the checked nodes at the selected node's level: they build SQL text escaped through
 * EscapeSqlLiteral, run it through DbUtil, and edit SDE feature classes through ArcObjects,
 * skipping any layer moved into the exception list. Every action reads m_DataBaseID and postfix,
 * which are set only when a sub-database is picked.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Collections;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using ZenroZo;
using ZenroZo.Utility;
using ZenroZo.FrameWork;
using ESRI.ArcGIS.ADF;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Carto;
using ComStructEnumLib;
using ESRI.ArcGIS.Geodatabase;

using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.esriSystem;

using AlsaRel;

using System.Runtime.InteropServices;

namespace DataVersionManager
{
    public partial class VersionManager : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Id of the sub-database picked in comboBox_DataBase. Every query here filters on it;
        /// before a pick it is null, which EscapeSqlLiteral turns into an empty literal.
        /// </summary>
        private string m_DataBaseID;
        /// <summary>
        /// Suffix read from SubDataBaseList.DATACLASS_POSTFIX for the picked sub-database. It is
        /// appended to each layer name to form the feature class name, except for INDEX500 layers
        /// in merge and rollback.
        /// </summary>
        string postfix;
        /// <summary>
        /// True while button6 has the exception panel shown. Clear and rollback only delete rows
        /// from the version tables while it is false.
        /// </summary>
        private bool showLWed = false;
        /// <summary>
        /// Merge_Time and ClearWhereClause put at most this many OR terms into one where clause.
        /// </summary>
        private int m_Flag=30;  //批量更改数量设置，每批30个，提高运行速度
        #region init
        public VersionManager()
        {
            InitializeComponent();
        }
       /// <summary>
        /// 步进进度条事件响应
       /// </summary>
        private void GetInstance_ExecuteStepEvent()
        {
            // Advances one step but stops at Maximum, because setting Value above Maximum throws.
            if (progressBar1.Value < progressBar1.Maximum)
                progressBar1.Value = progressBar1.Value + 1;
        }
        /// <summary>
        /// Toggles the exception panel. groupBox2 sits at x 791 and is 220 wide, so a width of 1042
        /// shows it and 783 hides it; label3 switches its text to match.
        /// </summary>
        private void button6_Click(object sender, EventArgs e)
        {
            if (showLWed)
            {
                this.Width = 783;
                label3.Text = "无例外图层";
            }
            else
            {
                this.Width = 1042;
                label3.Text = "设置例外图层";
            }
            // The flag is flipped after the branch so the branch reads the state from before the
            // click. The flag also decides whether clear and rollback later delete version-table
            // rows.
            showLWed = !showLWed;
        }

        /// <summary>
        /// Moves the selected layer names from the operated list into the exception list.
        /// isExceptiveItem later matches layer names against these texts.
        /// </summary>
        private void button7_Click(object sender, EventArgs e)
        {
            if (listView2.SelectedItems.Count > 0)
            {
                for (int i = 0; i < listView2.SelectedItems.Count; i++)
                    listView3.Items.Add(listView2.SelectedItems[i].Text);
                // Removes index 0 again and again because each removal shrinks SelectedItems;
                // walking the items by index would skip every second one.
                while (listView2.SelectedItems.Count > 0)
                    listView2.Items.Remove(listView2.SelectedItems[0]);
            }
            else
                DevExpress.XtraEditors.XtraMessageBox.Show("先选中要设置为例外的项！", "注意");
        }

        /// <summary>
        /// The reverse of button7: it returns the selected exception names to listView2.
        /// </summary>
        private void button8_Click(object sender, EventArgs e)
        {
            if (listView3.SelectedItems.Count > 0)
            {
                for (int i = 0; i < listView3.SelectedItems.Count; i++)
                    listView2.Items.Add(listView3.SelectedItems[i].Text);
                while (listView3.SelectedItems.Count > 0)
                    listView3.Items.Remove(listView3.SelectedItems[0]);
            }
            else
                DevExpress.XtraEditors.XtraMessageBox.Show("先选中要移除的例外项！", "注意");
        }

        /// <summary>
        /// At start only the version tab is present. Tabs are added and removed, not hidden, so the
        /// tab control holds only the page for the clicked level.
        /// </summary>
        private void VersionManager_Load(object sender, EventArgs e)
        {
            if (tabControl.TabPages.Contains(tabPage_E) == false)
            {
                tabControl.TabPages.Add(tabPage_E);
            }
            if (tabControl.TabPages.Contains(tabPage_P) == true)
            {
                tabControl.TabPages.Remove(tabPage_P);
            }
            if (tabControl.TabPages.Contains(tabPage_T) == true)
            {
                tabControl.TabPages.Remove(tabPage_T);
            }
            //获取该数据库实例下的所有子库
            System.Data.DataTable dataSub = DbUtil.GetInstance.GetDBTable("SELECT distinct DataBaseID, SUBDATABASEDES FROM SubDataBaseList");
            for (int i = 0; i < dataSub.Rows.Count; i++)
            {
                // 道路子库不在此处理
                if (dataSub.Rows[i]["SUBDATABASEDES"].ToString() != "道路")
                {
                    // Each item shows the description as its text and keeps DataBaseID in tagStr,
                    // which comboBox1_SelectedIndexChanged reads back.
                    comboItem item = new comboItem();
                    item.msgStr = dataSub.Rows[i]["SUBDATABASEDES"].ToString();
                    item.tagStr = dataSub.Rows[i]["DataBaseID"].ToString();
                    comboBox_DataBase.Properties.Items.Add(item);
                }
            }
        }

        private void button5_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion

        /// <summary>
        /// Saves textBox1 as the description of the selected version (level 1, limited to
        /// m_DataBaseID) or project (level 2). The root and time points get no update. A node must
        /// be selected, because SelectedNode.Level is read first.
        /// </summary>
        private void button_Save_Click(object sender, EventArgs e)
        {
            if (treeView1.SelectedNode.Level == 1)
            {
                // The description has its quotes doubled inline, the same escaping that
                // EscapeSqlLiteral applies to the keys.
                DbUtil.GetInstance.ExecuteSql("update version_edition set E_DESCRIBE='" + textBox1.Text.Trim().Replace("'", "''") + "' where E_id='" + EscapeSqlLiteral(treeView1.SelectedNode.Name) + "' and DataBaseID='"+EscapeSqlLiteral(m_DataBaseID)+"'");
            }
            else if (treeView1.SelectedNode.Level == 2)
            {
                DbUtil.GetInstance.ExecuteSql("update version_Project set P_DESCRIBE='" + textBox1.Text.Trim().Replace("'", "''") + "' where P_id='" + EscapeSqlLiteral(treeView1.SelectedNode.Name) + "'");
            }
        }

        /// <summary>
        /// Resets the layer lists and the tree for the picked sub-database. Both lists are cleared,
        /// so exceptions chosen for an earlier sub-database do not carry over.
        /// </summary>
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            m_DataBaseID = ((comboItem)comboBox_DataBase.SelectedItem).tagStr;
            // postfix is read before the layer loop because each name below is converted with the
            // postfix attached.
            postfix = DbUtil.GetInstance.ExecuteScalar("SELECT DATACLASS_POSTFIX FROM SubDataBaseList where DataBaseID='" + EscapeSqlLiteral(m_DataBaseID)+"'").ToString();
            System.Data.DataTable dtabLyName = DbUtil.GetInstance.GetDBTable("SELECT distinct LAYERENGNAME FROM layerlist where DataBaseID='"+EscapeSqlLiteral(m_DataBaseID)+"'");
            listView2.Items.Clear();
            listView3.Items.Clear();
            //all layername
            for (int i = 0; i < dtabLyName.Rows.Count; i++)
            {
                string layername = dtabLyName.Rows[i][0].ToString();
                // listView2 holds the Chinese name of layer plus postfix, the same form that
                // isExceptiveItem is asked about later.
                listView2.Items.Add(Chi2EngConversion.GetInstance.GetChiLayerName(layername + postfix));
            }

            // Rebuilds the tree for this database. Merge, clear and rollback all start their walks
            // from treeView1.Nodes[0].
            DataComClass.initTree(treeView1, m_DataBaseID);
        }

        /// <summary>
        /// A level-0 click (the root) clears the description, restores the version button labels
        /// and hides the level label. Levels 1 to 3 load their record into the matching tab. The
        /// clicked node is made SelectedNode because every action button branches on
        /// SelectedNode.Level.
        /// </summary>
        private void treeView1_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            TreeNode CurNode = e.Node;
            switch (CurNode.Level)
            {
                case 0:
                    textBox1.Text = "";
                    button_Back.Text = "版本回溯(&F)";
                    button_Clear.Text = "版本清除(&C)";
                    button_Merge.Text = "版本合并(&U)";
                    label_level.Visible = false;
                    break;
                case 1:
                    readEditionInfo(CurNode.Name);
                    break;
                case 2:
                    readProjectInfo(CurNode.Name);
                    break;
                case 3:
                    readTimeInfo(CurNode.Name);
                    break;
            }
            this.treeView1.SelectedNode = CurNode;
        }

        private void treeView1_AfterCheck(object sender, TreeViewEventArgs e)
        {
            TreeNode CheckNode = e.Node;
            // Only user actions cascade. Setting Checked in code raises AfterCheck with Action
            // Unknown, so the cascades below do not re-enter this handler.
            if (e.Action != TreeViewAction.Unknown)
            {
                // Checking or unchecking a node gives every descendant the same state; a check
                // then also spreads to all ancestors.
                CheckChildrenNodes(CheckNode, CheckNode.Checked);
                ParentCheck(CheckNode);
            }
        }

        /// <summary>
        /// Sets the three button labels for levels 1 to 3, without the mnemonic suffixes that the
        /// read*Info methods add. Any other level leaves the labels unchanged.
        /// </summary>
        private void ChangeControlName()
        {
            switch (treeView1.SelectedNode.Level)
            {
                case 1:
                    button_Clear.Text = "版本清除";
                    button_Back.Text = "版本回溯";
                    button_Merge.Text = "版本合并";
                    break;
                case 2:
                    button_Clear.Text = "工程清除";
                    button_Back.Text = "工程回溯";
                    button_Merge.Text = "工程合并";
                    break;
                case 3:
                    button_Clear.Text = "时间点清除";
                    button_Back.Text = "时间点回溯";
                    button_Merge.Text = "时间点合并";
                    break;
            }
        }

        /// <summary>
        /// Loads the version_edition row with the given e_id into the version tab. When no row
        /// matches, nothing changes: not the tab, not the fields and not the button labels.
        /// </summary>
        private void readEditionInfo(string key)
        {
            string sql = "select * from version_edition where e_id='" + EscapeSqlLiteral(key)+"'";
            System.Data.DataTable dtab = DbUtil.GetInstance.GetDBTable(sql);
            if (dtab.Rows.Count > 0)
            {
                if (this.tabControl.TabPages.Contains(tabPage_E) == false)
                {
                    tabControl.TabPages.Add(tabPage_E);
                }
                if (this.tabControl.TabPages.Contains(tabPage_P) == true)
                {
                    tabControl.TabPages.Remove(tabPage_P);
                }
                if (this.tabControl.TabPages.Contains(tabPage_T) == true)
                {
                    tabControl.TabPages.Remove(tabPage_T);
                }
                textBox_EEnd.Text = dtab.Rows[0]["end"].ToString();
                // History goes into textBox_EMove, which clear and rollback compare with "否" at
                // level 1 to decide whether the history database is touched.
                textBox_EMove.Text = dtab.Rows[0]["History"].ToString();
                textBox_EName.Text = dtab.Rows[0]["E_Name"].ToString();
                textBox_ETime.Text = DbUtil.GetInstance.Sys_ParseTimeString(dtab.Rows[0]["E_Time"].ToString());
                textBox1.Text = dtab.Rows[0]["E_DESCRIBE"].ToString();

                button_Back.Text = "版本回溯(&F)";
                button_Clear.Text = "版本清除(&C)";
                button_Merge.Text = "版本合并(&U)";
                label_level.Visible = true;
                label_level.Text = "级别（版本）";
            }
        }

        /// <summary>
        /// Loads the version_project row for p_id into the project tab. As with versions, a missing
        /// row leaves the form unchanged.
        /// </summary>
        private void readProjectInfo(string key)
        {
            string sql = "select * from version_project where p_id='" + EscapeSqlLiteral(key) + "'";
            System.Data.DataTable dtab = DbUtil.GetInstance.GetDBTable(sql);
            if (dtab.Rows.Count > 0)
            {
                if (this.tabControl.TabPages.Contains(tabPage_E) == true)
                {
                    tabControl.TabPages.Remove(tabPage_E);
                }
                if (this.tabControl.TabPages.Contains(tabPage_P) == false)
                {
                    tabControl.TabPages.Add(tabPage_P);
                }
                if (this.tabControl.TabPages.Contains(tabPage_T) == true)
                {
                    tabControl.TabPages.Remove(tabPage_T);
                }
                // textBox_PMove is the box that clear and rollback check at level 2.
                textBox_PMove.Text = dtab.Rows[0]["History"].ToString();
                textBox_PName.Text = dtab.Rows[0]["P_Name"].ToString();
                textBox_PTime.Text = DbUtil.GetInstance.Sys_ParseTimeString(dtab.Rows[0]["P_Time"].ToString());
                textBox1.Text = dtab.Rows[0]["P_DESCRIBE"].ToString();

                button_Back.Text = "子工程回溯(&F)";
                button_Clear.Text = "子工程清除(&C)";
                button_Merge.Text = "子工程合并(&U)";
                label_level.Visible = true;
                label_level.Text = "级别（子工程）";
            }
        }

        /// <summary>
        /// Needs at least one version_time row for the key, because Rows[0] is read directly. The
        /// tab switch happens before that read.
        /// </summary>
        private void readTimeInfo(string key)
        {
            string sql = "select * from version_time where time='" + EscapeSqlLiteral(key) + "'";
            System.Data.DataTable dtab = DbUtil.GetInstance.GetDBTable(sql);
            if (this.tabControl.TabPages.Contains(tabPage_E) == true)
            {
                tabControl.TabPages.Remove(tabPage_E);
            }
            if (this.tabControl.TabPages.Contains(tabPage_P) == true)
            {
                tabControl.TabPages.Remove(tabPage_P);
            }
            if (this.tabControl.TabPages.Contains(tabPage_T) == false)
            {
                tabControl.TabPages.Add(tabPage_T);
            }
            textBox_TComputer.Text = dtab.Rows[0]["USERCOMPUTER"].ToString();
            textBox_TIP.Text = dtab.Rows[0]["IP"].ToString();
            textBox_TMove.Text = dtab.Rows[0]["History"].ToString();
            // The shown time comes from the node name passed in as key, not from the row.
            textBox_TTime.Text = DbUtil.GetInstance.Sys_ParseTimeString(key);
            textBox_TUser.Text = dtab.Rows[0]["USERNAME"].ToString();

            // Time points have no description column read here, so textBox1 is emptied.
            textBox1.Text = "";
            button_Back.Text = "时间点回溯(&F)";
            button_Clear.Text = "时间点清除(&C)";
            button_Merge.Text = "时间点合并(&U)";
            label_level.Visible = true;
            label_level.Text = "级别（时间点）";
        }

        #region 树形菜单
        /// <summary>
        /// Recurses depth-first so the whole subtree gets the same state. Each assignment raises
        /// AfterCheck with Action Unknown, which treeView1_AfterCheck ignores.
        /// </summary>
        private void CheckChildrenNodes(TreeNode ParentNode, bool check)
        {
            foreach (TreeNode ChildNode in ParentNode.Nodes)
            {
                ChildNode.Checked = check;
                if (ChildNode.Nodes.Count > 0)
                    CheckChildrenNodes(ChildNode, check);
            }

        }
        //勾选父节点会影响子节点 勾选子节点会影响父节点
        public static void ParentCheck(TreeNode node)
        {
            // Only a check moves upward: each ancestor up to the root gets checked, while
            // unchecking a child leaves its parents checked. So checking one time point also
            // checks its project, its version and the root, which the getCheckNode*List walks rely
            // on.
            if (node.Checked == true)
            {
                if (node.Parent != null)
                {
                    node.Parent.Checked = node.Checked;
                    ParentCheck(node.Parent);
                }
            }
        }
        #endregion

        /// <summary>
        /// 是否属于例外图层，true为属于
        /// </summary>
        /// <param name="Chi_layername">有后缀的中文名</param>
        /// <returns></returns>
        private bool isExceptiveItem(string Chi_layername)
        {
            // Exact, case-sensitive text match against listView3, scanning every item in turn.
            for(int i=0;i<listView3.Items.Count;i++)
            {
                if (listView3.Items[i].Text == Chi_layername)
                {
                    return true;
                }
            }
            return false;
        }


        //合并
        private void button_Merge_Click(object sender, EventArgs e)
        { 
            // Dispatches on the selected level and rebuilds the tree afterwards, also when the
            // user cancelled. A level-0 selection only rebuilds the tree.
            switch (treeView1.SelectedNode.Level)
            {
                case 1:
                    Merge_Edition();
                    break;
                case 2:
                    Merge_Project();
                    break;
                case 3:
                    Merge_Time();
                    break;
            }
            DataComClass.initTree(treeView1, m_DataBaseID);
        }
        //合并按版本编号进行
        private void Merge_Edition()
        {
            //合并前判断
            if (DevExpress.XtraEditors.XtraMessageBox.Show("版本合并操作将选中的多个版本合并为一个版本，并删除其余冗余版本。此操作不可逆，是否继续进行？", "注意", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                return;

            // Collects the checked level-1 nodes under the root. At least two are needed: one to
            // keep and one to fold into it.
            List<info> nodes = this.getCheckNode1List(this.treeView1.Nodes[0]);
            if (nodes.Count < 2)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("未选中多个数据版本，请重新选择多个版本再操作！", "注意");
                return;
            }
            // VersionSelect lets the user pick the surviving entry, which it exposes as OutLag.
            VersionSelect versionSelect = new VersionSelect(nodes);
            versionSelect.Owner = this;
            if (versionSelect.ShowDialog() == DialogResult.OK)
            {
                label2.Text = "正在进行版本合并操作....";
                string sql = "";

                ArrayList sqlAry = new ArrayList();
                foreach (info item in nodes)
                {
                    // Entries are compared by display name, so any entry that shares the kept
                    // entry's name is spared too.
                    if (item.name != versionSelect.OutLag.name)
                    {
                        // Each other version loses its Version_Edition row, and its link rows are
                        // moved to the kept E_ID, so its projects end up under the survivor.
                        sql = "delete from Version_Edition where E_ID='" + EscapeSqlLiteral(item.id) + "'";
                        sqlAry.Add(sql);
                        sql = "update Version_Edition_Project set E_ID='" + EscapeSqlLiteral(versionSelect.OutLag.id) + "' where E_ID='" + EscapeSqlLiteral(item.id) + "'";
                        sqlAry.Add(sql);
                    }
                }
                // All the statements go to DbUtil in one Command call after the loop.
                DbUtil.GetInstance.Command(sqlAry);
                System.Windows.Forms.Application.DoEvents();

                AlsaRel.Manger.AddLogInfo("进行数据版本合并操作");

                label2.Text = "版本合并操作已完成！";
                DevExpress.XtraEditors.XtraMessageBox.Show("版本合并操作已完成！", "消息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Same flow for projects. Nodes are collected only under checked versions.
        /// </summary>
        private void Merge_Project()
        {
            //合并前判断
            if (DevExpress.XtraEditors.XtraMessageBox.Show("工程合并操作将选中的多个版本合并为一个版本，并删除其余冗余工程。此操作不可逆，是否继续进行？", "注意", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                return;

            List<info> nodes = this.getCheckNode2List(this.treeView1.Nodes[0]);
            if (nodes.Count < 2)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("未选中多个数据工程，请重新选择多个工程再操作！", "注意");
                return;
            }
            VersionSelect versionSelect = new VersionSelect(nodes);
            versionSelect.Owner = this;
            if (versionSelect.ShowDialog() == DialogResult.OK)
            {
                label2.Text = "正在进行工程合并操作....";
                string sql = "";

                ArrayList sqlAry = new ArrayList();
                foreach (info item in nodes)
                {
                    if (item.name != versionSelect.OutLag.name)//若不是选出作为合并终点的Project
                    {
                        // Each other project is deleted together with its link rows, and its time
                        // points move to the kept P_ID, so no time point is dropped.
                        sql = "delete from Version_Project where P_ID='" + EscapeSqlLiteral(item.id) + "'";
                        sqlAry.Add(sql);
                        sql = "delete from Version_Edition_Project where P_ID='" + EscapeSqlLiteral(item.id) + "'";
                        sqlAry.Add(sql);

                        sql = "update Version_Time set P_ID='" + EscapeSqlLiteral(versionSelect.OutLag.id) + "' where P_ID='" + EscapeSqlLiteral(item.id) + "'";
                        sqlAry.Add(sql);
                    }
                }
                DbUtil.GetInstance.Command(sqlAry);
                System.Windows.Forms.Application.DoEvents();

                AlsaRel.Manger.AddLogInfo("进行数据版本合并操作");

                label2.Text = "工程合并操作已完成！";
                DevExpress.XtraEditors.XtraMessageBox.Show("工程合并操作已完成！", "消息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        //合并时间点
        private void Merge_Time()
        {
            #region 合并时间点前判断
            if (DevExpress.XtraEditors.XtraMessageBox.Show("时间点合并操作将选中的多个版本合并为一个版本，并删除其余冗余Sde数据。此操作不可逆，是否继续进行？", "注意", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                return;

            // Time points count only when their project and their version are checked as well.
            List<info> nodes = this.getCheckNode3List(this.treeView1.Nodes[0]);
            if (nodes.Count < 2)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("未选中多个数据时间点，请重新选择多个时间点再操作！", "注意");
                return;
            }
            VersionSelect versionSelect = new VersionSelect(nodes);
            versionSelect.Owner = this;
            if (versionSelect.ShowDialog() == DialogResult.OK)
            { 
            #endregion
            #region 删除冗余数据【
                label2.Text = "正在进行时间点合并操作....";
                string sql = "";
                string where = "";
                // i counts the terms in the clause being built; wheres collects the finished
                // clauses.
                int i = 0;
                List<string> wheres = new List<string>();
                ArrayList sqlAry = new ArrayList();

                // Layer names come from COMPARISON.SHPLAYERNAME here, while clear reads them from
                // layerlist.
                System.Data.DataTable dataLy = DbUtil.GetInstance.GetDBTable("SELECT distinct SHPLAYERNAME FROM COMPARISON where DataBaseID='" + EscapeSqlLiteral(m_DataBaseID) + "'");

                #region where条件构建
                // Example with m_Flag 30 and 65 entries that are not kept: clauses of 30, 30 and 5
                // terms are added. A clause matches p_starttime against each node's Text, while
                // the value written below is the kept node's Tag.
                foreach (info item in nodes)
                {
                    if (item.name != versionSelect.OutLag.name)
                    {
                        i++;
                        where += ComStructEnumLib.ComClass.p_starttime + "='" + EscapeSqlLiteral(item.name) + "' or ";

                        // TrimEnd removes any trailing run of spaces, 'o' and 'r'. The closing
                        // quote of the last literal stops it, so only the final " or " is removed.
                        if (i == m_Flag)
                        {
                            where = where.TrimEnd(" or ".ToCharArray());
                            wheres.Add(where);
                            where = "";
                            i = 0;
                        }
                    }
                }
                // Adds the leftover partial clause. When the count was an exact multiple of
                // m_Flag, i is 0 and nothing more is added.
                if (i != 0 && i < m_Flag)
                {
                    where = where.TrimEnd(" or ".ToCharArray());
                    wheres.Add(where);
                }
                #endregion
                #region 删除旧Sde数据条件拼写
                // One update per clause per layer, so 3 clauses and 10 layers give 30 statements.
                foreach (string whereClause in wheres)
                {
                    foreach (System.Data.DataRow item in dataLy.Rows)
                    {
                        // Layers whose names contain 背景 or 道路, or POLY in any case, are left
                        // untouched.
                        if (item[0].ToString().Trim().Contains("背景") || item[0].ToString().Trim().Contains("道路") || item[0].ToString().Trim().ToUpper().Contains("POLY"))
                            continue;
                        //背景库
                        if (item[0].ToString().Trim().Contains("INDEX500"))
                        {
                            // INDEX500 layers are named without the postfix; every other class
                            // name is the layer name plus postfix.
                            sql = "update " + ComStructEnumLib.ComClass.SdeSeverPre + item[0].ToString() + " set " + ComStructEnumLib.ComClass.p_starttime + "='" + EscapeSqlLiteral(versionSelect.OutLag.time) + "' where " + whereClause;
                        }
                        else
                        {
                            sql = "update " + ComStructEnumLib.ComClass.SdeSeverPre + item[0].ToString() + postfix + " set " + ComStructEnumLib.ComClass.p_starttime + "='" + EscapeSqlLiteral(versionSelect.OutLag.time) + "' where " + whereClause;
                        }
                        sqlAry.Add(sql);
                    }
                }
                #endregion
            #endregion
            #region 合并时间点的处理【
                // The Version_Time rows are deleted by node name, queued after the data updates,
                // and both go to DbUtil in the same Command call.
                foreach (info item in nodes)
                {
                    if (item.name != versionSelect.OutLag.name)//若不是选出作为合并终点的时间点
                    {
                        sql = "delete from Version_Time where Time='" + EscapeSqlLiteral(item.name) + "'";
                        sqlAry.Add(sql);
                    }
                }

                DbUtil.GetInstance.Command(sqlAry);
                System.Windows.Forms.Application.DoEvents();

                AlsaRel.Manger.AddLogInfo("进行数据版本合并操作");

                label2.Text = "时间点合并操作已完成！";
            }
            #endregion
        }

        /// <summary>
        /// 检索子节点
        /// </summary>
        /// <param name="pParentNode"></param>
        /// <returns></returns>
        private List<info> getCheckNode1List(TreeNode pParentNode)
        {
            // Collects the checked direct children of the root. Each info takes Text as name, Name
            // as id and Tag as time, so every checked node needs a non-null Tag.
            List<info> Ary = new List<info>();
            info nodeInfo ;
            foreach (TreeNode pNode in pParentNode.Nodes)
            {
                if (pNode.Checked == true)
                {
                    nodeInfo = new info();

                    nodeInfo.name = pNode.Text;
                    nodeInfo.id = pNode.Name;
                    nodeInfo.time = pNode.Tag.ToString();
                    Ary.Add(nodeInfo);
                }

            }
            return Ary;
        }
        /// <summary>
        /// Walks two levels and descends only into checked versions. A checked project under an
        /// unchecked version is ignored, which ParentCheck normally avoids by checking the parent.
        /// </summary>
        private List<info> getCheckNode2List(TreeNode pParentNode)
        {
            List<info> Ary = new List<info>();
            info nodeInfo;
            foreach (TreeNode pNode in pParentNode.Nodes)
            {
                if (pNode.Checked == true)
                {
                    foreach (TreeNode node in pNode.Nodes)
                    {
                        if (node.Checked == true)
                        {
                            nodeInfo = new info();

                            nodeInfo.name = node.Text;
                            nodeInfo.id = node.Name;
                            nodeInfo.time = node.Tag.ToString();
                            Ary.Add(nodeInfo);
                        }
                    }
                }
            }
            return Ary;
        }
        /// <summary>
        /// Walks three levels with the same rule: a time point counts only when its project and its
        /// version are also checked.
        /// </summary>
        private List<info> getCheckNode3List(TreeNode pParentNode)
        {
            List<info> Ary = new List<info>();
            info nodeInfo;
            foreach (TreeNode pNode in pParentNode.Nodes)
            {
                if (pNode.Checked == true)
                {
                    foreach (TreeNode node1 in pNode.Nodes)
                    {
                        if (node1.Checked == true)
                        {
                            foreach (TreeNode node in node1.Nodes)
                            {
                                if (node.Checked == true)
                                {
                                    nodeInfo = new info();

                                    nodeInfo.name = node.Text;
                                    nodeInfo.id = node.Name;
                                    nodeInfo.time = node.Tag.ToString();
                                    Ary.Add(nodeInfo);
                                }
                            }
                        }
                    }
                }
            }
            return Ary;
        }
        //版本清除(ok)
        private void button_Clear_Click(object sender, EventArgs e)
        {
            // Deletes, from every non-exception layer of the sub-database, the features whose
            // start time matches a time point of the checked entries, then the version-table rows.
            // The clauses are built first, so an empty selection stops before any data changes.
            try
            {
                if (DevExpress.XtraEditors.XtraMessageBox.Show("版本清除操作将选定版本的错误数据彻底删除。此操作不可逆，是否继续进行？", "注意", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                {
                    return;
                }

                label2.Text = "正在进行版本清除操作....";

                //选中节点的版本时间
                List<string> wheres = ClearWhereClause();
                // null means nothing was checked at that level. An empty list means the checked
                // entries had no time rows, or the selected node is the root.
                if (wheres == null || wheres.Count == 0)
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("该版本没有数据入库，请重新选择数据版本再操作！", "注意");
                    return;
                }

                // Layer names come from layerlist. Progress moves once per row, exceptions
                // included, so Value ends at exactly Maximum.
                System.Data.DataTable dataLy = DbUtil.GetInstance.GetDBTable("SELECT distinct LAYERENGNAME FROM layerlist where DataBaseID='" + EscapeSqlLiteral(m_DataBaseID) + "'");
                IFeatureClass pFeatureClass = null;
                // One filter is reused for all layers; only its WhereClause changes between
                // batches.
                IQueryFilter pQueryFilter = new QueryFilterClass();
                progressBar1.Maximum = dataLy.Rows.Count;
                progressBar1.Value = 0;
                bool record_His = true;
                IFeatureWorkspace pFtWsp_His = null;
                #region 判断历史库及其存在性【
                // Only the Move box of the selected node's level is read, because the other boxes
                // may still hold values from an earlier selection.
                if ((treeView1.SelectedNode.Level == 1 && textBox_EMove.Text == "否") || (treeView1.SelectedNode.Level == 2 && textBox_PMove.Text == "否") || (treeView1.SelectedNode.Level == 3 && textBox_TMove.Text == "否"))
                    record_His = false;
                if (record_His)
                {
                    // The whole clear stops if no history workspace comes back, and label2 keeps
                    // its in-progress text.
                    pFtWsp_His = GetHistoryFeatureWorkspace();
                    if (pFtWsp_His == null)
                        return;
                }
                #endregion
                for (int i = 0; i < dataLy.Rows.Count; i++)
                {
                    // Progress moves before the exception check, so skipped layers still count as
                    // a step.
                    progressBar1.Value = progressBar1.Value + 1;
                    System.Windows.Forms.Application.DoEvents();
                    System.Windows.Forms.Application.DoEvents();

                    //某一例外图层则略过（层的选择针对单层，而条件根据版本清除操作而定）
                    //例外图层是中文名
                    if (isExceptiveItem(Chi2EngConversion.GetInstance.GetChiLayerName(dataLy.Rows[i][0].ToString() + postfix)))
                    {
                        continue;
                    }

                    // A failure on one layer shows that layer's name, and the loop goes on to the
                    // next layer.
                    try
                    {
                        //同一条件拼成一条sql，满30个执行一次
                        pFeatureClass = Global.SdeFeatureWorkspace.OpenFeatureClass(ComStructEnumLib.ComClass.SdeSeverPre + dataLy.Rows[i][0].ToString() + postfix);
                        if (pFeatureClass != null)
                        {
                            ITable pTable = pFeatureClass as ITable;
                            // Each batched clause is its own DeleteSearchedRows call, so a layer
                            // checked against 65 time points takes three calls.
                            foreach (string wc in wheres)
                            {
                                pQueryFilter.WhereClause = wc;
                                pTable.DeleteSearchedRows(pQueryFilter);
                            }
                        }
                        // When history is recorded, the same clauses delete from the history
                        // class, whose name uses SdeHisSeverPre.
                        if (record_His)
                        {
                            pFeatureClass = pFtWsp_His.OpenFeatureClass(ComStructEnumLib.ComClass.SdeHisSeverPre + dataLy.Rows[i][0].ToString() + postfix);
                            if (pFeatureClass != null)
                            {
                                ITable pTable = pFeatureClass as ITable;
                                foreach (string wc in wheres)
                                {
                                    pQueryFilter.WhereClause = wc;
                                    pTable.DeleteSearchedRows(pQueryFilter);
                                }
                            }
                        }
                     }
                    catch
                    { DevExpress.XtraEditors.XtraMessageBox.Show("SDE不存在此层" + ComStructEnumLib.ComClass.SdeSeverPre + dataLy.Rows[i][0].ToString() + postfix, "注意"); } 
                }

                // The version tables are cleaned and the tree rebuilt only while the exception
                // panel is hidden.
                if (showLWed == false)
                {
                    Clean_ClearInfo();
                    DataComClass.initTree(this.treeView1, m_DataBaseID);
                }
                AlsaRel.Manger.AddLogInfo("进行数据版本清除操作");

                label2.Text = "版本清除操作已完成！";
                DevExpress.XtraEditors.XtraMessageBox.Show("版本清除操作已完成！", "消息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch { DevExpress.XtraEditors.XtraMessageBox.Show("清理部分失败，请重新清理!"); }
        }

        /// <summary>
        /// 添加版本清理的Where字句
        /// </summary>
        /// <returns></returns>
        private List<string> ClearWhereClause()
        {
            // Builds OR clauses on p_starttime from the checked entries at the selected level, at
            // most m_Flag terms each. Level 1 lists the time points of each version's projects,
            // level 2 those of each project, and level 3 uses each node's Tag. Level 0 returns an
            // empty list.
            System.Data.DataTable dtable;
            string wheres = "";
            List<info> selectAry = new List<info>();
            int count = 0;
            List<string> whereClaus = new List<string>();
            switch (treeView1.SelectedNode.Level)
            {
                case 1:
                    selectAry = this.getCheckNode1List(this.treeView1.Nodes[0]);//找到第一级的选中节点
                    if (selectAry.Count < 1)
                    {
                        return null;
                    }
                    foreach (info item in selectAry)
                    {
                        // Joins the link rows to version_time to list every time point under the
                        // version.
                        string sql = "SELECT b.time from(select p_id from version_edition_project where e_id='" + EscapeSqlLiteral(item.id) + "')a,version_time b where a.p_id=b.p_id";
                        dtable = DbUtil.GetInstance.GetDBTable(sql);
                        foreach (System.Data.DataRow dr in dtable.Rows)
                        {
                            wheres += ComStructEnumLib.ComClass.p_starttime + "='" + EscapeSqlLiteral(dr[0].ToString()) + "' or ";

                            // count carries on across entries. A clause is closed at each multiple
                            // of m_Flag, and after each entry the leftover terms form a clause of
                            // their own and count is reset. Example: 40 times and then 25 times
                            // give clauses of 30, 10 and 25 terms.
                            count++;
                            if (count % m_Flag == 0)
                            {
                                wheres = wheres.TrimEnd("or ".ToCharArray());

                                whereClaus.Add(wheres);
                                wheres = "";
                            }
                        }
                        if (count % m_Flag != 0)//最后一个批次的操作
                        {
                            wheres = wheres.TrimEnd("or ".ToCharArray());

                            whereClaus.Add(wheres);
                            count = 0;
                            wheres = "";
                        }
                    }
                    break;
                case 2:
                    selectAry = this.getCheckNode2List(this.treeView1.Nodes[0]);
                    if (selectAry.Count < 1)
                    {
                        return null;
                    }
                    foreach (info item in selectAry)
                    {
                        string sql = "SELECT time FROM Version_Time where P_id='" + EscapeSqlLiteral(item.id) + "'";
                        dtable = DbUtil.GetInstance.GetDBTable(sql);
                        foreach (System.Data.DataRow dr in dtable.Rows)
                        {
                            wheres += ComStructEnumLib.ComClass.p_starttime + "='" + EscapeSqlLiteral(dr[0].ToString()) + "' or ";

                            count++;
                            if (count % m_Flag == 0)
                            {
                                wheres = wheres.TrimEnd("or ".ToCharArray());

                                whereClaus.Add(wheres);
                                wheres = "";
                            }
                        }
                        if (count % m_Flag != 0)//最后一个批次的操作
                        {
                            wheres = wheres.TrimEnd("or ".ToCharArray());

                            whereClaus.Add(wheres);
                            count = 0;
                            wheres = "";
                        }
                    }
                    break;
                case 3:
                    selectAry = this.getCheckNode3List(this.treeView1.Nodes[0]);
                    if (selectAry.Count < 1)
                    {
                        return null;
                    }
                    foreach (info item in selectAry)
                    {
                        // Level 3 matches on the node Tag (info.time) rather than its name.
                        wheres += ComStructEnumLib.ComClass.p_starttime + "='" + EscapeSqlLiteral(item.time) + "' or ";

                        count++;
                        if (count % m_Flag == 0)
                        {
                            wheres = wheres.TrimEnd("or ".ToCharArray());

                            whereClaus.Add(wheres);
                            wheres = "";
                        }
                    }
                    if (count % m_Flag != 0)//最后一个批次的操作
                    {
                        wheres = wheres.TrimEnd("or ".ToCharArray());

                        whereClaus.Add(wheres);
                        count = 0;
                        wheres = "";
                    }
                    break;
            }
            return whereClaus;
        }
        //清除version_edition、version_project、version_time表中与历史数据相关的信息
        private void Clean_ClearInfo()
        {
            // Runs only when at least one of listView2 and listView3 is empty. While both lists
            // hold layers, the version tables are kept.
            if (!(listView2.Items.Count != 0 && listView3.Items.Count != 0))
            {
                string sql = "";
                ArrayList sqlAry = new ArrayList();
                List<info> selectAry = new List<info>();
                switch (treeView1.SelectedNode.Level)
                {
                    case 1:
                        selectAry = this.getCheckNode1List(this.treeView1.Nodes[0]);
                        foreach (info item in selectAry)
                        {
                            // At level 1 the link rows are deleted last, because the exists
                            // subqueries on version_time and version_Project find their rows
                            // through those links.
                            sql = "delete from Version_Edition where E_ID='" + EscapeSqlLiteral(item.id) + "'";
                            sqlAry.Add(sql);

                            sql = "delete from version_time a where exists(select p_id from version_edition_project b where e_id='" + EscapeSqlLiteral(item.id) + "' and a.p_id=b.p_id)";
                            sqlAry.Add(sql);
                            sql = "delete from version_Project a where exists(select p_id from version_edition_project b where e_id='" + EscapeSqlLiteral(item.id) + "' and a.p_id=b.p_id)";
                            sqlAry.Add(sql);
                            sql = "delete Version_Edition_Project where E_ID='" + EscapeSqlLiteral(item.id) + "'";
                            sqlAry.Add(sql);
                        }
                        break;
                    case 2:
                        selectAry = this.getCheckNode2List(this.treeView1.Nodes[0]);
                        foreach (info item in selectAry)
                        {
                            sql = "delete from version_time  where p_id='" + EscapeSqlLiteral(item.id) + "'";
                            sqlAry.Add(sql);

                            sql = "delete from Version_Edition_Project  where p_id='" + EscapeSqlLiteral(item.id) + "'";
                            sqlAry.Add(sql);

                            sql = "delete from Version_Project  where p_id='" + EscapeSqlLiteral(item.id) + "'";
                            sqlAry.Add(sql);
                        }
                        break;
                    case 3:
                        selectAry = this.getCheckNode3List(this.treeView1.Nodes[0]);
                        foreach (info item in selectAry)
                        {
                            // Time points are matched here on info.id, the node Name.
                            sql = "delete from Version_Time where time='" + EscapeSqlLiteral(item.id) + "'";
                            sqlAry.Add(sql);
                        }
                        break;
                }
                DbUtil.GetInstance.Command(sqlAry);
            }
        }
        //工程回溯(ok) 
        private void button_Back_Click(object sender, EventArgs e)
        {
            // Rolls the data back to the time that BackTime yields for the selected node. Features
            // that started after that time are deleted and features that ended after it are
            // reopened. When history is recorded, the matching history rows are copied back and
            // then trimmed from history.
            try
            {
                //回溯前判断
                if (DevExpress.XtraEditors.XtraMessageBox.Show("版本回溯操作将数据回退到一个历史时刻版本（时刻标识取选定版本），并删除其中的冗余数据（不包括已迁移至历史库的数据）。此操作不可逆，是否继续进行？", "注意", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                {
                    return;
                }
                if (treeView1.SelectedNode == null || treeView1.SelectedNode.Level == 0)
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("请重新选择一个历史版本再操作！", "注意");
                    return;
                }
                //选中节点的版本时间
                string EndTime = "";
                // BackTime fills EndTime and returns true when the selection is already the
                // newest; in that case the action ends with no change.
                bool isNewest = DataComClass.BackTime(treeView1.SelectedNode, m_DataBaseID, ref EndTime);
                if (isNewest == true)
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("选中的版本是最新版本，无需回溯操作！", "消息");
                    return;
                }

                label2.Text = "正在进行版本回溯操作....";
                System.Windows.Forms.Application.DoEvents();

                System.Data.DataTable dataLy = DbUtil.GetInstance.GetDBTable("SELECT distinct SHPLAYERNAME FROM COMPARISON where DataBaseID='" + EscapeSqlLiteral(m_DataBaseID) + "'");
                IFeatureClass pFeatureClass = null;
                IFeatureClass pFeatureClass_His = null;
                IQueryFilter pQueryFilter = new QueryFilterClass();
                string sql = "";


                ArrayList sqlArray = new ArrayList();
                // The maximum is the row count, so skipped layers never push Value past it. After
                // the loop it is reset to the full count.
                progressBar1.Maximum = dataLy.Rows.Count;//包括背景库
                progressBar1.Value = 0;
                bool record_His = true;
                IFeatureWorkspace pFtWsp_His = null;
                IQueryFilter pQueryFilter_His = new QueryFilterClass();
                if ((treeView1.SelectedNode.Level == 1 && textBox_EMove.Text == "否") || (treeView1.SelectedNode.Level == 2 && textBox_PMove.Text == "否") || (treeView1.SelectedNode.Level == 3 && textBox_TMove.Text == "否"))
                    record_His = false;
                if (record_His)
                {
                    pFtWsp_His = GetHistoryFeatureWorkspace();
                    if (pFtWsp_His == null)
                        return;
                }

                // One filter shared by all layers: rows whose start time is later than EndTime.
                pQueryFilter.WhereClause = ComStructEnumLib.ComClass.p_starttime + ">'" + EscapeSqlLiteral(EndTime) + "'";
                for (int i = 0; i < dataLy.Rows.Count; i++)
                {
                    //对道路库、背景库、属性库不需要版本回溯操作
                    if (dataLy.Rows[i][0].ToString().Trim().Contains("背景") || dataLy.Rows[i][0].ToString().Trim().Contains("道路") || dataLy.Rows[i][0].ToString().Trim().ToUpper().Contains("POLY"))
                        continue;
                    // The class name as stored (the background INDEX500 has no postfix); the updates and opens
                    // below use it as well.
                    string chiname="";
                    //背景库
                    if (dataLy.Rows[i][0].ToString().ToUpper().Trim().Contains("INDEX500"))
                    {
                        chiname = dataLy.Rows[i][0].ToString();
                    }
                    else
                    {
                        chiname = (dataLy.Rows[i][0].ToString() + postfix);
                    }
                    // The exception check uses the same class name, converted to Chinese.
                    if (isExceptiveItem(Chi2EngConversion.GetInstance.GetChiLayerName(chiname)))
                    {
                        continue;
                    }

                    try
                    {
                        progressBar1.Value = progressBar1.Value + 1;
                        System.Windows.Forms.Application.DoEvents();
                        System.Windows.Forms.Application.DoEvents();
                        //回溯第i层(更新时间)
                        sql = "update " + ComStructEnumLib.ComClass.SdeSeverPre + chiname +
                            " set " + ComStructEnumLib.ComClass.p_endtime + "='99999999999999' where " + ComStructEnumLib.ComClass.p_endtime +
                            "!='99999999999999' and " + ComStructEnumLib.ComClass.p_endtime + ">'" + EscapeSqlLiteral(EndTime) + "'";
                        // Gives the all-nines end time back to rows that ended after EndTime,
                        // before the rows that started after EndTime are deleted below.
                        DbUtil.GetInstance.GetDBTable(sql);

                        //选择并删除第i层的数据
                        pFeatureClass = Global.SdeFeatureWorkspace.OpenFeatureClass(ComStructEnumLib.ComClass.SdeSeverPre + chiname);
                        if (pFeatureClass != null)
                        {
                            ITable pTable = pFeatureClass as ITable;
                            pTable.DeleteSearchedRows(pQueryFilter);
                        }

                        //将历史库中回溯时间之后结束的要素恢复到现势库
                        if (record_His)
                        {
                            // Selects the history rows that ended after EndTime and do not carry
                            // the all-nines end time. Each one is inserted into the current class
                            // with its end time set to the all-nines value.
                            pQueryFilter_His.WhereClause = ComStructEnumLib.ComClass.p_endtime + ">'" + EscapeSqlLiteral(EndTime) + "' and " + ComStructEnumLib.ComClass.p_endtime + "!='99999999999999'";
                            pFeatureClass_His = pFtWsp_His.OpenFeatureClass(ComStructEnumLib.ComClass.SdeHisSeverPre + chiname);
                            IFeatureCursor pInsertCursor = pFeatureClass.Insert(true);
                            IFeatureCursor pSearchCursor = pFeatureClass_His.Search(pQueryFilter_His, false);
                            IFeature pFeature = pSearchCursor.NextFeature();
                            while (pFeature != null)
                            {
                                IFeatureBuffer pFeatureBuffer = pFeatureClass.CreateFeatureBuffer();
                                // Fields are copied by index, so both classes need the same field
                                // order. Non-editable fields and the field aliased SHAPE are
                                // skipped, and the geometry is set from ShapeCopy instead.
                                for (int j = 0; j < pFeature.Fields.FieldCount; j++)
                                {
                                    if (pFeatureBuffer.Fields.get_Field(j).Editable && pFeatureBuffer.Fields.get_Field(j).AliasName != "SHAPE")
                                        pFeatureBuffer.set_Value(j, pFeature.get_Value(j));
                                }
                                pFeatureBuffer.set_Value(pFeatureBuffer.Fields.FindField(ComStructEnumLib.ComClass.p_endtime), "99999999999999");
                                pFeatureBuffer.Shape = pFeature.ShapeCopy;
                                pInsertCursor.InsertFeature(pFeatureBuffer);
                                pFeature = pSearchCursor.NextFeature();
                            }
                            // The insert cursor was opened with buffering on, so Flush writes the
                            // pending rows before both cursors are released.
                            pInsertCursor.Flush();
                            if (pInsertCursor != null)
                                ComReleaser.ReleaseCOMObject(pInsertCursor);
                            if (pSearchCursor != null)
                                ComReleaser.ReleaseCOMObject(pSearchCursor);
                        }

                        //裁切历史库中的图层（历史中已删除的数据不在里面，因为其删除时间属性小于回溯时间）
                        if (record_His)
                        {
                            if (pFeatureClass_His != null)
                            {
                                // Then removes from history both the rows just copied back and any
                                // rows that started after EndTime.
                                pQueryFilter_His.WhereClause = "("+ComStructEnumLib.ComClass.p_endtime + ">'" + EscapeSqlLiteral(EndTime) + "' and " + ComStructEnumLib.ComClass.p_endtime +"!='99999999999999') or "
                                    +ComStructEnumLib.ComClass.p_starttime+ ">'" + EscapeSqlLiteral(EndTime) + "'";
                                ITable pTable = pFeatureClass_His as ITable;
                                pTable.DeleteSearchedRows(pQueryFilter_His);
                            }
                        }
                    }
                    catch { DevExpress.XtraEditors.XtraMessageBox.Show("SDE不存在此层"+ComStructEnumLib.ComClass.SdeSeverPre+chiname+"", "注意"); }
                }

                if (showLWed == false)
                {
                    clean_BackInfo(EndTime);
                }
                //归位progressbar
                progressBar1.Maximum = dataLy.Rows.Count;
                progressBar1.Value = 0;
                AlsaRel.Manger.AddLogInfo("进行数据版本回溯操作");

                label2.Text = "版本回溯操作已完成！";
                DevExpress.XtraEditors.XtraMessageBox.Show("版本回溯操作已完成！", "消息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch { DevExpress.XtraEditors.XtraMessageBox.Show("版本回溯操作失败，请重新进行操作！", "消息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk); }
        }
        /// <summary>
        /// Deletes the version, time point and project rows created after the given time for this
        /// database, under the same list check as Clean_ClearInfo.
        /// </summary>
        private void clean_BackInfo(string time)
        {
            if (!(listView2.Items.Count != 0 && listView3.Items.Count != 0))
            {
                ArrayList sqlAry = new ArrayList();
                string sql = "delete from version_edition where e_time>'" + EscapeSqlLiteral(time) + "' and databaseid='" + EscapeSqlLiteral(m_DataBaseID)+"'";
                sqlAry.Add(sql);
                sql = "delete from version_Time where time>'" + EscapeSqlLiteral(time) + "' and databaseid='" + EscapeSqlLiteral(m_DataBaseID) + "'";
                sqlAry.Add(sql);
                // Project ids are read right away, while the project rows still exist. In the
                // batch, the link rows are deleted before the project rows.
                sql = "select p_id from version_Project where p_time>'" + EscapeSqlLiteral(time) + "' and databaseid='" + EscapeSqlLiteral(m_DataBaseID) + "'";
                System.Data.DataTable dtab = DbUtil.GetInstance.GetDBTable(sql);
                if (dtab.Rows.Count > 0)
                {
                    string pIds = "";
                    foreach (System.Data.DataRow dr in dtab.Rows)
                    {
                        pIds += "p_id='" + EscapeSqlLiteral(dr[0].ToString()) + "' or ";
                    }
                    // Example: ids 7 and 9 give "p_id='7' or p_id='9'"; the trim drops the
                    // trailing " or " and stops at the closing quote.
                    pIds = pIds.TrimEnd("or ".ToCharArray());
                    sql = "delete from version_edition_project where " + pIds;
                    sqlAry.Add(sql);
                }
                sql = "delete from version_Project where p_time>'" + EscapeSqlLiteral(time) + "' and databaseid='" + EscapeSqlLiteral(m_DataBaseID) + "'";
                sqlAry.Add(sql);
                DbUtil.GetInstance.Command(sqlAry);
            }
        }
        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted SQL literal, and turns null
        /// into an empty string: a'b becomes a''b.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }
        private void label1_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// button_ExpVersion is created with Visible set to false, so this handler runs only once
        /// the button is made visible.
        /// </summary>
        private void button_ExpVersion_Click(object sender, EventArgs e)
        { }

    }
}
