/*
 * Prunes a menu XML document in place so it keeps only elements whose "guid" attribute equals the
 * Id of an entry in the given function list. AuthorityDocument walks the document's top-level
 * children and passes each kept element's children to AuthorityNodes, which recurses down the
 * tree. Removing an element drops its whole subtree without checking it. Non-element nodes such as
 * comments or text are left untouched.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Data;
using System.Windows.Forms;
using Elredex.Framework.Modules.Domain;

namespace Elredex.Pipe.BaseBusiness
{
    public class XmlAuthorityHandler
    {
        /// <summary>
        /// 功能菜单的权限 
        /// </summary>
        /// <param name="pxmlDocument"></param>
        /// <param name="pFuncList"></param>
        public static void AuthorityDocument(XmlDocument pxmlDocument, IList<FunctionClass> pFuncList)
        {
            if (pxmlDocument.HasChildNodes)
            {
                // The children are copied to a list first because calling RemoveChild during a
                // live ChildNodes enumeration would change the collection being walked.
                foreach (XmlNode pXmlNode in pxmlDocument.ChildNodes.Cast<XmlNode>().ToList())
                {
                    if (pXmlNode.NodeType != XmlNodeType.Element)
                    {
                        continue;
                    }

                    bool isRemove = false;
                    // Every top-level element must carry a "guid" attribute; an element without one
                    // throws here rather than being kept or removed.
                    if (pFuncList.ToList().Find(f => f.Id == pXmlNode.Attributes["guid"].Value) == null) //当前权限里没有找到菜单ID
                    {
                        if (pXmlNode.ParentNode != null)
                        {
                            pXmlNode.ParentNode.RemoveChild(pXmlNode);
                        }
                        else
                        {
                            pxmlDocument.RemoveChild(pXmlNode);
                        }

                        isRemove = true;
                    }

                    //需要继续检查子节点的权限
                    if (!isRemove && pXmlNode.HasChildNodes)
                    {
                        foreach (XmlNode childNode in pXmlNode.ChildNodes.Cast<XmlNode>().ToList())
                        {
                            AuthorityNodes(childNode, pFuncList);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 判断节点权限
        /// </summary>
        /// <param name="pXmlNode"></param>
        /// <param name="pFuncList"></param>
        private static void AuthorityNodes(XmlNode pXmlNode, IList<FunctionClass> pFuncList)
        {
            if (pXmlNode.NodeType != XmlNodeType.Element)
            {
                return;
            }

            bool isRemove = false;

            // Ids match by exact, case-sensitive string equality, and an element without a guid
            // attribute throws here as it does at the top level. For example, with A and B
            // permitted, the chain A > B > C keeps A and B and removes C.
            if (pFuncList.ToList().Find(f => f.Id == pXmlNode.Attributes["guid"].Value) == null) //当前权限里没有找到菜单ID
            {
                // A node with no parent is kept, and its children are still checked.
                if (pXmlNode.ParentNode != null)
                {
                    pXmlNode.ParentNode.RemoveChild(pXmlNode);

                    isRemove = true;
                }
            }

            if (!isRemove && pXmlNode.HasChildNodes)
            {
                foreach (XmlNode childNode in pXmlNode.ChildNodes.Cast<XmlNode>().ToList())
                {
                    AuthorityNodes(childNode, pFuncList);
                }
            }
        }
    }
}
