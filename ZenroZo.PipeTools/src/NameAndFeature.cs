/*
 * A plain pair of a layer name and one of its features.
 */
using ESRI.ArcGIS.Geodatabase;

namespace ZenroZo.PipeTools
{
    /// <summary>
    /// 参与碰撞分析的管线：图层名和要素
    /// </summary>
    public class NameAndFeature
    {
        public string Name;
        public IFeature PFeature;
    }
}
