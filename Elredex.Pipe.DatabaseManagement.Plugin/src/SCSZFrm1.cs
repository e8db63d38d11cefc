/*
 * Edits the output settings held in the shared SCSZClass object and saves them as XML. On load,
 * five combos are filled with the named profiles of five profile lists, each preselecting the
 * profile marked SFXZ, and a checkbox tree is built with one leaf per TCItem property, grouped
 * under category nodes by ComClass's name lists. Choosing a profile sets n_Flag and binds the
 * tree's checks to that profile's TCLIST, while the type combo lists the LX flags of publish and
 * GIS profiles. Clicking a checkbox pushes the new state down to descendants and recomputes
 * ancestors. Save reads the leaves back into a new TCItem and LXItem, stores them only in the
 * profile chosen by n_Flag, marks the selected profile of each list, writes the file and
 * republishes the object through Global.SCSZ.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.Drawing;
using System.Data;
using System.Linq;
using Elredex.Framework;
using ZenroZo.FrameWork;

using ESRI.ArcGIS.Controls;
using ComStructEnumLib;
using System.Reflection;

namespace Elredex.Pipe.DatabaseManagement.Plugin
{
    public partial class SCSZFrm1 : XtraForm
    {
        /// <summary>
        /// Working reference to the settings object, taken from Global.SCSZ at load; Save edits it,
        /// serializes it and assigns it back to Global.SCSZ.
        /// </summary>
        ZenroZo.FrameWork.SCSZClass SCSZ = null;
        /// <summary>
        /// Maps each TCItem property name to the Chinese text shown on its tree leaf; filled once
        /// by LoadDictionary and read by LoadTreeView and BandTreeView.
        /// </summary>
        Dictionary<string, string> dtname = new Dictionary<string, string>();
        /// <summary>
        /// 配置文件
        /// </summary>
        private string m_File = "";
        /// <summary>
        /// Path of the XML file that Save writes; it has to be set before Save is pressed, since
        /// the backing field starts empty.
        /// </summary>
        public string File
        {
            get { return m_File; }
            set { m_File = value; }
        }
        /// <summary>
        /// Set by each combo handler; Save copies the tree only into the list that matches this
        /// value, and for 4 and 5 also the type flags.
        /// </summary>
        private int n_Flag = 1;//判定哪一个类型，1、点线表；2、Excel表；3、专业数据数据库；4、Shp文件；5、Gdb文件
        /// <summary>
        /// Leaf check states gathered by FindNode during Save; rebuilt on every Save and null until
        /// the first one.
        /// </summary>
        List<ComboItems> m_NowList = null;
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="pMapControl">地图控件</param>
        public SCSZFrm1(IMapControlDefault pMapControl)
        {
            InitializeComponent();
            m_pMapControl = pMapControl;
        }
        /// <summary>
        /// 窗体Load
        /// </summary>
        /// <param name="sender">事件本身</param>
        /// <param name="e">事件的数据</param>
        private void SCSZFrm_Load(object sender, EventArgs e)
        {
            n_Flag = 1;
            labelControl9.Text = "输出点线表图层设置";
            SCSZ = ZenroZo.FrameWork.Global.SCSZ;
            
            // Must run before LoadTreeView, which looks up every leaf's text in dtname.
            LoadDictionary();

            // Each loader preselects the profile marked SFXZ; the SelectedIndexChanged handlers
            // are not wired yet, so these selections rebind nothing.
            LoadCombocomboBoxEdit1();
            LoadCombocomboBoxEdit2();
            LoadCombocomboBoxEdit3();
            LoadCombocomboBoxEdit4();
            LoadCombocomboBoxEdit5();
            
            // Setting the text also runs the EditValueChanged handler wired in
            // InitializeComponent, so the warning label reflects the loaded value.
            textEdit1.Text = SCSZ.SCFBL.ToString();

            // Builds the nodes that the following loop binds; it reads the property list of the
            // first TCItem of the first standard profile, so that profile and its TCLIST must not
            // be empty.
            LoadTreeView();

            // The tree is first bound to the standard point/line table profile whose GCM matches
            // the preselected text of comboBoxEdit1 (n_Flag 1); the end of Load binds it to the
            // publish profile. If no profile matches, all boxes stay unchecked.
            for (int i = 0; i < SCSZ.BZDXBLIST[0].BZDXBXX.Count; i++)
            {
                if (SCSZ.BZDXBLIST[0].BZDXBXX[i].GCM == comboBoxEdit1.Text.ToString().Trim())
                {
                    for (int j = 0; j < treeView1.Nodes.Count; j++)
                    {
                        BandTreeView(SCSZ.BZDXBLIST[0].BZDXBXX[i].TCLIST, treeView1.Nodes[j]);
                        IsChecked(treeView1.Nodes[j]);
                    }
                    break;
                }
            }

            // Save reads LX flags only for n_Flag 4 and 5, so the type combo is disabled in this
            // mode.
            comboBoxEdit6.Enabled = false;

            // Handlers are attached only after all combos are filled and preselected, so the
            // programmatic selections above do not run them or change n_Flag.
            this.comboBoxEdit1.SelectedIndexChanged += new System.EventHandler(this.comboBoxEdit1_SelectedIndexChanged);
            this.comboBoxEdit2.SelectedIndexChanged += new System.EventHandler(this.comboBoxEdit2_SelectedIndexChanged);
            this.comboBoxEdit3.SelectedIndexChanged += new System.EventHandler(this.comboBoxEdit3_SelectedIndexChanged);
            this.comboBoxEdit4.SelectedIndexChanged += new System.EventHandler(this.comboBoxEdit4_SelectedIndexChanged);
            this.comboBoxEdit5.SelectedIndexChanged += new System.EventHandler(this.comboBoxEdit5_SelectedIndexChanged);
            // The profile combos are hidden here: the form edits the selected publish profile, its layers and type.
            comboBoxEdit4_SelectedIndexChanged(comboBoxEdit4, EventArgs.Empty);
        }
        /// <summary>
        /// 检查分辨率是不是为数字
        /// </summary>
        /// <param name="s">字符串变量</param>
        /// <returns></returns>
        private bool CheckFBL(string s)
        {
            // Any exception from int.Parse counts as invalid: null, non-digit text such as "3.5",
            // or a value beyond the Int32 range such as "3000000000"; "300" returns true.
            try
            {
                int value = int.Parse(s);
            }
            catch
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// “保存”按钮点击事件
        /// </summary>
        /// <param name="sender">事件本身</param>
        /// <param name="e">事件的数据</param>
        private void simpleButton1_Click(object sender, EventArgs e)
        {
            // Requires textEdit1 to hold a whole number in Int32 range, the same test CheckFBL
            // applies; int.Parse throws otherwise.
            SCSZ.SCFBL = int.Parse(textEdit1.Text.ToString());

            List<TCItem> ST = new List<TCItem>();
            // ST and ET are new lists, filled below from the tree and the type combo and given to
            // the profile being edited only.
            ST.Add(new TCItem());

            // Single LXItem whose flags are set from the type combo; only profiles of lists 4 and
            // 5 receive it.
            List<LXItem> ET = new List<LXItem>();
            ET.Add(new LXItem());

            // FindNode adds one entry per childless node, so each property leaf contributes its
            // Name (the property name) and its Checked state.
            m_NowList = new List<ComboItems>();
            for (int i = 0; i < treeView1.Nodes.Count; i++)
            {
                FindNode(treeView1.Nodes[i]);
            }

            PropertyInfo[] PIList = null;
            // Each TCItem property is matched to the leaf whose Name equals the property name,
            // e.g. a checked leaf named DCLINE_QDGX sets DCLINE_QDGX to true; a property with no
            // leaf keeps the value the new TCItem starts with. Values are set as bool, so every
            // property must be a bool.
            PIList = ST[0].GetType().GetProperties();

            foreach (PropertyInfo pi in PIList)
            {
                List<ComboItems> ci = new List<ComboItems>();
                // Category nodes without children also land in m_NowList with an empty Name, which
                // matches no property; if two entries share a name, the first one wins.
                ci = m_NowList.Where(g => g.DIS == pi.Name).ToList();

                if (ci.Count > 0)
                {
                    pi.SetValue(ST[0], ci[0].IsCheck, null);
                }
            }

            //根据选择，把图形数据和数据类型为关联结果的枚举值都设为true，其他值设为false
            PIList = ET[0].GetType().GetProperties();

            // The type combo's text is the DIS of its selected item, i.e. an LXItem property name,
            // so at most one flag ends up true; with no selection the text matches none and all
            // flags are false.
            foreach (PropertyInfo pi in PIList)
            {
                if (pi.Name == comboBoxEdit6.Text.ToString())
                {
                    pi.SetValue(ET[0], true, null);
                }
                else
                {
                    pi.SetValue(ET[0], false, null);
                }
            }

            //设置选中的或最后一次选中的地方配置标准
            for (int i = 0; i < SCSZ.BZDXBLIST[0].BZDXBXX.Count; i++)
            {
                // A combo with no selected item (no profile of its list marked SFXZ at load) has
                // an empty Text and matches none. SFXZ marks the single chosen profile in each
                // list.
                if (SCSZ.BZDXBLIST[0].BZDXBXX[i].GCM == comboBoxEdit1.Text.ToString().Trim())
                {
                    // Every profile whose GCM equals the combo text is marked, so with duplicate
                    // names several profiles end up selected.
                    SCSZ.BZDXBLIST[0].BZDXBXX[i].SFXZ = true;

                    // Only the list whose mode is active receives the tree's states; the other
                    // lists keep their TCLIST and only have SFXZ updated. Example: with n_Flag 4
                    // and comboBoxEdit4 on profile X, only X in FBSJXX gets ST and ET.
                    if (n_Flag == 1)
                    {
                        Global.SCSZ.BZDXBLIST[0].BZDXBXX[i].TCLIST = ST;
                    }
                }
                else
                {
                    SCSZ.BZDXBLIST[0].BZDXBXX[i].SFXZ = false;
                }
            }

            // Same marking for the CAD list; the tree states go here only in mode 2.
            for (int i = 0; i < SCSZ.CADLIST[0].CADXX.Count; i++)
            {
                if (SCSZ.CADLIST[0].CADXX[i].GCM == comboBoxEdit2.Text.ToString().Trim())
                {
                    SCSZ.CADLIST[0].CADXX[i].SFXZ = true;
                    if (n_Flag == 2)
                    {
                        Global.SCSZ.CADLIST[0].CADXX[i].TCLIST = ST;
                    }
                }
                else
                {
                    SCSZ.CADLIST[0].CADXX[i].SFXZ = false;
                }
            }

            // Same marking for the ZYSJ list; the tree states go here only in mode 3.
            for (int i = 0; i < SCSZ.ZYSJLIST[0].ZYSJXX.Count; i++)
            {
                if (SCSZ.ZYSJLIST[0].ZYSJXX[i].GCM == comboBoxEdit3.Text.ToString().Trim())
                {
                    SCSZ.ZYSJLIST[0].ZYSJXX[i].SFXZ = true;
                    if (n_Flag == 3)
                    {
                        Global.SCSZ.ZYSJLIST[0].ZYSJXX[i].TCLIST = ST;
                    }
                }
                else
                {
                    SCSZ.ZYSJLIST[0].ZYSJXX[i].SFXZ = false;
                }
            }

            // Same marking for the publish list; in mode 4 the matching profile takes both the
            // tree states and the type flags.
            for (int i = 0; i < SCSZ.FBSJLIST[0].FBSJXX.Count; i++)
            {
                if (SCSZ.FBSJLIST[0].FBSJXX[i].GCM == comboBoxEdit4.Text.ToString().Trim())
                {
                    SCSZ.FBSJLIST[0].FBSJXX[i].SFXZ = true;
                    if (n_Flag == 4)
                    {
                        Global.SCSZ.FBSJLIST[0].FBSJXX[i].TCLIST = ST;
                        Global.SCSZ.FBSJLIST[0].FBSJXX[i].LX = ET;
                    }
                }
                else
                {
                    SCSZ.FBSJLIST[0].FBSJXX[i].SFXZ = false;
                }
            }

            // Same marking for the GIS list; in mode 5 the matching profile takes both the tree
            // states and the type flags.
            for (int i = 0; i < SCSZ.GISLIST[0].GISXX.Count; i++)
            {
                if (SCSZ.GISLIST[0].GISXX[i].GCM == comboBoxEdit5.Text.ToString().Trim())
                {
                    SCSZ.GISLIST[0].GISXX[i].SFXZ = true;
                    if (n_Flag == 5)
                    {
                        Global.SCSZ.GISLIST[0].GISXX[i].TCLIST = ST;
                        Global.SCSZ.GISLIST[0].GISXX[i].LX = ET;
                    }
                }
                else
                {
                    SCSZ.GISLIST[0].GISXX[i].SFXZ = false;
                }
            }

            // Writes the whole settings object to m_File as XML, then republishes it so code
            // reading Global.SCSZ sees the saved state.
            ObjectXMLSerializer<SCSZClass>.Save(SCSZ, m_File);
            Global.SCSZ = SCSZ;
            XtraMessageBox.Show("保存成功！", "消息", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        /// <summary>
        /// “退出”按钮点击事件，关掉窗体
        /// </summary>
        /// <param name="sender">事件本身</param>
        /// <param name="e">事件的数据</param>
        private void simpleButton2_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// 文本框中的文本改变事件，目的在于检查输入的是不是为数字类型
        /// </summary>
        /// <param name="sender">事件本身</param>
        /// <param name="e">事件的数据</param>
        private void textEdit1_EditValueChanged(object sender, EventArgs e)
        {
            // Only toggles the red hint label; the text itself is neither reset nor blocked.
            if (CheckFBL(textEdit1.Text.ToString().Trim()) == false)
            {
                labelControl2.Visible = true;
            }
            else
            {
                labelControl2.Visible = false;
            }
        }
        /// <summary>
        /// 加载点线表设置
        /// </summary>
        private void LoadCombocomboBoxEdit1()
        {
            // Each item carries the profile's GCM as display text and SFXZ as IsCheck; the combo
            // shows ComboItems.ToString, so its Text becomes the GCM that Save and the handlers
            // compare against.
            for (int i = 0; i < Global.SCSZ.BZDXBLIST[0].BZDXBXX.Count; i++)
            {
                ComboItems ci = new ComboItems();

                ci.IsCheck = Global.SCSZ.BZDXBLIST[0].BZDXBXX[i].SFXZ;
                ci.DIS = Global.SCSZ.BZDXBLIST[0].BZDXBXX[i].GCM;
                comboBoxEdit1.Properties.Items.Add(ci);
            }
            if (comboBoxEdit1.Properties.Items.Count > 0)
            {
                // Only the first profile marked SFXZ is selected, even if several carry the flag;
                // with none marked, nothing is selected.
                for (int i = 0; i < comboBoxEdit1.Properties.Items.Count; i++)
                {
                    if ((comboBoxEdit1.Properties.Items[i] as ComboItems).IsCheck == true)
                    {
                        comboBoxEdit1.SelectedItem = comboBoxEdit1.Properties.Items[i];
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// 加载CAD设置
        /// </summary>
        private void LoadCombocomboBoxEdit2()
        {
            // Same filling as comboBoxEdit1, from the CAD profile list.
            for (int i = 0; i < Global.SCSZ.CADLIST[0].CADXX.Count; i++)
            {
                ComboItems ci = new ComboItems();

                ci.IsCheck = Global.SCSZ.CADLIST[0].CADXX[i].SFXZ;
                ci.DIS = Global.SCSZ.CADLIST[0].CADXX[i].GCM;
                comboBoxEdit2.Properties.Items.Add(ci);
            }
            if (comboBoxEdit2.Properties.Items.Count > 0)
            {
                for (int i = 0; i < comboBoxEdit2.Properties.Items.Count; i++)
                {
                    if ((comboBoxEdit2.Properties.Items[i] as ComboItems).IsCheck == true)
                    {
                        comboBoxEdit2.SelectedItem = comboBoxEdit2.Properties.Items[i];
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// 加载专业管线数据库
        /// </summary>
        private void LoadCombocomboBoxEdit3()
        {
            // Same filling as comboBoxEdit1, from the ZYSJ profile list.
            for (int i = 0; i < Global.SCSZ.ZYSJLIST[0].ZYSJXX.Count; i++)
            {
                ComboItems ci = new ComboItems();

                ci.IsCheck = Global.SCSZ.ZYSJLIST[0].ZYSJXX[i].SFXZ;
                ci.DIS = Global.SCSZ.ZYSJLIST[0].ZYSJXX[i].GCM;
                comboBoxEdit3.Properties.Items.Add(ci);
            }
            if (comboBoxEdit3.Properties.Items.Count > 0)
            {
                for (int i = 0; i < comboBoxEdit3.Properties.Items.Count; i++)
                {
                    if ((comboBoxEdit3.Properties.Items[i] as ComboItems).IsCheck == true)
                    {
                        comboBoxEdit3.SelectedItem = comboBoxEdit3.Properties.Items[i];
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// 加载发布数据设置
        /// </summary>
        private void LoadCombocomboBoxEdit4()
        {
            // Same filling as comboBoxEdit1, from the publish profile list.
            for (int i = 0; i < Global.SCSZ.FBSJLIST[0].FBSJXX.Count; i++)
            {
                ComboItems ci = new ComboItems();

                ci.IsCheck = Global.SCSZ.FBSJLIST[0].FBSJXX[i].SFXZ;
                ci.DIS = Global.SCSZ.FBSJLIST[0].FBSJXX[i].GCM;
                comboBoxEdit4.Properties.Items.Add(ci);
            }
            if (comboBoxEdit4.Properties.Items.Count > 0)
            {
                for (int i = 0; i < comboBoxEdit4.Properties.Items.Count; i++)
                {
                    if ((comboBoxEdit4.Properties.Items[i] as ComboItems).IsCheck == true)
                    {
                        comboBoxEdit4.SelectedItem = comboBoxEdit4.Properties.Items[i];
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// 加载GIS数据设置
        /// </summary>
        private void LoadCombocomboBoxEdit5()
        {
            // Same filling as comboBoxEdit1, from the GIS profile list.
            for (int i = 0; i < Global.SCSZ.GISLIST[0].GISXX.Count; i++)
            {
                ComboItems ci = new ComboItems();

                ci.IsCheck = Global.SCSZ.GISLIST[0].GISXX[i].SFXZ;
                ci.DIS = Global.SCSZ.GISLIST[0].GISXX[i].GCM;
                comboBoxEdit5.Properties.Items.Add(ci);
            }
            if (comboBoxEdit5.Properties.Items.Count > 0)
            {
                for (int i = 0; i < comboBoxEdit5.Properties.Items.Count; i++)
                {
                    if ((comboBoxEdit5.Properties.Items[i] as ComboItems).IsCheck == true)
                    {
                        comboBoxEdit5.SelectedItem = comboBoxEdit5.Properties.Items[i];
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// 加载数据类型为关联结果的设置
        /// </summary>
        /// <param name="GCM">名称</param>
        private void LoadCombocomboBoxEdit6(string GCM)
        {
            // Cleared first because the type combo is refilled on every switch to a publish or GIS
            // profile.
            comboBoxEdit6.Properties.Items.Clear();

            for (int i = 0; i < Global.SCSZ.GISLIST[0].GISXX.Count; i++)
            {
                // Looks up the GIS profile by name; if none matches, the combo stays empty and
                // Save then sets every LXItem flag to false.
                if (Global.SCSZ.GISLIST[0].GISXX[i].GCM == GCM)
                {
                    PropertyInfo[] PIList = null;
                    // Only LX[0] is read, so the matched profile needs a non-empty LX list.
                    PIList = Global.SCSZ.GISLIST[0].GISXX[i].LX[0].GetType().GetProperties();

                    foreach (PropertyInfo pi in PIList)
                    {
                        ComboItems ci = new ComboItems();

                        // Each flag's value goes through ToString and bool.Parse, so every LXItem
                        // property must be a bool; the property name becomes the item text, which
                        // is what Save compares pi.Name with.
                        ci.IsCheck = bool.Parse(pi.GetValue(Global.SCSZ.GISLIST[0].GISXX[i].LX[0], null).ToString());
                        ci.DIS = pi.Name;
                        comboBoxEdit6.Properties.Items.Add(ci);
                    }
                    break;
                }
            }
            if (comboBoxEdit6.Properties.Items.Count > 0)
            {
                for (int i = 0; i < comboBoxEdit6.Properties.Items.Count; i++)
                {
                    if ((comboBoxEdit6.Properties.Items[i] as ComboItems).IsCheck == true)
                    {
                        comboBoxEdit6.SelectedItem = comboBoxEdit6.Properties.Items[i];
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Same as LoadCombocomboBoxEdit6, but reads the LX flags of the publish profile with the
        /// given name.
        /// </summary>
        private void LoadCombocomboBoxEdit7(string GCM)
        {
            comboBoxEdit6.Properties.Items.Clear();
            for (int i = 0; i < Global.SCSZ.FBSJLIST[0].FBSJXX.Count; i++)
            {
                if (Global.SCSZ.FBSJLIST[0].FBSJXX[i].GCM == GCM)
                {
                    PropertyInfo[] PIList = null;
                    PIList = Global.SCSZ.FBSJLIST[0].FBSJXX[i].LX[0].GetType().GetProperties();

                    foreach (PropertyInfo pi in PIList)
                    {
                        ComboItems ci = new ComboItems();

                        ci.IsCheck = bool.Parse(pi.GetValue(Global.SCSZ.FBSJLIST[0].FBSJXX[i].LX[0], null).ToString());
                        ci.DIS = pi.Name;
                        comboBoxEdit6.Properties.Items.Add(ci);
                    }
                    break;
                }
            }
            if (comboBoxEdit6.Properties.Items.Count > 0)
            {
                for (int i = 0; i < comboBoxEdit6.Properties.Items.Count; i++)
                {
                    if ((comboBoxEdit6.Properties.Items[i] as ComboItems).IsCheck == true)
                    {
                        comboBoxEdit6.SelectedItem = comboBoxEdit6.Properties.Items[i];
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// 加载树
        /// </summary>
        private void LoadTreeView()
        {
            // Two roots: the first holds ten category nodes, the second collects every property
            // that belongs to none of ComClass's lists.
            TreeNode root = new TreeNode("青岛地下综合管线");

            treeView1.Nodes.Add(root);
            TreeNode root1 = new TreeNode("索引数据");
            treeView1.Nodes.Add(root1);

            TreeNode n3 = new TreeNode("工业");
            root.Nodes.Add(n3);
            TreeNode n4 = new TreeNode("热力");
            root.Nodes.Add(n4);
            TreeNode n5 = new TreeNode("电信");
            root.Nodes.Add(n5);
            TreeNode n6 = new TreeNode("电力");
            root.Nodes.Add(n6);
            TreeNode n7 = new TreeNode("燃气");
            root.Nodes.Add(n7);
            TreeNode n8 = new TreeNode("给水");
            root.Nodes.Add(n8);
            TreeNode n9 = new TreeNode("排水");
            root.Nodes.Add(n9);
            TreeNode n10 = new TreeNode("综合管(廊)沟");
            root.Nodes.Add(n10);
            TreeNode n11 = new TreeNode("未知管线");
            root.Nodes.Add(n11);
            TreeNode n12 = new TreeNode("基础数据");
            root.Nodes.Add(n12);

            TreeNode node = new TreeNode();
            PropertyInfo[] PIList = null;
            // The leaf set comes from the TCItem type, read through the first element of the first
            // standard profile's TCLIST; every TCItem property becomes one leaf.
            PIList = SCSZ.BZDXBLIST[0].BZDXBXX[0].TCLIST[0].GetType().GetProperties();

            foreach (PropertyInfo pi in PIList)
            {
                node = new TreeNode();
                // Name and Tag keep the property name that FindNode and Save use; Text is the
                // display name that BandTreeView matches on. dtname's indexer throws
                // KeyNotFoundException for a property name it lacks.
                node.Name = pi.Name.ToString().Trim();
                node.Tag = pi.Name.ToString().Trim();
                node.Text = dtname[pi.Name.ToString().Trim()];
                // Lists are tried in this order and the first containing the name wins, so a name
                // present in two lists goes to the earlier category.
                if (ComClass.GYList.Contains(pi.Name.ToString().Trim()))
                {
                    n3.Nodes.Add(node);
                }
                else if (ComClass.RLList.Contains(pi.Name.ToString().Trim()))
                {
                    n4.Nodes.Add(node);
                }
                else if (ComClass.DXList.Contains(pi.Name.ToString().Trim()))
                {
                    n5.Nodes.Add(node);
                }
                else if (ComClass.DLList.Contains(pi.Name.ToString().Trim()))
                {
                    n6.Nodes.Add(node);
                }
                else if (ComClass.RQList.Contains(pi.Name.ToString().Trim()))
                {
                    n7.Nodes.Add(node);
                }
                else if (ComClass.JSList.Contains(pi.Name.ToString().Trim()))
                {
                    n8.Nodes.Add(node);
                }
                else if (ComClass.PSList.Contains(pi.Name.ToString().Trim()))
                {
                    n9.Nodes.Add(node);
                }
                else if (ComClass.ZHList.Contains(pi.Name.ToString().Trim()))
                {
                    n10.Nodes.Add(node);
                }
                else if (ComClass.WZList.Contains(pi.Name.ToString().Trim()))
                {
                    n11.Nodes.Add(node);
                }
                else if (ComClass.JCSJList.Contains(pi.Name.ToString().Trim()))
                {
                    n12.Nodes.Add(node);
                }
                else
                {
                    root1.Nodes.Add(node);
                }
            }

            // Only the roots are expanded; the category nodes start collapsed.
            root.Expand();
            root1.Expand();
        }

        /// <summary>
        /// 设置树中节点的“已勾选”与“未勾选”状态
        /// </summary>
        /// <param name="List">List集合</param>
        /// <param name="treenode">节点</param>
        private void BandTreeView(List<TCItem> List, TreeNode treenode)
        {
            // Only List[0] is read, so the list must hold at least one TCItem. The node is matched
            // to a property by display text, so root and category nodes normally match nothing.
            PropertyInfo[] PIList = null;
            PIList = List[0].GetType().GetProperties();

            foreach (PropertyInfo pi in PIList)
            {
                if (treenode.Text == dtname[pi.Name.ToString().Trim()])
                {
                    // Property values must be bool; ToString followed by bool.Parse turns each
                    // value into the check state.
                    treenode.Checked = bool.Parse(pi.GetValue(List[0], null).ToString().ToLower());
                    break;
                }
            }

            int i = 0;
            // Children are bound before the parent is recomputed, so the parent sees their new
            // states.
            foreach (TreeNode temp in treenode.Nodes)
            {
                i++;
                BandTreeView(List, temp);
            }
            // A parent ends checked only if all its direct children are; e.g. a category with
            // three leaves of which two are checked ends unchecked. A leaf keeps what its property
            // gave it, and a category with no leaves keeps its previous state.
            if (i > 0)
            {
                treenode.Checked = IsChecked(treenode);
            }
        }

        /// <summary>
        /// 鼠标按下触发节点事件，判断是不是点击了节点前的单选框
        /// </summary>
        /// <param name="sender">事件本身</param>
        /// <param name="e">事件的数据</param>
        private void treeView1_MouseDown(object sender, MouseEventArgs e)
        {
            // Only a left click on the checkbox image (StateImage) is handled; clicks on the label
            // or elsewhere leave the checks alone.
            if (e.Button == MouseButtons.Left)
            {
                TreeViewHitTestInfo tvhit = treeView1.HitTest(new Point(e.X, e.Y));
                if (tvhit.Location == TreeViewHitTestLocations.StateImage)
                {
                    SetCheckedNode(tvhit.Node);
                }
            }
        }
        /// <summary>
        /// 根据树中节点选择样式，进行相关操作
        /// </summary>
        /// <param name="node"></param>
        private void SetCheckedNode(TreeNode node)
        {
            // The new state is the inverse of node.Checked as read at mouse-down; the node's own
            // checkbox is not set here, only its descendants and ancestors.
            treeView1.SelectedNode = node;
            // BeginUpdate and EndUpdate suppress repainting while many nodes change.
            treeView1.BeginUpdate();
            bool bValue = false;
            if (node.Checked == true)
            {
                bValue = false;
            }
            else
            {
                bValue = true;
            }
            // Descendants first, then ancestors; the ancestor step skips the clicked node because
            // its own Checked still holds the old state.
            SetCheckedChildNodes(node, bValue);
            SetCheckedParentNodes(node, bValue);
            treeView1.EndUpdate();
        }

        /// <summary>
        /// 设置所有的节点选择样式
        /// </summary>
        /// <param name="node">节点</param>
        private void SetCheckedChildNodes(TreeNode node)
        {
            // Copies each parent's state to all its descendants, level by level; the two-argument
            // overload relies on it below the first level.
            for (int i = 0; i < node.Nodes.Count; i++)
            {
                node.Nodes[i].Checked = node.Checked;
                SetCheckedChildNodes(node.Nodes[i]);
            }
        }
        /// <summary>
        /// 设置其子类所有的节点选择样式
        /// </summary>
        /// <param name="node">节点</param>
        /// <param name="bCheck">选择样式</param>
        private void SetCheckedChildNodes(TreeNode node, bool bCheck)
        {
            // Direct children get bCheck and the one-argument overload then copies each child's
            // new state into its subtree, so the whole subtree ends equal to bCheck.
            for (int i = 0; i < node.Nodes.Count; i++)
            {
                node.Nodes[i].Checked = bCheck;
                SetCheckedChildNodes(node.Nodes[i]);
            }
        }
        /// <summary>
        /// 设置父类节点的状态
        /// </summary>
        /// <param name="node">节点</param>
        private void SetCheckedParentNodes(TreeNode node)
        {
            // Walks up to the root. A parent is checked only when all its children, node included,
            // share node's state and that state is checked; any mismatch unchecks it. Each level
            // uses the state just set on the level below.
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
                if (bCheck == false)
                {
                    node.Parent.Checked = false;
                }
                else
                {
                    if (node.Checked == true)
                    {
                        node.Parent.Checked = true;
                    }
                    else
                    {
                        node.Parent.Checked = false;
                    }
                }
                SetCheckedParentNodes(node.Parent);
            }
        }
        /// <summary>
        /// 同上
        /// </summary>
        /// <param name="node"></param>
        /// <param name="bCheck"></param>
        private void SetCheckedParentNodes(TreeNode node, bool bCheck)
        {
            // Variant for the clicked node: siblings are compared with bCheck, the node's upcoming
            // state, and the node itself is skipped. Example: children A checked and B unchecked;
            // checking B gives bCheck true, A matches, so the parent becomes checked. Higher
            // levels use the one-argument version.
            if (node.Parent != null)
            {
                bool check = true;

                for (int i = 0; i < node.Parent.Nodes.Count; i++)
                {
                    if (bCheck != node.Parent.Nodes[i].Checked && node != node.Parent.Nodes[i])
                    {
                        check = false;
                        break;
                    }
                }
                if (check == true)
                {
                    if (bCheck == true)
                    {
                        node.Parent.Checked = true;
                    }
                    else
                    {
                        node.Parent.Checked = false;
                    }
                }
                else
                {
                    node.Parent.Checked = false;
                }
                SetCheckedParentNodes(node.Parent);
            }
        }
        /// <summary>
        /// 加载中文
        /// </summary>
        private void LoadDictionary()
        {
            // Keys are the TCItem property names and must cover all of them; Add throws on a
            // duplicate key, so this runs once per form. Values become leaf texts that
            // BandTreeView matches back to properties, so each must be distinct for every leaf to
            // bind to its own property.
            dtname.Add("DCPOINT_QDGX", "电车管点");
            dtname.Add("GDPOINT_QDGX", "供电管点");
            dtname.Add("GGPOINT_QDGX", "灯饰广告管点");
            dtname.Add("LDPOINT_QDGX", "路灯管点");
            dtname.Add("XHPOINT_QDGX", "交通信号管点");
            dtname.Add("BMPOINT_QDGX", "保密管点");
            dtname.Add("EXPOINT_QDGX", "电力载波管点");
            dtname.Add("GBPOINT_QDGX", "广播管点");
            dtname.Add("JKPOINT_QDGX", "监控信号管点");
            dtname.Add("JYPOINT_QDGX", "军用管点");
            dtname.Add("TVPOINT_QDGX", "有线电视管点");
            dtname.Add("TXPOINT_QDGX", "通讯管点");
            dtname.Add("GTPOINT_QDGX", "其它管点");
            dtname.Add("PZPOINT_QDGX", "排渣管点");
            dtname.Add("SYPOINT_QDGX", "石油管点");
            dtname.Add("TQPOINT_QDGX", "氢管点");
            dtname.Add("TYPOINT_QDGX", "氧管点");
            dtname.Add("YQPOINT_QDGX", "乙炔管点");
            dtname.Add("ASPOINT_QDGX", "海水管点");
            dtname.Add("DSPOINT_QDGX", "淡化水管点");
            dtname.Add("FSPOINT_QDGX", "消防用水管点");
            dtname.Add("LSPOINT_QDGX", "绿化用水管点");
            dtname.Add("SSPOINT_QDGX", "饮用水(上水)管点");
            dtname.Add("XSPOINT_QDGX", "循环水管点");
            dtname.Add("ZSPOINT_QDGX", "中水管点");
            dtname.Add("AQPOINT_QDGX", "暗渠管点");
            dtname.Add("HSPOINT_QDGX", "雨污合流管点");
            dtname.Add("WSPOINT_QDGX", "污水管点");
            dtname.Add("YSPOINT_QDGX", "雨水管点");
            dtname.Add("RSPOINT_QDGX", "热水管点");
            dtname.Add("ZQPOINT_QDGX", "蒸汽管点");
            dtname.Add("MQPOINT_QDGX", "煤气管点");
            dtname.Add("TRPOINT_QDGX", "天然气管点");
            dtname.Add("YHPOINT_QDGX", "液化气管点");
            dtname.Add("WZPOINT_QDGX", "不明管点");
            dtname.Add("ZHPOINT_QDGX", "综合管(廊)沟点");
            dtname.Add("DCLINE_QDGX", "电车管线");
            dtname.Add("GDLINE_QDGX", "供电管线");
            dtname.Add("GGLINE_QDGX", "灯饰广告管线");
            dtname.Add("LDLINE_QDGX", "路灯管线");
            dtname.Add("XHLINE_QDGX", "交通信号管线");
            dtname.Add("BMLINE_QDGX", "保密管线");
            dtname.Add("EXLINE_QDGX", "电力载波管线");
            dtname.Add("GBLINE_QDGX", "广播管线");
            dtname.Add("JKLINE_QDGX", "监控信号管线");
            dtname.Add("JYLINE_QDGX", "军用管线");
            dtname.Add("TVLINE_QDGX", "有线电视管线");
            dtname.Add("TXLINE_QDGX", "通讯管线");
            dtname.Add("GTLINE_QDGX", "其它管线");
            dtname.Add("PZLINE_QDGX", "排渣管线");
            dtname.Add("SYLINE_QDGX", "石油管线");
            dtname.Add("TQLINE_QDGX", "氢管线");
            dtname.Add("TYLINE_QDGX", "氧管线");
            dtname.Add("YQLINE_QDGX", "乙炔管线");
            dtname.Add("ASLINE_QDGX", "海水管线");
            dtname.Add("DSLINE_QDGX", "淡化水管线");
            dtname.Add("FSLINE_QDGX", "消防用水管线");
            dtname.Add("LSLINE_QDGX", "绿化用水管线");
            dtname.Add("SSLINE_QDGX", "饮用水(上水)管线");
            dtname.Add("XSLINE_QDGX", "循环水管线");
            dtname.Add("ZSLINE_QDGX", "中水管线");
            dtname.Add("AQLINE_QDGX", "暗渠管线");
            dtname.Add("HSLINE_QDGX", "雨污合流管线");
            dtname.Add("WSLINE_QDGX", "污水管线");
            dtname.Add("YSLINE_QDGX", "雨水管线");
            dtname.Add("RSLINE_QDGX", "热水管线");
            dtname.Add("ZQLINE_QDGX", "蒸汽管线");
            dtname.Add("MQLINE_QDGX", "煤气管线");
            dtname.Add("TRLINE_QDGX", "天然气管线");
            dtname.Add("YHLINE_QDGX", "液化气管线");
            dtname.Add("WZLINE_QDGX", "不明管线");
            dtname.Add("ZHLINE_QDGX", "综合管(廊)沟线");
            dtname.Add("XFZ_QDGX", "消防站");
            dtname.Add("LRCL", "道路中心线");
            dtname.Add("RANP", "兴趣点");
            dtname.Add("INDEX500", "图廓");
            dtname.Add("UPDATEAREA_QDGX", "工程");
        }
        /// <summary>
        /// 判断是不是被选中了
        /// </summary>
        /// <param name="node">节点</param>
        /// <returns>为“真”则被选中，为“假”则未被选中</returns>
        private bool IsChecked(TreeNode node)
        {
            // True when every direct child is checked, and also for a node without children;
            // grandchildren are not inspected.
            for (int i = 0; i < node.Nodes.Count; i++)
            {
                if (node.Nodes[i].Checked == false)
                {
                    return false;
                }
            }
            return true;
        }

        private TreeNode FindNode(TreeNode tnParent)
        {
            // Every call returns null: a leaf has no children to recurse into and a parent only
            // passes on its children's null, so the loop never breaks and the walk reaches every
            // node. Its output is the entries added to m_NowList, which Save creates fresh before
            // the walk.
            if (tnParent == null) return null;

            if (tnParent.Nodes.Count == 0)
            {
                ComboItems ci = new ComboItems();

                ci.IsCheck = tnParent.Checked;
                ci.DIS = tnParent.Name;
                m_NowList.Add(ci);
            }

            TreeNode tn = null;
            foreach (TreeNode sub in tnParent.Nodes)
            {
                tn = FindNode(sub);
                if (tn != null)
                {
                    break;
                }
            }
            return tn;
        }

        private void comboBoxEdit1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Switching profile rebinds the tree from the stored TCLIST; check changes not yet
            // saved are dropped, since the tree is copied into a profile only by Save.
            n_Flag = 1;
            labelControl9.Text = "输出点线表图层设置";
            for (int i = 0; i < SCSZ.BZDXBLIST[0].BZDXBXX.Count; i++)
            {
                // SelectedItem.ToString gives the item's GCM, the same text Save compares.
                if (SCSZ.BZDXBLIST[0].BZDXBXX[i].GCM == comboBoxEdit1.SelectedItem.ToString().Trim())
                {
                    for (int j = 0; j < treeView1.Nodes.Count; j++)
                    {
                        BandTreeView(SCSZ.BZDXBLIST[0].BZDXBXX[i].TCLIST, treeView1.Nodes[j]);
                        IsChecked(treeView1.Nodes[j]);
                    }
                    break;
                }
            }
            comboBoxEdit6.Enabled = false;
        }

        private void comboBoxEdit2_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Same as the point/line handler for the CAD list; Save then writes the tree into the
            // CAD profile.
            n_Flag = 2;
            labelControl9.Text = "输出CAD图层设置";
            for (int i = 0; i < SCSZ.CADLIST[0].CADXX.Count; i++)
            {
                if (SCSZ.CADLIST[0].CADXX[i].GCM == comboBoxEdit2.SelectedItem.ToString().Trim())
                {
                    for (int j = 0; j < treeView1.Nodes.Count; j++)
                    {
                        BandTreeView(SCSZ.CADLIST[0].CADXX[i].TCLIST, treeView1.Nodes[j]);
                        IsChecked(treeView1.Nodes[j]);
                    }
                    break;
                }
            }
            comboBoxEdit6.Enabled = false;
        }

        private void comboBoxEdit3_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Same as the point/line handler for the ZYSJ list; Save then writes the tree into
            // that profile.
            n_Flag = 3;
            labelControl9.Text = "输出专业管线数据库图层设置";
            for (int i = 0; i < SCSZ.ZYSJLIST[0].ZYSJXX.Count; i++)
            {
                if (SCSZ.ZYSJLIST[0].ZYSJXX[i].GCM == comboBoxEdit3.SelectedItem.ToString().Trim())
                {
                    for (int j = 0; j < treeView1.Nodes.Count; j++)
                    {
                        BandTreeView(SCSZ.ZYSJLIST[0].ZYSJXX[i].TCLIST, treeView1.Nodes[j]);
                        IsChecked(treeView1.Nodes[j]);
                    }
                    break;
                }
            }
            comboBoxEdit6.Enabled = false;
        }

        private void comboBoxEdit4_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Publish mode matches by the combo's Text rather than SelectedItem, which is how Load
            // can call it directly; it enables the type combo and refills it from the publish
            // profile's LX.
            n_Flag = 4;
            labelControl9.Text = "输出发布数据以及输出数据类型图层设置";
            for (int i = 0; i < SCSZ.FBSJLIST[0].FBSJXX.Count; i++)
            {
                if (SCSZ.FBSJLIST[0].FBSJXX[i].GCM == comboBoxEdit4.Text.ToString().Trim())
                {
                    for (int j = 0; j < treeView1.Nodes.Count; j++)
                    {
                        BandTreeView(SCSZ.FBSJLIST[0].FBSJXX[i].TCLIST, treeView1.Nodes[j]);
                        IsChecked(treeView1.Nodes[j]);
                    }
                    break;
                }
            }
            comboBoxEdit6.Enabled = true;
            LoadCombocomboBoxEdit7(comboBoxEdit4.Text.ToString());
        }

        private void comboBoxEdit5_SelectedIndexChanged(object sender, EventArgs e)
        {
            // GIS mode rebinds the tree to the GIS profile and refills the type combo from that
            // profile's LX through LoadCombocomboBoxEdit6.
            n_Flag = 5;
            labelControl9.Text = "输出GIS数据图层以及输出数据类型设置";
            for (int i = 0; i < SCSZ.GISLIST[0].GISXX.Count; i++)
            {
                if (SCSZ.GISLIST[0].GISXX[i].GCM == comboBoxEdit5.SelectedItem.ToString().Trim())
                {
                    for (int j = 0; j < treeView1.Nodes.Count; j++)
                    {
                        BandTreeView(SCSZ.GISLIST[0].GISXX[i].TCLIST, treeView1.Nodes[j]);
                        IsChecked(treeView1.Nodes[j]);
                    }
                    break;
                }
            }
            comboBoxEdit6.Enabled = true;
            LoadCombocomboBoxEdit6(comboBoxEdit5.SelectedItem.ToString());
        }

        /// <summary>
        /// Designer container for components; Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private DevExpress.XtraEditors.SimpleButton simpleButton2;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.TextEdit textEdit1;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit1;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit2;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit3;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit4;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit5;
        private System.Windows.Forms.TreeView treeView1;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit6;
        private DevExpress.XtraEditors.LabelControl labelControl9;

        /// <summary>
        /// Releases the designer components, then the form's own resources through the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. panelControl2, holding the resolution box and the profile combos, is
        /// created hidden, with comboBoxEdit3 and comboBoxEdit4 hidden inside it as well; the
        /// profile combos use HideTextEditor, so their text comes only from a selected item. The
        /// tree's MouseDown, the text box's EditValueChanged, both buttons and the form's Load are
        /// wired here, while the combos' SelectedIndexChanged handlers are wired in Load.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SCSZFrm1));
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxEdit6 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.comboBoxEdit5 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxEdit4 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxEdit3 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxEdit2 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxEdit1 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.textEdit1 = new DevExpress.XtraEditors.TextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton2 = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit6.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit5.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.labelControl9);
            this.panelControl1.Controls.Add(this.labelControl8);
            this.panelControl1.Controls.Add(this.comboBoxEdit6);
            this.panelControl1.Controls.Add(this.treeView1);
            this.panelControl1.Controls.Add(this.panelControl2);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(776, 412);
            this.panelControl1.TabIndex = 1;
            // 
            // labelControl9
            // 
            this.labelControl9.Appearance.ForeColor = System.Drawing.Color.Red;
            this.labelControl9.Location = new System.Drawing.Point(260, 373);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(70, 14);
            this.labelControl9.TabIndex = 4;
            this.labelControl9.Text = "labelControl9";
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point(550, 373);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(96, 14);
            this.labelControl8.TabIndex = 3;
            this.labelControl8.Text = "输出的数据类型：";
            // 
            // comboBoxEdit6
            // 
            this.comboBoxEdit6.Location = new System.Drawing.Point(652, 370);
            this.comboBoxEdit6.Name = "comboBoxEdit6";
            this.comboBoxEdit6.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEdit6.Size = new System.Drawing.Size(100, 21);
            this.comboBoxEdit6.TabIndex = 2;
            // 
            // treeView1
            // 
            this.treeView1.CheckBoxes = true;
            this.treeView1.Dock = System.Windows.Forms.DockStyle.Top;
            this.treeView1.Location = new System.Drawing.Point(256, 4);
            this.treeView1.Name = "treeView1";
            this.treeView1.Size = new System.Drawing.Size(516, 347);
            this.treeView1.TabIndex = 1;
            this.treeView1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeView1_MouseDown);
            // 
            // panelControl2
            // 
            this.panelControl2.Controls.Add(this.comboBoxEdit5);
            this.panelControl2.Controls.Add(this.labelControl7);
            this.panelControl2.Controls.Add(this.comboBoxEdit4);
            this.panelControl2.Controls.Add(this.labelControl6);
            this.panelControl2.Controls.Add(this.comboBoxEdit3);
            this.panelControl2.Controls.Add(this.labelControl5);
            this.panelControl2.Controls.Add(this.comboBoxEdit2);
            this.panelControl2.Controls.Add(this.labelControl4);
            this.panelControl2.Controls.Add(this.comboBoxEdit1);
            this.panelControl2.Controls.Add(this.labelControl3);
            this.panelControl2.Controls.Add(this.labelControl2);
            this.panelControl2.Controls.Add(this.textEdit1);
            this.panelControl2.Controls.Add(this.labelControl1);
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelControl2.Location = new System.Drawing.Point(4, 4);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(252, 403);
            this.panelControl2.TabIndex = 0;
            this.panelControl2.Visible = false;
            // 
            // comboBoxEdit5
            // 
            this.comboBoxEdit5.Location = new System.Drawing.Point(115, 173);
            this.comboBoxEdit5.Name = "comboBoxEdit5";
            this.comboBoxEdit5.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEdit5.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.comboBoxEdit5.Size = new System.Drawing.Size(110, 21);
            this.comboBoxEdit5.TabIndex = 12;
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(11, 176);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(103, 14);
            this.labelControl7.TabIndex = 11;
            this.labelControl7.Text = "输出GIS功能设置：";
            // 
            // comboBoxEdit4
            // 
            this.comboBoxEdit4.Location = new System.Drawing.Point(109, 345);
            this.comboBoxEdit4.Name = "comboBoxEdit4";
            this.comboBoxEdit4.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEdit4.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.comboBoxEdit4.Size = new System.Drawing.Size(110, 21);
            this.comboBoxEdit4.TabIndex = 10;
            this.comboBoxEdit4.Visible = false;
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(5, 348);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(108, 14);
            this.labelControl6.TabIndex = 9;
            this.labelControl6.Text = "输出发布数据设置：";
            this.labelControl6.Visible = false;
            // 
            // comboBoxEdit3
            // 
            this.comboBoxEdit3.Location = new System.Drawing.Point(146, 298);
            this.comboBoxEdit3.Name = "comboBoxEdit3";
            this.comboBoxEdit3.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEdit3.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.comboBoxEdit3.Size = new System.Drawing.Size(73, 21);
            this.comboBoxEdit3.TabIndex = 8;
            this.comboBoxEdit3.Visible = false;
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(5, 301);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(144, 14);
            this.labelControl5.TabIndex = 7;
            this.labelControl5.Text = "输出专业管线数据库设置：";
            this.labelControl5.Visible = false;
            // 
            // comboBoxEdit2
            // 
            this.comboBoxEdit2.Location = new System.Drawing.Point(90, 126);
            this.comboBoxEdit2.Name = "comboBoxEdit2";
            this.comboBoxEdit2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEdit2.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.comboBoxEdit2.Size = new System.Drawing.Size(135, 21);
            this.comboBoxEdit2.TabIndex = 6;
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(11, 129);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(83, 14);
            this.labelControl4.TabIndex = 5;
            this.labelControl4.Text = "输出CAD设置：";
            // 
            // comboBoxEdit1
            // 
            this.comboBoxEdit1.Location = new System.Drawing.Point(130, 83);
            this.comboBoxEdit1.Name = "comboBoxEdit1";
            this.comboBoxEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEdit1.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.comboBoxEdit1.Size = new System.Drawing.Size(95, 21);
            this.comboBoxEdit1.TabIndex = 4;
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(10, 86);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(120, 14);
            this.labelControl3.TabIndex = 3;
            this.labelControl3.Text = "输出标准点线表设置：";
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.ForeColor = System.Drawing.Color.Red;
            this.labelControl2.Location = new System.Drawing.Point(11, 57);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(108, 14);
            this.labelControl2.TabIndex = 2;
            this.labelControl2.Text = "请输入正确的数字！";
            this.labelControl2.Visible = false;
            // 
            // textEdit1
            // 
            this.textEdit1.Location = new System.Drawing.Point(103, 25);
            this.textEdit1.Name = "textEdit1";
            this.textEdit1.Size = new System.Drawing.Size(122, 21);
            this.textEdit1.TabIndex = 1;
            this.textEdit1.EditValueChanged += new System.EventHandler(this.textEdit1_EditValueChanged);
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(11, 27);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(96, 14);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "输出图片分辨率：";
            // 
            // simpleButton1
            // 
            this.simpleButton1.Location = new System.Drawing.Point(531, 421);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(75, 23);
            this.simpleButton1.TabIndex = 2;
            this.simpleButton1.Text = "保存";
            this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // simpleButton2
            // 
            this.simpleButton2.Location = new System.Drawing.Point(648, 421);
            this.simpleButton2.Name = "simpleButton2";
            this.simpleButton2.Size = new System.Drawing.Size(75, 23);
            this.simpleButton2.TabIndex = 3;
            this.simpleButton2.Text = "退出";
            this.simpleButton2.Click += new System.EventHandler(this.simpleButton2_Click);
            // 
            // SCSZFrm1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(776, 456);
            this.Controls.Add(this.simpleButton2);
            this.Controls.Add(this.simpleButton1);
            this.Controls.Add(this.panelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "SCSZFrm1";
            this.Text = "输出设置";
            this.Load += new System.EventHandler(this.SCSZFrm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit6.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            this.panelControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit5.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit1.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Item used by the combos and for the leaf states Save collects: DIS holds the text (a
        /// GCM, an LXItem property name or a TCItem property name) and IsCheck the flag.
        /// </summary>
        internal class ComboItems
        {
            public bool IsCheck { get; set; }
            public string DIS
            {
                get { return display; }
                set { display = value; }
            }
            public override string ToString()
            {
                // The combos take their text from here, so a combo's Text equals its selected
                // item's DIS; display starts as an empty string, so a new item prints as empty.
                return display.ToString();
            }
            private string display = "";
        }
    }
}
