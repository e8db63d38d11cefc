/*
 * Holds a serializable pairing of a field name with its IField object. ToString returns the name,
 * so an instance shown in a list displays as that name.
 */
using System;
using ESRI.ArcGIS.Geodatabase;

namespace Elredex.GIS.Desktop.Utility
{
    [Serializable]
    public class FieldValueInfo
    {
        private string _fieldName;          //字段名称
        private IField _field;              //字段对象

        public string FieldName
        {//字段名称
            get { return _fieldName; }
            set { _fieldName = value; }
        }
        public IField Field
        {//字段对象
            get { return _field; }
            set { _field = value; }
        }
        #region 构造函数
        public FieldValueInfo()
        {

        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="name"></param>
        /// <param name="pFld"></param>
        public FieldValueInfo(string name, IField pFld)
        {
            this.FieldName = name;
            this.Field = pFld;
        }
        #endregion

        /// <summary>
        /// Returns null when FieldName has never been set.
        /// </summary>
        public override string ToString()
        {
            return FieldName;
        }
    }
}
