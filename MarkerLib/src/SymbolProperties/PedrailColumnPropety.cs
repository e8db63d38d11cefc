/*
 * Builds a smoothed line from two or three control points and draws it in screen space as a
 * sampled line broken by two four-point shapes, with an arrow part near the end. Calculate
 * supplies the map geometry while points are still being placed. GetGraphParts later converts that
 * geometry into GraphicsPath parts. All drawing positions are fractions of the curve's length:
 * line pieces cover 0 to 0.4, 0.4667 to 0.5333 and 0.6 onward, and the shapes fill the spans 0.4
 * to 0.4667 and 0.5333 to 0.6.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;

namespace MarkerLib.SymbolProperties
{
    /// <summary>
    /// 车轨道标绘
    /// </summary>
    [Serializable]
    public class PedrailColumnPropety : BaseProperty
    {
        /// <summary>
        /// Together with MinPointCount, this limits the control points to two or three.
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
        /// <summary>
        /// With one stored control point, the preview is a straight segment from that point to the
        /// mouse. With more, PCToLine joins the stored points with the mouse point, and Smooth(0)
        /// turns the result into curves, so the later sampling by length fraction follows the
        /// smoothed shape.
        /// </summary>
        public override IGeometry Calculate(IActiveView pActiveView, IPoint mouseMovePoint)
        {
            IPointCollection pPointCollection = ControlPoints;
            IPolyline pPolyline = null;
            IGeometry pGeo = null;
            if (pPointCollection.PointCount == 1)
            {
                IPoint ipoint = new PointClass();
                ipoint = pPointCollection.get_Point(0);
                pPolyline = new PolylineClass();
                pPolyline.FromPoint = ipoint;
                pPolyline.ToPoint = mouseMovePoint;

                pGeo = pPolyline;
            }
            else
            {
                pPolyline = MapCalculate.PCToLine(pPointCollection, mouseMovePoint);
                pPolyline.Smooth(0);
                pGeo = pPolyline;
            }

            return pGeo;
        }
        public override IGeometry CalculateCoord(IActiveView pActiveView, System.Drawing.Point mouseMovePoint)
        {
            return null;
        }
        /// <summary>
        /// Samples the curve by length ratio and converts each sample to device coordinates. Parts
        /// are added in this order: an empty path0, the sampled line, the arrow from DrawArrow, and
        /// the two shapes.
        /// </summary>
        public override GraphPartCollections GetGraphParts(IGeometry geometry, ITransformation trans, float ratio)
        {
            IDisplayTransformation displayTransformation = (IDisplayTransformation)trans;
            GraphPartCollections gpc = new GraphPartCollections();
            ICurve pCurve = geometry as ICurve;
            GraphicsPath path0 = new GraphicsPath();
            GraphicsPath path1 = new GraphicsPath();
            GraphicsPath path2 = new GraphicsPath();
            GraphicsPath path3 = new GraphicsPath();
            IPoint pStart = pCurve.FromPoint;
            IPoint pEnd = pCurve.ToPoint;
            int tempX1, tempY1 ;
            displayTransformation.FromMapPoint(pStart, out tempX1, out tempY1);
            int tempX2, tempY2 ;
            displayTransformation.FromMapPoint(pEnd, out tempX2, out tempY2);
            int tempX3, tempY3;
            // The point length is scaled by 4/3, and both sizes scale with it. Example:
            // curveLength 300 and ratio 1 give lineW 6 and arrowGap 3.
            double curveLength = displayTransformation.ToPoints(pCurve.Length) * 4 / 3;
            double lineW = curveLength * ratio / 50;
            double arrowGap = curveLength * ratio / 100;
            
            double preX, preY;
            System.Drawing.PointF p1OnBottom;
            System.Drawing.PointF p2OnBottom;
            System.Drawing.PointF p1OnBottom2;
            System.Drawing.PointF p2OnBottom2;
            System.Drawing.PointF p1OnBottom3;
            System.Drawing.PointF p2OnBottom3;
            // This is the number of sampling steps, one per 10 units of scaled length; 300 gives
            // 30, a step of 1/30. Below 10 the count is 0, so the step is infinite: the first loop
            // is skipped and each later loop runs once.
            int sectionPoints = (int)(curveLength/10);
            preX = tempX1;
            preY = tempY1;
            IPoint tp = new PointClass();
            // The first shape spans 0.4 to 0.4667 of the length. Its two on-curve corners are
            // these points, and its other two corners are the points GetVertex returns for the
            // true and false flags around the span's midpoint at distance lineW.
            p1OnBottom = MapCalculate.QueryPointByGap(pCurve, 0.4,displayTransformation);
            p2OnBottom = MapCalculate.QueryPointByGap(pCurve, 0.4666666666666667, displayTransformation);
             float temp1112 = (p1OnBottom.X + p2OnBottom.X) / 2;
             float temp2112 = (p1OnBottom.Y + p2OnBottom.Y) / 2;
             double[] vertexes = ScreenCalculate.GetVertex(p1OnBottom.X, p1OnBottom.Y, p2OnBottom.X, p2OnBottom.Y, temp1112, temp2112, lineW, true);
             PointF temppt1 = new PointF((float)vertexes[0], (float)vertexes[1]);
             vertexes = ScreenCalculate.GetVertex(p1OnBottom.X, p1OnBottom.Y, p2OnBottom.X, p2OnBottom.Y, temp1112, temp2112, lineW, false);
             PointF temppt2 = new PointF((float)vertexes[0], (float)vertexes[1]);
             path3.StartFigure();
             path3.AddLines(new PointF[4]{p1OnBottom,temppt1,p2OnBottom,temppt2});
             path3.CloseFigure();

             // The second shape spans 0.5333 to 0.6, built the same way. Its corners are listed in
             // a different order from the first shape.
             p1OnBottom3 = MapCalculate.QueryPointByGap(pCurve, 0.5333333333333333, displayTransformation);
             p2OnBottom3 = MapCalculate.QueryPointByGap(pCurve, 0.6, displayTransformation);

             temp1112 = (p1OnBottom3.X + p2OnBottom3.X) / 2;
             temp2112 = (p1OnBottom3.Y + p2OnBottom3.Y) / 2;
             vertexes = ScreenCalculate.GetVertex(p1OnBottom3.X, p1OnBottom3.Y, p2OnBottom3.X, p2OnBottom3.Y, temp1112, temp2112, lineW, true);
             temppt1 = new PointF((float)vertexes[0], (float)vertexes[1]);
             vertexes = ScreenCalculate.GetVertex(p1OnBottom3.X, p1OnBottom3.Y, p2OnBottom3.X, p2OnBottom3.Y, temp1112, temp2112, lineW, false);
             temppt2 = new PointF((float)vertexes[0], (float)vertexes[1]);
             path3.StartFigure();
             path3.AddLines(new PointF[4] { temppt1, p1OnBottom3, temppt2, p2OnBottom3 });
             path3.CloseFigure();

            // The first run starts one step in and includes 0.4. Each sample is joined to the
            // previous screen point held in tempX1/tempY1, which starts at the curve's start
            // point, so consecutive figures form a continuous line.
            double u = (double)(1) / sectionPoints;
             for (; u <= 0.4; u += (double) (1) / sectionPoints)
             {
                 pCurve.QueryPoint(esriSegmentExtension.esriNoExtension, u, true, tp);
                 displayTransformation.FromMapPoint(tp, out tempX3, out tempY3);
                 p2OnBottom = new System.Drawing.PointF((float)tempX1, (float)tempY1);
                 p2OnBottom2 = new System.Drawing.PointF((float)tempX3, (float)tempY3);

                 path1.StartFigure();
                 path1.AddLine(p2OnBottom, p2OnBottom2);
                 path1.CloseFigure();

                 tempX1 = tempX3;
                 tempY1 = tempY3;
             }
             // Closes the gap between the last sample, at or just under 0.4, and the first shape's
             // near corner.
             temppt1 = new PointF((float)tempX1, (float)tempY1);
             path1.StartFigure();
             path1.AddLine(temppt1, p1OnBottom);
             path1.CloseFigure();

             // Restarts the previous point at the first shape's far end (0.4667), so the middle
             // run begins where that shape ends instead of jumping back to 0.4.
             pCurve.QueryPoint(esriSegmentExtension.esriNoExtension, 0.4666666666666667, true, tp);
             displayTransformation.FromMapPoint(tp, out tempX3, out tempY3);
             tempX1 = tempX3;
             tempY1 = tempY3;
             p2OnBottom = new System.Drawing.PointF((float)tempX1, (float)tempY1);

             u = (0.4666666666666667);
             // The strict bound stops just before 0.5333. The link below then reaches that shape
             // corner exactly.
             for (; u < 0.5333333333333333; u += (double)(1) / sectionPoints)
             {
                 pCurve.QueryPoint(esriSegmentExtension.esriNoExtension, u, true, tp);
                 displayTransformation.FromMapPoint(tp, out tempX3, out tempY3);
                 p2OnBottom = new System.Drawing.PointF((float)tempX1, (float)tempY1);
                 p2OnBottom2 = new System.Drawing.PointF((float)tempX3, (float)tempY3);

                 path1.StartFigure();
                 path1.AddLine(p2OnBottom, p2OnBottom2);
                 path1.CloseFigure();

                 tempX1 = tempX3;
                 tempY1 = tempY3;
             }
             temppt1 = new PointF((float)tempX1, (float)tempY1);
             path1.StartFigure();
             path1.AddLine(temppt1, p1OnBottom3);
             path1.CloseFigure();

             // Restarts the previous point at 0.6, the far end of the second shape, for the final
             // run.
             pCurve.QueryPoint(esriSegmentExtension.esriNoExtension, 0.6, true, tp);
             displayTransformation.FromMapPoint(tp, out tempX3, out tempY3);
             tempX1 = tempX3;
             tempY1 = tempY3;
             p2OnBottom = new System.Drawing.PointF((float)tempX1, (float)tempY1);

             u = (0.6);
             // Sampling stops at the last step below 1. The final piece therefore ends at that
             // sample rather than the curve's end point.
             for (; u < 1; u += 1d / sectionPoints)
             {
                 pCurve.QueryPoint(esriSegmentExtension.esriNoExtension, u, true, tp);
                 displayTransformation.FromMapPoint(tp, out tempX3, out tempY3);
                 p2OnBottom = new System.Drawing.PointF((float)tempX1, (float)tempY1);
                 p2OnBottom2 = new System.Drawing.PointF((float)tempX3, (float)tempY3);

                 path1.StartFigure();
                 path1.AddLine(p2OnBottom, p2OnBottom2);
                 path1.CloseFigure();

                 tempX1 = tempX3;
                 tempY1 = tempY3;
             }


            GraphPart pathP0 = new GraphPart();
            pathP0.GPath = path0;
            pathP0.GType = enumGraphType.Line;
            gpc.Add(pathP0);

            GraphPart pathP1 = new GraphPart();
            pathP1.GPath = path1;
            pathP1.GType = enumGraphType.Line;
            gpc.Add(pathP1);

            // The arrow part is placed at 0.97 of the length and sized by arrowGap.
            GraphPart pathP2 = MapCalculate.DrawArrow(pCurve, displayTransformation, arrowGap, 0.97);
            gpc.Add(pathP2);

            GraphPart pathP3 = new GraphPart();
            pathP3.GPath = path3;
            pathP3.GType = enumGraphType.Line;
            gpc.Add(pathP3);
            return gpc;
        }
    }
}
