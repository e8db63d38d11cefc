/*
 * Holds process-wide framework state: one lazily created instance, reached through Current,
 * carries the logged-in user and a string-keyed exchange store through which components pass
 * objects to each other. Keys are trimmed and upper-cased on both set and get, so " layer " and
 * "LAYER" name the same entry. Dispose empties the store and swaps in a fresh default user, and
 * LoginUser.Logout calls it when the user logging out is the current one.
 */
using System;
using System.Collections.Generic;
namespace Elredex.GIS.Desktop.Framework
{
    public class FrameworkContext
    {
        public static FrameworkContext Current
        {
            // Created on first access and kept afterwards; Dispose clears its contents but never
            // replaces the instance.
            get
            {
                if (m_current == null)
                    m_current = new FrameworkContext();
                return m_current;
            }
        }

        /// <summary>
        /// 登录用户
        /// </summary>
        public LoginUser LoginUser
        {
            get
            {
                return m_loginUser;
            }
            set
            {
                // Null is replaced by a new LoginUser whose IsSuperAdmin defaults to false, so the
                // getter never returns null.
                if (value == null)
                    m_loginUser = new LoginUser();
                else
                    m_loginUser = value;
            }
        }

        /// <summary>
        /// 存放交换信息
        /// </summary>
        /// <param name="key"></param>
        /// <param name="val"></param>
        public void SetExchangeInfo(string key, object val)
        {
            if (key != null)
            {
                key = key.Trim().ToUpper();
                // Setting an existing key overwrites it. A null key is ignored, and a null value
                // is stored like any other.
                if (m_exchangeInfoDictionary.ContainsKey(key))
                    m_exchangeInfoDictionary[key] = val;
                else
                    m_exchangeInfoDictionary.Add(key, val);
            }
        }

        /// <summary>
        /// 获取交换信息
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public object GetExchangeInfo(string key)
        {
            if (key != null)
            {
                key = key.Trim().ToUpper();
                if (m_exchangeInfoDictionary.ContainsKey(key))
                    return m_exchangeInfoDictionary[key];
            }
            return null;
        }
        #region IDispose 成员
        /// <summary>
        /// 释放内存
        /// </summary>
        public void Dispose()
        {
            //清空交换数据
            m_exchangeInfoDictionary.Clear();
            m_loginUser = new LoginUser();
            System.GC.Collect();
        }
        #endregion

        #region 属性成员
        private static FrameworkContext m_current;
        /// <summary>
        /// 登录到框架的当前用户
        /// </summary>
        private LoginUser m_loginUser = null;
        /// <summary>
        /// 存储自定义对象
        /// </summary>
        private object m_customObject = null;
        /// <summary>
        /// 交换信息存储容器
        /// </summary>
        private Dictionary<string, object> m_exchangeInfoDictionary = new Dictionary<string, object>();
        #endregion 属性成员

        /// <summary>
        /// 构造方法私有化
        /// </summary>
        private FrameworkContext()
        {
            // The first user is a super admin, so HasPermission returns true for every number
            // until another user is assigned or Dispose replaces it with a default user who is not
            // one.
            m_loginUser = new LoginUser();
            m_loginUser.IsSuperAdmin = true;
        }
    }
}
