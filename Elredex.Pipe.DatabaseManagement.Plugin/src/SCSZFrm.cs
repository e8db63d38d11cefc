/*
 * Edits the export settings held in Global.SCSZ: an image resolution and five categories of named
 * presets, each a list of entries with a name (GCM), a selected flag (SFXZ) and layer flags
 * (TCLIST), plus type flags (LX) for some categories. Load fills the five category combos, builds
 * a checkbox tree with one leaf per layer-flag property, and shows the flags of the selected
 * category-1 preset. Changing a category combo sets n_Flag and shows that preset's flags in the
 * tree. Save reads every leaf back into a new flag object by reflection and marks the chosen
 * preset in each category. It stores the tree state only in the category named by n_Flag, then
 * serializes the settings to the File path.
 */
#region
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Drawing;
using ZenroZo.FrameWork;
using Elredex.Framework;
using System.Windows.Forms;
#endregion
 
namespace Elredex.Pipe.DatabaseManagement.Plugin
{
    public partial class SCSZFrm : DevExpress.XtraEditors.XtraForm
    {
 
        /// <summary>
        /// Taken from Global.SCSZ in Load; every handler reads and edits the settings through this
        /// field.
        /// </summary>
        private SCSZClass SCSZ = null;
        /// <summary>
        /// Maps each layer-flag property name to its tree text. The tree is built and rebound
        /// through this map, so every TCItem property needs a key here.
        /// </summary>
        private Dictionary<string, string> dtname = new Dictionary<string, string>();
        private string m_File = "";
        /// <summary>
        /// Category whose preset the tree currently shows, from 1 to 5, matching comboBoxEdit1 to
        /// comboBoxEdit5. On save, only that category's preset receives the tree state.
        /// </summary>
        private int n_Flag = 1;
        /// <summary>
        /// Rebuilt on each save by FindNode, with one entry per leaf holding its Name and check
        /// state.
        /// </summary>
        private List<ComboItems> m_NowList = null;
        #region class ComboItems
 
        /// <summary>
        /// Combo item pairing a preset name with its selected flag, also reused for leaf states and
        /// type flags. ToString returns the name, so a combo's Text equals the GCM that save
        /// compares against.
        /// </summary>
        internal class ComboItems 
        {
            public bool IsCheck
            {
                get;
                set;
 
            }
 
            public string DIS
            {
                get { return display; }
                set { display = value; }
            }
            public override string ToString()
            {
                return display.ToString();
            }
 
            string display = "";
        }
        #endregion
        /// <summary>
        /// Filled at the end of Load from PIPE_ZY_LAYERS. IsExist uses it to grey out the layers of
        /// category-3 presets.
        /// </summary>
        List<ZYGXLayerSetting> m_LayerSettingList = new List<ZYGXLayerSetting>();
        /// <summary>
        /// Keeps the map control passed in. All settings are read later in Load, not here.
        /// </summary>
        public SCSZFrm(ESRI.ArcGIS.Controls.IMapControlDefault pMapControl)
        {
            InitializeComponent();
            m_pMapControl = pMapControl;
        }
 
        /// <summary>
        /// Path that save serializes the settings to. Set it before the user can press save.
        /// </summary>
        public string File
        {
            get
            {
                return m_File;
            }
            set
            {
                m_File = value;
            }
        }
 
 
 
