/*
 * Holds the signed-in session in one shared instance and uses it to sign in, trim the navigation
 * XML to what the user may open, and write log entries. LoginInfoValidation must run first: it
 * sets CurrentSystemID, IsAdministrator and CurrentPerson, which GetBarDocument and WriteLog then
 * read. An account is first tried as an administrator through AdminProxy, and otherwise against
 * OrgProxy. For non-administrators, GetBarDocument removes every element whose 编号 is not among the
 * person's function classes, and AuthorityNodes carries that rule down the tree.
 */
using Elredex.Framework;
using Elredex.Framework.Modules;
using Elredex.Framework.Modules.DAL;
using Elredex.Framework.Modules.Domain;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Xml;

namespace Elredex.Pipe.BaseBusiness
{
    public class GlobalBusinessHandler
    {
        private static GlobalBusinessHandler m_Instance = null;

        private Person m_CurrentPerson;
        public Person CurrentPerson
        {
            get { return m_CurrentPerson; }
            set { m_CurrentPerson = value; }
        }

        private string m_CurrentSystemID;
        public string CurrentSystemID
        {
            get { return m_CurrentSystemID; }
            set { m_CurrentSystemID = value; }
        }

        private bool m_IsAdministrator = false;
        public bool IsAdministrator
        {
            get { return m_IsAdministrator; }
            set { m_IsAdministrator = value; }
        }

        private System.Xml.XmlNodeList m_ToolNodeList;
        public System.Xml.XmlNodeList ToolNodeList
        {
            get { return m_ToolNodeList; }
            set { m_ToolNodeList = value; }
        }

        public GlobalBusinessHandler()
        {

        }

        /// <summary>
        /// Creates the shared instance on first read. The constructor is public, so other instances
        /// can exist, but LoginInfoValidation always fills this one.
        /// </summary>
        public static GlobalBusinessHandler Instance
        {
            get
            {
                if (m_Instance == null)
                {
                    m_Instance = new GlobalBusinessHandler();
                }

                return m_Instance;
            }
        }

        /// <summary>
        /// Returns true when the account may sign in. A wrong password or a disabled account shows
        /// a message box and returns false. A valid password whose person lookup returns null
        /// returns false with no message.
        /// </summary>
        public bool LoginInfoValidation(string account, string password, string systemid)
        {
            bool result = false;
            string scope = "1";
            Instance.CurrentSystemID = systemid;
            scope = AdminProxy.GetAdminScope(account);
            Instance.IsAdministrator = false;
            // A null or empty scope means the account is not an administrator, so the admin
            // password check is skipped.
            if (!string.IsNullOrEmpty(scope))
                Instance.IsAdministrator = AdminProxy.LoginInfoValidation(account, password, scope);
            if (Instance.IsAdministrator)
            {
                // Administrators get a Person holding only the account and password, with no Id.
                // GetBarDocument never reads the Id for them.
                Person person = new Person();
                person.Account = account;
                person.Password = password;
                Instance.CurrentPerson = person;
                result = true;
            }
            else
            {
                if (OrgProxy.LoginInfoValidation(account, password))
                {
                    Person person = OrgProxy.GetPersonInfoByPAccount(account);
                    if (person != null)
                    {
                        // Any State above zero counts as disabled: State 1 blocks sign-in, and
                        // State 0 passes.
                        if (person.State > 0)
                        {
                            Elredex.Framework.MessageBoxUtils.ShowInfoMessageOK("该帐户已被禁用,请联系管理员");
                            return false;
                        }
                        Instance.CurrentPerson = person;
                        result = true;
                    }
                }
                else
                {
                    Elredex.Framework.MessageBoxUtils.ShowInfoMessageOK("用户名或密码输入错误！");
                    return false;

                }
            }
            if (result)
            {
                // Records a visit only when a system ID was given.
                if (!string.IsNullOrEmpty(Instance.CurrentSystemID))
                {
                    WriteLog("SYS-VISTI", "", "");
                }
            }
            return result;

        }

        /// <summary>
        /// Call after LoginInfoValidation, because it relies on CurrentSystemID, IsAdministrator
        /// and, for non-administrators, CurrentPerson.Id.
        /// </summary>
        public System.Xml.XmlDocument GetBarDocument()
        {
            var xmlDocument = OrgProxy.GetSystemXmlDocument(CurrentSystemID);

            if (!m_IsAdministrator)
            {
                var pFuncList = OrgProxy.GetFunctionClassListByPersonAndSystem(CurrentPerson.Id, CurrentSystemID);
                AuthorityDocument(xmlDocument, pFuncList);
            }
            // Collected after pruning, so ToolNodeList holds only the 工具 elements the user kept.
            ToolNodeList = xmlDocument.GetElementsByTagName("工具");
            return xmlDocument;
        }

