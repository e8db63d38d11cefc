/*
 * A form that makes the user attach a registration time to one sub-project of a spatial database.
 * Load fills the combo box from SubDataBaseList. Choosing a database rebuilds a three-level tree:
 * a root, then editions, then their sub-projects. Clicking a node shows its details on either the
 * edition tab or the sub-project tab, never both. OK writes a version_time row and closes the
 * form. FormClosing cancels every close until that write has happened.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ZenroZo.Utility;
using ZenroZo.FrameWork;
namespace ZenroZo.CydeTix
{
    /// <summary>
    /// 类名：SelectEdition
    /// 摘要：版本选择窗体
    /// </summary>
    public partial class SelectEdition : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// This is set by the combo selection and stays empty until one is chosen. button_OK_Click
        /// writes whatever value it holds.
        /// </summary>
        private string m_DataBaseID = "";//字库ID
        private string m_Version_T = "";//登记时间
        /// <summary>
        /// Only button_OK_Click sets this to true, and FormClosing reads it to decide whether
        /// closing is allowed.
        /// </summary>
        private bool m_Success = false;//是否成功退出
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="Version_T">登记时间</param>
        public SelectEdition(string Version_T)
        {
            InitializeComponent();
            // The value is kept verbatim and later written to the time column of version_time.
            m_Version_T = Version_T;
        }
        #region 控件响应事件
        //comboBox_DataBase
        /************************************************************************/
        /*  函数说明：字库选择改变响应函数
        /************************************************************************/
        private void comboBox_DataBase_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The selected item is a comboItem whose tagStr carries the DataBaseID. Each change
            // rebuilds the tree, discarding the earlier nodes and selection.
            m_DataBaseID = ((ComStructEnumLib.comboItem)(this.comboBox_DataBase.SelectedItem)).tagStr;
            initTree(treeView1, m_DataBaseID);
        }

        /************************************************************************/
        /*  函数说明：控制tabPage的Tab选项
        /************************************************************************/
        private void SelectEdition_Load(object sender, EventArgs e)
        {
            // Load starts with the flag cleared and with only the edition tab showing.
            m_Success = false;
            if (!tabControl.TabPages.Contains(this.tabPage_E))//选择想要移除的那个选项卡  
            {
                tabControl.TabPages.Add(tabPage_E);//增加该选项卡  
            }
            if (tabControl.TabPages.Contains(this.tabPage_P))//选择想要移除的那个选项卡  
            {
                tabControl.TabPages.Remove(tabPage_P);//移除该选项卡  
            }
            // Each distinct row becomes a comboItem: msgStr holds the description shown to the
            // user and tagStr holds the ID.
            DataTable tmp_Table = DbUtil.GetInstance.GetDBTable("SELECT distinct DataBaseID, SUBDATABASEDES FROM SubDataBaseList");
            for (int i = 0; i < tmp_Table.Rows.Count; i++)
            {
                ComStructEnumLib.comboItem item = new ComStructEnumLib.comboItem();
                item.msgStr = tmp_Table.Rows[i]["SUBDATABASEDES"].ToString();
                item.tagStr = tmp_Table.Rows[i]["DataBaseID"].ToString();
                this.comboBox_DataBase.Properties.Items.Add(item);
            }
        }

        //Ok
        /************************************************************************/
        /*  函数说明：确定按钮响应函数
        /************************************************************************/
        private void button_OK_Click(object sender, EventArgs e)
        {
            // Level 2 nodes are sub-projects under edition nodes under the root, as initTree
            // builds them. Selections on the root or on an edition are rejected.
            if(treeView1.SelectedNode == null || treeView1.SelectedNode.Level != 2)//不是子工程
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("请选择正确的子工程，进行操作！！", "注意", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            TreeNode node = treeView1.SelectedNode;
            // node.Name holds the P_ID that initTree assigned. The row stores the time, that ID,
            // the database ID, the literal '否' for history and the current user name, with empty
            // computer and ip values.
            string tmp_Result = "insert into version_time (time,p_id,databaseid,history,username,USERCOMPUTER,ip) values('" + m_Version_T + "','" + node.Name + "','" + m_DataBaseID + "','否','" + Global.CurUser.UserName + "','','')";
            DbUtil.GetInstance.ExecuteSql(tmp_Result);
            // The flag is set before Close, so FormClosing sees it and lets the form close.
            m_Success = true;
            this.Close();
        }

        /************************************************************************/
        /*  函数说明：树节点改变响应函数
        /************************************************************************/
        private void treeView1_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            TreeNode node = e.Node;
            // The levels match initTree: 0 is the root, 1 is an edition keyed by E_ID, and 2 is a
            // sub-project keyed by P_ID.
            switch (node.Level)
            {
                case 0: //根节点，无预定义
                    break;
                case 1://编辑版本
                    readEditionInfo(node.Name);
                    break;
                case 2://子工程
                    readProjectInfo(node.Name);
                    break;
            }
            // Selecting the node explicitly means a click with any mouse button makes it the node
            // that button_OK_Click checks.
            this.treeView1.SelectedNode = node;
        }

        //SelectEdition_FormClosing
        /************************************************************************/
        /*  函数说明：窗体关闭事件
        /************************************************************************/
        private void SelectEdition_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Every close is cancelled, including the title-bar close button, until OK has
            // succeeded.
            if (!m_Success)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("请先选择正确的子工程，进行操作，再推出！！", "注意", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                e.Cancel = true;
            }
        }
        #endregion

        #region 公共函数
        /// <summary>
        /// The method runs one query for the database's editions, then one query per edition for
        /// its sub-projects. Each node's Name holds an ID and its Tag holds the raw time value.
        /// </summary>
        public static void initTree(TreeView tree, string DataBaseID)
        {
            DataTable EditionTable = new DataTable();
            DataTable ProjectTable = new DataTable();
            DataTable ViewBaseTable = new DataTable();

            string sql;
            sql = "select E_Name,E_ID,E_Time from version_edition where databaseid='" + SqlQuote(DataBaseID) + "'";
            EditionTable = DbUtil.GetInstance.GetDBTable(sql);

            // The tree is cleared first, so repeated calls from combo changes do not pile up
            // nodes.
            tree.Nodes.Clear();
            TreeNode edition = new TreeNode();//编辑版本
            TreeNode project = new TreeNode();//子工程
            TreeNode viewBase = new TreeNode();//视图
            TreeNode root = new TreeNode("版本信息");
            tree.Nodes.Add(root);
            tree.SelectedNode = root;
            foreach (DataRow row in EditionTable.Rows)
            {
                edition = new TreeNode();
                edition.Text = row["E_Name"].ToString();
                edition.Name = row["E_ID"].ToString();
                edition.Tag = row["E_Time"];
                root.Nodes.Add(edition);
                // The subquery picks the P_IDs linked to this edition, and the join fetches their
                // names and times. An edition with no links gets no children.
                sql = "select b.P_Name,b.P_ID,b.P_Time from(select P_ID from version_edition_project where e_id='" + SqlQuote(edition.Name) + "')a,version_project b where a.p_id=b.p_id";
                ProjectTable = DbUtil.GetInstance.GetDBTable(sql);
                foreach (DataRow projectRow in ProjectTable.Rows)
                {
                    project = new TreeNode();
                    project.Text = projectRow["P_Name"].ToString();
                    project.Name = projectRow["P_ID"].ToString();
                    project.Tag = projectRow["P_Time"];
                    edition.Nodes.Add(project);
                }
            }
            // Only the root is expanded, so the editions start collapsed.
            root.Expand();
        }
        private void readEditionInfo(string key)
        {
            string sql_Edition = "select * from version_edition where e_id='" + SqlQuote(key) + "'";
            DataTable EditionTable = DbUtil.GetInstance.GetDBTable(sql_Edition);
            // An ID with no matching row leaves the text boxes and tabs as they were.
            if (EditionTable.Rows.Count > 0)
            {
                this.textBox_EEnd.Text = EditionTable.Rows[0]["end"].ToString();
                this.textBox_EMove.Text = EditionTable.Rows[0]["History"].ToString();
                this.textBox_EName.Text = EditionTable.Rows[0]["E_Name"].ToString();
                this.textBox_ETime.Text = DbUtil.GetInstance.Sys_ParseTimeString(EditionTable.Rows[0]["E_Time"].ToString());
                // The tabs are swapped so that only the edition page is visible.
                if (!tabControl.TabPages.Contains(this.tabPage_E))//选择想要移除的那个选项卡  
                {
                    tabControl.TabPages.Add(tabPage_E);//增加该选项卡  
                }
                if (tabControl.TabPages.Contains(this.tabPage_P))//选择想要移除的那个选项卡  
                {
                    tabControl.TabPages.Remove(tabPage_P);//移除该选项卡  
                }
            }
        }
        /// <summary>
        /// 根据子工程选项树节点，显示子工程信息
        /// </summary>
        /// <param name="key"></param>
        private void readProjectInfo(string key)
        {
            string sql_Project = "select * from version_project where p_id='" + SqlQuote(key) + "'";
            DataTable ProjectTable = DbUtil.GetInstance.GetDBTable(sql_Project);
            // As with editions, an unknown ID changes nothing. On a match, only the sub-project
            // page is left showing.
            if (ProjectTable.Rows.Count > 0)//已经存在该编辑版本子工程
            {
                this.textBox_PMove.Text = ProjectTable.Rows[0]["History"].ToString();
                this.textBox_PName.Text = ProjectTable.Rows[0]["P_Name"].ToString();
                this.textBox_PTime.Text = DbUtil.GetInstance.Sys_ParseTimeString(ProjectTable.Rows[0]["P_Time"].ToString());
                if (tabControl.TabPages.Contains(this.tabPage_E))//选择想要移除的那个选项卡  
                {
                    tabControl.TabPages.Remove(tabPage_E);//移除该选项卡  
                }
                if (!tabControl.TabPages.Contains(this.tabPage_P))//选择想要移除的那个选项卡  
                {
                    tabControl.TabPages.Add(tabPage_P);//增加该选项卡  
                }
            }
        }
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlQuote(string value)
        {
            // Single quotes are doubled, so a'b becomes a''b inside the SQL literal. A null input
            // passes through, and concatenating it then yields an empty literal.
            return value == null ? null : value.Replace("'", "''");
        }
        #endregion
    }
}
