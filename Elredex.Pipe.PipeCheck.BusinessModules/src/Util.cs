/*
 * Helpers for the check UI: a converter for the Chinese numerals three to six, conversion tests
 * for double and Int32, and LoadPipeTree. LoadPipeTree builds a tree under one survey-area root,
 * grouping catalogs by their m_DataSet with the help of FindParentPipeNode.
 */
using System;
using System.Windows.Forms;
using System.Data.OleDb;
using DevExpress.XtraEditors;

namespace Elredex.Pipe.PipeCheck.BusinessModules
{
    /// <summary>
    /// 各种系统用过程,方法实现类.
    /// </summary>
    public class Util
    {
        /// <summary>
        /// Maps only 三, 四, 五 and 六 to 3–6; any other string, including 一 or null, returns -1.
        /// </summary>
        public int ConvertToNumber(string strNumber)
        {
            int sResult = -1;
            switch (strNumber)
            {
                case "三":
                    return 3;
                case "四":
                    return 4;
                case "五":
                    return 5;
                case "六":
                    return 6;
            }
            return sResult;
        }

        /// <summary>
        /// Searches only the direct children, matching node Text to the catalog's m_DataSet
        /// exactly. Returns null when nothing matches, which tells the caller to create the group
        /// node.
        /// </summary>
        private TreeNode FindParentPipeNode(PipeCatalog obj, TreeNodeCollection Nodes)
        {
            //搜寻默认数据集
            foreach (TreeNode node in Nodes)
            {
                if (node.Text == obj.m_DataSet)
                {
                    return node;
                }
            }
            return null;
        }

        //显示检查功能树
        public void LoadPipeTree(TreeView trvPipe, PipeCatalogColl pPipeColl)
        {
            // Rebuilds the tree from scratch. A group node is created for the first catalog of
            // each data set and reused after that; for example, catalogs in sets A, B, A give a
            // root with group A holding two children and group B holding one.
            trvPipe.Nodes.Clear();
            TreeNode projNode = new TreeNode("测区", 20, 20);
            projNode.Expand();
            foreach (PipeCatalog pipe in pPipeColl)
            {
                TreeNode child = new TreeNode(pipe.Description, 29, 29);
                //保存该属性
                child.Tag = pipe;
                TreeNode parent = FindParentPipeNode(pipe,projNode.Nodes);
                if (parent == null)
                {
                    TreeNode newParent = new TreeNode(pipe.m_DataSet, 29, 29);
                    newParent.Nodes.Add(child);
                    projNode.Nodes.Add(newParent);
                }
                else
                {
                    parent.Nodes.Add(child);
                }
            }
            // Sorted orders sibling nodes by text, so the displayed order need not follow the
            // collection order.
            trvPipe.Sorted = true;
            trvPipe.Nodes.Add(projNode);
        }

        //判断一个对象是否为double类型
        public bool TypeIsDouble(object obj)
        {
            try
            {
                System.Convert.ToDouble(obj);
            }
            catch
            {
                return false;
            }
            return true;
        }

        //判断一个对象是否为int32类型
        public bool TypeIsInt32(object obj)
        {
            try
            {
                // Same test for Int32. A value outside the Int32 range, such as 3000000000,
                // overflows and returns false.
                System.Convert.ToInt32(obj);
            }
            catch
            {
                return false;
            }
            return true;
        }
    }
}
