/*
 * Row holds one field's type, name and value, and only the value can be changed after
 * construction. DCIPropertyData keeps Row entries in an ArrayList created in its constructor, so
 * the list is never null. It hands that same list out through Data.
 */
using System;
using ZenroZo.FrameWork;
using ComStructEnumLib;
using System.Collections;

namespace ZenroZo.Pipe3D
{
    public class Row
    {
        /// <summary>
        /// Arguments are stored as given, so nulls are kept.
        /// </summary>
        public Row(string FieldType, string FieldName, object FieldValue)
        {
            m_FieldType = FieldType;
            m_FieldName = FieldName;
            m_FieldValue = FieldValue;
        }

        private string m_FieldType;
        public string FieldType
        {
            get
            {
                return m_FieldType;
            }
        }

        private string m_FieldName;
        public string FieldName
        {
            get
            {
                return m_FieldName;
            }
        }

        private object m_FieldValue;
        public Object FieldValue
        {
            get
            {
                return m_FieldValue;
            }
            set
            {
                m_FieldValue = value;
            }
        }
    }


    public class DCIPropertyData : IDCIProptertyData
    {
        private ArrayList m_ArrayList = null;
        public DCIPropertyData()
        {
            m_ArrayList = new ArrayList();
        }

        #region IDCIProptertyData 成员

        public void AddRow(Row row)
        {
            // Adds to the end of the list. ArrayList accepts duplicates and null rows.
            m_ArrayList.Add(row);
        }

        public void Clear()
        {
            m_ArrayList.Clear();
        }

        /// <summary>
        /// Returns the live list, not a copy, so changes made through it or through Clear are
        /// visible to every holder.
        /// </summary>
        public ArrayList Data
        {
            get
            {
                return m_ArrayList;
            }
        }

        #endregion

    }
}
