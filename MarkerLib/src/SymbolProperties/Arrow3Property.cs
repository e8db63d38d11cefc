/*
 * Multi-arrow symbol. Calculate returns null when there are no control points or more than
 * MaxPointCount (9); otherwise it hands the shape to MultiArrowClass.DrawMultiArrow. GetGraphParts
 * converts the resulting geometry to screen points with the base class's GetGeometryPt and draws
 * them as a single filled polygon.
 */
namespace MarkerLib.SymbolProperties
{
    using MarkerLib;
    using MarkerLib.Classes;
    using ESRI.ArcGIS.Display;
    using ESRI.ArcGIS.Geometry;
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using Point = System.Drawing.Point;

    [Serializable]
    public class Arrow3Property : BaseProperty
    {
        public override IGeometry Calculate(ESRI.ArcGIS.Carto.IActiveView pActiveView, IPoint mouseMovePoint)
        {
            if (this.ControlPoints.PointCount <= 0)
                return null;
            // An eleventh click, or any count beyond nine, is rejected rather than truncated, so
            // while the count is over the limit the caller gets null instead of a shape.
            if (this.ControlPoints.PointCount > this.MaxPointCount)
                return null;
            MultiArrowClass multiArrow = new MultiArrowClass();
            return multiArrow.DrawMultiArrow(pActiveView, this.ControlPoints, mouseMovePoint, this.GeoType);
        }

        public override GraphPartCollections GetGraphParts(IGeometry geometry, ITransformation trans, float ratio)
        {
            GraphPartCollections collections = new GraphPartCollections();
            IDisplayTransformation transformation = (IDisplayTransformation)trans;
            Point[] pointArray = base.GetGeometryPt(geometry, transformation);
            GraphicsPath path = new GraphicsPath();
            // All screen points go into one polygon figure inside one Fill part, so the whole
            // arrow is filled as a single outline.
            path.AddPolygon(pointArray);
            GraphPart item = new GraphPart();
            item.GPath = path;
            item.GType = enumGraphType.Fill;
            collections.Add(item);
            return collections;
        }

        public override int MaxPointCount
        {
            get
            {
                return 9;
            }
        }

        public override int MinPointCount
        {
            get
            {
                return 2;
            }
        }
    }
}
