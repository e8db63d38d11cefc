using System.Collections.Generic;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using Elredex.Pipe.BaseBusiness;
using ZenroZo.FrameWork;

namespace Elredex.Pipe.Business.Plugin
{
    /// <summary>
    /// What the plan-design tools share: the planned point and line classes that frmPlanDesign set for the chosen pipe
    /// type (PlanProjectSetHandler), the planned (GH_) layers of the map, and the snap distance on screen.
    /// </summary>
    internal static class PlanProjectToolHelper
    {
        /// <summary>8 pixels in map units at the current scale.</summary>
        public static double Tolerance
        {
            get { return Global.MapControl.ActiveView.ScreenDisplay.DisplayTransformation.FromPoints(8); }
        }

        /// <summary>The planned point nearest to p within the snap distance, or null.</summary>
        public static IFeature FindPoint(IPoint p)
        {
            IFeatureClass points = PlanProjectSetHandler.PointFeatureClass;
            if (points == null)
                return null;
            IFeature nearest = null;
            double best = Tolerance;
            foreach (IFeature f in Search(points, (p as ITopologicalOperator).Buffer(Tolerance)))
            {
                double d = (f.Shape as IProximityOperator).ReturnDistance(p);
                if (d <= best)
                {
                    best = d;
                    nearest = f;
                }
            }
            return nearest;
        }

        /// <summary>The planned point at p (within the snap distance), or a new one stored there.</summary>
        public static IFeature PointAt(IPoint p)
        {
            IFeature f = FindPoint(p);
            if (f != null)
                return f;
            f = PlanProjectSetHandler.PointFeatureClass.CreateFeature();
            f.Shape = (p as ESRI.ArcGIS.esriSystem.IClone).Clone() as IGeometry;
            f.Store();
            return f;
        }

        /// <summary>A planned line from one planned point to another, with its end points' numbers.</summary>
        public static IFeature CreateLine(IPolyline line, IFeature from, IFeature to)
        {
            IFeature f = PlanProjectSetHandler.LineFeatureClass.CreateFeature();
            f.Shape = line;
            SetValue(f, "起点点号", from.OID.ToString());
            SetValue(f, "终点点号", to.OID.ToString());
            f.Store();
            return f;
        }

        public static void SetValue(IFeature f, string field, object value)
        {
            int i = f.Fields.FindField(field);
            if (i >= 0)
                f.set_Value(i, value);
        }

        /// <summary>The features of a class that intersect a shape.</summary>
        public static List<IFeature> Search(IFeatureClass fc, IGeometry shape)
        {
            ISpatialFilter filter = new SpatialFilterClass();
            filter.Geometry = shape;
            filter.GeometryField = fc.ShapeFieldName;
            filter.SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;
            List<IFeature> found = new List<IFeature>();
            IFeatureCursor cursor = fc.Search(filter, false);
            for (IFeature f = cursor.NextFeature(); f != null; f = cursor.NextFeature())
                found.Add(f);
            return found;
        }

        /// <summary>Selects the features of the planned layers inside a rectangle, clearing the map's other selection.</summary>
        public static List<IFeatureLayer> SelectPlanned(IEnvelope box)
        {
            Global.MapControl.Map.ClearSelection();
            List<IFeatureLayer> selected = new List<IFeatureLayer>();
            foreach (IFeatureLayer layer in GHHandler.GetGHFeatureLayerList())
            {
                ISpatialFilter filter = new SpatialFilterClass();
                filter.Geometry = box;
                filter.GeometryField = layer.FeatureClass.ShapeFieldName;
                filter.SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;
                IFeatureSelection selection = layer as IFeatureSelection;
                selection.SelectFeatures(filter, esriSelectionResultEnum.esriSelectionResultNew, false);
                if (selection.SelectionSet.Count > 0)
                    selected.Add(layer);
            }
            Global.MapControl.ActiveView.Refresh();
            return selected;
        }
    }
}
