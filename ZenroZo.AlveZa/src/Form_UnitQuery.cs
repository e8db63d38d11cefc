/*
 * Reuses the road query form for units: the LayerName setter only stores the name in
 * RoadLayerName, so the search runs exactly as in Form_RoadQuery.
 */
using ESRI.ArcGIS.Controls;

namespace ZenroZo.AlveZa
{
    /// <summary>
    /// 单位查询窗体：与道路查询窗体相同（按名称或拼音首字母找到单位，取其附近一定半径内的范围），查询的是单位图层
    /// </summary>
    public class Form_UnitQuery : DCIWindows.Form_RoadQuery
    {
        public Form_UnitQuery(IMapControlDefault pMapControl) : base(pMapControl)
        {
        }

        /// <summary>
        /// 单位图层名
        /// </summary>
        public string LayerName
        {
            set { RoadLayerName = value; }
        }
    }
}
