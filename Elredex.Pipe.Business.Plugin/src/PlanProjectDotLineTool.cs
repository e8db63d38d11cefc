/*
 * Moves a planned point and drags connected line ends with it. Mouse down catches a point near the
 * click through PlanProjectToolHelper.FindPoint and holds it in m_pPoint; a non-left press clears
 * it so the release does nothing. Mouse up searches planned lines around the point's old position,
 * moves each end vertex lying within the tolerance to the release position, then stores the point
 * there and clears m_pPoint.
 */
using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using Elredex.Pipe.BaseBusiness;
using ZenroZo.FrameWork;

namespace Elredex.Pipe.Business.Plugin
{
    /// <summary>
    /// 点线联动 (frmPlanDesign): a planned point caught where the mouse is pressed is dragged to where it is released;
    /// the planned lines that start or end on it move their end with it.
    /// </summary>
    public class PlanProjectDotLineTool : BaseTool
    {
        private IFeature m_pPoint = null;

        public PlanProjectDotLineTool()
        {
            m_caption = "点线联动";
            m_toolTip = "点线联动";
            m_name = "Elredex.Pipe.Business.Plugin.PlanProjectDotLineTool";
        }

        public override void OnCreate(object hook)
        {
        }

        public override void OnMouseDown(int Button, int Shift, int X, int Y)
        {
            m_pPoint = Button == 1 ? PlanProjectToolHelper.FindPoint(Global.MapControl.ToMapPoint(X, Y)) : null;
        }

        public override void OnMouseUp(int Button, int Shift, int X, int Y)
        {
            if (m_pPoint == null)
                return;
            IPoint from = m_pPoint.ShapeCopy as IPoint;
            IPoint to = Global.MapControl.ToMapPoint(X, Y);
            // One eighth of the helper's tolerance, used both for the search buffer and for the
            // end tests, so only line ends almost on the point follow it; a tolerance of 0.8 gives
            // 0.1.
            double tolerance = PlanProjectToolHelper.Tolerance / 8;
            if (PlanProjectSetHandler.LineFeatureClass != null)
            {
                foreach (IFeature line in PlanProjectToolHelper.Search(PlanProjectSetHandler.LineFeatureClass, (from as ITopologicalOperator).Buffer(tolerance)))
                {
                    IPolyline shape = line.ShapeCopy as IPolyline;
                    IPointCollection pc = shape as IPointCollection;
                    bool moved = false;
                    // Both ends are tested separately, so a line that starts and ends at this
                    // point has both ends moved; inner vertices are never touched.
                    if ((shape.FromPoint as IProximityOperator).ReturnDistance(from) <= tolerance)
                    {
                        pc.UpdatePoint(0, to);
                        moved = true;
                    }
                    if ((shape.ToPoint as IProximityOperator).ReturnDistance(from) <= tolerance)
                    {
                        pc.UpdatePoint(pc.PointCount - 1, to);
                        moved = true;
                    }
                    if (moved)
                    {
                        line.Shape = shape;
                        line.Store();
                    }
                }
            }
            // The point is stored after the lines, whether or not any line followed it.
            m_pPoint.Shape = to;
            m_pPoint.Store();
            m_pPoint = null;
            Global.MapControl.ActiveView.Refresh();
        }
    }
}
