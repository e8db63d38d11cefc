/*
 * Shows a user's function rights as a checkable tree and saves the checked nodes back as that
 * user's rights. On load it reads the user's stored right strings, then builds the tree under one
 * root from the enabled rights of `Global.PipeDataBaseId`. Each top-level right starts its own
 * branch, and `getNode` attaches children recursively by their `linkobject` parent links. Checkbox
 * clicks spread down to the subtree and up through the ancestors. On confirm, the user's old
 * rights are removed and one row is inserted per checked node, keyed as "topLevelId@nodeId".
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;

using ZenroZo.Security;

using ZenroZo.Utility;
using ZenroZo.FrameWork;



namespace AlsaRel
{
    internal partial class FormRightList : DevExpress.XtraEditors.XtraForm
    {
        public FormRightList(User user)
        {
            InitializeComponent();
            // The user whose rights are loaded and saved; it must not be null, since
            // `FillRightList` and the save handler read its `UserID`.
            m_CurUser = user;
        }

        private User m_CurUser = null;

        private void FormRightList_Load(object sender, EventArgs e)
        {
            FillRightList();
        }

        #region 填载入权限列表
        private void FillRightList()
        {
            List<string> rightarray = new List<string>();
 
            // Each stored `right_id` has the form "topLevelId@nodeId", as written by the save
            // handler. Collecting them into `rightarray` lets nodes be pre-checked with
            // `Contains`.
            string strsql = "select distinct right_id from security_user_right where user_id='" + m_CurUser.UserID + "'";
            DataTable walllayer = DbUtil.GetInstance.GetDBTable(strsql);
            foreach (DataRow temerow in walllayer.Rows)
            {
                if (!rightarray.Contains(temerow[0].ToString()))
                {
                    rightarray.Add(temerow[0].ToString());
                }
            }

            // Checkboxes must be on before nodes are added, so that the `Checked` values set below
            // show up.
            treeView_YHQX.CheckBoxes = true;

            TreeNode root = new TreeNode("功能权限", 87, 87);
            root.Checked = true;
            treeView_YHQX.Nodes.Add(root);

            TreeNode pNode = new TreeNode();

            // Rows come back ordered by `right_id` descending. `getNode` walks them backwards, so
            // children are added in ascending id order.
            strsql = "select * from security_right where  enable_flag='1' and databaseid='" + Global.PipeDataBaseId + "' order by right_id desc ";
            walllayer = DbUtil.GetInstance.GetDBTable(strsql);
            // Rows whose `linkobject` is "0" are the top-level rights. Each one is the `outLink`
            // key for its whole branch.
            DataRow[] tempRs = walllayer.Select("linkobject='0'");

            foreach (DataRow dr in tempRs)
            {
                pNode = new TreeNode();

                pNode.Text = dr["right_description"].ToString();
                pNode.Name = dr["right_id"].ToString();
                // A top-level node is stored as its own id twice; for example, right 30 is saved
                // as "30@30".
                if (rightarray.Contains(dr["right_id"].ToString() + "@" + dr["right_id"].ToString()))
                {
                    pNode.Checked = true;
                }
                // Children are looked up in the full table, not only in `tempRs`. The top-level id
                // is passed down as `outLink` so that every level of this branch uses the same key
                // prefix.
                getNode(pNode, walllayer.Rows, pNode.Name, rightarray);

                root.Nodes.Add(pNode);
            }

            treeView_YHQX.Nodes[0].Expand();

            
        }

        /// <summary>
        /// Adds every row whose `linkobject` names `pParentNode` as a parent, then recurses into
        /// each new child. `linkobject` is either "a/b" (a list of parent ids) or "a/b#x#y". In the
        /// second form, the row is skipped in any branch whose top-level id equals one of the '#'
        /// segments, and only the part before the first '#' is read as the parent list. For
        /// example, "12/15#30" is left out of branch 30, but in branch 40 it appears under both 12
        /// and 15.
        /// </summary>
        private void getNode(TreeNode pParentNode, DataRowCollection drs, string outLink, List<string> list)
        {
            TreeNode node;
            bool flag = false;
            string[] temp = new string[2];
            string sLink = "";

            for (int i = drs.Count - 1; i >= 0; i--)
            {
                sLink = drs[i]["linkobject"].ToString();
                if (sLink.Contains("#"))
                {
                    flag = false;
                    temp = sLink.Split("#".ToCharArray());
                    foreach (string str in temp)
                    {
                        if (str == outLink)
                        {
                            flag = true;
                        }
                    }
                    // Only the first '#' segment is split into parent ids. The other segments
                    // serve only as branch exclusions.
                    if (flag)
                        continue;
                    temp = temp[0].Split("/".ToCharArray());
                }
                else
                {
                    temp = sLink.Split("/".ToCharArray());
                }
                foreach (string str in temp)
                {
                    if (str == pParentNode.Name)
                    {
                        node = new TreeNode();

                        node.Text = drs[i]["right_description"].ToString();
                        node.Name = drs[i]["right_id"].ToString();
                        // Child rights are stored as "outLink@childId", so the same right can be
                        // checked in one branch and unchecked in another.
                        if (list.Contains(outLink + "@" + node.Name))
                        {
                            node.Checked = true;
                        }
                        getNode(node, drs, outLink, list);
                        pParentNode.Nodes.Add(node);
                    }

                }

            }
        }

        #endregion

        private void simpleButton2_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        //添加权限对应的rigleLine
        private void simpleButton1_Click(object sender, EventArgs e)
        {
            // Every existing right of the user is deleted first, so the inserts below replace the
            // stored set completely.
            ManageModul.RemoveUserRights(m_CurUser.UserID);

            List<string> righlist = new List<string>();

            for (int i = 0; i < treeView_YHQX.Nodes[0].Nodes.Count; i++)
            {                    
                if (treeView_YHQX.Nodes[0].Nodes[i].Checked)
                {
                    righlist.Add(treeView_YHQX.Nodes[0].Nodes[i].Name + "@" + treeView_YHQX.Nodes[0].Nodes[i].Name);
                    // `searchNode` descends only through checked nodes, so a checked node under an
                    // unchecked parent is not saved.
                    searchNode(treeView_YHQX.Nodes[0].Nodes[i], treeView_YHQX.Nodes[0].Nodes[i].Name, ref righlist);
                }
            }

            string sql = "";

            ArrayList sqlarray = new ArrayList();

            foreach (string str in righlist)
            {
                // Single quotes in the right key are doubled so it can sit inside the SQL string
                // literal.
                sql = "insert into SECURITY_USER_RIGHT (USER_ID,RIGHT_ID,ENABLE_FLAG) values(" + m_CurUser.UserID + ",'" + str.Replace("'", "''") + "',1)";
                sqlarray.Add(sql);
            }
            
            // All inserts go to `DbUtil` together as one list of statements.
            DbUtil.GetInstance.Command(sqlarray);

            //保存成功！
            DevExpress.XtraEditors.XtraMessageBox.Show("保存成功！", "提示");
            // Setting `DialogResult` to OK closes the modal form and tells the caller that the
            // save finished.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Appends "lag@name" for each checked descendant, depth first. `lag` keeps the top-level
        /// id unchanged through every level of the recursion.
        /// </summary>
        private void searchNode(TreeNode pParentNode,string lag, ref List<string> pRightList)
        {
            for (int i = 0; i < pParentNode.Nodes.Count; i++)
            {
                TreeNode node = pParentNode.Nodes[i];
                if (node.Checked)
                {
                    pRightList.Add( lag + "@" + node.Name);
                    searchNode(node,lag, ref pRightList);
                }
            }
        }

        //---设计权限相关

        private void treeView_YHQX_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                TreeViewHitTestInfo ht = this.treeView_YHQX.HitTest(new Point(e.X, e.Y));
                // Only clicks on a node's checkbox (its state image) start the cascade. Clicks on
                // the label or the plus/minus sign are ignored.
                if (ht.Location == TreeViewHitTestLocations.StateImage)
                    SetCheckedNode(ht.Node);


            }
        }

        /// <summary>
        /// `bCheck` is the opposite of the node's current state, that is, the state the click is
        /// switching it to. The node's own `Checked` is not set here. `BeginUpdate`/`EndUpdate`
        /// hold back redrawing while many nodes change.
        /// </summary>
        private void SetCheckedNode(TreeNode node)
        {

            treeView_YHQX.SelectedNode = node;

            this.treeView_YHQX.BeginUpdate();
            bool bCheck = false;
            if (node.Checked)
            {
                bCheck = false;
            }
            else
            {
                bCheck = true;
            }
            SetCheckedChildNodes(node, bCheck);
            SetCheckedParentNodes(node, bCheck);
            this.treeView_YHQX.EndUpdate();
        }

        /// <summary>
        /// Recursives the set checked child nodes.
        /// </summary>
        /// <param name="node">The node.</param>
        private void SetCheckedChildNodes(TreeNode node)
        {
            for (int i = 0; i < node.Nodes.Count; i++)
            {
                node.Nodes[i].Checked = node.Checked;
                SetCheckedChildNodes(node.Nodes[i]);
            }
        }

        /// <summary>
        /// Recursives the set checked child nodes.
        /// </summary>
        /// <param name="node">The node.</param>
        private void SetCheckedChildNodes(TreeNode node, bool bCheck)
        {
            // Direct children get `bCheck`. The one-argument overload then copies each child's
            // state to its own children, so the whole subtree ends up with `bCheck`.
            for (int i = 0; i < node.Nodes.Count; i++)
            {
                node.Nodes[i].Checked = bCheck;
                SetCheckedChildNodes(node.Nodes[i]);
            }
        }

        /// <summary>
        /// Recursives the set checked parent nodes.
        /// </summary>
        /// <param name="node">The node.</param>
        private void SetCheckedParentNodes(TreeNode node)
        {

            if (node.Parent != null)
            {
                bool bChecked = true;

                for (int i = 0; i < node.Parent.Nodes.Count; i++)
                {
                    if (node.Checked != node.Parent.Nodes[i].Checked)
                    {
                        bChecked = false;
                        break;
                    }

                }
                node.Parent.Checked = (bChecked ? node.Checked : true);
                SetCheckedParentNodes(node.Parent);
            }
        }

        /// <summary>
        /// Recursives the set checked parent nodes.
        /// </summary>
        /// <param name="node">The node.</param>
        private void SetCheckedParentNodes(TreeNode node, bool bCheck)
        {

            if (node.Parent != null)
            {
                bool bChecked = true;

                for (int i = 0; i < node.Parent.Nodes.Count; i++)
                {
                    // The clicked node is left out of the comparison because its `Checked` still
                    // holds the old state at this point.
                    if (bCheck != node.Parent.Nodes[i].Checked && node != node.Parent.Nodes[i])
                    {
                        bChecked = false;
                        break;
                    }

                }
                // If every sibling already matches `bCheck`, the parent takes `bCheck`; otherwise
                // it is checked. For example, unchecking the last checked child unchecks the
                // parent, while any sibling that stays checked keeps the parent checked. Higher
                // ancestors follow the same rule through the one-argument overload, which compares
                // against the node's current state.
                node.Parent.Checked = (bChecked ? bCheck : true);
                SetCheckedParentNodes(node.Parent);
            }
        }



    }
}
