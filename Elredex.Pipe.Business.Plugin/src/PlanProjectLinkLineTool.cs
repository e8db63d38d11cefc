/*
 * Draws a straight planned line between two caught points. The first left click that catches a
 * point stores it in m_pFromPoint. A click on a different point builds a two-vertex polyline from
 * the first point's shape to the second's, hands it with both features to
 * PlanProjectToolHelper.CreateLine and resets for a new pair.
 */
using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using Elredex.Pipe.BaseBusiness;
using ZenroZo.FrameWork;

namespace Elredex.Pipe.Business.Plugin
{
    /// <summary>
    /// 连点接线 (frmPlanDesign): two planned points caught one after the other; a straight planned line is stored
    /// between them.
    /// </summary>
    public class PlanProjectLinkLineTool : BaseTool
    {
        private IFeature m_pFromPoint = null;

        public PlanProjectLinkLineTool()
        {
            m_caption = "连点接线";
            m_toolTip = "连点接线";
            m_name = "Elredex.Pipe.Business.Plugin.PlanProjectLinkLineTool";
        }

        public override void OnCreate(object hook)
        {
        }

        public override void OnClick()
        {
            // Activating the tool drops any half-chosen start point.
            m_pFromPoint = null;
        }

        public override void OnMouseDown(int Button, int Shift, int X, int Y)
        {
            if (Button != 1 || PlanProjectSetHandler.LineFeatureClass == null)
                return;
            IFeature point = PlanProjectToolHelper.FindPoint(Global.MapControl.ToMapPoint(X, Y));
            if (point == null)
            {
                Global.OutputMessage(this, "未捕捉到管点.");
                return;
            }
            // Catching the start point again keeps it as the start instead of making a zero-length
            // line.
            if (m_pFromPoint == null || m_pFromPoint.OID == point.OID)
            {
                m_pFromPoint = point;
                Global.OutputMessage(this, "已选起点，捕捉终点.");
                return;
            }
            IPolyline line = new PolylineClass();
            line.FromPoint = m_pFromPoint.ShapeCopy as IPoint;
            line.ToPoint = point.ShapeCopy as IPoint;
            PlanProjectToolHelper.CreateLine(line, m_pFromPoint, point);
            m_pFromPoint = null;
            Global.MapControl.ActiveView.Refresh();
        }
    }
}
