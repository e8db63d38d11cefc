/*
 * Result grid for vertical-clearance checks. It passes its title and fifteen column headers to
 * JJResultForm, and AddRow forwards a row of values together with its crossing point.
 */
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Geometry;

namespace ZenroZo.PipeTools
{
    /// <summary>
    /// 垂直净距分析结果：所选管线与各交叉管线在交叉点的垂直净距
    /// </summary>
    public class frmCZJJ : JJResultForm
    {
        public frmCZJJ(IMapControlDefault mapControl)
            : base(mapControl, "垂直净距分析结果", new string[] { "序号", "交叉点X", "交叉点Y", "上方管线", "下方管线", "上方管线高程", "下方管线高程", "上方管径", "下方管径", "上方埋设方式", "下方埋设方式", "中心垂距", "垂直净距", "规范净距", "结果" })
        {
        }

        public void AddRow(string[] values, IPoint pPoint)
        {
            AddRowValues(values, pPoint);
        }
    }
}
