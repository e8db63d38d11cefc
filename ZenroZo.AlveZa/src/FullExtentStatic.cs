/*
 * Runs a pipeline statistic from a map command, and the name given to the constructor chooses
 * which one; OnCreate must receive a map control hook before OnClick.
 */
using ESRI.ArcGIS.ADF.CATIDs;
using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.DataSourcesFile;
using System.Windows.Forms;
using ZenroZo.FrameWork;
using ZenroZo.Utility;

namespace ZenroZo.AlveZa
{
    /// <summary>
    /// 全要素范围统计类
    /// </summary>
    public class FullExtentStatic : BaseCommand
    {
        private ESRI.ArcGIS.Controls.IMapControlDefault m_pMapControl;

        private string m_Name;

        /// <summary>
        /// The name must equal one of the two strings tested in OnClick exactly; any other value
        /// makes a click only print its message.
        /// </summary>
        public FullExtentStatic(string name)
        {
            m_pMapControl = null;
            m_caption = "范围统计";
            m_category = "ZenroZo.AlveZa";
            m_message = "范围统计";
            m_name = "范围统计";
            m_toolTip = "范围统计";

            m_Name = name;
        }

        public override void OnCreate(object hook)
        {
            if (hook is IMapControlDefault)
            {
                m_pMapControl = hook as IMapControlDefault;
            }
        }

        public override void OnClick()
        {
            Global.OutputMessage(this, "全库范围统计: 统计全库管线的数据");
            SQLStatics sqlstatic = new SQLStatics();

            //获取管线范围线
            IGeometry pGeometry = m_pMapControl.Map.ClipGeometry;
            // ClipGeometry is null when the map has no clip shape, so the whole extent is used
            // instead.
            if (pGeometry == null) pGeometry = m_pMapControl.FullExtent;

            // The full-range branch gets the control and name rather than the derived area, which
            // only the code statistic uses.
            if (m_Name == "全范围统计")
                sqlstatic.FullExtentSQLStatistics(m_pMapControl, m_Name);
            else if (m_Name == "全范围要素编码统计")
                sqlstatic.YSStatic(pGeometry,m_pMapControl.Map);
        }
    }
}