        /// <summary>
        /// Runs once per form instance. LoadDictionary must come before LoadTreeView and the
        /// binding, since both look up display names in dtname.
        /// </summary>
        private void SCSZFrm_Load(object sender, EventArgs e)
        {
            // Load always starts by showing category 1, so save stores the tree in a category-1
            // preset unless another combo is changed.
            n_Flag = 1;
            labelControl9.Text = "输出点线表图层设置";
            SCSZ = Global.SCSZ;
            LoadDictionary();
            LoadCombocomboBoxEdit1();
            LoadCombocomboBoxEdit2();
            LoadCombocomboBoxEdit3();
            LoadCombocomboBoxEdit4();
            LoadCombocomboBoxEdit5();
            textEdit1.Text = SCSZ.SCFBL.ToString();
            LoadTreeView();
 
 
            // Shows the flags of the category-1 preset named in comboBoxEdit1. If no preset was
            // marked SFXZ, no name matches and every box stays unchecked.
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
 
            // The type combo only applies to categories 3 to 5, whose handlers enable it.
            comboBoxEdit6.Enabled = false;
            // The handlers are attached only after the combos are filled. The selections made
            // while filling therefore do not fire them, and the tree is bound once, explicitly,
            // above.
            this.comboBoxEdit1.SelectedIndexChanged += new System.EventHandler(this.comboBoxEdit1_SelectedIndexChanged);
            this.comboBoxEdit2.SelectedIndexChanged += new System.EventHandler(this.comboBoxEdit2_SelectedIndexChanged);
            this.comboBoxEdit3.SelectedIndexChanged += new System.EventHandler(this.comboBoxEdit3_SelectedIndexChanged);
            this.comboBoxEdit4.SelectedIndexChanged += new System.EventHandler(this.comboBoxEdit4_SelectedIndexChanged);
            this.comboBoxEdit5.SelectedIndexChanged += new System.EventHandler(this.comboBoxEdit5_SelectedIndexChanged);
            
            // Reads every row of PIPE_ZY_LAYERS into m_LayerSettingList. This happens before the
            // user can pick a category-3 preset, whose handler needs the list.
            string strSql = "select * from PIPE_ZY_LAYERS";
            m_LayerSettingList = Elredex.Pipe.BaseBusiness.OracleHelper.GetList<ZYGXLayerSetting>(strSql,ZenroZo.Utility.DbUtil.GetInstance.ConnectionString);
        }
 
