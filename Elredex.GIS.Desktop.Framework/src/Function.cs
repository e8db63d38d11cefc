/*
 * Models a tree of permission functions: each Function has a name, a permission number and a child
 * collection, and FunctionCollection adds, finds and removes entries by name or number. Adding
 * through FunctionCollection.Add records the owning collection in CurFunctions. Remove later uses
 * it to take the item out of whichever collection holds it, even a nested one. Lookups walk the
 * tree depth-first, checking each entry before its children.
 */
using System.Collections.Generic;

namespace Elredex.GIS.Desktop.Framework
{
    public class Function
    {
        public Function()
        { }

        public Function(string name)
        {
            m_name = name;
        }

        public Function(string name, string permissionNumber)
        {
            m_name = name;
            m_permissionNumber = permissionNumber;
        }

        public string Name
        {
            get
            {
                return m_name;
            }
            set
            {
                m_name = value;
            }
        }


        public string PermissionNumber
        {
            get
            {
                return m_permissionNumber;
            }
            set
            {
                m_permissionNumber = value;
            }
        }

        public string Description
        {
            get
            {
                return m_description;
            }
            set
            {
                m_description = value;
            }
        }

        public FunctionCollection CurFunctions
        {
            get
            {
                return m_curFunctions;
            }
            set
            {
                m_curFunctions = value;
            }
        }
        public FunctionCollection SubFunctions
        {
            get
            {
                return m_subFunctions;
            }
            set
            {
                m_subFunctions = value;
            }
        }

        public override string ToString()
        {
            return m_name;
        }

        /// <summary>
        /// Two functions are equal when their names match, whatever their permission numbers or
        /// descriptions; List lookups such as Contains, IndexOf and Remove depend on this.
        /// </summary>
        public override bool Equals(object obj)
        {
            Function fun = obj as Function;
            if (fun != null)
            {
                return fun.Name == this.Name;
            }
            return false;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        private string m_name;
        private string m_permissionNumber;
        private string m_description;
        /// <summary>
        /// Each new function starts with its own empty collection as owner; Add overwrites this
        /// with the real owner.
        /// </summary>
        private FunctionCollection m_curFunctions = new FunctionCollection();
        private FunctionCollection m_subFunctions = new FunctionCollection();
    }

    public class FunctionCollection : List<Function>
    {
        /// <summary>
        /// This hides List.Add, so it runs only when called through a FunctionCollection reference;
        /// adding through a List&lt;Function&gt; reference leaves CurFunctions unset.
        /// </summary>
        public void Add(Function function)
        {
            function.CurFunctions = this;
            base.Add(function);
        }

        public void AddByName(string functionName)
        {
            // Name and permission number are both set to the given text, so the entry can be found
            // either way.
            Function fun = new Function(functionName, functionName);
            Add(fun);
        }

        public void AddByPermissionNumber(string permissionNumber)
        {
            Function fun = new Function(permissionNumber, permissionNumber);
            Add(fun);
        }

        /// <summary>
        /// 查找Function
        /// </summary>
        /// <param name="funColl">查找的集合</param>
        /// <param name="functionName">功能名称</param>
        /// <param name="permissionNumber">权限编号</param>
        /// <returns>Function</returns>
        private Function FindFuction(FunctionCollection funColl, string functionName, string permissionNumber)
        {
            foreach (Function fun in funColl)
            {
                if (!string.IsNullOrEmpty(functionName) && fun.Name == functionName)
                {
                    return fun;
                }
                else if (!string.IsNullOrEmpty(permissionNumber) && fun.PermissionNumber == permissionNumber)
                {
                    return fun;
                }
                else
                {
                    Function funcSub = FindFuction(fun.SubFunctions, functionName, permissionNumber);
                    if (funcSub != null)
                        return funcSub;
                }
            }
            return null;
        }

        public Function FindByName(string functionName)
        {
            return FindFuction(this, functionName, null);
        }

        public Function FindByPermissionNumber(string permissionNumber)
        {
            return FindFuction(this, null, permissionNumber);
        }

        public void Remove(Function function)
        {
            // Removes from the collection recorded in CurFunctions, which need not be this one, so
            // a nested entry found by FindByName leaves its parent's list. Because List.Remove
            // uses Equals, the first entry with the same name goes. Null is ignored.
            if (function == null)
                return;
            ((List<Function>)function.CurFunctions).Remove(function);
            function = null;
        }

        public void RemoveByName(string functionName)
        {
            // A name that is not found passes null to Remove, which returns without change.
            Function fun = FindByName(functionName);
            this.Remove(fun);
        }

        public void RemoveByPermissionNumber(string permissionNumber)
        {
            Function fun = FindByPermissionNumber(permissionNumber);
            this.Remove(fun);
        }
    }
}
