/*
 * Manages which security rights are enabled. On load, command-type rights from ManageModul fill a
 * check-box list and are pre-ticked when their name occurs in the current user's default project
 * string. The arrow buttons copy ticked rows into a second list or drop them. OK disables every
 * right and then re-enables the rows still ticked in the full list. A second set of helpers builds
 * a tree of sub-database, dataset, layer and four action leaves from the catalogue tables, reads
 * each action's enable flag from security_right, creates missing layer rights and writes ticks
 * back as enable flags; every query is built by concatenation with values escaped through SqlText.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data;

using ZenroZo;
using ZenroZo.FrameWork;
using ZenroZo.Security;
using ZenroZo.Utility;
using DevExpress.XtraEditors;

using ESRI.ArcGIS.Controls;

namespace AlsaRel
{
    /// <summary>
    /// Rights move between the two lists as ListViewItems whose Tag holds the Right. In the tree
    /// they are carried only as node text, from which the right name and description are rebuilt.
    /// </summary>
    public class FormRightManage : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Stays null when the form is built with the parameterless constructor.
        /// </summary>
        private IMapControlDefault m_pMapControl = null;//获取当前设置用的地图空间

        /// <summary>
        /// Builds the designer controls, and both constructors run this first, so every list view
        /// exists before any handler touches it.
        /// </summary>
        public FormRightManage()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Chains to the parameterless constructor so the controls are built before the map control
        /// is stored.
        /// </summary>
        public FormRightManage(IMapControlDefault mapcontrol)
            : this()
        {
            m_pMapControl = mapcontrol;
        }

        /// <summary>
        /// Hooked in InitializeComponent and raised when the form is first shown. m_name was
        /// already fixed by its field initializer when the form was constructed, so a login change
        /// after construction is not seen here.
        /// </summary>
        private void FormRightManage_Load(object sender, EventArgs e)
        {
            LoadCommandRight();
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlText(object value)
        {
            // Single quotes are doubled so that values can be placed inside '...' literals in SQL.
            // A null value becomes an empty string.
            return value == null ? string.Empty : value.ToString().Replace("'", "''");
        }

        #region 加载

        DataTable m_tb = null;
        List<string> m_namelist = null;
        // The user logged in, whose default project ticks the rights; none before a login.
        private string m_name = Global.CurUser != null ? Global.CurUser.UserName : string.Empty;

        private void LoadRole()
        {

        }

        #endregion 加载
        #region 按钮事件

        /// <summary>
        /// Exit button, which is also the form's CancelButton with DialogResult.Cancel, so Esc ends
        /// up here as well. Nothing is saved.
        /// </summary>
        private void simpleButton2_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// OK button and the form's AcceptButton. The state saved comes from the ticks in
        /// AllComRightlistView, not from the contents of AddedComRightlistView. Disabling
        /// everything first is what turns unticked rights off, because EnableRight is only called
        /// with true here.
        /// </summary>
        private void simpleButton1_Click(object sender, EventArgs e)
        {
            // Any exception stops the loop where it occurs. Rights already re-enabled stay on and
            // those not yet reached stay disabled from the first step, so a failed save leaves a
            // partial state.
            try
            {
                // 把所有权限的启用字段置为禁用状态
                ManageModul.EnableAllRight(false);

                Right right;
                // Every row is visited, ticked or not. Example: with rows 5, 7 and 9 and only 7
                // ticked, all three are disabled by the first step and then only 7 is enabled.
                foreach (ListViewItem item in AllComRightlistView.Items)
                {
                    if (item.Checked)
                    {
                        // The Tag must hold the Right that LoadCommandRight stored. Rows without
                        // one are ignored even when they are checked.
                        if (item.Tag is Right)
                        {
                            right = item.Tag as Right;
                            // Rights are enabled by RightID, the same ID that is shown in column
                            // 0.
                            ManageModul.EnableRight(right.RightID, true);
                        }
                    }
                }

                // Shown only when the disable step and every enable call returned without
                // throwing.
                XtraMessageBox.Show("保存成功！");
            }
            catch (System.Exception err)
            {
                // Source and Message are joined without a separator. The form stays open, so the
                // user can try again.
                XtraMessageBox.Show(err.Source + err.Message, "提示信息");
            }
        }


        /// <summary>
        /// Clearing both lists first keeps a second call from adding every right twice. The
        /// default-project string is read once and then tested against each right's name.
        /// </summary>
        private void LoadCommandRight()
        {
            AddedComRightlistView.Items.Clear();
            AllComRightlistView.Items.Clear();

            string userDefaultProject = "";
            // The query matches on m_name. When no row comes back, userDefaultProject stays empty
            // and only rights with an empty name start ticked.
            string sqws = @"select USER_DEFAULTPROJECT from security_user where USER_NAME='" + SqlText(m_name) + "'";
            // A null table and an empty one are treated alike, and the default project stays empty
            // in both cases.
            DataTable wstab = DbUtil.GetInstance.GetDBTable(sqws);
            if (wstab != null && wstab.Rows.Count > 0)
            {
                // Only the first row and column are used. A DBNull value becomes an empty string
                // through ToString.
                userDefaultProject = wstab.Rows[0][0].ToString();
            }

            // 两个列表都需要设置这个列表的文字上下间距为4个象素。
            ImageList imgPadding = new ImageList();
            // The 1x20 image only sets the row height. Both lists share this one ImageList.
            imgPadding.ImageSize = new Size(1, 20);
            AddedComRightlistView.SmallImageList = imgPadding;
            AllComRightlistView.SmallImageList = imgPadding;

            ArrayList rightList = null;
            // Only command-type rights are listed here. Layer rights are handled by the tree
            // methods below.
            rightList = ManageModul.GetRightsByType(System.Convert.ToInt32(PublicModul.enumRightType.Command));
            // A null result leaves the full list empty. The added list was cleared above either
            // way.
            if (rightList != null)
            {
                ListViewItem item;
                // The foreach casts each element to Right, so an element of another type throws
                // InvalidCastException and ends the fill part-way.
                foreach (ZenroZo.Security.Right r in rightList)
                {
                    // Column 0 holds the RightID as text, and HasThisComRight parses it back with
                    // Convert.ToInt32.
                    item = new ListViewItem(r.RightID.ToString());
                    // Column 1 shows the name that the default-project test below matches on.
                    item.SubItems.Add(r.RightName);
                    item.SubItems.Add(r.RightDesc);
                    // The Right object is kept in the Tag so the save and move buttons can reach
                    // it without another query.
                    item.Tag = r;

                    // 设置是否勾选的属性
                    if (userDefaultProject.Contains(r.RightName))
                    {
                        // Contains is a plain substring test, not a match on whole entries.
                        // Example: with a default project of "打印预览", a right named "打印" is ticked
                        // too, because "打印" occurs inside it.
                        item.Checked = true;
                    }

                    AllComRightlistView.Items.Add(item);
                }
            }
        }

        #endregion 按钮事件
        #region 功能权限分配
        /// <summary>
        /// Copies ticked rights from the full list into the added list without duplicates, then
        /// clears every tick in both lists.
        /// </summary>
        private void btnCommandForward_Click(object sender, EventArgs e)
        {
            // With nothing ticked, the click does nothing and the existing ticks are kept.
            if (AllComRightlistView.CheckedItems.Count > 0)
            {
                ListViewItem item;
                Right right;
                // Only AddedComRightlistView changes inside this loop, so the CheckedItems
                // collection being walked stays stable. When two ticked rows share a RightID, the
                // first is added and the second is skipped, because HasThisComRight then finds the
                // first.
                foreach (ListViewItem checkitem in AllComRightlistView.CheckedItems)
                {
                    item = checkitem;
                    // Rows without a Right in the Tag are neither copied nor tested. A
                    // ListViewItem can belong to only one ListView, so a clone goes to the right
                    // side, and adding the original would throw.
                    if (item.Tag is Right)
                    {
                        right = item.Tag as Right;

                        //如果右侧列表中已经有该权限，则不添加
                        if (HasThisComRight(right)) continue;

                        // 否则添加到右侧列表中
                        AddedComRightlistView.Items.Add(item.Clone() as ListViewItem);
                    }

                }//for checkitems

                // 去掉所有的勾选框.
                foreach (ListViewItem allitem in AllComRightlistView.Items)
                {
                    item = allitem;
                    // OK reads ticks from AllComRightlistView, so clearing them here means a save
                    // right after a move enables none of the moved rights unless they are ticked
                    // again.
                    item.Checked = false;
                }

                foreach (ListViewItem addeditem in AddedComRightlistView.Items)
                {
                    item = addeditem;
                    // Rows in the added list lose their ticks too, so a later back click removes
                    // only the rows the user ticks afresh.
                    item.Checked = false;
                }

            }//if have checkitems

        }
        /// <summary>
        /// Removes every ticked row from the added list. The full list and the database are not
        /// touched.
        /// </summary>
        private void btnCommandBack_Click(object sender, EventArgs e)
        {
            if (AddedComRightlistView.CheckedItems.Count > 0)
            {
                foreach (ListViewItem item in AddedComRightlistView.CheckedItems)
                {
                    // The checked items are removed one by one while CheckedItems is being walked.
                    item.Remove();
                }
            }
        }

        /// <summary>
        /// Duplicate test for the forward button. It scans the added list in order and compares
        /// r.RightID with the number parsed from each row's first column. An empty list gives
        /// false. Example: with rows showing "3" and "12", an r.RightID of 12 returns true on the
        /// second row.
        /// </summary>
        private bool HasThisComRight(Right r)
        {
            for (int i = 0; i < AddedComRightlistView.Items.Count; i++)
            {
                // This parses column 0 of each added row. A non-numeric ID text there throws a
                // FormatException.
                if (r.RightID == Convert.ToInt32(AddedComRightlistView.Items[i].SubItems[0].Text)) return true;
            }
            return false;
        }

        /// <summary>
        /// Walks every database id in subdatabaselist and every dataset row under it, and hands
        /// each dataset to CirculateSubDB so that the four layer rights exist for each of its
        /// layers. The sub-database description, looked up by id, becomes the first part of every
        /// right name.
        /// </summary>
        private void CheckLayerRightIntegrity()
        {

            //循环每个空间数据库
            string EngDataSetName;
            string ChiDataSetName;
            string subdatabasedes;
            string sql = @"select databaseid from subdatabaselist ";
            // GetFieldValue gives one ArrayList entry per row for the named column. An empty
            // result gives zero passes of the loop.
            ArrayList DataBaseIDList = DbUtil.GetInstance.GetFieldValue("databaseid", sql);
            for (int i = 0; i < DataBaseIDList.Count; i++)
            {
                //获得空间数据库中所有的数据集
                string datasetSql = "select * from datasetlist where databaseid='" + SqlText(DataBaseIDList[i]) + "'";
                // A null table throws when Rows is read.
                DataTable Table = DbUtil.GetInstance.GetDBTable(datasetSql);
                // A database with no datasets stops the scan at this point.
                if (!(Table.Rows.Count > 0)) return;

                //循环数据库中每个数据集
                foreach (System.Data.DataRow row in Table.Rows)
                {
                    //获得空间数据库名称
                    string subDatabaseSql = "select subdatabasedes from subdatabaselist where databaseid='" + SqlText(DataBaseIDList[i]) + "'";
                    // This takes the first description returned for the database id. An empty
                    // result throws here.
                    subdatabasedes = DbUtil.GetInstance.GetFieldValue("subdatabasedes", subDatabaseSql)[0].ToString();

                    //获得英文数据集名称
                    EngDataSetName = row["DATASETFULLNAME"].ToString();
                    //获得中文中文数据集名称
                    ChiDataSetName = row["DATASETCHNNAME"].ToString();
                    //循环每个数据集中图层记录
                    CirculateSubDB(subdatabasedes, EngDataSetName, ChiDataSetName, DataBaseIDList[i].ToString());

                }
            }
        }

        /// <summary>
        /// Creates any missing read, write, print and export rights for each layer of one dataset.
        /// All four rights share the name description-layer and differ by type and by description
        /// prefix. Example: sub-database "专题库", dataset "水系" and layer "河流" give the name "专题库-河流"
        /// and the descriptions "读:水系.河流", "写:水系.河流", "打印:水系.河流" and "输出:水系.河流", which are the
        /// strings that CheckChildNode and ShowAllNodes rebuild from the tree.
        /// </summary>
        private void CirculateSubDB(string databasedes, string EngDataSetName, string ChiDataSetName, string DataBaseID)
        {
            // Datasets with an empty English name are skipped completely.
            if (EngDataSetName != "")
            {
                string LayerEngName = "";
                string LayerChnName = "";
                try
                {
                    //获得数据集的所有图层
                    string sql = "select id from datasetlist where datasetfullname='" + SqlText(EngDataSetName) + "'";
                    // The dataset id is looked up by its full name, and only the first match is
                    // used.
                    string datasetid = DbUtil.GetInstance.GetFieldValue("id", sql)[0].ToString();
                    string sqlsum = "select  * from layerlist where datasetid='" + SqlText(datasetid) + "'";
                    DataTable Table = DbUtil.GetInstance.GetDBTable(sqlsum);
                    // An empty layer table creates nothing. A null one throws and is caught by the
                    // outer handler.
                    if (Table.Rows.Count > 0)
                    {
                        //循环该数据集中的每个图层
                        foreach (System.Data.DataRow row in Table.Rows)
                        {
                            LayerEngName = row["LAYERENGNAME"].ToString();
                            // Only the Chinese layer name goes into the right name and
                            // description. The English name is kept as the link object.
                            LayerChnName = row["LAYERCHNNAME"].ToString();

                            try
                            {
                                //检查是否已经有图层读权限，如果没有就添加
                                if (!ManageModul.IsRigthExit(databasedes + "-" + LayerChnName, PublicModul.enumRightType.Layer_Read.GetHashCode()))
                                {
                                    // The existence check keys on both name and type, so a rerun
                                    // skips rights that already exist. GetHashCode on the enum
                                    // yields its underlying integer, the same value that RightType
                                    // receives through Convert.ToInt32.
                                    Right right = new Right();
                                    right.RightName = databasedes + "-" + LayerChnName;
                                    right.RightDesc = "读:" + ChiDataSetName + "." + LayerChnName;
                                    right.LinkObject = LayerEngName;
                                    right.RightType = Convert.ToInt32(PublicModul.enumRightType.Layer_Read);
                                    // New layer rights start disabled, and they become enabled
                                    // only through a save.
                                    right.RightEnableFlag = 0;
                                    right.DataBaseId = DataBaseID;
                                    // CreateRight stores the new record. An exception here skips
                                    // the remaining types for this layer, and a later run can
                                    // still add them because each type is checked separately.
                                    right.CreateRight();
                                }
                                //检查是否已经有图层写权限，如果没有就添加
                                if (!ManageModul.IsRigthExit(databasedes + "-" + LayerChnName, PublicModul.enumRightType.Layer_Write.GetHashCode()))
                                {
                                    // Same steps as for the read right, with the write type and
                                    // the 写 prefix.
                                    Right right = new Right();
                                    right.RightName = databasedes + "-" + LayerChnName;
                                    right.RightDesc = "写:" + ChiDataSetName + "." + LayerChnName;
                                    right.LinkObject = LayerEngName;
                                    right.RightType = Convert.ToInt32(PublicModul.enumRightType.Layer_Write);
                                    right.RightEnableFlag = 0;
                                    right.DataBaseId = DataBaseID;
                                    right.CreateRight();
                                }

                                //检查是否已经有图层打印权限，如果没有就添加
                                if (!ManageModul.IsRigthExit(databasedes + "-" + LayerChnName, PublicModul.enumRightType.Layer_Print.GetHashCode()))
                                {
                                    // The tree built in AddLayerTree puts export before print, so
                                    // the creation order here has no bearing on the child indexes.
                                    Right right = new Right();
                                    right.RightName = databasedes + "-" + LayerChnName;
                                    right.RightDesc = "打印:" + ChiDataSetName + "." + LayerChnName;
                                    right.LinkObject = LayerEngName;
                                    right.RightType = Convert.ToInt32(PublicModul.enumRightType.Layer_Print);
                                    right.RightEnableFlag = 0;
                                    right.DataBaseId = DataBaseID;
                                    right.CreateRight();
                                }

                                //检查是否已经有图层输出权限，如果没有就添加
                                if (!ManageModul.IsRigthExit(databasedes + "-" + LayerChnName, PublicModul.enumRightType.Layer_Export.GetHashCode()))
                                {
                                    Right right = new Right();
                                    right.RightName = databasedes + "-" + LayerChnName;
                                    right.RightDesc = "输出:" + ChiDataSetName + "." + LayerChnName;
                                    right.LinkObject = LayerEngName;
                                    right.RightType = Convert.ToInt32(PublicModul.enumRightType.Layer_Export);
                                    right.RightEnableFlag = 0;
                                    right.DataBaseId = DataBaseID;
                                    right.CreateRight();
                                }

                            }
                            catch (System.Exception err)
                            {
                                // An error on one layer is shown and the loop moves on to the next
                                // layer. An error in the lookup itself ends this dataset.
                                XtraMessageBox.Show(err.Source + err.Message, "提示信息");
                            }
                        }
                    }
                }
                catch (System.Exception err)
                {
                    // Failures in the dataset id or layer lookup land here, for example an empty
                    // id list indexed at 0. The caller then moves on to its next dataset.
                    XtraMessageBox.Show(err.Source + err.Message, "提示信息");
                }
            }
        }

        /// <summary>
        /// 图层功能权限加载函数
        /// </summary>
        private void LoadLayerRight()
        {
            try
            {
            }
            catch (Exception err)
            {
                XtraMessageBox.Show(err.Message);
            }
        }

        /// <summary>
        /// 填充树状控件
        /// </summary>
        private void FillTreeView()
        {
        }

        //向树状节点中添加子节点
        /// <summary>
        /// 用来添加图层功能权限
        /// </summary>
        /// <param name="nd">点，线，面层名称右键节点</param>
        /// <param name="EngDataSetName"></param>
        private void AddThisNode(TreeNode nd, string EngDataSetName)
        {
            // Adds one child per row of layernameconversion for the dataset. Each child is keyed
            // by the trimmed English layer name, shows the Chinese name and gets an icon chosen by
            // shape type.
            string LayerEngName = "";
            string LayerChnName = "";

            TreeNode ssnd;

            string sql = "select  * from layernameconversion where  ENGDATASETNAME = '" + SqlText(EngDataSetName) + "'";
            DataTable Table = DbUtil.GetInstance.GetDBTable(sql);
            // When there are no rows, nd is left unchanged.
            if (Table.Rows.Count > 0)
            {
                foreach (System.Data.DataRow row in Table.Rows)
                {
                    LayerEngName = row["ENGLAYERNAME"].ToString();
                    LayerChnName = row["CHILAYERNAME"].ToString();


                    // The case is lowered before the comparison, so "Point" and "POINT" both pick
                    // image 142.
                    string shapetype = row["SHAPETYPE"].ToString();
                    //如果是点层或者是线层
                    int _index = 0;
                    // The image indexes refer to DCIMenuImageList, which has keys 0 to 146. Any
                    // shape type other than point, line or polygon falls back to image 0.
                    if (shapetype.ToLower() == "point")
                        _index = 142;
                    else if (shapetype.ToLower() == "line")
                        _index = 144;
                    else if (shapetype.ToLower() == "polygon")
                        _index = 143;

                    // The trimmed English layer name becomes the node key, and the Chinese name
                    // becomes the text shown.
                    ssnd = nd.Nodes.Add(LayerEngName.Trim(), LayerChnName, _index, _index);

                }//for
            }
        }
        #endregion

        //添加树状节点
        #region 树节点处理函数
        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {

        }

        private void treeView1_AfterCheck(object sender, TreeViewEventArgs e)
        {

        }


        /// <summary>
        /// Fills the action ticks under a layer node from security_right. Above layer level, it
        /// copies a node's tick down its subtree instead. Levels count from 0 at a root:
        /// sub-database 0, dataset 1, layer 2, action 3.
        /// </summary>
        private void CheckChildNode(TreeNode node)
        {
            // A node without children returns at once, so the action leaves end the recursion.
            if (node.Nodes.Count > 0)
            {
                if (node.Level == 2)
                {
                    // The child order 读, 写, 输出, 打印 set up in AddLayerTree fixes the indexes used
                    // here: 0 read, 1 write, 2 export, 3 print. Each query counts enabled rows
                    // whose description and name are rebuilt from the tree path. For a layer node
                    // "道路" under dataset "交通" under sub-database "基础库", the read check matches
                    // name "基础库-道路" and description "读:交通.道路".
                    string canreadflag = "select count(*) from security_right where ENABLE_FLAG=1 and RIGHT_TYPE=2 and RIGHT_DESCRIPTION='读:" + SqlText(node.Parent.Text) + "." + SqlText(node.Text) + "' and right_name='" + SqlText(node.Parent.Parent.Text) + "-" + SqlText(node.Text) + "'";
                    // ExecuteScalar returns the count, and any positive value ticks the child. The
                    // literal types 2, 3, 4 and 5 must agree with the integer values of the
                    // enumRightType layer members stored by CirculateSubDB, or no count ever
                    // matches.
                    object readCount = DbUtil.GetInstance.ExecuteScalar(canreadflag);
                    if (Convert.ToInt32(readCount) > 0)
                    {
                        // Ticks are only set here, never cleared, so a child that is already
                        // ticked stays ticked when its count is 0.
                        node.Nodes[0].Checked = true;
                    }

                    string canwriteflag = "select count(*) from security_right where ENABLE_FLAG=1 and RIGHT_TYPE=3 and RIGHT_DESCRIPTION='写:" + SqlText(node.Parent.Text) + "." + SqlText(node.Text) + "' and right_name='" + SqlText(node.Parent.Parent.Text) + "-" + SqlText(node.Text) + "'";
                    object writeCount = DbUtil.GetInstance.ExecuteScalar(canwriteflag);
                    if (Convert.ToInt32(writeCount) > 0)
                    {
                        node.Nodes[1].Checked = true;
                    }

                    string canoutputflag = "select count(*) from security_right where ENABLE_FLAG=1 and RIGHT_TYPE=4 and RIGHT_DESCRIPTION='输出:" + SqlText(node.Parent.Text) + "." + SqlText(node.Text) + "' and right_name='" + SqlText(node.Parent.Parent.Text) + "-" + SqlText(node.Text) + "'";
                    object exportCount = DbUtil.GetInstance.ExecuteScalar(canoutputflag);
                    if (Convert.ToInt32(exportCount) > 0)
                    {
                        node.Nodes[2].Checked = true;
                    }

                    string canprintflag = "select count(*) from security_right where ENABLE_FLAG=1 and RIGHT_TYPE=5 and RIGHT_DESCRIPTION='打印:" + SqlText(node.Parent.Text) + "." + SqlText(node.Text) + "' and right_name='" + SqlText(node.Parent.Parent.Text) + "-" + SqlText(node.Text) + "'";
                    object printCount = DbUtil.GetInstance.ExecuteScalar(canprintflag);
                    if (Convert.ToInt32(printCount) > 0)
                    {
                        node.Nodes[3].Checked = true;
                    }


                }
                else
                {
                    // Above level 2, each child takes the parent's check state and then recurses.
                    // At level 2, the state comes from the database instead.
                    foreach (TreeNode nd in node.Nodes)
                    {
                        // Example: ticking a root passes the tick to its datasets and their
                        // layers, and each layer then reads its four action ticks from the
                        // database.
                        nd.Checked = node.Checked;
                        CheckChildNode(nd);
                    }
                }
            }
        }
        #endregion

        private void btnLayerForward_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Depth-first walk of a subtree. It hands each ticked childless level-2 node to AddNode
        /// and descends into every node that has children.
        /// </summary>
        private void CirculateTreeNode(TreeNode pNode)
        {
            if (pNode.Nodes.Count == 0)
            {
                // Only checked level-2 leaves are passed to AddNode. Level-2 nodes that have child
                // actions are only recursed into.
                if ((pNode.Checked && pNode.Level == 2) )
                {
                    AddNode(pNode);
                }

            }
            // A leaf fails this test, so the two checks never both apply to one node.
            if (pNode.Nodes.Count > 0)
            {
                foreach (TreeNode nd in pNode.Nodes)
                {
                    CirculateTreeNode(nd);
                }
            }

        }

        private void AddNode(TreeNode node)
        {
        }

        #region 图层权限分配
        private bool HasThisLayerRight(Right r)
        {
            return false;
        }

        private void AddLayerRightListViewItem(Right r)
        {
        }
        #endregion
        private void btnLayerBack_Click_1(object sender, EventArgs e)
        {
        }

        private void trvLayerRightList_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
        }

        private void simpleButton5_Click(object sender, EventArgs e)
        {
        }
        


        #region 各节点点击事件处理函数
        /// <summary>
        /// Turns on the enable flag of every ticked action leaf reached through ticked parents. The
        /// right name and description are rebuilt from the node's full path.
        /// </summary>
        private void ShowAllNodes(TreeNodeCollection nodes)
        {
            foreach (TreeNode nd in nodes)
            {
                // Only checked nodes are descended, except the roots and the action leaves. An
                // unchecked dataset or layer therefore hides all of its actions from the update.
                if (nd.Checked || nd.Level == 3 || nd.Level == 0)
                {
                    // FullPath joins node texts with the TreeView's PathSeparator, a backslash by
                    // default, and throws when the node is not in a TreeView. Example: the path
                    // 专题库\水系\河流\写 splits into four parts and gives the name 专题库-河流 and the
                    // description 写:水系.河流. A backslash inside any node text shifts the parts and
                    // yields other strings.
                    if (nd.Level == 3 && nd.Checked)
                    {
                        //获取权限名称
                        string RightName = nd.FullPath.Split("\\".ToCharArray())[0].ToString() + "-" + nd.FullPath.Split("\\".ToCharArray())[2].ToString();
                        //获取权限描述
                        string RightDesc = nd.FullPath.Split("\\".ToCharArray())[3].ToString() + ":" + nd.FullPath.Split("\\".ToCharArray())[1].ToString() + "." + nd.FullPath.Split("\\".ToCharArray())[2].ToString();

                        // Only ENABLE_FLAG is set to 1 here, so this never disables anything.
                        // Clearing earlier grants must happen before this runs.
                        string sql = "update security_right set ENABLE_FLAG=1 where RIGHT_NAME='" + SqlText(RightName) + "' and RIGHT_DESCRIPTION='" + SqlText(RightDesc) + "'";
                        // One update is sent per ticked leaf. An update that matches no row
                        // changes nothing.
                        DbUtil.GetInstance.ExecuteSql(sql);

                    }
                    if (nd.Nodes.Count > 0)
                    {
                        ShowAllNodes(nd.Nodes);
                    }
                }

            }
        }

        private void checkBoxRead_CheckedChanged(object sender, EventArgs e)
        {

        }



        /// <summary>
        /// Sets action child number nodeindex of every layer node in the given nodes and their
        /// descendants to bol, which ticks or unticks one action across the whole tree. Example:
        /// nodeindex 3 with bol true ticks 打印 under every layer.
        /// </summary>
        private void SetAllNodes(TreeNodeCollection nodes, bool bol, int nodeindex)
        {
            foreach (TreeNode nd in nodes)
            {
                if (nd.Level == 2)
                {
                    // nodeindex uses the same order as the action children: 0 read, 1 write, 2
                    // export, 3 print. Level-2 nodes with no children are skipped.
                    if (nd.Nodes.Count != 0)
                    {
                        // A layer node with fewer than nodeindex + 1 children throws
                        // ArgumentOutOfRangeException.
                        nd.Nodes[nodeindex].Checked = bol;
                    }
                }
                // The recursion goes through layer nodes into their action leaves, which have no
                // children, so it stops there.
                if (nd.Nodes.Count > 0)
                {
                    SetAllNodes(nd.Nodes, bol, nodeindex);
                }

            }
        }

        private void checkBoxWrite_CheckedChanged(object sender, EventArgs e)
        {

        }
        private void checkBoxExp_CheckedChanged(object sender, EventArgs e)
        {

        }
        private void checkBoxPrint_CheckedChanged(object sender, EventArgs e)
        {
        }
        #endregion

        #region 功能权限（树状结构）的相关函数
        //得到数据集数目
        private int GetDataBaseNum()
        {
            // Counts every row, including repeats of a description, so the result can exceed the
            // distinct count used later.
            string sql = @"select * from subdatabaselist";
            return DbUtil.GetInstance.GetDBTable(sql).Rows.Count;
        }
        /// <summary>
        /// Builds the root and dataset levels of the layer-rights tree: one root per distinct
        /// sub-database description, each holding the distinct Chinese names of its datasets.
        /// Layers and actions are added later by AddLayerTree.
        /// </summary>
        public TreeNodeCollection GetTreeDataset()
        {
            // The TreeView is created only to own the collection. The nodes returned stay attached
            // to it.
            TreeView tree = new TreeView();
            int databaseCount = GetDataBaseNum();

            // One placeholder root is made per row in subdatabaselist. The loop below overwrites
            // roots only for distinct descriptions, so any placeholders left over stay blank.
            for (int i = 0; i < databaseCount; i++)
            {
                TreeNode rootnodde = new TreeNode();
                tree.Nodes.Add(rootnodde);
            }

            // nodes is the tree's own collection, so the assignments below change the returned
            // nodes in place.
            TreeNodeCollection nodes = tree.Nodes;

            try
            {
                ArrayList nodesName = new ArrayList();

                // 保存所有的目录名称
                ArrayList catalogues = new ArrayList();

                // 查询所有的子库名称
                string sql = @"select distinct subdatabasedes from subdatabaselist ";
                // The distinct descriptions come back in the order the database returns them, and
                // that order fixes the root indexes.
                nodesName = DbUtil.GetInstance.GetFieldValue("subdatabasedes", sql);

                // 获得目录名称
                for (int i = 0; i < nodesName.Count; i++)
                {
                    string databaseIdSql = @"select databaseid from subdatabaselist where subdatabasedes='" + SqlText(nodesName[i]) + "'";
                    // When several databases share one description, only the first id is used.
                    string databaseid = DbUtil.GetInstance.GetFieldValue("databaseid", databaseIdSql)[0].ToString();
                    // catalogues[i] holds the id for nodesName[i]. An empty id list for a
                    // description throws at index 0 and jumps to the catch.
                    catalogues.Add(databaseid);
                }

                // 添加目录到树结构里
                for (int i = 0; i < nodesName.Count; i++)
                {
                    // Index i lines up with catalogues[i], because both come from the same
                    // nodesName order.
                    nodes[i] = new TreeNode(nodesName[i].ToString(), 0, 0);//第一个参数是节点的名字，后面两个是节点的显示和选择的图像

                    //得到datasetchnname

                    ArrayList datasetNames = new ArrayList();
                    // Distinct keeps one node per Chinese name, even when several dataset rows
                    // share that name.
                    string datasetNameSql = @"select distinct datasetchnname from datasetlist where databaseid='" + SqlText(catalogues[i]) + "'";
                    datasetNames = DbUtil.GetInstance.GetFieldValue("datasetchnname", datasetNameSql);

                    for (int j = 0; j < datasetNames.Count; j++)
                    {
                        // The dataset nodes have an empty key and use image 1.
                        nodes[i].Nodes.Add("", datasetNames[j].ToString(), 1, 1);

                    }
                }
            }
            catch (System.Exception err)
            {
                // After an error, the message ends in GetTreeNode and the partly filled collection
                // is still returned, with untouched placeholders left blank.
                XtraMessageBox.Show(err.Message + "GetTreeNode");
            }

            return nodes;
        }

        /// <summary>
        /// Rebuilds the children of one node on demand. A dataset node gets its layers with their
        /// action leaves, and a root gets its datasets. Clearing first means that repeated calls
        /// replace the children rather than append to them.
        /// </summary>
        public void AddLayerTree(TreeNode node)
        {
            //去掉初始化节点

            node.Nodes.Clear();

            // A node with a parent is treated as a dataset node and gets its layers. A node
            // without a parent is treated as a sub-database and gets its datasets.
            if (node.Parent != null)//如果该节点有父节点调用
            {
                // Any exception in this branch is swallowed, which leaves the node with whatever
                // layers were added before the failure.
                try
                {
                    //得到点，线，面名称
                    string sql = @"select databaseid from subdatabaselist where subdatabasedes='" + SqlText(node.Parent.Text) + "'";
                    ArrayList databaseidlist = new ArrayList();
                    databaseidlist = DbUtil.GetInstance.GetFieldValue("databaseid", sql);
                    // The dataset is found by its Chinese name within the first matching database.
                    // The same list variable is then reused to hold the dataset id.
                    string datasetIdSql = "select id  from datasetlist where datasetchnname='" + SqlText(node.Text) + "'" + "and databaseid='" + SqlText(databaseidlist[0]) + "'";
                    databaseidlist = DbUtil.GetInstance.GetFieldValue("id", datasetIdSql);
                     

                    // Both queries sort by type, so the names and the types line up by position as
                    // long as the types are distinct enough to keep the same row order.
                    string layerNameSql = "select  layerchnname from layerlist where datasetid ='" + SqlText(databaseidlist[0]) + "' order by type";
                    ArrayList nodesName = new ArrayList();
                    nodesName = DbUtil.GetInstance.GetFieldValue("layerchnname", layerNameSql);

                    string layerTypeSql = "select  type from layerlist where datasetid ='" + SqlText(databaseidlist[0]) + "' order by type";
                    ArrayList nodesType = new ArrayList();
                    int imgIndex = 0;
                    //图形类型主要有一共5种(4种+G)，G表示图像
                    nodesType = DbUtil.GetInstance.GetFieldValue("type", layerTypeSql);

                    // The types P, L, R and A map to images 2 to 5. Any other type, such as G,
                    // keeps the image of the previous layer, or 0 for the first layer.
                    for (int i = 0; i < nodesName.Count; i++)
                    {
                        //点
                        if (nodesType[i].ToString().ToUpper() == "P")
                        {
                            imgIndex = 2;
                        }
                        if (nodesType[i].ToString().ToUpper() == "L")
                        {
                            imgIndex = 3;
                        }
                        if (nodesType[i].ToString().ToUpper() == "R")
                        {
                            imgIndex = 4;

                        }
                        if (nodesType[i].ToString().ToUpper() == "A")
                        {
                            imgIndex = 5;
                        }

                        // With the rows sorted by type, the sequence A, G, L gives images 5, 5 and
                        // 3. A dataset whose first type is G starts at image 0.
                        TreeNode tempnode = new TreeNode(nodesName[i].ToString(), imgIndex, imgIndex);
                        // Layers start checked. The action children below start unchecked unless
                        // CheckChildNode finds that the right is enabled.
                        tempnode.Checked = true;
                        node.Nodes.Add(tempnode);

                        // A layer is level 2 only when the dataset node sits under a root. Only
                        // then are the four action leaves added, in the order CheckChildNode and
                        // SetAllNodes index by.
                        if (tempnode.Level == 2)
                        {
                            tempnode.Nodes.Clear();
                            tempnode.Nodes.Add("读");
                            tempnode.Nodes.Add("写");
                            tempnode.Nodes.Add("输出");
                            tempnode.Nodes.Add("打印");
                            // CheckChildNode sees Level 2 and the four children, so it reads this
                            // layer's four enable flags right away.
                            CheckChildNode(tempnode);
                        }
                    }


                }
                catch (System.Exception)
                {
                }
            }
            else
            {
                // A root has no parent, so its own text is the sub-database description.
                ArrayList nodesName = new ArrayList();
                string sql = @"select databaseid from subdatabaselist where subdatabasedes='" + SqlText(node.Text) + "'";
                // This throws when the description has no database row.
                string databaseid = DbUtil.GetInstance.GetFieldValue("databaseid", sql)[0].ToString();
                string datasetNameSql = @"select distinct datasetchnname from datasetlist where databaseid='" + SqlText(databaseid) + "'";
                nodesName = DbUtil.GetInstance.GetFieldValue("datasetchnname", datasetNameSql);

                for (int j = 0; j < nodesName.Count; j++)
                {
                    // These nodes get the same empty key and image 1 as in GetTreeDataset, so
                    // datasets look the same however they were added.
                    node.Nodes.Add("", nodesName[j].ToString(), 1, 1);

                }

            }
        }
        #endregion

        private void simpleButton5_Click_1(object sender, EventArgs e)
        {
        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void deletebt_Click(object sender, EventArgs e)
        {
        }

        private void updatebt_Click(object sender, EventArgs e)
        {

             
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// Owns the components created with it, such as DCIMenuImageList, so Dispose releases them
        /// together with the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the controls. The form's own Controls receive tabControl1 and
        /// panel1, and panel1 carries OK and Exit, registered as AcceptButton and CancelButton so
        /// that Enter saves and Esc closes. The Load handler is attached near the end, after every
        /// list view exists.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormRightManage));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.panel8 = new System.Windows.Forms.Panel();
            this.btnCommandForward = new DevExpress.XtraEditors.SimpleButton();
            this.btnCommandBack = new DevExpress.XtraEditors.SimpleButton();
            this.panel3 = new System.Windows.Forms.Panel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.AddedComRightlistView = new System.Windows.Forms.ListView();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.panel2 = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.AllComRightlistView = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.panel4 = new System.Windows.Forms.Panel();
            this.simpleButton4 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton3 = new DevExpress.XtraEditors.SimpleButton();
            this.RightlistView = new System.Windows.Forms.ListView();
            this.colRightID = new System.Windows.Forms.ColumnHeader();
            this.colRightName = new System.Windows.Forms.ColumnHeader();
            this.colRightDesc = new System.Windows.Forms.ColumnHeader();
            this.DCIMenuImageList = new System.Windows.Forms.ImageList(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.simpleButton2 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.panel9 = new System.Windows.Forms.Panel();
            this.simpleButton9 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton10 = new DevExpress.XtraEditors.SimpleButton();
            this.panel10 = new System.Windows.Forms.Panel();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.listView4 = new System.Windows.Forms.ListView();
            this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader11 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader12 = new System.Windows.Forms.ColumnHeader();
            this.panel11 = new System.Windows.Forms.Panel();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.listView5 = new System.Windows.Forms.ListView();
            this.columnHeader13 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader14 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader15 = new System.Windows.Forms.ColumnHeader();
            this.panel12 = new System.Windows.Forms.Panel();
            this.simpleButton11 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton12 = new DevExpress.XtraEditors.SimpleButton();
            this.listView6 = new System.Windows.Forms.ListView();
            this.columnHeader16 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader17 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader18 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader19 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader20 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader21 = new System.Windows.Forms.ColumnHeader();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.panel8.SuspendLayout();
            this.panel3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.panel2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel9.SuspendLayout();
            this.panel10.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.panel11.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.panel12.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Location = new System.Drawing.Point(3, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(387, 430);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.panel8);
            this.tabPage1.Controls.Add(this.panel3);
            this.tabPage1.Controls.Add(this.panel2);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(379, 404);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "功能权限";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // panel8
            // 
            this.panel8.Controls.Add(this.btnCommandForward);
            this.panel8.Controls.Add(this.btnCommandBack);
            this.panel8.Location = new System.Drawing.Point(387, 3);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(78, 399);
            this.panel8.TabIndex = 2;
            // 
            // btnCommandForward
            // 
            this.btnCommandForward.Location = new System.Drawing.Point(39, 149);
            this.btnCommandForward.Name = "btnCommandForward";
            this.btnCommandForward.Size = new System.Drawing.Size(33, 27);
            this.btnCommandForward.TabIndex = 2;
            this.btnCommandForward.Text = ">>>";
            this.btnCommandForward.Click += new System.EventHandler(this.btnCommandForward_Click);
            // 
            // btnCommandBack
            // 
            this.btnCommandBack.Location = new System.Drawing.Point(39, 215);
            this.btnCommandBack.Name = "btnCommandBack";
            this.btnCommandBack.Size = new System.Drawing.Size(33, 27);
            this.btnCommandBack.TabIndex = 1;
            this.btnCommandBack.Text = "<<<";
            this.btnCommandBack.Click += new System.EventHandler(this.btnCommandBack_Click);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.groupBox2);
            this.panel3.Location = new System.Drawing.Point(471, 6);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(249, 399);
            this.panel3.TabIndex = 1;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.AddedComRightlistView);
            this.groupBox2.Location = new System.Drawing.Point(3, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(243, 399);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "已加入权限控制功能列表";
            // 
            // AddedComRightlistView
            // 
            this.AddedComRightlistView.CheckBoxes = true;
            this.AddedComRightlistView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader4,
            this.columnHeader5,
            this.columnHeader6});
            this.AddedComRightlistView.FullRowSelect = true;
            this.AddedComRightlistView.GridLines = true;
            this.AddedComRightlistView.Location = new System.Drawing.Point(20, 17);
            this.AddedComRightlistView.Name = "AddedComRightlistView";
            this.AddedComRightlistView.Size = new System.Drawing.Size(201, 373);
            this.AddedComRightlistView.TabIndex = 5;
            this.AddedComRightlistView.UseCompatibleStateImageBehavior = false;
            this.AddedComRightlistView.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "权限ID";
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "权限名称";
            this.columnHeader5.Width = 99;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "权限描述";
            this.columnHeader6.Width = 205;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.groupBox1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel2.Location = new System.Drawing.Point(3, 3);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(378, 398);
            this.panel2.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.AllComRightlistView);
            this.groupBox1.Controls.Add(this.panel4);
            this.groupBox1.Controls.Add(this.RightlistView);
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(372, 393);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "可用功能列表";
            // 
            // AllComRightlistView
            // 
            this.AllComRightlistView.CheckBoxes = true;
            this.AllComRightlistView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.AllComRightlistView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AllComRightlistView.FullRowSelect = true;
            this.AllComRightlistView.GridLines = true;
            this.AllComRightlistView.Location = new System.Drawing.Point(3, 17);
            this.AllComRightlistView.Name = "AllComRightlistView";
            this.AllComRightlistView.Size = new System.Drawing.Size(366, 373);
            this.AllComRightlistView.TabIndex = 4;
            this.AllComRightlistView.UseCompatibleStateImageBehavior = false;
            this.AllComRightlistView.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "权限ID";
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "权限名称";
            this.columnHeader2.Width = 99;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "权限描述";
            this.columnHeader3.Width = 205;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.simpleButton4);
            this.panel4.Controls.Add(this.simpleButton3);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(3, 17);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(366, 373);
            this.panel4.TabIndex = 5;
            // 
            // simpleButton4
            // 
            this.simpleButton4.Location = new System.Drawing.Point(6, 190);
            this.simpleButton4.Name = "simpleButton4";
            this.simpleButton4.Size = new System.Drawing.Size(37, 23);
            this.simpleButton4.TabIndex = 1;
            this.simpleButton4.Text = "<<<";
            // 
            // simpleButton3
            // 
            this.simpleButton3.Appearance.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.simpleButton3.Appearance.Options.UseFont = true;
            this.simpleButton3.Location = new System.Drawing.Point(6, 129);
            this.simpleButton3.Name = "simpleButton3";
            this.simpleButton3.Size = new System.Drawing.Size(37, 23);
            this.simpleButton3.TabIndex = 0;
            this.simpleButton3.Text = ">>>";
            // 
            // RightlistView
            // 
            this.RightlistView.CheckBoxes = true;
            this.RightlistView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colRightID,
            this.colRightName,
            this.colRightDesc});
            this.RightlistView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.RightlistView.FullRowSelect = true;
            this.RightlistView.GridLines = true;
            this.RightlistView.Location = new System.Drawing.Point(3, 17);
            this.RightlistView.Name = "RightlistView";
            this.RightlistView.Size = new System.Drawing.Size(366, 373);
            this.RightlistView.TabIndex = 3;
            this.RightlistView.UseCompatibleStateImageBehavior = false;
            this.RightlistView.View = System.Windows.Forms.View.Details;
            // 
            // colRightID
            // 
            this.colRightID.Text = "权限ID";
            this.colRightID.Width = 55;
            // 
            // colRightName
            // 
            this.colRightName.Text = "权限名称";
            this.colRightName.Width = 95;
            // 
            // colRightDesc
            // 
            this.colRightDesc.Text = "权限描述";
            this.colRightDesc.Width = 205;
            // 
            // DCIMenuImageList
            // 
            this.DCIMenuImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("DCIMenuImageList.ImageStream")));
            this.DCIMenuImageList.TransparentColor = System.Drawing.Color.Transparent;
            for (int keyIndex = 0; keyIndex <= 146; keyIndex++)
            {
                this.DCIMenuImageList.Images.SetKeyName(keyIndex, "");
            }
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.simpleButton2);
            this.panel1.Controls.Add(this.simpleButton1);
            this.panel1.Location = new System.Drawing.Point(0, 423);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(390, 50);
            this.panel1.TabIndex = 1;
            // 
            // simpleButton2
            // 
            this.simpleButton2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.simpleButton2.Location = new System.Drawing.Point(295, 6);
            this.simpleButton2.Name = "simpleButton2";
            this.simpleButton2.Size = new System.Drawing.Size(91, 32);
            this.simpleButton2.TabIndex = 1;
            this.simpleButton2.Text = "退 出";
            this.simpleButton2.Click += new System.EventHandler(this.simpleButton2_Click);
            // 
            // simpleButton1
            // 
            this.simpleButton1.Location = new System.Drawing.Point(187, 6);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(91, 32);
            this.simpleButton1.TabIndex = 0;
            this.simpleButton1.Text = "确 定";
            this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // panel9
            // 
            this.panel9.Controls.Add(this.simpleButton9);
            this.panel9.Controls.Add(this.simpleButton10);
            this.panel9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel9.Location = new System.Drawing.Point(301, 3);
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(49, 399);
            this.panel9.TabIndex = 2;
            // 
            // simpleButton9
            // 
            this.simpleButton9.Location = new System.Drawing.Point(8, 146);
            this.simpleButton9.Name = "simpleButton9";
            this.simpleButton9.Size = new System.Drawing.Size(33, 27);
            this.simpleButton9.TabIndex = 2;
            this.simpleButton9.Text = ">>>";
            // 
            // simpleButton10
            // 
            this.simpleButton10.Location = new System.Drawing.Point(8, 220);
            this.simpleButton10.Name = "simpleButton10";
            this.simpleButton10.Size = new System.Drawing.Size(33, 27);
            this.simpleButton10.TabIndex = 1;
            this.simpleButton10.Text = "<<<";
            // 
            // panel10
            // 
            this.panel10.Controls.Add(this.groupBox6);
            this.panel10.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel10.Location = new System.Drawing.Point(350, 3);
            this.panel10.Name = "panel10";
            this.panel10.Size = new System.Drawing.Size(309, 399);
            this.panel10.TabIndex = 1;
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.listView4);
            this.groupBox6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox6.Location = new System.Drawing.Point(0, 0);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(309, 399);
            this.groupBox6.TabIndex = 0;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "已加入权限控制功能列表";
            // 
            // listView4
            // 
            this.listView4.CheckBoxes = true;
            this.listView4.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader10,
            this.columnHeader11,
            this.columnHeader12});
            this.listView4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView4.FullRowSelect = true;
            this.listView4.GridLines = true;
            this.listView4.Location = new System.Drawing.Point(3, 17);
            this.listView4.Name = "listView4";
            this.listView4.Size = new System.Drawing.Size(303, 379);
            this.listView4.TabIndex = 5;
            this.listView4.UseCompatibleStateImageBehavior = false;
            this.listView4.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader10
            // 
            this.columnHeader10.Text = "权限ID";
            // 
            // columnHeader11
            // 
            this.columnHeader11.Text = "权限名称";
            this.columnHeader11.Width = 99;
            // 
            // columnHeader12
            // 
            this.columnHeader12.Text = "权限描述";
            this.columnHeader12.Width = 205;
            // 
            // panel11
            // 
            this.panel11.Controls.Add(this.groupBox7);
            this.panel11.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel11.Location = new System.Drawing.Point(3, 3);
            this.panel11.Name = "panel11";
            this.panel11.Size = new System.Drawing.Size(298, 399);
            this.panel11.TabIndex = 0;
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.listView5);
            this.groupBox7.Controls.Add(this.panel12);
            this.groupBox7.Controls.Add(this.listView6);
            this.groupBox7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox7.Location = new System.Drawing.Point(0, 0);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(298, 399);
            this.groupBox7.TabIndex = 0;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "可用功能列表";
            // 
            // listView5
            // 
            this.listView5.CheckBoxes = true;
            this.listView5.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader13,
            this.columnHeader14,
            this.columnHeader15});
            this.listView5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView5.FullRowSelect = true;
            this.listView5.GridLines = true;
            this.listView5.Location = new System.Drawing.Point(3, 17);
            this.listView5.Name = "listView5";
            this.listView5.Size = new System.Drawing.Size(292, 379);
            this.listView5.TabIndex = 4;
            this.listView5.UseCompatibleStateImageBehavior = false;
            this.listView5.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader13
            // 
            this.columnHeader13.Text = "权限ID";
            // 
            // columnHeader14
            // 
            this.columnHeader14.Text = "权限名称";
            this.columnHeader14.Width = 99;
            // 
            // columnHeader15
            // 
            this.columnHeader15.Text = "权限描述";
            this.columnHeader15.Width = 205;
            // 
            // panel12
            // 
            this.panel12.Controls.Add(this.simpleButton11);
            this.panel12.Controls.Add(this.simpleButton12);
            this.panel12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel12.Location = new System.Drawing.Point(3, 17);
            this.panel12.Name = "panel12";
            this.panel12.Size = new System.Drawing.Size(292, 379);
            this.panel12.TabIndex = 5;
            // 
            // simpleButton11
            // 
            this.simpleButton11.Location = new System.Drawing.Point(6, 190);
            this.simpleButton11.Name = "simpleButton11";
            this.simpleButton11.Size = new System.Drawing.Size(37, 23);
            this.simpleButton11.TabIndex = 1;
            this.simpleButton11.Text = "<<<";
            // 
            // simpleButton12
            // 
            this.simpleButton12.Appearance.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.simpleButton12.Appearance.Options.UseFont = true;
            this.simpleButton12.Location = new System.Drawing.Point(6, 129);
            this.simpleButton12.Name = "simpleButton12";
            this.simpleButton12.Size = new System.Drawing.Size(37, 23);
            this.simpleButton12.TabIndex = 0;
            this.simpleButton12.Text = ">>>";
            // 
            // listView6
            // 
            this.listView6.CheckBoxes = true;
            this.listView6.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader16,
            this.columnHeader17,
            this.columnHeader18});
            this.listView6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView6.FullRowSelect = true;
            this.listView6.GridLines = true;
            this.listView6.Location = new System.Drawing.Point(3, 17);
            this.listView6.Name = "listView6";
            this.listView6.Size = new System.Drawing.Size(292, 379);
            this.listView6.TabIndex = 3;
            this.listView6.UseCompatibleStateImageBehavior = false;
            this.listView6.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader16
            // 
            this.columnHeader16.Text = "权限ID";
            this.columnHeader16.Width = 55;
            // 
            // columnHeader17
            // 
            this.columnHeader17.Text = "权限名称";
            this.columnHeader17.Width = 95;
            // 
            // columnHeader18
            // 
            this.columnHeader18.Text = "权限描述";
            this.columnHeader18.Width = 205;
            // 
            // columnHeader19
            // 
            this.columnHeader19.Text = "权限ID";
            this.columnHeader19.Width = 98;
            // 
            // columnHeader20
            // 
            this.columnHeader20.Text = "权限名称";
            this.columnHeader20.Width = 99;
            // 
            // columnHeader21
            // 
            this.columnHeader21.Text = "权限描述";
            this.columnHeader21.Width = 69;
            // 
            // FormRightManage
            // 
            this.AcceptButton = this.simpleButton1;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.simpleButton2;
            this.ClientSize = new System.Drawing.Size(390, 473);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "FormRightManage";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "权限管理";
            this.Load += new System.EventHandler(this.FormRightManage_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.panel8.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel9.ResumeLayout(false);
            this.panel10.ResumeLayout(false);
            this.groupBox6.ResumeLayout(false);
            this.panel11.ResumeLayout(false);
            this.groupBox7.ResumeLayout(false);
            this.panel12.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraEditors.SimpleButton simpleButton2;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Panel panel8;
        private DevExpress.XtraEditors.SimpleButton btnCommandBack;
        private System.Windows.Forms.ListView AddedComRightlistView;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.Panel panel4;
        private DevExpress.XtraEditors.SimpleButton simpleButton4;
        private DevExpress.XtraEditors.SimpleButton simpleButton3;
        private System.Windows.Forms.ListView RightlistView;
        private System.Windows.Forms.ColumnHeader colRightID;
        private System.Windows.Forms.ColumnHeader colRightName;
        private System.Windows.Forms.ColumnHeader colRightDesc;
        private DevExpress.XtraEditors.SimpleButton btnCommandForward;
        private System.Windows.Forms.Panel panel9;
        private DevExpress.XtraEditors.SimpleButton simpleButton9;
        private DevExpress.XtraEditors.SimpleButton simpleButton10;
        private System.Windows.Forms.Panel panel10;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.ListView listView4;
        private System.Windows.Forms.ColumnHeader columnHeader10;
        private System.Windows.Forms.ColumnHeader columnHeader11;
        private System.Windows.Forms.ColumnHeader columnHeader12;
        private System.Windows.Forms.Panel panel11;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.ListView listView5;
        private System.Windows.Forms.ColumnHeader columnHeader13;
        private System.Windows.Forms.ColumnHeader columnHeader14;
        private System.Windows.Forms.ColumnHeader columnHeader15;
        private System.Windows.Forms.Panel panel12;
        private DevExpress.XtraEditors.SimpleButton simpleButton11;
        private DevExpress.XtraEditors.SimpleButton simpleButton12;
        private System.Windows.Forms.ListView listView6;
        private System.Windows.Forms.ColumnHeader columnHeader16;
        private System.Windows.Forms.ColumnHeader columnHeader17;
        private System.Windows.Forms.ColumnHeader columnHeader18;
        /// <summary>
        /// Internal, so other code in the assembly can reach these images. Its keys are set to
        /// empty strings for indexes 0 to 146.
        /// </summary>
        internal System.Windows.Forms.ImageList DCIMenuImageList;
        /// <summary>
        /// Public, so code outside the form can read or change the full rights list that OK saves
        /// from.
        /// </summary>
        public System.Windows.Forms.ListView AllComRightlistView;
        private System.Windows.Forms.ColumnHeader columnHeader19;
        private System.Windows.Forms.ColumnHeader columnHeader20;
        private System.Windows.Forms.ColumnHeader columnHeader21;

        #endregion
    }
}
