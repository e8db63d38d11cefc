/*
 * Result grid for area collision checks, one row per pair of pipes in the area. Eleven headers go
 * to JJResultForm. AddRow forwards the values with the from, to and intersection geometries and a
 * polyline.
 */
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Geometry;

namespace ZenroZo.PipeTools
{
    /// <summary>
    /// 区域碰撞分析结果：区域内管线两两之间的净距
    /// </summary>
    public class frmPZNew : JJResultForm
    {
        public frmPZNew(IMapControlDefault mapControl)
            : base(mapControl, "碰撞分析结果", new string[] { "序号", "管线类型", "起点点号", "终点点号", "碰撞管线类型", "碰撞管线起点点号", "碰撞管线终点点号", "净距类型", "实际净距", "规范净距", "结果" })
        {
        }

        public void AddRow(string[] values, IGeometry pFromGeometry, IGeometry pToGeometry, IGeometry pInterGeometry, IPolyline pLine)
        {
            AddRowValues(values, pFromGeometry, pToGeometry, pInterGeometry, pLine);
        }
    }
}
