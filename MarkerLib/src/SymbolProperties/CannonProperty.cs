/*
 * Builds and renders a triangular symbol from two or three control points. Calculate turns the
 * stored points, plus the moving mouse point while drawing, into a closed polygon, adding a third
 * corner when only two points exist. GetGraphParts outlines each part of that geometry in screen
 * space. When it finds a closed triangle among the parts, it also draws a small group of strokes
 * at that triangle's screen centroid, sized from the outline's total length.
 */
using System;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.esriSystem;
using System.Xml.Serialization;
using System.Drawing;
using System.Drawing.Drawing2D;
namespace MarkerLib.SymbolProperties
{
    [Serializable]
    public class CannonProperty : BaseProperty
    {
        #region Override Properties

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
        #endregion

        #region Override Methods

        public override IGeometry Calculate(IActiveView pActiveView, IPoint mouseMovePoint)
        {
            object obj = Type.Missing;
            IPointCollection pPointCollection = this.ControlPoints;
            RingClass pRing = new RingClass();
            // A null collection, an empty one, or one with more than three points gives no
            // geometry. With three stored points the mouse point makes a four-vertex ring.
            if (pPointCollection == null || pPointCollection.PointCount == 0 || pPointCollection.PointCount > 3)
                return null;

            pRing.AddPointCollection(pPointCollection);
            if (mouseMovePoint != null)
                pRing.AddPoint(mouseMovePoint, ref obj, ref obj);

            // With exactly two points the ring becomes a triangle. The third vertex is placed at
            // sqrt(3)/2 of the side length, the height of an equilateral triangle, so points 10
            // units apart give about 8.66.
            if (pRing.PointCount == 2)
            {
                double dis = 0.5 * Math.Sqrt(3) * Common.GetDistance(pRing.get_Point(0), pRing.get_Point(1));
                double[] Vertex = ScreenCalculate.GetVertex(pRing.get_Point(0).X, pRing.get_Point(0).Y, pRing.get_Point(1).X, pRing.get_Point(1).Y, dis, true);
                IPoint pPoint = Common.CreatePoint(Vertex);
                pRing.AddPoint(pPoint, ref obj, ref obj);
            }

            // Closing makes the ring's last vertex match its first; GetGraphParts relies on a
            // closed triangle having four points.
            pRing.Close();
            return Common.GetPolygon(pRing, null);
        }

        public override GraphPartCollections GetGraphParts(IGeometry geometry, ITransformation trans, float ratio)
        {
            GraphPartCollections pGParts = new GraphPartCollections();
            IDisplayTransformation pDisplayTransformation = trans as IDisplayTransformation;

            // Sets the unit for normalising part lengths: Common.GetMapLength of 10, scaled by
            // 4/30.
            double dbDis = Common.GetMapLength(trans, 10) * 4 / 30;


            double dbLength = 0.00, minLen = 0.00;
            double[] LengthOfLine = new double[3];


            IGeometryCollection g = geometry as IGeometryCollection;
            IPointCollection points = null;

            for (int i = 0; i < g.GeometryCount; i++)
            {
                ICurve c = g.get_Geometry(i) as ICurve;

                // Each part's length is expressed in multiples of dbDis and summed into dbLength,
                // which later sizes the centre symbol.
                LengthOfLine[i] = c.Length / dbDis;
                dbLength += LengthOfLine[i];
                if (minLen == 0) minLen = LengthOfLine[i];
                else
                {
                    if (minLen > LengthOfLine[i]) minLen = LengthOfLine[i];
                }

                GraphPart p = this.GetCurveLinePart(c, pDisplayTransformation, 3f * ratio);
                pGParts.Add(p);

                // Keeps the first part that has exactly four points, meaning three corners plus
                // the closing point. If no part qualifies, no centre symbol is drawn.
                if (points == null)
                {
                    points = c as IPointCollection;
                    if (points.PointCount != 4)
                        points = null;
                }
            }

            if (points != null)
            {
                double dbX = 0, dbY = 0;
                int xTemp, yTemp, i = 0;
                for (; i < 3; i++)
                {
                    IPoint p1 = points.get_Point(i);
                    // Converts the three corners to screen pixels and averages them, so corners at
                    // (0,0), (30,0) and (0,30) put the centre at (10,10).
                    pDisplayTransformation.FromMapPoint(p1, out xTemp, out yTemp);
                    dbX += xTemp;
                    dbY += yTemp;
                }

                PointF p0 = new PointF((float)dbX / 3, (float)dbY / 3);
                // Symbol length is the normalised total times ratio times 0.3, truncated to an
                // int; dbLength 50 at ratio 1 gives 15.
                pGParts.Add(GetCenterPath(p0, (int)(dbLength * ratio * 0.3f)));
            }

            return pGParts;
        }


        /// <summary>
        /// Draws four strokes in one Line part centred on coor, raising any length below 10 to 10.
        /// Each stroke is its own figure, so the strokes are not joined.
        /// </summary>
        private GraphPartCollections GetCenterPath(PointF coor, int length)
        {
            GraphPartCollections pGParts = new GraphPartCollections();
            if (length < 10) length = 10;

            GraphPart p;
            PointF a, b;
            GraphicsPath pPath = new GraphicsPath();

            // For length 100 centred at (0,0): x -50 to 50 at y 0, x -25 to 25 at y -10, the same
            // at y 10, and a vertical tick at x 50 from y -10 to 10.
            a = new PointF(coor.X - 0.5f * length, coor.Y);
            b = new PointF(coor.X + 0.5f * length, coor.Y);
            pPath.StartFigure();
            pPath.AddLine(a, b);
            pPath.CloseFigure();


            a = new PointF(coor.X - 0.25f * length, coor.Y - 0.1f * length);
            b = new PointF(coor.X + 0.25f * length, coor.Y - 0.1f * length);
            pPath.StartFigure();
            pPath.AddLine(a, b);
            pPath.CloseFigure();

            a = new PointF(coor.X - 0.25f * length, coor.Y + 0.1f * length);
            b = new PointF(coor.X + 0.25f * length, coor.Y + 0.1f * length);
            pPath.StartFigure();
            pPath.AddLine(a, b);
            pPath.CloseFigure();

            a = new PointF(coor.X + 0.5f * length, coor.Y - 0.1f * length);
            b = new PointF(coor.X + 0.5f * length, coor.Y + 0.1f * length);
            pPath.StartFigure();
            pPath.AddLine(a, b);
            pPath.CloseFigure();


            p = new GraphPart();
            p.GPath = pPath;
            p.GType = enumGraphType.Line;
            pGParts.Add(p);

            return pGParts;
        }
        #endregion
    }
}
