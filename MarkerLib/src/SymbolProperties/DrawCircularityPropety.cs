/*
 * Supplies a circle-drawing symbol that takes one to three control points. Once at least one point
 * exists, Calculate passes the view, the control points and the cursor position to
 * DrawCircularityClass and returns the geometry it builds.
 */
using System;
using ESRI.ArcGIS.Geometry;
using MarkerLib.Classes;
using ESRI.ArcGIS.Carto;

namespace MarkerLib.SymbolProperties
{
    [Serializable]
    public class DrawCircularityPropety : BaseProperty
    {
        public DrawCircularityPropety()
        {
        }
        public override string ToString()
        {
            return "圆形";
        }
        public override int MinPointCount
        {
            get { return 1; }
        }
        public override int MaxPointCount
        {
            get { return 3; }
        }
        public override ESRI.ArcGIS.Geometry.IGeometry Calculate(ESRI.ArcGIS.Carto.IActiveView pActiveView, ESRI.ArcGIS.Geometry.IPoint mouseMovePoint)
        {
            if (ControlPoints.PointCount > 0)
            {
                DrawCircularityClass DCC = new DrawCircularityClass();
                IGeometry p = DCC.DrawCircularity(pActiveView, ControlPoints, mouseMovePoint);
                return p;
            }
            // With no control point placed there is nothing to draw from, so no geometry is
            // returned.
            return null;

        }
    }
}
