/*
 * Defines a line symbol drawn as a zigzag with a short extra stroke on each leg. Calculate builds
 * the map line while points are being placed, and GetGraphParts turns the finished curve into two
 * GDI+ paths in screen pixels, sampling it at equal fractions of its length.
 */
using System;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Display;
using System.Drawing.Drawing2D;
using System.Drawing;

namespace MarkerLib.SymbolProperties
{
    /// <summary>
    /// The base class's point-count properties allow between 2 and 10 control points.
    /// </summary>
    [Serializable]
    public class LineAbatis1Propety : BaseProperty
    {
        /// <summary>
        /// 最大节点数
        /// </summary>
        public override int MaxPointCount
        {
            get
            {
                return 10;
            }
        }
        /// <summary>
        /// 最小节点数
        /// </summary>
        public override int MinPointCount
        {
            get { return 2; }
        }
        /// <summary>
        /// With one stored point the preview is a straight line to the cursor; otherwise
        /// MapCalculate.PCToLine adds the cursor, and Smooth(0.0) curves the result through the
        /// vertices.
        /// </summary>
        public override IGeometry Calculate(IActiveView pActiveView, IPoint mouseMovePoint)
        {
            IPointCollection pPC = ControlPoints;
            IPolyline pLine = null;
            IGeometry pGeometry = null;
            if (pPC.PointCount == 1)
            {
                IPoint tempPt = new PointClass();
                tempPt = pPC.get_Point(0);
                pLine = new PolylineClass();
                pLine.FromPoint = tempPt;
                pLine.ToPoint = mouseMovePoint;
                pGeometry = pLine;
            }
            else
            {
                pLine = MapCalculate.PCToLine(pPC, mouseMovePoint);
                pLine.Smooth(0.0);
                pGeometry = pLine;
            }
            return pGeometry;
        }
        /// <summary>
        /// Returns null, so this symbol has no screen-coordinate geometry.
        /// </summary>
        public override IGeometry CalculateCoord(IActiveView pActiveView, Point mouseMovePoint)
        {
            return null;
        }
        /// <summary>
        /// Returns two Line parts: pGP1 holds the per-leg strokes and pGP2 the zigzag legs.
        /// </summary>
        public override GraphPartCollections GetGraphParts(IGeometry geometry, ITransformation trans, float ratio)
        {
            IDisplayTransformation pDT = (IDisplayTransformation)trans;

            GraphPartCollections pGPC = new GraphPartCollections();
            ICurve pC = geometry as ICurve;
            GraphicsPath pGP1 = new GraphicsPath();
            GraphicsPath pGP2 = new GraphicsPath();
            GraphicsPath pGP3 = new GraphicsPath();
            IPoint pPFrom = pC.FromPoint;
            IPoint pPTo = pC.ToPoint;
            int fromX, fromY;
            pDT.FromMapPoint(pPFrom, out fromX, out fromY);
            int toX, toY;
            pDT.FromMapPoint(pPTo, out toX, out toY);
            int tempX, tempY;
            // ToPoints gives printer points, and 4/3 turns them into pixels at 96 dpi, e.g. 150 pt
            // becomes 200 px.
            double screenLength = pDT.ToPoints(pC.Length)*4.0/3.0;
            double scaleLength = screenLength * ratio / 80;
            
            double ex;
            double ey;
            PointF pPoint3,pPoint2,pPoint33,pPoint22;
            // One zigzag step per 20·ratio screen px, and at least two, so that one leg is always
            // drawn.
            int num = (int)(screenLength / (20.0f*ratio));
            // Example: 200 px at ratio 1 gives 10 steps, while 30 px gives 1, which is raised to
            // 2.
            if (num < 2) num = 2;
            ex = fromX;
            ey = fromY;
            IPoint p33 = new PointClass();
            bool turn = false;
            double[] pPoints = new double[2];
            double[] pPoints2 = new double[2];
            pC.QueryPoint(esriSegmentExtension.esriNoExtension, 1.0 / num, true, p33);
            pDT.FromMapPoint(p33, out tempX, out tempY);
            pPoints = ScreenCalculate.GetVertex(fromX, fromY, tempX, tempY, fromX, fromY, scaleLength, false);
            pPoint2 = new PointF((float)pPoints[0], (float)pPoints[1]);
            double angle=0, len=0;
            // Steps are counted whole, so the final step lands exactly on 1.
            for (int k = 1; k <= num; k++)
            {
                // QueryPoint is called with asRatio true, so i is a fraction of the curve length
                // from 1/num to 1.
                double i = (double)k / num;
                double temp = (double)i / num;
                pC.QueryPoint(esriSegmentExtension.esriNoExtension, i, true, p33);
                pDT.FromMapPoint(p33, out tempX, out tempY);
                pPoint33 = new PointF((float)ex, (float)ey);
                pPoint22 = new PointF((float)tempX, (float)tempY);
                // The vertex is placed 10·ratio from the previous sample, and turn flips every
                // step, so consecutive vertices use opposite sides and form the zigzag.
                pPoints = ScreenCalculate.GetVertex(pPoint33.X, pPoint33.Y, pPoint22.X, pPoint22.Y, pPoint33.X, pPoint33.Y, 10.0f * ratio, turn);
                pPoint3 = new PointF((float)pPoints[0], (float)pPoints[1]);
                // On the first step pPoint2 is then replaced by this vertex without drawing, so
                // every leg runs between the vertices of two consecutive steps.
                if (i != 1.0 / num)
                {
                    pGP2.StartFigure();
                    pGP2.AddLine(pPoint2, pPoint3);
                    pGP2.CloseFigure();
                    // The angle is in degrees, and the Y term is subtracted because screen Y grows
                    // downward; ex,ey end up half a leg from pPoint3.
                    angle = MapCalculate.GetAngle2(pDT, pPoint3, pPoint2);
                    len = Math.Sqrt((double)((pPoint2.X - pPoint3.X) * (pPoint2.X - pPoint3.X)
                        + (pPoint2.Y - pPoint3.Y) * (pPoint2.Y - pPoint3.Y)));
                    ex = pPoint3.X + (float)(len * 0.5 * Math.Cos(angle * Math.PI / 180));
                    ey = pPoint3.Y - (float)(len * 0.5 * Math.Sin(angle * Math.PI / 180));
                    // The two side flags give two points around that half-leg point at len/5,
                    // joined as a separate figure in pGP1.
                    pPoints = ScreenCalculate.GetVertex(pPoint2.X, pPoint2.Y, pPoint3.X, pPoint3.Y, (float)ex, (float)ey, len / 5.0, true);
                    pPoints2 = ScreenCalculate.GetVertex(pPoint2.X, pPoint2.Y, pPoint3.X, pPoint3.Y, (float)ex, (float)ey, len / 5.0, false);
                    pPoint33 = new PointF((float)pPoints[0], (float)pPoints[1]);
                    pPoint22 = new PointF((float)pPoints2[0], (float)pPoints2[1]);

                    pGP1.StartFigure();
                    pGP1.AddLine(pPoint33, pPoint22);
                    pGP1.CloseFigure();

                }
                // The half-leg point has been used by now, so ex,ey can go back to the current
                // sample as the next step's start.
                ex = tempX;
                ey = tempY;
                turn = !turn;
                pPoint2 = pPoint3;
            }
            GraphPart pGP = new GraphPart();
            pGP.GPath = pGP1;
            pGP.GType = enumGraphType.Line;
            pGPC.Add(pGP);
            pGP = new GraphPart();
            pGP.GPath = pGP2;
            pGP.GType = enumGraphType.Line;
            pGPC.Add(pGP);
            return pGPC;
        }
    }

}
