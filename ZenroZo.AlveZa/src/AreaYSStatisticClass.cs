/*
 * Lets the user draw a polygon on the map, trims it to the map's clip geometry, draws it, and
 * passes it with the map to an SQLStatics instance for statistics. OnCreate must run with a map
 * control hook before any mouse, deactivate or draw call, since each of them uses the stored
 * control. The drawn polygon lives in Global.QueryGeometry, which the after-draw handler also
 * reads. The string that OnClick writes to Global.CheckButtonName is the one Checked compares
 * against.
 */
using System.Reflection;
using System.Windows.Forms;

using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.ADF.CATIDs;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Carto;
using ZenroZo.FrameWork;
using ComStructEnumLib;

namespace ZenroZo.AlveZa
{
    public partial class AreaYSStatisticClass : ESRI.ArcGIS.ADF.BaseClasses.BaseTool
    {
        /// <summary>
        /// Stays null unless OnCreate receives an IMapControlDefault hook.
        /// </summary>
        private ESRI.ArcGIS.Controls.IMapControlDefault m_pMapControl;
        public override void OnCreate(object hook)
        {
            // Any other hook type is ignored and the field keeps its previous value.
            if (hook is ESRI.ArcGIS.Controls.IMapControlDefault)
                m_pMapControl = hook as ESRI.ArcGIS.Controls.IMapControlDefault;
        }

        private SQLStatics pSQLStatic;
        private Cursor m_SelectCur;

        //构造函数
        public AreaYSStatisticClass()
        {
            m_pMapControl = null;
            pSQLStatic = new SQLStatics();
            //当鼠标指针指向查询工具时，改变其光标样式
            m_SelectCur = null;
            // A missing or unreadable cursor resource is swallowed here, and the Cursor property
            // then returns 0 in place of a handle.
            try
            {
                //装载鼠标样式
                m_SelectCur = new Cursor(GetType().Assembly.GetManifestResourceStream(GetType(), "Identify.cur"));

            }
            catch
            {

                m_SelectCur = null;

            }

            //设置命令名称及标题
            m_caption = "范围统计";
            m_category = "ZenroZo.AlveZa";
            m_message = "范围统计";
            m_name = "范围统计";
            m_toolTip = "范围统计";
        }

        //重载鼠标指针
        public override int Cursor
        {
            get
            {
                // Returns the Win32 handle of the loaded cursor, narrowed to an int.
                if (m_SelectCur != null)
                    return m_SelectCur.Handle.ToInt32();
                else
                    return 0;
            }
        }

        /// <summary>
        /// The button, shift and coordinate arguments are not read; TrackPolygon captures the mouse
        /// until the user finishes the polygon.
        /// </summary>
        public override void OnMouseDown(int Button, int Shift, int X, int Y)
        {
            //记录当前查询的几何范围
            Global.QueryGeometry = m_pMapControl.TrackPolygon();

            //修正查询范围超出数据框显示范围
            IGeometry pGeoClip = m_pMapControl.Map.ClipGeometry;
            ITopologicalOperator pGeo = Global.QueryGeometry as ITopologicalOperator;
            // Simplify runs before Intersect so the topological operation gets a well-formed
            // polygon, for example one whose drawn edges cross.
            pGeo.Simplify();
            // With no clip geometry the drawn polygon is used as is; with one, only the part
            // inside the clip area is queried.
            if (pGeoClip != null)
            {
                Global.QueryGeometry = pGeo.Intersect(pGeoClip, esriGeometryDimension.esriGeometry2Dimension);
            }
            // Flashes the final, possibly clipped, shape 3 times at 300 ms intervals.
            m_pMapControl.FlashShape(Global.QueryGeometry, 3, 300, null);

            //每次查询前清除上次查询结果
            Global.DrawSymbol(Global.QueryGeometry);
            // The foreground phase is refreshed over the visible extent before the statistics run,
            // so the area stays on screen while the query works.
            m_pMapControl.ActiveView.PartialRefresh(esriViewDrawPhase.esriViewForeground, null, m_pMapControl.ActiveView.Extent);

            //实现查询
            pSQLStatic.YSStatic(Global.QueryGeometry, m_pMapControl.Map);
            // A second foreground refresh, with no envelope, after YSStatic returns.
            m_pMapControl.ActiveView.PartialRefresh(esriViewDrawPhase.esriViewForeground, null, null);
        }
        private void pAVEvent_AfterDraw(ESRI.ArcGIS.Display.IDisplay Display, ESRI.ArcGIS.Carto.esriViewDrawPhase phase)
        {
            // The non-short-circuit & evaluates all three tests; the polygon is redrawn only in
            // the foreground phase, while this tool is current and a polygon exists.
            if ((phase == ESRI.ArcGIS.Carto.esriViewDrawPhase.esriViewForeground) & (m_pMapControl.CurrentTool == this) & (Global.QueryGeometry != null))
            {
                Global.DrawSymbol(Global.QueryGeometry);
            }
        }
        public override bool Deactivate()
        {
            // Refreshes the foreground over the visible extent; returning true lets the tool be
            // switched off.
            m_pMapControl.ActiveView.PartialRefresh(esriViewDrawPhase.esriViewForeground, null, m_pMapControl.ActiveView.Extent);
            return true;
        }

        public override void OnClick()
        {
            Global.OutputMessage(this, "区域统计 ：  在需要统计的地图范围画多边形");
            // Must stay identical to the literal that Checked tests, or the button will not show
            // as pressed.
            Global.CheckButtonName = "AreaYSStatisticClass";
        }
        //当该工具则为选中时显示为按下状态
        public override bool Checked
        {
            get
            {
                if (Global.CheckButtonName == "AreaYSStatisticClass")
                    return true;
                else
                    return false;
            }
        }
    }
}
