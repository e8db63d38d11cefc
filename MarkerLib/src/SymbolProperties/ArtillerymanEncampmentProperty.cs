/*
 * Builds an encampment symbol from a triangle. Two points, either both placed or one placed plus
 * the mouse, are completed with a generated apex; three points are used as given. While the mouse
 * moves, Calculate returns only the closed outline as a preview. Once the points are placed, it
 * returns three corner circles unioned together and then symmetrically differenced with the
 * triangle. GetGraphParts strokes each part of that geometry and, when one part has four vertices,
 * adds a small figure at the triangle's screen centroid.
 */
namespace MarkerLib.SymbolProperties
{
    using ESRI.ArcGIS.Carto;
    using ESRI.ArcGIS.Display;
    using ESRI.ArcGIS.Geometry;
    using MarkerLib;
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;

    [Serializable]
    public class ArtillerymanEncampmentProperty : BaseProperty
    {
        public override IGeometry Calculate(IActiveView pActiveView, IPoint mouseMovePoint)
        {
            IGeometry result = null;
            object missing = Type.Missing;
            IPointCollection controlPoints = this.ControlPoints;
            RingClass ring = new RingClass();
            // Null, empty or more than three control points give null. The mouse point, when
            // present, is appended as one more vertex.
            if (controlPoints == null || controlPoints.PointCount == 0 || controlPoints.PointCount > 3)
            {
                return null;
            }
            ring.AddPointCollection(controlPoints);
            if (mouseMovePoint != null)
            {
                ring.AddPoint(mouseMovePoint, ref missing, ref missing);
            }
            if (ring.PointCount == 2)
            {
                // The apex offset is √3/2 times the base length, which is the height of an
                // equilateral triangle on that base; a base of 10 gives about 8.66.
                double height = 0.5 * Math.Sqrt(3.0) * Common.GetDistance(ring.get_Point(0), ring.get_Point(1));
                double[] vertex = ScreenCalculate.GetVertex(ring.get_Point(0).X, ring.get_Point(0).Y, ring.get_Point(1).X, ring.get_Point(1).Y, height, true);
                IPoint apex = Common.CreatePoint(vertex);
                ring.AddPoint(apex, ref missing, ref missing);
            }
            // Close adds the closing vertex, so a triangle ring then holds four points. The side
            // loop below relies on this when it reads index i + 1 up to 3.
            ring.Close();
            if (mouseMovePoint != null)
            {
                return Common.GetPolylineClosed(ring, null);
            }
            // The circle radius is 0.35 times the square root of the sum of the squared sides. An
            // equilateral triangle with side 10 gives 0.35 × √300 ≈ 6.06.
            double sumOfSquares = 0.0;
            double[] sides = new double[3];
            for (int i = 0; i < 3; i++)
            {
                IPoint start = new PointClass();
                IPoint end = new PointClass();
                ring.QueryPoint(i, start);
                ring.QueryPoint(i + 1, end);
                sides[i] = Common.GetDistance(start, end);
                sumOfSquares += sides[i] * sides[i];
            }
            float radius = (float)(Math.Sqrt(sumOfSquares) * 0.35);
            PolygonClass polygon;
            ITopologicalOperator topoOperator;
            for (int i = 0; i < 3; i++)
            {
                polygon = new PolygonClass();
                IPoint center = new PointClass();
                ring.QueryPoint(i, center);
                RingClass circleRing = new RingClass();
                CircularArcClass arc = new CircularArcClass();
                // Each corner gets a full circle (0 to 2π) as a one-segment ring inside its own
                // polygon, and that polygon is unioned into result.
                arc.PutCoordsByAngle(center, 0.0, Math.PI * 2.0, (double)radius);
                circleRing.AddSegment((ISegment)arc, ref missing, ref missing);
                polygon.AddGeometry((IGeometry)circleRing, ref missing, ref missing);
                if (result == null)
                {
                    result = polygon;
                }
                else
                {
                    topoOperator = (ITopologicalOperator)result;
                    // ArcObjects topological operations expect simple geometries, so each operand
                    // is simplified first when IsSimple reports false.
                    if (!topoOperator.IsSimple)
                    {
                        topoOperator.Simplify();
                    }
                    if (!polygon.IsSimple)
                    {
                        polygon.Simplify();
                    }
                    result = topoOperator.Union((IGeometry)polygon);
                }
            }
            polygon = new PolygonClass();
            polygon.AddGeometry((IGeometry)ring, ref missing, ref missing);
            topoOperator = (ITopologicalOperator)result;
            if (!topoOperator.IsSimple)
            {
                topoOperator.Simplify();
            }
            if (!polygon.IsSimple)
            {
                polygon.Simplify();
            }
            // SymmetricDifference keeps the areas covered by exactly one operand: circle parts
            // outside the triangle and triangle parts outside every circle. The cast with as
            // returns null if the result is not a polygon.
            result = topoOperator.SymmetricDifference((IGeometry)polygon);
            Console.WriteLine(result.GeometryType);
            return result as IPolygon;
        }