        //根据用户导航xml文件
        private void AuthorityDocument(XmlDocument pxmlDocument, IList<FunctionClass> pFuncList)
        {
            // Works on the document's top-level nodes. A removed element takes its whole subtree
            // with it, so its descendants are not checked. Each surviving element has its children
            // passed to AuthorityNodes.
            if (pxmlDocument.HasChildNodes)
            {
                bool isremove;
                // Iterates over a copied list so that removing nodes does not disturb the
                // enumeration.
                foreach (System.Xml.XmlNode pXmlNode in pxmlDocument.ChildNodes.Cast<System.Xml.XmlNode>().ToList())
                {
                    isremove = false;
                    // Nodes other than elements (the XML declaration, comments) have no attributes
                    // and are skipped; every element must carry 编号, or this throws
                    // NullReferenceException.
                    if (pXmlNode.NodeType != XmlNodeType.Element)
                        continue;
                    // The match is exact string equality between FunctionClass.Id and the 编号
                    // attribute. With Ids A01 and A02 allowed, an element with 编号 A03 is removed
                    // even if one of its children carries A01.
                    if (pFuncList.ToList().Find(f => f.Id == pXmlNode.Attributes["编号"].Value) == null)
                    {
                        if (pXmlNode.ParentNode != null)
                        {
                            pXmlNode.ParentNode.RemoveChild(pXmlNode);
                        }
                        else
                        {
                            pxmlDocument.RemoveChild(pXmlNode);
                        }
                        isremove = true;
                    }

                    if (!isremove && pXmlNode.HasChildNodes)
                    {
                        foreach (System.Xml.XmlNode childNode in pXmlNode.ChildNodes.Cast<System.Xml.XmlNode>().ToList())
                        {
                            AuthorityNodes(childNode, pFuncList);
                        }
                    }
                }
            }
        }

        private void AuthorityNodes(System.Xml.XmlNode pXmlNode, IList<FunctionClass> pFuncList)
        {
            // Text, comment and other non-element children are kept as they are.
            if (pXmlNode.NodeType != XmlNodeType.Element)
                return;
            bool isremove = false;
            if (pFuncList.ToList().Find(f => f.Id == pXmlNode.Attributes["编号"].Value) == null)
            {

                if (pXmlNode.ParentNode != null)
                {
                    pXmlNode.ParentNode.RemoveChild(pXmlNode);
                    isremove = true;
                }
            }

            if (!isremove && pXmlNode.HasChildNodes)
            {
                // Children are copied before recursion because the recursive calls may remove them
                // from this node.
                foreach (System.Xml.XmlNode childNode in pXmlNode.ChildNodes.Cast<System.Xml.XmlNode>().ToList())
                {
                    AuthorityNodes(childNode, pFuncList);
                }
            }
        }

        /// <summary>
        /// Does nothing when CurrentSystemID is null or empty. Otherwise CurrentPerson must be set,
        /// since the account name is read from it.
        /// </summary>
        public void WriteLog(string type, string functionID, string operationDesc)
        {
            if (!string.IsNullOrEmpty(CurrentSystemID))
            {
                string nip = "";
                string chname = Dns.GetHostName();
                // Takes the first IPv4 address of this machine. If there is none, IPAddress is
                // stored as an empty string.
                var ipv4Info = Dns.GetHostAddresses(chname).Where(f => f.AddressFamily == AddressFamily.InterNetwork).ToList();
                if (ipv4Info.Count > 0)
                    nip = ipv4Info[0].ToString();
                LogEntity logEntity = new LogEntity();
                logEntity.UserName = CurrentPerson.Account;
                logEntity.SystemID = CurrentSystemID;
                logEntity.FunctionID = functionID;
                logEntity.Type = type;
                logEntity.OperationDesc = operationDesc;
                logEntity.CompuName = chname;
                logEntity.IPAddress = nip;
                // Local time, not UTC.
                logEntity.LogTime = DateTime.Now;
                DaoFactory.CreateInstance().LogDao.AddLog(logEntity);
            }
        }
    }
}
