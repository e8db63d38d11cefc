/*
 * Holds one column's definition for comparison with a table structure: name, type, length, whether
 * values must be unique, and whether nulls are allowed. Values are set through the constructor or
 * SetValues and are only read through properties.
 */
using System;

namespace Elredex.Pipe.PipeCheck.BusinessModules
{
    /// <summary>
    /// 描述字段信息的对象(与表结构对应)
    /// </summary>
    public class FieldDef
    {
        private string m_Name;
        private string m_Type;
        private int m_Length;
        private bool m_bUnique;
        private bool m_bCanNull;

        /// <summary>
        /// An empty definition uses -1 as the length, is not unique and allows nulls.
        /// </summary>
        public FieldDef()
        {
            this.m_Name = "";
            this.m_Type = "";
            this.m_Length = -1;
            this.m_bUnique = false;
            this.m_bCanNull = true;
        }

        public FieldDef(string Name,string Type,int Length,bool bUnique,bool bCanNull)
        {
            this.SetValues(Name, Type, Length, bUnique, bCanNull);
        }

        /// <summary>
        /// Overwrites all five values at once, so one instance can be reused for another column.
        /// </summary>
        public void SetValues(string Name, string Type, int Length, bool bUnique, bool bCanNull)
        {
            this.m_Name = Name;
            this.m_Type = Type;
            this.m_Length = Length;
            this.m_bUnique = bUnique;
            this.m_bCanNull = bCanNull;
        }

        public bool CanNull
        {
            get { return m_bCanNull; }
        }

        public int Length
        {
            get { return m_Length; }
        }

        public string Name
        {
            get { return m_Name; }
        }

        public string Type
        {
            get { return m_Type; }
        }

        public bool Unique
        {
            get { return m_bUnique; }
        }
    }
}
