/*
 * Two-step delete tool. A left-button drag tracks a rectangle, and
 * PlanProjectToolHelper.SelectPlanned returns the layers whose features it selected, which are
 * kept in m_pSelectedLayers. Pressing Delete then deletes every selected feature of those layers,
 * clears their selections and the list, and refreshes the map. Other buttons and keys do nothing.
 */
using System.Collections.Generic;
using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ZenroZo.FrameWork;

namespace Elredex.Pipe.Business.Plugin
{
    /// <summary>
    /// 删除 (frmPlanDesign): the planned lines and points inside a rectangle dragged on the map are selected; the Delete
    /// key deletes them.
    /// </summary>
    public class PlanProjectDeleteTool : BaseTool
    {
        private List<IFeatureLayer> m_pSelectedLayers = new List<IFeatureLayer>();

        public PlanProjectDeleteTool()
        {
            m_caption = "删除规划管线管点";
            m_toolTip = "删除规划管线管点";
            m_name = "Elredex.Pipe.Business.Plugin.PlanProjectDeleteTool";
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
            // Replaces rather than extends the earlier list, so Delete only acts on the layers of
            // the last rectangle.
            m_pSelectedLayers = PlanProjectToolHelper.SelectPlanned(box);
        }

        public override void OnKeyDown(int keyCode, int Shift)
        {
            if (keyCode != (int)System.Windows.Forms.Keys.Delete)
                return;
            foreach (IFeatureLayer layer in m_pSelectedLayers)
            {
                ICursor cursor;
                (layer as IFeatureSelection).SelectionSet.Search(null, false, out cursor);
                // Features are first copied out of the cursor and deleted afterwards, so no delete
                // runs while the cursor over the selection is still being read.
                List<IFeature> features = new List<IFeature>();
                IFeatureCursor fc = cursor as IFeatureCursor;
                for (IFeature f = fc.NextFeature(); f != null; f = fc.NextFeature())
                    features.Add(f);
                foreach (IFeature f in features)
                    f.Delete();
                (layer as IFeatureSelection).Clear();
            }
            m_pSelectedLayers.Clear();
            Global.MapControl.ActiveView.Refresh();
        }
    }
}
