/*
 * Holds a serializable pairing of a layer name with the IFeatureClass behind it. ToString returns
 * the name, so an instance shown in a list or drop-down displays as that layer name.
 */
using System;
using ESRI.ArcGIS.Geodatabase;

namespace Elredex.GIS.Desktop.Utility
{
    [Serializable]
    public class LayerValueInfo
    {
        private string _layerName;          //图层名称
        private IFeatureClass _featureClass;          //图层所对应要素类

        public string LayerName
        {//图层名称
            get { return _layerName; }
            set { _layerName = value; }
        }
        public IFeatureClass FeatureClass
        {//图层所对应要素类
            get { return _featureClass; }
            set { _featureClass = value; }
        }

        #region 构造函数
        public LayerValueInfo()
        {

        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="layername"></param>
        /// <param name="pFeaCls"></param>
        public LayerValueInfo(string layername, IFeatureClass pFeaCls)
        {
            this.LayerName = layername;
            this.FeatureClass = pFeaCls;
        }
        #endregion

        /// <summary>
        /// Returns null when LayerName has never been set.
        /// </summary>
        public override string ToString()
        {
            return LayerName;
        }
    }
}
