/*
 * Stores the active view given at construction, the view the path-result labels belong to.
 */
using ESRI.ArcGIS.Carto;

namespace ZenroZo.PipeTools
{
    /// <summary>
    /// 路径分析结果的节点标注，标在地图视图上
    /// </summary>
    public class cJokeLaber
    {
        private IActiveView m_ActiveView;

        public cJokeLaber(IActiveView activeView)
        {
            m_ActiveView = activeView;
        }
    }
}
