using System.Collections.Generic;
using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;
using Elredex.Pipe.BusinessModules;
using ZenroZo.FrameWork;

namespace Elredex.Pipe.Business.Plugin
{
    /// <summary>
    /// 属性编辑 (frmPlanDesign): the planned points and lines inside a rectangle dragged on the map are listed in
    /// frmGHEditFeatureAtt, where their attributes are edited.
    /// </summary>
    public class PlanProjectPropertyEditTool : BaseTool
    {
        public PlanProjectPropertyEditTool()
        {
            m_caption = "规划属性编辑";
            m_toolTip = "规划属性编辑";
            m_name = "Elredex.Pipe.Business.Plugin.PlanProjectPropertyEditTool";
        }

        public override void OnCreate(object hook)
        {
        }

        public override void OnMouseDown(int Button, int Shift, int X, int Y)
        {
            if (Button != 1)
                return;
            IEnvelope box = Global.MapControl.TrackRectangle();
            if (box == null || box.IsEmpty)
                return;
            List<IFeatureLayer> layers = PlanProjectToolHelper.SelectPlanned(box);
            if (layers.Count == 0)
                return;
            frmGHEditFeatureAtt frm = new frmGHEditFeatureAtt();
            frm.Owner = Global.SysMainFrm;
            frm.Show();
            frm.init(layers);
        }
    }
}
