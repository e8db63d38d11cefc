/*
 * Collects every feature layer of a map, including those inside group layers, into an ArrayList,
 * and leaves out layers that have no feature class.
 */
using System.Collections;
using ESRI.ArcGIS.Carto;

namespace ZenroZo.AlveZa
{
    /// <summary>
    /// 地图中的要素图层
    /// </summary>
    public static class FeaLayer
    {
        /// <summary>
        /// 返回地图中所有要素图层（含图层组中的）
        /// </summary>
        public static ArrayList GetFeaLayers(IMap map)
        {
            ArrayList layers = new ArrayList();
            // A null UID asks for layers of every type, and true makes the enumeration recurse
            // into group layers.
            IEnumLayer enumLayer = map.get_Layers(null, true);
            enumLayer.Reset();
            for (ILayer layer = enumLayer.Next(); layer != null; layer = enumLayer.Next())
            {
                if (layer is IFeatureLayer && (layer as IFeatureLayer).FeatureClass != null)
                    layers.Add(layer);
            }
            return layers;
        }
    }
}
