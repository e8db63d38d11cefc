/*
 * Result grid for collision checks within a buffer. Eight column headers go to JJResultForm, and
 * AddRow forwards each row's values with a geometry and a polyline.
 */
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Geometry;

namespace ZenroZo.PipeTools
{
    /// <summary>
    /// 碰撞分析结果：所选管线与缓冲区内各管线的净距
    /// </summary>
    public class frmPZ : JJResultForm
    {
        public frmPZ(IMapControlDefault mapControl)
            : base(mapControl, "碰撞分析结果", new string[] { "序号", "管线类型", "起点点号", "终点点号", "净距类型", "实际净距", "规范净距", "结果" })
        {
        }

        public void AddRow(string[] values, IGeometry pGeometry, IPolyline pLine)
        {
            AddRowValues(values, pGeometry, pLine);
        }
    }
}
