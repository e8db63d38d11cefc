/*
 * Collision check inside a drawn polygon. After a left click tracks the polygon, the existing
 * layers are taken as the map's polyline layers that are not planned layers and whose dataset
 * name, upper-cased, contains ComClass.LineLayerLag. Every planned polyline feature found in the
 * polygon is searched against each existing layer. Each hit is counted, added to the report and
 * selected, and the outcome is shown in one message box.
 */
using System.Collections.Generic;
using System.Text;
using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using Elredex.Framework;
using Elredex.GIS.Desktop.Utility;
using Elredex.Pipe.BaseBusiness;
using ZenroZo.FrameWork;

namespace Elredex.Pipe.Business.Plugin
{
    /// <summary>
    /// 区域碰撞 (frmPlanDesign): in a polygon drawn on the map, each planned line is checked against the existing pipe
    /// lines (the map's other pipe line classes, named with ComClass.LineLayerLag, as 029 PZToolNew checks pipes in its range); the existing lines it crosses are
    /// selected and listed.
    /// </summary>
    public class PlanProjectPZAnalysisTool : BaseTool
    {
        public PlanProjectPZAnalysisTool()
        {
            m_caption = "区域碰撞分析";
            m_toolTip = "区域碰撞分析";
            m_name = "Elredex.Pipe.Business.Plugin.PlanProjectPZAnalysisTool";
        }

        public override void OnCreate(object hook)
        {
        }

        public override void OnMouseDown(int Button, int Shift, int X, int Y)
        {
            if (Button != 1)
                return;
            IGeometry area = Global.MapControl.TrackPolygon();
            if (area == null || area.IsEmpty)
                return;
            List<IFeatureLayer> planned = GHHandler.GetGHFeatureLayerList();
            List<IFeatureLayer> existing = new List<IFeatureLayer>();
            foreach (IFeatureLayer layer in LayerHelper.GetFeatureLayerList(Global.MapControl.Map))
                if (!planned.Contains(layer) && layer.FeatureClass.ShapeType == esriGeometryType.esriGeometryPolyline
                    && (layer.FeatureClass as IDataset).Name.ToUpper().Contains(ComStructEnumLib.ComClass.LineLayerLag))
                    existing.Add(layer);

            // Selection is cleared first, so afterwards it holds only the existing lines that were
            // hit.
            Global.MapControl.Map.ClearSelection();
            StringBuilder report = new StringBuilder();
            int count = 0;
            foreach (IFeatureLayer plan in planned)
            {
                // Planned point layers are skipped; only planned lines are checked.
                if (plan.FeatureClass.ShapeType != esriGeometryType.esriGeometryPolyline)
                    continue;
                foreach (IFeature planLine in PlanProjectToolHelper.Search(plan.FeatureClass, area))
                {
                    foreach (IFeatureLayer layer in existing)
                    {
                        // Existing lines are searched with the whole planned line, not with the
                        // part inside the drawn polygon.
                        foreach (IFeature pipe in PlanProjectToolHelper.Search(layer.FeatureClass, planLine.ShapeCopy))
                        {
                            // Counting is per pair, so one existing line crossed by two planned
                            // lines is counted and listed twice.
                            count++;
                            report.AppendLine(plan.Name + " " + planLine.OID + " 与 " + layer.Name + " " + pipe.OID + " 碰撞");
                            Global.MapControl.Map.SelectFeature(layer, pipe);
                        }
                    }
                }
            }
            Global.MapControl.ActiveView.Refresh();
            if (count == 0)
                MessageBoxUtils.ShowInfoMessageOK("区域内规划管线与现状管线无碰撞.");
            else
                MessageBoxUtils.ShowInfoMessageOK("区域内共有" + count + "处碰撞:\r\n" + report.ToString());
        }
    }
}
