/*
 * Builds a curved arrow symbol from control points placed on the map and turns it into
 * screen-space drawing parts. While points are placed, Calculate gives the live geometry: a
 * straight line to the mouse after one point, otherwise a polyline from the points and the mouse,
 * smoothed into curves. GetGraphParts converts that curve to pixels and returns three parts in
 * drawing order: a Line part holding a box across the tail with a zigzag inside it, a part tracing
 * the curve as short segments, and an arrowhead. The tail size follows a point near the curve's
 * start, and the arrowhead parameters follow the curve's length.
 */
using System;
using System.Drawing.Drawing2D;
using ESRI.ArcGIS.Geometry;
using System.Windows.Forms;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Carto;
using MarkerLib.Classes;

namespace MarkerLib.SymbolProperties
{
    [Serializable]
    public class ArsenalProperty:BaseProperty
    {
        public override int MaxPointCount
        {
            get
            {
                return 30;
            }
        }

        public override int MinPointCount
        {
            get
            {
                return 2;
            }
        }
        public ArsenalProperty()
            : base()
        {

        }
        public override IGeometry Calculate(ESRI.ArcGIS.Carto.IActiveView pActiveView, IPoint mouseMovePoint)
        {
            IPointCollection pts = this.ControlPoints;
            IPolyline line = null;
            IGeometry pGeo = null;
            //绘制完毕后显示的箭形曲线
            if (pts.PointCount == 1)
            {
                // With one placed point the preview is a straight line from it to the mouse; any
                // other count, zero included, takes the smoothed branch.
                IPoint pPnt = new ESRI.ArcGIS.Geometry.PointClass();
                pPnt = pts.get_Point(0);
                line = new ESRI.ArcGIS.Geometry.PolylineClass();
                line.FromPoint = pPnt;
                line.ToPoint = mouseMovePoint;
                pGeo = (IGeometry)line;
            }
            else
            {
                // PCToLine builds the polyline from pts and the mouse point, and Smooth(0)
                // converts it into Bezier curves so the arrow bends through its vertices.
                line = MapCalculate.PCToLine(pts, mouseMovePoint);
                line.Smooth(0);
                pGeo = line as IGeometry;
            }
            return pGeo;
        }
        public override IGeometry CalculateCoord(ESRI.ArcGIS.Carto.IActiveView pActiveView, System.Drawing.Point mouseMovePoint)
        {
            return null;
        }
        public override GraphPartCollections GetGraphParts(IGeometry geometry, ITransformation trans, float ratio)
        {
            // Both casts assume a display transformation and a curve; anything else leaves t or
            // curve null, and the first use below throws.
            IDisplayTransformation t = trans as IDisplayTransformation;
            GraphPartCollections parts = new GraphPartCollections();
            ICurve curve = geometry as ICurve;

            GraphicsPath path = new GraphicsPath();            //box
            GraphicsPath xLinePath = new GraphicsPath();

            GraphPart gp;
            IPoint fromPoint = curve.FromPoint;
            IPoint toPoint = curve.ToPoint;

            int _x, _y;
            // The start point in pixels, _x and _y, anchors the tail box and every interior vertex
            // built below.
            t.FromMapPoint(fromPoint, out _x, out _y);
            int toX, toY;
            t.FromMapPoint(toPoint, out toX, out toY);

            int x, y;

            // The curve length in points, scaled by 4/3; iCount and the arrowhead thresholds below
            // all compare against this value.
            double dLength = t.ToPoints(curve.Length) * 4 / 3;
            double tempX, tempY;
            System.Drawing.Point ptL = new System.Drawing.Point(), ptR = new System.Drawing.Point();

            System.Drawing.Point nextp = new System.Drawing.Point();
            double k = dLength * ratio / 70;
            if (k < 4) k = 4;
            double k2 = dLength * ratio / 100;
            if (k2 < 2) k = 2;
            // One segment for every 10 units of dLength; if dLength is under 10, iCount is 0 and
            // the loop runs once.
            int iCount = (int)(dLength / 10);
            double m_dAngle;
            double[] vertex;

            #region 箭身
            IPoint pnt = new PointClass();
            // Samples the point 1/33 of the way along the curve; its pixel distance from the start
            // sets the tail width, and its direction sets the tail angle.
            curve.QueryPoint(esriSegmentExtension.esriNoExtension, 0.030303030303030304, true, pnt);
            t.FromMapPoint(pnt, out x, out y);
            nextp = new System.Drawing.Point(x, y);

            tempX = _x; tempY = _y;
            // Steps are counted whole, so the last one lands on 1.0; each segment is added as its
            // own closed figure.
            for (int j = 0; j <= iCount; j++)
            {
                // With dLength 35, iCount is 3 and the samples fall at 0, 1/3, 2/3 and 1; the
                // first segment runs from the start to itself.
                double i = iCount > 0 ? (double)j / iCount : 0;
                pnt = new PointClass();
                curve.QueryPoint(esriSegmentExtension.esriNoExtension, i, true, pnt);
                t.FromMapPoint(pnt, out x, out y);

                ptL = new System.Drawing.Point((int)tempX, (int)tempY);
                ptR = new System.Drawing.Point(x, y);
                xLinePath.StartFigure();
                xLinePath.AddLine(ptL, ptR);
                xLinePath.CloseFigure();

                tempX = x; tempY = y;
            }
            #endregion

            IPoint cenPoint = t.ToMapPoint(nextp.X, nextp.Y);
            System.Drawing.Point pTip = new System.Drawing.Point(_x, _y);
            // The tail width is clamped to 20 to 40 pixels; for a roughly straight curve that
            // means about 660 pixels long reaches the lower clamp and about 1320 the upper.
            double dWidth = Math.Sqrt((nextp.X - _x) * (nextp.X - _x) + (nextp.Y - _y) * (nextp.Y - _y));
            if (dWidth < 20)
            {
                dWidth = 20;
            }
            else if (dWidth > 40)
            {
                dWidth = 40;
            }
            // Only ptR is used afterwards: each GetVertex call below takes the line from the start
            // to ptR as its reference, and paired true and false calls give the two matching
            // vertices.
            ArrowCommonClass.CalLinePerpenPoints(pTip, nextp, -dWidth, 0, ref ptL, ref ptR, true);
            m_dAngle = MapCalculate.GetAngle(fromPoint, cenPoint);
            // Outer box: dWidth/2 offsets around the start give ptL and pp1, the same offsets
            // around ptR give ptl2 and ptR2, and the figure closes by repeating ptl2.
            vertex = ScreenCalculate.GetVertex(_x, _y, ptR.X, ptR.Y, _x, _y, dWidth / 2, true);    //新坐标
            double[] vertex1 = ScreenCalculate.GetVertex(_x, _y, ptR.X, ptR.Y, _x, _y, dWidth / 2, false);    //新坐标
            ptL = new System.Drawing.Point((int)vertex[0], (int)vertex[1]);
            System.Drawing.Point pp1 = new System.Drawing.Point((int)vertex1[0], (int)vertex1[1]);

            //计算中部折线顶点
            double[] vertex2 = ScreenCalculate.GetVertex(_x, _y, ptR.X, ptR.Y, ptR.X, ptR.Y, dWidth / 2, true);    //新坐标
            double[] vertex3 = ScreenCalculate.GetVertex(_x, _y, ptR.X, ptR.Y, ptR.X, ptR.Y, dWidth / 2, false);    //新坐标
            System.Drawing.Point ptl2 = new System.Drawing.Point((int)vertex2[0], (int)vertex2[1]);
            System.Drawing.Point ptR2 = new System.Drawing.Point((int)vertex3[0], (int)vertex3[1]);

            //获取箭头多边形的形状点
            //----箭头外围
            path.StartFigure();
            path.AddLines(new System.Drawing.Point[] { ptl2, ptL, pp1, ptR2, ptl2 });

            //-------箭杆内的折角6点
            tempX = _x - dWidth * 0.8 * Math.Cos(m_dAngle * Math.PI / 180);
            tempY = _y + dWidth * 0.8 * Math.Sin(m_dAngle * Math.PI / 180);
            ptR2 = new System.Drawing.Point((int)tempX, (int)tempY);
            vertex = ScreenCalculate.GetVertex(_x, _y, ptR.X, ptR.Y, ptR2.X, ptR2.Y, dWidth * 0.2, true);    //新坐标
            ptR2 = new System.Drawing.Point((int)vertex[0], (int)vertex[1]);

            tempX = _x - dWidth * 0.2 * Math.Cos(m_dAngle * Math.PI / 180);
            tempY = _y + dWidth * 0.2 * Math.Sin(m_dAngle * Math.PI / 180);
            ptL = new System.Drawing.Point((int)tempX, (int)tempY);
            vertex = ScreenCalculate.GetVertex(_x, _y, ptR.X, ptR.Y, ptL.X, ptL.Y, dWidth * 0.2, true);    //新坐标
            ptL = new System.Drawing.Point((int)vertex[0], (int)vertex[1]);

            nextp = new System.Drawing.Point((ptR.X + _x) / 2, (ptR.Y + _y) / 2);
            vertex = ScreenCalculate.GetVertex(_x, _y, ptR.X, ptR.Y, nextp.X, nextp.Y, dWidth * 0.1, true);    //新坐标
            nextp = new System.Drawing.Point((int)vertex[0], (int)vertex[1]);

            tempX = _x - dWidth * 0.35 * Math.Cos(m_dAngle * Math.PI / 180);
            tempY = _y + dWidth * 0.35 * Math.Sin(m_dAngle * Math.PI / 180);
            ptl2 = new System.Drawing.Point((int)tempX, (int)tempY);
            vertex2 = ScreenCalculate.GetVertex(_x, _y, ptR.X, ptR.Y, ptl2.X, ptl2.Y, dWidth * 0.2, false);    //新坐标
            ptl2 = new System.Drawing.Point((int)vertex2[0], (int)vertex2[1]);

            tempX = _x - dWidth * 0.65 * Math.Cos(m_dAngle * Math.PI / 180);
            tempY = _y + dWidth * 0.65 * Math.Sin(m_dAngle * Math.PI / 180);
            pp1 = new System.Drawing.Point((int)tempX, (int)tempY);
            vertex3 = ScreenCalculate.GetVertex(_x, _y, ptR.X, ptR.Y, pp1.X, pp1.Y, dWidth * 0.2, false);    //新坐标
            pp1 = new System.Drawing.Point((int)vertex3[0], (int)vertex3[1]);

            path.StartFigure();
            // The zigzag alternates sides: ptL, nextp and ptR2 come from true-flag calls, and ptl2
            // and pp1 from false-flag calls.
            path.AddLines(new System.Drawing.Point[] { ptL, ptl2, nextp, pp1, ptR2 });

            // The box and the zigzag share one Line part, so SymbolPaint strokes both with its
            // line pen.
            gp = new GraphPart();
            gp.GPath = path;
            gp.GType = enumGraphType.Line;
            parts.Add(gp);

            GraphPart gp1 = new GraphPart();
            gp1.GPath = xLinePath;
            parts.Add(gp1);

            //箭头
            k2 = dLength * ratio / 100;
            // dLength 200 gives value 0.94 with k2 4, and dLength 2000 gives 0.98 with k2 13.
            // Between 400 and 1000, value is 0.97 and k2 is dLength * ratio / 100, for example 5
            // at dLength 500 and ratio 1. Below 12, value turns negative.
            double value = 0;
            if (dLength < 400)
            {
                value = 1 - 12 / dLength;
                k2 = 4;
            }
            else if (dLength > 1000)
            {
                value = 1 - 40 / dLength;
                k2 = 13;
            }
            else
            {
                value = 0.97;
            }
            // The arrowhead is added last, so it draws over the tail and the curve segments.
            GraphPart gp2 = MapCalculate.DrawArrow(curve, t, k2, value);
            parts.Add(gp2);

            return parts;
        }

    }
}
