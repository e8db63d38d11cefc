/*
 * A user control that fills a TreeView of categories from an XML configuration file and reports
 * which one is picked. Setting ConfigFile clears the tree and, for a non-null path, rebuilds it by
 * walking the XML elements recursively. Selecting a node copies its text into SelectedCategory,
 * which raises CategoryChanged. SymbolNames returns a reused list that holds the selected node.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Xml;

namespace MarkerLib.UC
{
    public class UCCategory : System.Windows.Forms.UserControl
    {
        private System.Windows.Forms.TreeView m_Tree;
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.Container components = null;
        private ImageList treeImageList;
        private string m_ConfigFile;
        private string m_SelectedCategory;

        /// <summary>
        /// This list is public and shared with SymbolNames, which clears and refills it on every
        /// read.
        /// </summary>
        public ArrayList m_SymbolNames;

        public UCCategory()
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();
            m_Tree.AfterSelect+=new TreeViewEventHandler(m_Tree_AfterSelect);	
          
        }
        /// <summary> 
        /// 清理所有正在使用的资源。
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


        #region 组件设计器生成的代码
        /// <summary> 
        /// 设计器支持所需的方法 - 不要使用代码编辑器 
        /// 修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCCategory));
            this.m_Tree = new System.Windows.Forms.TreeView();
            this.treeImageList = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // m_Tree
            // 
            this.m_Tree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_Tree.HideSelection = false;
            this.m_Tree.ImageIndex = 0;
            this.m_Tree.ImageList = this.treeImageList;
            this.m_Tree.Location = new System.Drawing.Point(0, 0);
            this.m_Tree.Name = "m_Tree";
            this.m_Tree.SelectedImageIndex = 0;
            this.m_Tree.Size = new System.Drawing.Size(150, 150);
            this.m_Tree.TabIndex = 1;

            //
            // treeImageList
            // 
            this.treeImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("treeImageList.ImageStream")));
            this.treeImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.treeImageList.Images.SetKeyName(0, "文件夹1.png");
            this.treeImageList.Images.SetKeyName(1, "文件夹2.png");

            // 
            // UCCategory
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_Tree);
            this.Name = "UCCategory";
            this.ResumeLayout(false);

        }
        #endregion
        /// <summary>
        /// 获取当前树型窗体
        /// </summary>
        public TreeView Tree
        {
            get
            {
                return m_Tree;
            }
            set
            {
                m_Tree = value;
            }
        }
        /// <summary>
        /// 选择目录 ， 仅可选择最后一级目录
        /// </summary>
        public string SelectedCategory
        {
            get
            {
                return m_SelectedCategory;
            }
            // Any non-empty assignment fires the event, even an unchanged value, with the tree as
            // sender and null arguments. Null or empty values are stored without an event.
            set
            {
                m_SelectedCategory = value;
                if (value != null && value.Length > 0 && CategoryChanged != null)
                {
                    CategoryChanged(m_Tree, null);
                }
            }
        }

        /// <summary>
        /// 配置文件，显示图标
        /// </summary>
        public string ConfigFile
        {
            get
            {
                return m_ConfigFile;
            }
            set
            {
                // The tree is cleared first, so assigning null leaves it empty.
                m_ConfigFile = value;
                m_Tree.Nodes.Clear();
                if (m_ConfigFile != null)
                {
                   ReadConfig();  
                }
            }
        }

        /// <summary>
        /// 图标名字
        /// </summary>
        public ArrayList SymbolNames
        {
            // Each read empties the same list and adds the selected TreeNode object itself, not
            // its text; with nothing selected, the list holds one null entry.
            get
            {
                if (m_SymbolNames == null)
                {
                    m_SymbolNames = new ArrayList();
                }
                else
                {
                    m_SymbolNames.Clear();
                }
                m_SymbolNames.Add(m_Tree.SelectedNode);
                return m_SymbolNames;
            }
        }

        public event EventHandler CategoryChanged;



        private void m_Tree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            string text = e.Node.Text;
            // Because the check compares text, picking a different node whose text equals the
            // current category raises no event.
            if(m_SelectedCategory != text)
            {
                this.SelectedCategory = text;	
            }
        }

        #region 读取配置文件
        /// <summary>
        /// 读取配置文件
        /// </summary>
        private void ReadConfig()
        {
            // A missing file only shows a message, and the already cleared tree stays empty.
            if (!File.Exists(m_ConfigFile))
            {
                System.Windows.Forms.MessageBox.Show(m_ConfigFile + "配置文件不存在!");
            }
            else
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(m_ConfigFile);
                XmlNodeList xnl = xmlDoc.DocumentElement.ChildNodes;
                this.ReadConfig(xnl, m_Tree, null);
                m_Tree.ExpandAll();
                if (m_Tree.Nodes.Count > 0)
                    m_Tree.TopNode = m_Tree.Nodes[0];
            }
           
        }

        private void ReadConfig(XmlNodeList nodeList, TreeView tree, TreeNode treenode)
        {
            try
            {
                for (int i = 0; i < nodeList.Count; i++)
                {
                    XmlNode xn = nodeList.Item(i);
                    // Only elements with at least one attribute become nodes, named by their value
                    // attribute. An element without attributes is skipped along with its children.
                    if (xn.NodeType == XmlNodeType.Element)
                    {
                        TreeNode tn = null;
                        if (xn.Attributes != null && xn.Attributes.Count > 0)
                        {
                            tn = new TreeNode(xn.Attributes["value"].Value);
                            tn.ImageIndex = 0;
                            tn.SelectedImageIndex = 1;
                            if (treenode == null)
                            {
                                tree.Nodes.Add(tn);
                            }
                            else
                            {
                                treenode.Nodes.Add(tn);
                            }
                            XmlNodeList xnl = xn.ChildNodes;
                            // An element with exactly two attributes is a leaf, and its child XML
                            // nodes go into Tag. Any other count recurses with this node as
                            // parent.
                            if (xn.Attributes.Count == 2)//叶子结点
                            {
                                tn.Tag = xnl;
                            }
                            else
                            {
                                this.ReadConfig(xnl, tree, tn);
                            }
                        }
                    }
                }
            }
            catch (Exception ee)
            {
                // Each recursion level has its own catch. An error such as a missing value
                // attribute shows the exception and ends only that level's loop.
                System.Windows.Forms.MessageBox.Show(ee.ToString());
            }
        }
        #endregion

    }
}
