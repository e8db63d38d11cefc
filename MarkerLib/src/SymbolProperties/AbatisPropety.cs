/*
 * Defines a line symbol placed with three to thirty control points. Calculate builds the preview
 * while the mouse moves: a straight segment from a single placed point, or a smoothed polyline
 * through all placed points and the mouse point. GetGraphParts samples that curve in screen space,
 * resamples the samples along their own path, builds a zigzag of offset points on each segment,
 * runs them through a B-spline and returns the result as one path made of separate short line
 * figures.
 */
using System;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Carto;
using MarkerLib;
using MarkerLib.Classes;
using System.Drawing;
using System.Drawing.Drawing2D;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.esriSystem;
using Point = System.Drawing.Point;

namespace MarkerLib.SymbolProperties
{
    [Serializable]
    public class AbatisPropety : BaseProperty
    {
        public override int MaxPointCount
        {
            get { return 30; }
        }

        public override int MinPointCount
        {
            get { return 3; }
        }


        public override IGeometry Calculate(IActiveView pActiveView, IPoint mouseMovePoint)
        {
            IPointCollection pc = this.ControlPoints;
            IPolyline polyline = null;
            IGeometry geo = null;
            // With one placed point there is nothing to smooth, so a two-point line from it to the
            // mouse is returned.
            if (pc.PointCount == 1)
            {
                IPoint toPoint = new PointClass();
                toPoint = pc.get_Point(0);

                polyline = new PolylineClass();
                polyline.FromPoint = toPoint;
                polyline.ToPoint = mouseMovePoint;

                geo = polyline as IPolyline;
            }
            else
            {
                // With two or more placed points, the points plus the mouse point become one
                // polyline, which is then smoothed before it is returned.
                polyline = MapCalculate.PCToLine(pc, mouseMovePoint);
                polyline.Smooth(0);

                geo = polyline as IPolyline;
            }
            return geo;
        }

        public override IGeometry CalculateCoord(IActiveView pActiveView, System.Drawing.Point mouseMovePoint)
        {
            return null;
        }

        #region 绘制线的部分
        /// <summary>
        /// 按类型分部分绘制
        /// </summary>
        /// <param name="geometry"></param>
        /// <returns></returns>
        public override GraphPartCollections GetGraphParts(IGeometry geometry, ITransformation transformation, float ratio)
        {
            IDisplayTransformation pDT = (IDisplayTransformation)transformation;
            GraphPartCollections parts = new GraphPartCollections();
            ICurve curve = geometry as ICurve;
            GraphicsPath triPath = new GraphicsPath();
            IPoint pFrom = curve.FromPoint;
            IPoint pTo = curve.ToPoint;
            int x1, y1;
            pDT.FromMapPoint(pFrom, out x1, out y1);
            int x2, y2;
            pDT.FromMapPoint(pTo, out x2, out y2);
            int x3, y3;
            // The curve length is converted to points, scaled by 4/3 and split into steps of 15;
            // for example a length of 150 gives 200, so totalNum is 13 and the curve is sampled at
            // 14 screen points.
            double mapLength = pDT.ToPoints(curve.Length);
            double lineWidth = (mapLength * 4 / 3);
            double num = lineWidth / 15;
            int totalNum = (int)num;
            // Below a converted length of 11.25, totalNum is 0 and the single slot first holds the
            // start point and then the end point.
            Point[] point = new Point[totalNum + 1];

            Point ppetFrom = new Point(x1, y1);
            point[0] = ppetFrom;
            // Interior samples sit at equal ratios along the curve, while the two ends come
            // straight from FromPoint and ToPoint.
            for (int i = 1; i < totalNum; i++)
            {
                double cur = ((double)i / (double)totalNum);

                IPoint queryPointt = new PointClass();
                curve.QueryPoint(
                    esriSegmentExtension.esriNoExtension,
                    cur,
                    true,
                    queryPointt);
                pDT.FromMapPoint(
                    queryPointt,
                    out x3,
                    out y3);
                Point newPoint = new Point(x3, y3);
                point[i] = newPoint;
            }
            Point ppetTo = new Point(x2, y2);
            point[totalNum] = ppetTo;

            Point PFromShow = default(Point);
            Point PToShow = default(Point);
            Point[] pointTemp = new Point[point.Length];
            double length = ArrowCommonClass.PathLen(point);
            pointTemp[0] = ppetFrom;
            // Each later entry is the point CalPathPerpenPoints writes to PToShow at distance i /
            // point.Length of the path length with an offset of 0, so the last entry lies short of
            // the path end.
            for (int i = 1; i < point.Length; i++)
            {
                ArrowCommonClass.CalPathPerpenPoints(
                    point,
                    i / (double)point.Length * length,
                    0,
                    ref PFromShow,
                    ref PToShow,
                    true);
                pointTemp[i] = PToShow;
            }
            // Four slots per segment between neighbouring pointTemp entries: the segment start,
            // then the points at 3/4, 1/2 and 1/4 of it, offset by 2s, 3s and 2s; for example 14
            // points give 13 segments and 52 slots.
            Point[] point2 = new Point[(point.Length) * 4 - 4];
            // With a ratio of 1, s is 5, so the zigzag offsets are 10 and 15.
            double s =  5.0f * ratio;
            bool onLeft = true;
            for (int i = 0; i < pointTemp.Length - 1; i++)
            {
                // onLeft is false only when the two points share an X, that is for a vertical
                // segment, and that value is passed to each CalLinePerpenPoints call below.
                if (pointTemp[i].X == pointTemp[i + 1].X)
                {
                    onLeft = false;
                }
                else
                {
                    onLeft = true;
                }
                double h = ArrowCommonClass.Length(
                    pointTemp[i],
                    pointTemp[i + 1]);
                point2[i * 4] = pointTemp[i];

                // PToShow is passed for both output arguments, and the value it holds afterwards
                // is what goes into the slot.
                ArrowCommonClass.CalLinePerpenPoints(
                    pointTemp[i],
                    pointTemp[i + 1],
                    0.75 * h,
                    2 * s,
                    ref PToShow,
                    ref PToShow,
                    onLeft);
                point2[i * 4 + 1] = PToShow;
                ArrowCommonClass.CalLinePerpenPoints(
                    pointTemp[i],
                    pointTemp[i + 1],
                    0.25 * h,
                    2 * s,
                    ref PToShow,
                    ref PToShow,
                    onLeft);

                point2[i * 4 + 3] = PToShow;
                ArrowCommonClass.CalLinePerpenPoints(
                    pointTemp[i],
                    pointTemp[i + 1],
                    0.5 * h,
                    3 * s,
                    ref PToShow,
                    ref PToShow,
                    onLeft);

                point2[i * 4 + 2] = PToShow;
            }
            Point[] pylinePiontArray = null;
            // CalBSplinePoint fills pylinePiontArray through its ref argument from all zigzag
            // slots.
            ArrowCommonClass.CalBSplinePoint(
                point2,
                point2.Length,
                ref pylinePiontArray);
            // Each pair of neighbouring spline points becomes its own closed figure, so the path
            // is a set of separate segments rather than one polyline.
            for (int i = 0; i < pylinePiontArray.Length - 1; i++)
            {
                triPath.StartFigure();
                triPath.AddLine(pylinePiontArray[i], pylinePiontArray[i + 1]);
                triPath.CloseFigure();
            }
            GraphPart part2 = new GraphPart();
            part2.GPath = triPath;
            parts.Add(part2);
            return parts;
        }
        #endregion

    }


}
