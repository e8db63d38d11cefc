/*
 * Defines a line symbol drawn as the curve itself, a boxed figure at its start and an arrowhead
 * part. Calculate builds the map line while points are being placed. GetGraphParts samples the
 * finished curve in screen pixels, derives the start figure's size and direction from a point 1/33
 * along the curve, and appends the part returned by MapCalculate.DrawArrow.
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
    /// The base class's point-count properties allow between 2 and 30 control points.
    /// </summary>
    [Serializable]
    public class MedicalCureProperty : BaseProperty
    {
        /// <summary>
        /// 最大节点数
        /// </summary>
        public override int MaxPointCount
        {
            get
            {
                return 30;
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
        /// MapCalculate.PCToLine adds the cursor and Smooth(0.0) curves the result through the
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
        /// Returns three parts in this order: the start figure as a Line part, the sampled curve,
        /// and the DrawArrow part.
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
            double screenLength = pDT.ToPoints(pC.Length) * 4.0 / 3.0;
            double ex, ey;
            Point firstPoint, pPoint2;
            Point pPoint3 = new Point();
            Point pPoint4 = new Point();
            Point pPoint5, pPoint6;
            //计算画点数目
            double scaleLength = screenLength * ratio / 70;
            if (scaleLength < 4) scaleLength = 4;
            // The size passed to DrawArrow, e.g. 150 px at ratio 1 gives 1.5, raised to the floor
            // of 2.
            double scaleLength1 = screenLength * ratio / 100;
            if (scaleLength1 < 2) scaleLength1 = 2;
            // About one sample per 10 px. Below 10 px num is 0, and the loop runs once.
            int num = (int)(screenLength / 10.0);
            IPoint p33 = new PointClass();
            // This sample fixes both the size and the direction of the start figure.
            pC.QueryPoint(esriSegmentExtension.esriNoExtension, 1.0 / 33, true, p33);
            pDT.FromMapPoint(p33, out tempX, out tempY);
            firstPoint = new Point(tempX, tempY);
            ex = fromX;
            ey = fromY;
            // Each step adds one straight piece as its own figure; at k=0 the piece runs from the
            // start to itself, so it has zero length.
            for (int k = 0; k <= num; k++)
            {
                double i = num > 0 ? (double)k / num : 0;
                IPoint pt = new PointClass();
                pC.QueryPoint(esriSegmentExtension.esriNoExtension, i, true, pt);
                pDT.FromMapPoint(pt, out tempX, out tempY);
                pPoint3 = new Point((int)ex, (int)ey);
                pPoint4 = new Point(tempX, tempY);
                pGP2.StartFigure();
                pGP2.AddLine(pPoint3, pPoint4);
                pGP2.CloseFigure();
                ex = tempX;
                ey = tempY;
            }
            // The sample goes back to map coordinates so GetAngle measures the start direction in
            // map space.
            IPoint pFirstMapPoint = pDT.ToMapPoint(firstPoint.X, firstPoint.Y);
            Point pFromPoint = new Point(fromX, fromY);
            // The figure's size is the pixel gap to the 1/33 sample clamped to 20–40, e.g. a 600
            // px curve gives about 18, raised to 20.
            double len = Math.Sqrt((double)((firstPoint.X - fromX) * (firstPoint.X - fromX) + (firstPoint.Y - fromY) * (firstPoint.Y - fromY)));
            if (len < 20)
            {
                len = 20;
            }
            else if (len > 40)
            {
                len = 40;
            }
            // Of the two outputs only pPoint4 is read later; pPoint3 is overwritten further down.
            MarkerLib.Classes.ArrowCommonClass.CalLinePerpenPoints(pFromPoint, firstPoint, -len, 0, ref pPoint3, ref pPoint4, true);
            double angle = MapCalculate.GetAngle(pPFrom, pFirstMapPoint);
            // The two side flags at len/2 give two points around the start and, below, two around
            // pPoint4, four corners in all.
            double[] pPoints = ScreenCalculate.GetVertex(fromX, fromY, pPoint4.X, pPoint4.Y, fromX, fromY, len / 2, true);
            double[] pPoints2 = ScreenCalculate.GetVertex(fromX, fromY, pPoint4.X, pPoint4.Y, fromX, fromY, len / 2, false);
            pPoint5 = new Point((int)pPoints[0], (int)pPoints[1]);
            pPoint6 = new Point((int)pPoints2[0], (int)pPoints2[1]);
            double[] pPoints3 = ScreenCalculate.GetVertex(fromX, fromY, pPoint4.X, pPoint4.Y, pPoint4.X, pPoint4.Y, len / 2, true);
            double[] pPoints4 = ScreenCalculate.GetVertex(fromX, fromY, pPoint4.X, pPoint4.Y, pPoint4.X, pPoint4.Y, len / 2, false);
            pPoint3 = new Point((int)pPoints3[0], (int)pPoints3[1]);
            pPoint2 = new Point((int)pPoints4[0], (int)pPoints4[1]);
            pGP1.StartFigure();
            // The list ends on its first point, so the four corners form a closed outline.
            pGP1.AddLines(new PointF[] { pPoint5, pPoint6, pPoint2, pPoint3, pPoint5 });
            // Points at 0.9·len and 0.1·len from the start, opposite the angle's direction; Y gets
            // +sin because screen Y grows downward.
            ex = fromX - len * 0.9 * Math.Cos(angle * Math.PI / 180);
            ey = fromY + len * 0.9 * Math.Sin(angle * Math.PI / 180);
            pPoint3 = new Point((int)ex, (int)ey);
            ex = fromX - len * 0.1 * Math.Cos(angle * Math.PI / 180);
            ey = fromY + len * 0.1 * Math.Sin(angle * Math.PI / 180);
            pPoint6 = new Point((int)ex, (int)ey);
            pGP1.StartFigure();
            pGP1.AddLine(pPoint3, pPoint6);
            // The midpoint of the start and pPoint4 is the centre of the third stroke, which is
            // 0.4·len long on each side flag.
            pPoint3 = new Point((pPoint4.X + fromX) / 2, (pPoint4.Y + fromY) / 2);
            pPoints = ScreenCalculate.GetVertex(fromX, fromY, firstPoint.X, firstPoint.Y, pPoint3.X, pPoint3.Y, len * 0.4, true);
            pPoints2 = ScreenCalculate.GetVertex(fromX, fromY, firstPoint.X, firstPoint.Y, pPoint3.X, pPoint3.Y, len * 0.4, false);
            pPoint4 = new Point((int)pPoints[0], (int)pPoints[1]);
            pPoint5 = new Point((int)pPoints2[0], (int)pPoints2[1]);
            pGP1.StartFigure();
            pGP1.AddLine(pPoint4, pPoint5);
            GraphPart pGP = new GraphPart();
            pGP.GPath = pGP1;
            pGP.GType = enumGraphType.Line;
            pGPC.Add(pGP);
            pGP = new GraphPart();
            pGP.GPath = pGP2;
            pGPC.Add(pGP);
            // The 0.97 and scaleLength1 values go straight into DrawArrow, and its part is added
            // last.
            pGP = MapCalculate.DrawArrow(pC, pDT, scaleLength1, 0.97);
            pGPC.Add(pGP);
            return pGPC;
        }
    }

}