        /// <summary>
        /// Returns true only for text that int.Parse accepts as an Int32, so "300" passes while
        /// "3.5", "" or "99999999999" fail. It toggles the warning label and, on save, keeps
        /// invalid text from being saved.
        /// </summary>
        private bool CheckFBL(string s)
        {
            // Only the exception matters; the parsed value is discarded.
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
 
        private void simpleButton1_Click(object sender, EventArgs e)
        {
            // Invalid text in the resolution box shows the red warning and saves nothing.
            if (!CheckFBL(textEdit1.Text.ToString().Trim()))
            {
                labelControl2.Visible = true;
                return;
            }
            // CheckFBL checked the trimmed text. int.Parse with its default style also accepts
            // surrounding whitespace, so the untrimmed text parses to the same number.
            SCSZ.SCFBL = int.Parse(textEdit1.Text.ToString());
 
            // tplist and lxlist are new lists, filled below from the tree and the type combo and
            // handed to the active category's selected preset only.
            List<TCItem> tplist = new List<TCItem>();
            // A single fresh TCItem. Any property with no matching leaf keeps the value the TCItem
            // constructor gives it.
            tplist.Add(new TCItem());
            List<LXItem> lxlist = new List<LXItem>();
            lxlist.Add(new LXItem());
            // Must be new before FindNode runs, since FindNode only appends.
            m_NowList = new List<ComboItems>();
 
            // Walks both root nodes, so both the grouped leaves and those under the second root
            // are collected.
            for (int j = 0; j < treeView1.Nodes.Count; j++)
            {
                FindNode(treeView1.Nodes[j]);
            }
 
            // Only element [0] of each list carries the flags. Each bool property whose name
            // matches a leaf's Name takes that leaf's check state (the tree has a leaf for every
            // property).
            PropertyInfo[] pis = null;
            pis = tplist[0].GetType().GetProperties();
 
 
            List<ComboItems> clist = new List<ComboItems>();
            foreach (PropertyInfo pi in pis)
            {
                clist = new List<ComboItems>();
                // Leaf Names are property names, so at most one entry matches a given property.
                clist = m_NowList.Where(g => g.DIS == pi.Name).ToList();
                if (clist.Count > 0)
                {
                    pi.SetValue(tplist[0], clist[0].IsCheck, null);
                }
            }
 
 
            // Sets exactly one type flag: the property named like comboBoxEdit6's Text becomes
            // true and all others become false. If the Text names no property, every flag is
            // false.
            pis = lxlist[0].GetType().GetProperties();
            foreach (PropertyInfo pi in pis)
            {
                if (pi.Name == comboBoxEdit6.Text.ToString())
                {
                    pi.SetValue(lxlist[0], true, null);
                }
                else
                {
                    pi.SetValue(lxlist[0], false, null);
                }
            }
 
 
            // Every preset of the category is visited, so at most the preset whose name equals the
            // combo text keeps SFXZ true. All the others are reset.
            for (int i = 0; i < SCSZ.BZDXBLIST[0].BZDXBXX.Count; i++)
            {
                // The combo's Text is empty when no preset was marked SFXZ at load and the user
                // chose none; then no preset of that category is marked selected.
                if (SCSZ.BZDXBLIST[0].BZDXBXX[i].GCM == comboBoxEdit1.Text.ToString().Trim())
                {
                    SCSZ.BZDXBLIST[0].BZDXBXX[i].SFXZ = true;
                    // The tree shows only one preset at a time, so it is written only into the
                    // category the tree was last bound to.
                    if (n_Flag == 1)
                    {
                        Global.SCSZ.BZDXBLIST[0].BZDXBXX[i].TCLIST = tplist;
                    }
 
                }
                else
                {
                    SCSZ.BZDXBLIST[0].BZDXBXX[i].SFXZ = false;
                }
            }
 
            for (int i = 0; i < SCSZ.CADLIST[0].CADXX.Count; i++)
            {
                if (SCSZ.CADLIST[0].CADXX[i].GCM == comboBoxEdit2.Text.ToString().Trim())
                {
                    SCSZ.CADLIST[0].CADXX[i].SFXZ = true;
                    if (n_Flag == 2)
                    {
                        Global.SCSZ.CADLIST[0].CADXX[i].TCLIST = tplist;
                    }
                }
                else
                {
                    SCSZ.CADLIST[0].CADXX[i].SFXZ = false;
                }
            }
 
            for (int i = 0; i < SCSZ.ZYSJLIST[0].ZYSJXX.Count; i++)
            {
                if (SCSZ.ZYSJLIST[0].ZYSJXX[i].GCM == comboBoxEdit3.Text.ToString().Trim())
                {
                    SCSZ.ZYSJLIST[0].ZYSJXX[i].SFXZ = true;
                    if (n_Flag == 3)
                    {
                        Global.SCSZ.ZYSJLIST[0].ZYSJXX[i].TCLIST = tplist;
                    }
                }
                else
                {
                    SCSZ.ZYSJLIST[0].ZYSJXX[i].SFXZ = false;
                }
            }
 
            for (int i = 0; i < SCSZ.FBSJLIST[0].FBSJXX.Count; i++)
            {
                if (SCSZ.FBSJLIST[0].FBSJXX[i].GCM == comboBoxEdit4.Text.ToString().Trim())
                {
                    // Categories 4 and 5 store both the layer flags and the type flags. Categories
                    // 1 to 3 store only the layer flags.
                    SCSZ.FBSJLIST[0].FBSJXX[i].SFXZ = true;
                    if (n_Flag == 4)
                    {
                        Global.SCSZ.FBSJLIST[0].FBSJXX[i].TCLIST = tplist;
                        Global.SCSZ.FBSJLIST[0].FBSJXX[i].LX = lxlist;
                    }
                }
                else
                {
                    SCSZ.FBSJLIST[0].FBSJXX[i].SFXZ = false;
                }
            }
 
            for (int i = 0; i < SCSZ.GISLIST[0].GISXX.Count; i++)
            {
                if (SCSZ.GISLIST[0].GISXX[i].GCM == comboBoxEdit5.Text.ToString().Trim())
                {
                    SCSZ.GISLIST[0].GISXX[i].SFXZ = true;
                    if (n_Flag == 5)
                    {
                        Global.SCSZ.GISLIST[0].GISXX[i].TCLIST = tplist;
                        Global.SCSZ.GISLIST[0].GISXX[i].LX = lxlist;
                    }
                }
                else
                {
                    SCSZ.GISLIST[0].GISXX[i].SFXZ = false;
                }
            }
            // Writes the whole settings object to the File path, then republishes it as
            // Global.SCSZ for the rest of the program.
            ObjectXMLSerializer<SCSZClass>.Save(SCSZ, m_File);
            Global.SCSZ = SCSZ;
            DevExpress.XtraEditors.XtraMessageBox.Show("保存成功！", "消息", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
        }
 
        private void simpleButton2_Click(object sender, EventArgs e)
        {
            this.Close();
        }
 
        /// <summary>
        /// Runs on every edit, so the red warning shows and hides as the text becomes invalid or
        /// valid again.
        /// </summary>
        private void textEdit1_EditValueChanged(object sender, EventArgs e)
        {
            if (!CheckFBL(textEdit1.Text.ToString().Trim()))
            {
                labelControl2.Visible = true;
            }
            else
            {
                labelControl2.Visible = false;
            }
        }
 
 
        /// <summary>
        /// Adds one item per category-1 preset and selects the first one whose SFXZ is true. With
        /// no such preset, nothing is selected and the combo's Text stays blank.
        /// </summary>
        private void LoadCombocomboBoxEdit1()
        {
            ComboItems combox;
            for (int i = 0; i < Global.SCSZ.BZDXBLIST[0].BZDXBXX.Count; i++)
            {
                combox = new ComboItems();  
                combox.IsCheck = Global.SCSZ.BZDXBLIST[0].BZDXBXX[i].SFXZ;
                combox.DIS = Global.SCSZ.BZDXBLIST[0].BZDXBXX[i].GCM;
                comboBoxEdit1.Properties.Items.Add(combox);
            }
 
            if (comboBoxEdit1.Properties.Items.Count > 0)
            {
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
 
        private void LoadCombocomboBoxEdit2()
        {
            ComboItems combox;
            for (int i = 0; i < Global.SCSZ.CADLIST[0].CADXX.Count; i++)
            {
                combox = new ComboItems();
                combox.IsCheck = Global.SCSZ.CADLIST[0].CADXX[i].SFXZ;
                combox.DIS = Global.SCSZ.CADLIST[0].CADXX[i].GCM;
                comboBoxEdit2.Properties.Items.Add(combox);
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
 
        private void LoadCombocomboBoxEdit3()
        {
            ComboItems combox;
            for (int i = 0; i < Global.SCSZ.ZYSJLIST[0].ZYSJXX.Count; i++)
            {
                combox = new ComboItems();
                combox.IsCheck = Global.SCSZ.ZYSJLIST[0].ZYSJXX[i].SFXZ;
                combox.DIS = Global.SCSZ.ZYSJLIST[0].ZYSJXX[i].GCM;
                comboBoxEdit3.Properties.Items.Add(combox);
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
 
        private void LoadCombocomboBoxEdit4()
        {
            ComboItems combox;
            for (int i = 0; i < Global.SCSZ.FBSJLIST[0].FBSJXX.Count; i++)
            {
                combox = new ComboItems();
                combox.IsCheck = Global.SCSZ.FBSJLIST[0].FBSJXX[i].SFXZ;
                
                combox.DIS = Global.SCSZ.FBSJLIST[0].FBSJXX[i].GCM;
                comboBoxEdit4.Properties.Items.Add(combox);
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
 
        private void LoadCombocomboBoxEdit5()
        {
            ComboItems combox;
            for (int i = 0; i < Global.SCSZ.GISLIST[0].GISXX.Count; i++)
            {
                combox = new ComboItems();
                combox.IsCheck = Global.SCSZ.GISLIST[0].GISXX[i].SFXZ;
                combox.DIS = Global.SCSZ.GISLIST[0].GISXX[i].GCM;
                comboBoxEdit5.Properties.Items.Add(combox);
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
 
        #region LoadCombocomboBoxEdit6  类型
        /// <summary>
        /// Lists the type flags of the GIS preset whose GCM equals the given name, one item per
        /// property of its LX[0]. Then it selects the first flag that is true. If no GIS preset has
        /// that name, the combo stays empty.
        /// </summary>
        private void LoadCombocomboBoxEdit6(string GCM)
        {
            // Cleared first, because each category change refills the same combo.
            comboBoxEdit6.Properties.Items.Clear();
 
            ComboItems combox;
            for (int i = 0; i < Global.SCSZ.GISLIST[0].GISXX.Count; i++)
            {
                if (Global.SCSZ.GISLIST[0].GISXX[i].GCM == GCM)
                {
                    PropertyInfo[] pis = null;
                    pis = Global.SCSZ.GISLIST[0].GISXX[i].LX[0].GetType().GetProperties();
                    foreach (PropertyInfo pi in pis)
                    {
                        combox = new ComboItems();
                        // The value goes through ToString and bool.Parse, so every LXItem property
                        // must hold a non-null bool.
                        combox.IsCheck = bool.Parse(pi.GetValue(Global.SCSZ.GISLIST[0].GISXX[i].LX[0], null).ToString());
                        combox.DIS = pi.Name;
                        comboBoxEdit6.Properties.Items.Add(combox);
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
        /// Same as LoadCombocomboBoxEdit6, but it searches the published-data presets (FBSJLIST)
        /// instead of GISLIST.
        /// </summary>
        private void LoadCombocomboBoxEdit7(string GCM)
        {
            comboBoxEdit6.Properties.Items.Clear();
 
            ComboItems combox;
            for (int i = 0; i < Global.SCSZ.FBSJLIST[0].FBSJXX.Count; i++)
            {
                if (Global.SCSZ.FBSJLIST[0].FBSJXX[i].GCM == GCM)
                {
                    PropertyInfo[] pis = null;
                    pis = Global.SCSZ.FBSJLIST[0].FBSJXX[i].LX[0].GetType().GetProperties();
                    foreach (PropertyInfo pi in pis)
                    {
                        combox = new ComboItems();
                        combox.IsCheck = bool.Parse(pi.GetValue(Global.SCSZ.FBSJLIST[0].FBSJXX[i].LX[0], null).ToString());
                        combox.DIS = pi.Name;
                        comboBoxEdit6.Properties.Items.Add(combox);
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
        #endregion
 
        #region TreeView
        /// <summary>
        /// Builds a fixed layout: two roots, with ten group nodes under the first. Each layer-flag
        /// property becomes one leaf whose Name and Tag are the property name and whose Text comes
        /// from dtname.
        /// </summary>
        private void LoadTreeView()
        {
            TreeNode Root = new TreeNode("青岛地下综合管线");
            treeView1.Nodes.Add(Root);
 
 
            TreeNode Root2 = new TreeNode("索引数据");
            treeView1.Nodes.Add(Root2);
 
            TreeNode child1, child2, child3, child4, child5, child6, child7, child8, child9, child10, child11, child12;
            child1 = new TreeNode("工业");
            Root.Nodes.Add(child1);
            child2 = new TreeNode("热力");
            Root.Nodes.Add(child2);
            child3 = new TreeNode("电信");
            Root.Nodes.Add(child3);
            child4 = new TreeNode("电力");
            Root.Nodes.Add(child4);
            child5 = new TreeNode("燃气");
            Root.Nodes.Add(child5);
            child6 = new TreeNode("给水");
            Root.Nodes.Add(child6);
            child7 = new TreeNode("排水");
            Root.Nodes.Add(child7);
            child8 = new TreeNode("综合管(廊)沟");
            Root.Nodes.Add(child8);
            child9 = new TreeNode("未知管线");
            Root.Nodes.Add(child9);
            child10 = new TreeNode("基础数据");
            Root.Nodes.Add(child10);
 
            TreeNode mChild;
            PropertyInfo[] pis = null;
            // The property list comes from the first TCItem of the first category-1 preset. That
            // preset must exist, and all categories share this one layout.
            pis = SCSZ.BZDXBLIST[0].BZDXBXX[0].TCLIST[0].GetType().GetProperties();
            foreach (PropertyInfo pi in pis)
            {
                mChild = new TreeNode();
                mChild.Name = pi.Name.ToString().Trim();
                mChild.Tag = pi.Name.ToString().Trim();
                mChild.Text = dtname[pi.Name.ToString().Trim()];
 
                // Lists are tested in this order and the first one containing the name wins. A
                // name found in none of the ten lists goes under the second root.
                if (ComStructEnumLib.ComClass.GYList.Contains(pi.Name.ToString().Trim()))
                {
                    child1.Nodes.Add(mChild);
                }
                else if (ComStructEnumLib.ComClass.RLList.Contains(pi.Name.ToString().Trim()))
                {
                   child2.Nodes.Add(mChild);
                }
                else if (ComStructEnumLib.ComClass.DXList.Contains(pi.Name.ToString().Trim()))
                {
                   child3.Nodes.Add(mChild);
                }
                else if (ComStructEnumLib.ComClass.DLList.Contains(pi.Name.ToString().Trim()))
                {
                    child4.Nodes.Add(mChild);
                }
                else if (ComStructEnumLib.ComClass.RQList.Contains(pi.Name.ToString().Trim()))
                {
                    child5.Nodes.Add(mChild);
                }
                else if (ComStructEnumLib.ComClass.JSList.Contains(pi.Name.ToString().Trim()))
                {
                    child6.Nodes.Add(mChild);
                }
                else if (ComStructEnumLib.ComClass.PSList.Contains(pi.Name.ToString().Trim()))
                {
                    child7.Nodes.Add(mChild);
                }
                else if (ComStructEnumLib.ComClass.ZHList.Contains(pi.Name.ToString().Trim()))
                {
                    child8.Nodes.Add(mChild);
                }
                else if (ComStructEnumLib.ComClass.WZList.Contains(pi.Name.ToString().Trim()))
                {
                    child9.Nodes.Add(mChild);
                }
                else if (ComStructEnumLib.ComClass.JCSJList.Contains(pi.Name.ToString().Trim()))
                {
                    child10.Nodes.Add(mChild);
                }
                else
                {
                    Root2.Nodes.Add(mChild);
                }
            }
            Root.Expand();
            Root2.Expand();
        }
 
        /// <summary>
        /// Sets each node from the preset's flags, matching the node's Text against each property's
        /// display name, then recurses into its children. A node with children ends up checked only
        /// when all its children are checked.
        /// </summary>
        private void BandTreeView(List<TCItem> List, TreeNode treenode)
        {
            // Black is set before Checked. BeforeCheck cancels check changes on gray nodes,
            // including changes made in code, and gray can be left over from a category-3 binding.
            treenode.ForeColor = Color.Black;
            PropertyInfo[] pis = null;
            pis = List[0].GetType().GetProperties();
            foreach (PropertyInfo pi in pis)
            {
                // Matching is by display text, so two properties with the same text in dtname
                // would both bind to the first one.
                if (treenode.Text == dtname[pi.Name.ToString().Trim()])
                {
                    treenode.Checked = bool.Parse(pi.GetValue(List[0], null).ToString().ToLower());
                    break;
                }
            }
 
            int counter = 0;
            foreach (TreeNode childnode in treenode.Nodes)
            {
                counter++;
                BandTreeView(List, childnode);
            }
            
            // For example, a group with three leaves of which two are checked gets IsChecked false
            // and shows unchecked.
            if (counter > 0)
            {
                treenode.Checked = IsChecked(treenode);
            }
        }
 
        /// <summary>
        /// Reacts only to a left press on a node's checkbox image, found by hit-testing the mouse
        /// position.
        /// </summary>
        private void treeView1_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                TreeViewHitTestInfo hitTestInfo = treeView1.HitTest(new System.Drawing.Point(e.X, e.Y));
                if (hitTestInfo.Location == TreeViewHitTestLocations.StateImage)
                {
                    SetCheckedNode(hitTestInfo.Node);
                }
            }
        }


        /// <summary>
        /// Takes the state opposite to the node's current one and pushes it down to all descendants
        /// and up through the ancestors. It does not set node.Checked itself.
        /// </summary>
        private void SetCheckedNode(TreeNode node)
        {
            treeView1.SelectedNode = node;

            // BeginUpdate and EndUpdate suppress redrawing while many nodes change.
            treeView1.BeginUpdate();
            bool bCheck = false;
            if (node.Checked == true)
            {
                bCheck = false;
            }
            else
            {
                bCheck = true;
            }
            SetCheckedChildNodes(node, bCheck);
            SetCheckedParentNodes(node, bCheck);
            treeView1.EndUpdate();
        }

        /// <summary>
        /// Copies a node's current state to all its descendants, depth first. The two-argument
        /// overload calls it for each grandchild level.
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
        /// Sets each direct child to bCheck, then copies that to the child's own descendants.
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
        /// Checks the parent only when this node and all its siblings share the checked state,
        /// otherwise unchecks it, and repeats up to the root. Example: siblings A checked and B
        /// unchecked give an unchecked parent.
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

                if (bCheck == true)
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
                else
                {
                    node.Parent.Checked = false;
                }

                SetCheckedParentNodes(node.Parent);
            }
        }

        /// <summary>
        /// Like the one-argument version, but the clicked node still holds its old state. The node
        /// is therefore skipped and its siblings are compared with bCheck. Example: A and B checked
        /// and C clicked to true give a checked parent.
        /// </summary>
        private void SetCheckedParentNodes(TreeNode node, bool bCheck)
        {
            if (node.Parent != null)
            {
                bool bAllCheck = true;

                for (int i = 0; i < node.Parent.Nodes.Count; i++)
                {
                    if (bCheck != node.Parent.Nodes[i].Checked && node != node.Parent.Nodes[i])
                    {
                        bAllCheck = false;
                        break;
                    }
                }

                if (bAllCheck == true)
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

                // The parent's state is now final, so the one-argument overload can compare the
                // parent with its own siblings directly.
                SetCheckedParentNodes(node.Parent);
            }
        }


        /// <summary>
        /// Fills dtname. Dictionary.Add throws on a duplicate key, so this must run only once per
        /// form instance. Any lookup of a property name missing here throws KeyNotFoundException.
        /// </summary>
        private void LoadDictionary()
        {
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
        /// True when every direct child is checked. A leaf has no children, so it returns true.
        /// </summary>
        private bool IsChecked(TreeNode node)
        {
            for (int i = 0; i < node.Nodes.Count; i++)
            {
                if (node.Nodes[i].Checked == false)
                {
                    return false;
                }
            }
            return true;
        }
 
 
        /// <summary>
        /// Depth-first walk that appends a ComboItems for every node without children. No branch
        /// assigns a node to tnRet, so each call returns null and the loop never breaks early: the
        /// whole subtree is visited.
        /// </summary>
        private TreeNode FindNode(TreeNode tnParent)
        {
            if (tnParent == null) return null;
 
 
            if (tnParent.Nodes.Count == 0)
            {
                ComboItems mcomboItems = new ComboItems();
                mcomboItems.IsCheck = tnParent.Checked;
                mcomboItems.DIS = tnParent.Name;
                m_NowList.Add(mcomboItems);
            }
 
            TreeNode tnRet = null;
            foreach (TreeNode tn in tnParent.Nodes)
            {
                tnRet = FindNode(tn);
                if (tnRet != null)
                    break;
            }
 
            return tnRet;
        }
        #endregion
 
 
 
 
        /// <summary>
        /// Shows the selected category-1 preset in the tree and records category 1 for save. A save
        /// after switching combos stores the tree only in the last category chosen.
        /// </summary>
        private void comboBoxEdit1_SelectedIndexChanged(object sender, EventArgs e)
        {
            n_Flag = 1;
            labelControl9.Text = "输出点线表图层设置";
            for (int i = 0; i < SCSZ.BZDXBLIST[0].BZDXBXX.Count; i++)
            {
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
 
        /// <summary>
        /// Uses the three-argument BandTreeView, which greys out layers missing from
        /// PIPE_ZY_LAYERS. The type combo is filled from the GIS preset with the same name.
        /// </summary>
        private void comboBoxEdit3_SelectedIndexChanged(object sender, EventArgs e)
        {
            n_Flag = 3;
            labelControl9.Text = "输出专业管线数据库图层设置";
            for (int i = 0; i < SCSZ.ZYSJLIST[0].ZYSJXX.Count; i++)
            {
                if (SCSZ.ZYSJLIST[0].ZYSJXX[i].GCM == comboBoxEdit3.SelectedItem.ToString().Trim())
                {
                    for (int j = 0; j < treeView1.Nodes.Count; j++)
                    {
                        BandTreeView(SCSZ.ZYSJLIST[0].ZYSJXX[i].TCLIST, treeView1.Nodes[j], m_LayerSettingList);
                    }
                    break;
                }
            }
            comboBoxEdit6.Enabled = true;
            LoadCombocomboBoxEdit6(comboBoxEdit3.SelectedItem.ToString());
        }
 
        /// <summary>
        /// The type combo is filled from the published-data preset with the same name, via
        /// LoadCombocomboBoxEdit7.
        /// </summary>
        private void comboBoxEdit4_SelectedIndexChanged(object sender, EventArgs e)
        {
            n_Flag = 4;
            labelControl9.Text = "输出发布数据以及输出数据类型图层设置";
            for (int i = 0; i < SCSZ.FBSJLIST[0].FBSJXX.Count; i++)
            {
                if (SCSZ.FBSJLIST[0].FBSJXX[i].GCM == comboBoxEdit4.SelectedItem.ToString().Trim())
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
            LoadCombocomboBoxEdit7(comboBoxEdit4.SelectedItem.ToString());
        }
 
        private void comboBoxEdit5_SelectedIndexChanged(object sender, EventArgs e)
        {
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
        /// A node is enabled only if its Text matches a property's display name and IsExist finds
        /// that property name. It then takes its flag, turns black, and passes the same flag and
        /// colour to its parent. Every other node, including the roots, is unchecked and gray.
        /// </summary>
        private void BandTreeView(List<TCItem> List, TreeNode treenode, List<ZYGXLayerSetting> pLayerSettingList)
        {
            PropertyInfo[] pis = null;
            pis = List[0].GetType().GetProperties();
            bool pIsExist = false;
            foreach (PropertyInfo pi in pis)
            {
                if (treenode.Text == dtname[pi.Name.ToString().Trim()])
                {
                    // IsExist reads the field m_LayerSettingList; the pLayerSettingList argument
                    // is only passed on to the recursive calls.
                    if (IsExist(pi.Name))
                    {
                        pIsExist = true;
                        treenode.Checked = bool.Parse(pi.GetValue(List[0], null).ToString().ToLower());
                        treenode.ForeColor = Color.Black;
                        // The group node ends with the flag of its last enabled child visited. For
                        // example, children true then false leave the group unchecked.
                        treenode.Parent.Checked = bool.Parse(pi.GetValue(List[0], null).ToString().ToLower());
                        treenode.Parent.ForeColor = Color.Black;
                        break;
                    }
                }
            }
            if (!pIsExist)
            {
                treenode.Checked = false;
                treenode.ForeColor = Color.Gray;
            }
            int counter = 0;
            foreach (TreeNode childnode in treenode.Nodes)
            {
                counter++;
                BandTreeView(List, childnode, pLayerSettingList);
            }
        }
 
        /// <summary>
        /// True when any loaded PIPE_ZY_LAYERS row has SOURLAYERNAME equal to the name. If the list
        /// is empty, it is false.
        /// </summary>
        private bool IsExist(string pLyrName)
        {
            ZYGXLayerSetting pLayer;
            pLayer = m_LayerSettingList.Find(f => f.SOURLAYERNAME == pLyrName);
            if (pLayer == null)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
 
        /// <summary>
        /// Gray marks a layer unavailable for the current category-3 preset, so such nodes cannot
        /// be selected.
        /// </summary>
        private void treeView1_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            if (e.Node != null)
            {
                if (e.Node.ForeColor == Color.Gray)
                {
                    e.Cancel = true;
                }
            }
        }
 
        /// <summary>
        /// Also cancels check changes made in code on gray nodes. This is why the binding methods
        /// set a node's colour before or after its Checked value.
        /// </summary>
        private void treeView1_BeforeCheck(object sender, TreeViewCancelEventArgs e)
        {
            if (e.Node != null)
            {
                if (e.Node.ForeColor == Color.Gray)
                {
                    e.Cancel = true;
                }
            }
        }
    }
}