        public override GraphPartCollections GetGraphParts(IGeometry geometry, ITransformation trans, float ratio)
        {
            GraphPartCollections parts = new GraphPartCollections();
            IDisplayTransformation transformation = (IDisplayTransformation)trans;
            // Each part's length is divided by unitLength, a map distance derived from
            // GetMapLength(trans, 10.0), so totalLength counts multiples of that distance.
            double unitLength = Common.GetMapLength(trans, 10.0) * 4.0 / 30.0;
            double totalLength = 0.0;
            double[] lengths = new double[3];
            IGeometryCollection geometries = geometry as IGeometryCollection;
            IPointCollection triangle = null;
            for (int i = 0; i < geometries.GeometryCount; i++)
            {
                ICurve curve = geometries.get_Geometry(i) as ICurve;
                lengths[i] = curve.Length / unitLength;
                totalLength += lengths[i];
                GraphPart curvePart = this.GetCurveLinePart(curve, transformation, 3f * ratio);
                parts.Add(curvePart);
                if (triangle == null)
                {
                    // The first part with exactly four points is taken as the closed triangle. Its
                    // first three points are averaged in screen space to place the centre figure.
                    triangle = curve as IPointCollection;
                    if (triangle.PointCount != 4)
                    {
                        triangle = null;
                    }
                }
            }
            if (triangle != null)
            {
                double sumX = 0.0;
                double sumY = 0.0;
                for (int i = 0; i < 3; i++)
                {
                    int x;
                    int y;
                    IPoint corner = triangle.get_Point(i);
                    transformation.FromMapPoint(corner, out x, out y);
                    sumX += x;
                    sumY += y;
                }
                PointF center = new PointF((float)sumX / 3f, (float)sumY / 3f);
                // The figure size is totalLength × ratio × 0.1, truncated to an integer. For
                // example, a totalLength of 60 with ratio 1 gives 6, which GetCenterPath raises to
                // its minimum of 10.
                parts.Add(this.GetCenterPath(center, (int)(totalLength * ratio * 0.1f)));
            }
            return parts;
        }

        /// <summary>
        /// Draws the centre figure with offsets proportional to length; screen y grows downward, so
        /// negative offsets lie above coor. There is a vertical line from 0.6 above to 0.4 below,
        /// and two shorter side lines at ±0.1. A filled four-point arrowhead with a notch sits
        /// between 0.3 and 0.6 above.
        /// </summary>
        private GraphPartCollections GetCenterPath(PointF coor, int length)
        {
            GraphPartCollections parts = new GraphPartCollections();
            if (length < 10)
            {
                length = 10;
            }
            GraphPart part;
            PointF first;
            PointF second;
            PointF third;
            PointF fourth;
            GraphicsPath linePath = new GraphicsPath();
            first = new PointF(coor.X, coor.Y - 0.6f * length);
            second = new PointF(coor.X, coor.Y + 0.4f * length);
            linePath.StartFigure();
            linePath.AddLine(first, second);
            linePath.CloseFigure();
            first = new PointF(coor.X - 0.1f * length, coor.Y - 0.1f * length);
            second = new PointF(coor.X - 0.1f * length, coor.Y + 0.2f * length);
            linePath.StartFigure();
            linePath.AddLine(first, second);
            linePath.CloseFigure();
            first = new PointF(coor.X + 0.1f * length, coor.Y - 0.1f * length);
            second = new PointF(coor.X + 0.1f * length, coor.Y + 0.2f * length);
            linePath.StartFigure();
            linePath.AddLine(first, second);
            linePath.CloseFigure();
            part = new GraphPart();
            part.GPath = linePath;
            part.GType = enumGraphType.Line;
            parts.Add(part);
            GraphicsPath fillPath = new GraphicsPath();
            first = new PointF(coor.X - 0.1f * length, coor.Y - 0.3f * length);
            second = new PointF(coor.X, coor.Y - 0.6f * length);
            third = new PointF(coor.X + 0.1f * length, coor.Y - 0.3f * length);
            fourth = new PointF(coor.X, coor.Y - 0.4f * length);
            fillPath.StartFigure();
            fillPath.AddLines(new PointF[] { first, second, third, fourth });
            fillPath.CloseFigure();
            part = new GraphPart();
            part.GPath = fillPath;
            part.GType = enumGraphType.Fill;
            parts.Add(part);
            return parts;
        }

        /// <summary>
        /// The symbol takes two or three control points; with two, the third corner is generated.
        /// </summary>
        public override int MaxPointCount
        {
            get
            {
                return 3;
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
