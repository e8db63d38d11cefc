/*
 * Holds the serializable field settings for one layer. These are its real name, its alias, the
 * name of a related feature class, and the list of FieldValueInfo entries configured for it. All
 * members are plain get/set wrappers with no checks.
 */
using System;
using System.Collections.Generic;

namespace Elredex.GIS.Desktop.Utility
{
    /// <summary>
    /// 要素类的字段设置参数
    /// </summary>
    [Serializable]
    public class FieldValueSettingInfo
    {
        private string _enName;  //层名称(实际真正名称)
        private string _chName;  //层名称(别名)
        private string _parentLayerName;//关联要素类名称(英文)
        /// <summary>
        /// Starts as an empty list, so a default-constructed instance has no fields rather than
        /// null. The setter and the four-argument constructor store the given list reference
        /// itself, which may be null.
        /// </summary>
        private IList<FieldValueInfo> layerFieldList = new List<FieldValueInfo>(); //字段配置列表
        /// <summary>
        /// 英文名称
        /// </summary>
        public string En
        {
            get { return _enName; }
            set { _enName = value; }
        }
        /// <summary>
        /// 中文名称
        /// </summary>
        public string Ch
        {
            get { return _chName; }
            set { _chName = value; }
        }
        /// <summary>
        /// 关联要素类名称
        /// </summary>
        public string ParentLayerName
        {
            get { return _parentLayerName; }
            set { _parentLayerName = value; }
        }

        /// <summary>
        /// 属性表字段列表
        /// </summary>
        public IList<FieldValueInfo> LayerFieldList 
        {
            get { return layerFieldList; }
            set { layerFieldList = value; }
        }

        #region 构造函数
        public FieldValueSettingInfo()
        {
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="en"></param>
        /// <param name="ch"></param>
        /// <param name="parent"></param>
        /// <param name="fields"></param>
        public FieldValueSettingInfo(string en, string ch, string parent, IList<FieldValueInfo> fields)
        {
            this.En = en;
            this.Ch = ch;
            this.ParentLayerName = parent;
            this.layerFieldList = fields;
        }

        #endregion
    }
}
