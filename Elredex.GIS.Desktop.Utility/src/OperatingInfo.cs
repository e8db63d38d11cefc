/*
 * Immutable description of an expression operator or function: its tag, priority and parameter
 * count, set once by a constructor and then only read.
 */
using System;

namespace Elredex.GIS.Desktop.Utility
{
    /// <summary>
    /// 用于描素操作符
    /// </summary>
    public class OperatingInfo
    {
        /// <summary>
        /// The tag is stored exactly as given, and IsFunction stays false.
        /// </summary>
        public OperatingInfo(string tag, int pri, int parameterCount)
        {
            this.m_tag = tag;
            this.m_PRI = pri;
            this.m_parameterCount = parameterCount;
        }

        public OperatingInfo(string tag, int pri, int parameterCount,bool isComplex)
        {
            // This constructor upper-cases and trims the tag and turns null into "". Code that
            // compares tags must therefore follow the same normalization.
            this.m_tag = (tag != null ? tag.ToUpper().Trim() : "");
            this.m_PRI = pri;
            this.m_parameterCount = parameterCount;
            // The isComplex argument becomes the IsFunction flag.
            this.m_isFunction = isComplex;
        }

        private string m_tag;
        public string Tag
        {
            get { return m_tag; }
        }


        private int m_PRI;
        /// <summary>
        /// 优先级，优先级越高，值越大，比如括号，加减，那么优先级分别为1，和3
        /// </summary>
        public int PRI
        {
            get { return m_PRI; }
        }

        private int m_parameterCount;
        /// <summary>
        /// 函数的参数个数，如果函数的参数不是固定的，那么此值应该为0
        /// </summary>
        public int ParameterCount
        {
            get { return m_parameterCount; }
        }

        bool m_isFunction;
        /// <summary>
        /// 描述是否符合操作符
        /// </summary>
        public bool IsFunction
        {
            get { return m_isFunction; }
            
        }
    }
}
