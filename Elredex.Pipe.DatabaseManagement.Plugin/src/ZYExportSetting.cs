/*
 * Holds one layer's export configuration: a display name and an alias, the source feature class, a
 * temporary feature class, and a list of field settings. It has no logic; every member is a plain
 * get/set, and only the field list gets an initial value.
 */
using System.Collections.Generic;
using ESRI.ArcGIS.Geodatabase;

namespace Elredex.Pipe.DatabaseManagement.Plugin
{
    /// <summary>
    /// 导出设置
    /// </summary>
    internal class ZYExportSetting
    {
        private string m_BrowseName;
        private string m_AliasName;
        /// <summary>
        /// Source and temporary feature classes are both null until a caller assigns them.
        /// </summary>
        private IFeatureClass m_SourFeatureClass;
        private IFeatureClass m_TempFeatureClass;

        public string BrowseName
        {
            get { return m_BrowseName; }
            set { m_BrowseName = value; }
        }

        public string AliasName
        {
            get { return m_AliasName; }
            set { m_AliasName = value; }
        }

        public IFeatureClass SourFeatureClass
        {
            get { return m_SourFeatureClass; }
            set { m_SourFeatureClass = value; }
        }

        public IFeatureClass TempFeatureClass
        {
            get { return m_TempFeatureClass; }
            set { m_TempFeatureClass = value; }
        }

        /// <summary>
        /// Returns the live list, so callers can add to it in place; the setter replaces the list
        /// outright and accepts null.
        /// </summary>
        public List<ZYGXFieldSetting> FieldSettings
        {
            get { return m_FieldList; }
            set { m_FieldList = value; }
        }

        /// <summary>
        /// Starts as an empty list, so FieldSettings is non-null unless a caller sets it to null.
        /// </summary>
        private List<ZYGXFieldSetting> m_FieldList = new List<ZYGXFieldSetting>();

        public ZYExportSetting()
        { }
    }
}
