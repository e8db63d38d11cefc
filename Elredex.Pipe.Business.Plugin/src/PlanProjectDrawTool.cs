using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using Elredex.Pipe.BaseBusiness;
using ZenroZo.FrameWork;

namespace Elredex.Pipe.Business.Plugin
{
    /// <summary>
    /// 绘制 (frmPlanDesign): a planned line clicked vertex by vertex on the map, ended by a double click, stored in the
    /// chosen pipe type's line class, with a planned point at each end (an existing one within the snap distance is used).
    /// </summary>
    public class PlanProjectDrawTool : BaseTool
    {
        public PlanProjectDrawTool()
        {
            m_caption = "绘制规划管线";
            m_toolTip = "绘制规划管线";
            m_name = "Elredex.Pipe.Business.Plugin.PlanProjectDrawTool";
        }

        public override void OnCreate(object hook)
        {
        }

        public override void OnMouseDown(int Button, int Shift, int X, int Y)
        {
            if (Button != 1 || PlanProjectSetHandler.LineFeatureClass == null)
                return;
            IPolyline line = Global.MapControl.TrackLine() as IPolyline;
            if (line == null || line.IsEmpty || (line as IPointCollection).PointCount < 2)
                return;
            IFeature from = PlanProjectToolHelper.PointAt(line.FromPoint);
            IFeature to = PlanProjectToolHelper.PointAt(line.ToPoint);
            // The line's ends are put on the points it joins.
            IPointCollection pc = line as IPointCollection;
            pc.UpdatePoint(0, from.Shape as IPoint);
            pc.UpdatePoint(pc.PointCount - 1, to.Shape as IPoint);
            PlanProjectToolHelper.CreateLine(line, from, to);
            Global.MapControl.ActiveView.Refresh();
        }
    }
}
