/*
 * A map tool that lets the user drag a polygon on the map, simplifies it, and, when the map has a
 * clip geometry, cuts it down to the overlap with that area. The final polygon goes into the
 * shared Global.QueryGeometry, which the clear and project query commands also reset or overwrite.
 * It is then flashed, drawn and passed to SQLStatics for area statistics. OnCreate must receive a
 * map control before any mouse click. The checked state follows Global.CheckButtonName, which
 * OnClick sets.
 */
using System.Windows.Forms;
using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Geometry;
using ZenroZo.FrameWork;
using ESRI.ArcGIS.Carto;
using ZenroZo.Utility;

namespace ZenroZo.AlveZa
{
    public partial class AreaStatisticClass : BaseTool
    {
        private ESRI.ArcGIS.Controls.IMapControlDefault m_pMapControl;
        public override void OnCreate(object hook)
        {
            if (hook is ESRI.ArcGIS.Controls.IMapControlDefault)
                m_pMapControl = hook as ESRI.ArcGIS.Controls.IMapControlDefault;
        }

        private SQLStatics pSQLStatic;
        private Cursor m_SelectCur;
        public AreaStatisticClass()
        {
            m_pMapControl = null;
            pSQLStatic = new SQLStatics();
            m_SelectCur = null;
            try
            {
                // The cursor is an embedded resource; if it cannot be loaded the field stays null
                // and the Cursor property reports 0.
                m_SelectCur = new Cursor(GetType().Assembly.GetManifestResourceStream("ZenroZo.AlveZa.Identify.cur"));
            }
            catch
            {
                m_SelectCur = null;
            }

            base.m_caption = "范围统计";
            base.m_category = "ZenroZo.AlveZa";
            base.m_message = "范围统计";
            base.m_name = "范围统计";
            base.m_toolTip = "范围统计";
        }
        public override int Cursor
        {
            get
            {
                // A handle of 0 means no custom cursor, so the control's default cursor is used.
                if (m_SelectCur != null) return m_SelectCur.Handle.ToInt32(); else return 0;
            }
        }

        public override void OnMouseDown(int Button, int Shift, int X, int Y)
        {

            Global.QueryGeometry = (IGeometry)m_pMapControl.TrackPolygon();//拉出多边形,即监测区域
            IGeometry pClipGeometry=m_pMapControl.Map.ClipGeometry;//限定区域
            ITopologicalOperator pTopo = Global.QueryGeometry as ITopologicalOperator;
            // The tracked ring is made topologically valid first, so that the intersect below runs
            // on a proper polygon.
            pTopo.Simplify();

            if (pClipGeometry != null)//如果限定区域不为空
            {
                // Asking for the 2-dimension result keeps the output a polygon; a drawn area
                // wholly outside the clip area yields an empty geometry.
                Global.QueryGeometry=pTopo.Intersect(pClipGeometry, esriGeometryDimension.esriGeometry2Dimension);                 
            }   
            m_pMapControl.FlashShape(Global.QueryGeometry, 3, 300, null);   //先将监测区域高亮
            Global.DrawSymbol(Global.QueryGeometry);
            m_pMapControl.ActiveView.PartialRefresh(esriViewDrawPhase.esriViewForeground, null, m_pMapControl.ActiveView.Extent);//这个函数使制图窗口的指定图形重新展现
            // Statistics run on the clipped geometry, not on the raw tracked polygon.
            pSQLStatic.StatisticRecords(Global.QueryGeometry, m_pMapControl, "区域统计");
            m_pMapControl.ActiveView.PartialRefresh(esriViewDrawPhase.esriViewForeground, null, null);
        }
        private void pAVEvent_AfterDraw(ESRI.ArcGIS.Display.IDisplay Display, esriViewDrawPhase phase)
        {
            // The draw happens only in the foreground phase, while this tool is current and a
            // query polygon exists; the non-short-circuit & evaluates all three tests every time.
            if ((phase == esriViewDrawPhase.esriViewForeground) & m_pMapControl.CurrentTool == this & (Global.QueryGeometry != null))
            {
                Global.DrawSymbol(Global.QueryGeometry);
                
            }
        }
        public override bool Deactivate()
        {
            // Redraws the foreground over the whole visible extent when the tool is switched away.
            m_pMapControl.ActiveView.PartialRefresh(esriViewDrawPhase.esriViewForeground, null, m_pMapControl.ActiveView.Extent);
            return true;
        }
        public override void OnClick()
        {
            Global.OutputMessage(this, "区域统计 ：  在需要统计的地图范围画多边形");
            Global.CheckButtonName = "AreaStatisticClass";
        }

        public override bool Checked
        {
            get
            {
                // Compares against the same string literal that OnClick stores.
                if (Global.CheckButtonName == "AreaStatisticClass") return true;
                else return false;
            }
        }
    }
}
