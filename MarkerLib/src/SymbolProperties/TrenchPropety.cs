/*
 * Draws a trench symbol. Calculate builds the same preview polyline as the other line symbols: a
 * straight segment to the cursor after one point, and a smoothed line through all points
 * afterwards. GetGraphParts walks the curve in about 10 px steps. It produces two paths: a
 * baseline made of consecutive segments, and a path of short tick pairs placed on every third
 * sample. The tick part is added first, and the symbol takes between 2 and 30 control points.
 */
using System;
using System.Drawing.Drawing2D;
using System.Drawing;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;

namespace MarkerLib.SymbolProperties
{
    /// <summary>
    /// 壕沟标识
    /// </summary>
    [Serializable]
    public class TrenchPropety:BaseProperty
    {
        #region 函数区


        /// <summary>
        /// 重载解算函数
        /// </summary>
        /// <param name="pActiveView"></param>
        /// <param name="mouseMovePoint"></param>
        /// <returns></returns>
        public override ESRI.ArcGIS.Geometry.IGeometry Calculate(ESRI.ArcGIS.Carto.IActiveView pActiveView, ESRI.ArcGIS.Geometry.IPoint mouseMovePoint)
        {
            ESRI.ArcGIS.Geometry.IPointCollection pPointCol = this.ControlPoints;
            ESRI.ArcGIS.Geometry.IPolyline pPolyline = null;
            ESRI.ArcGIS.Geometry.IGeometry geo = null;
            // With one placed point, the preview is an unsmoothed line to the cursor.
            if (pPointCol.PointCount == 1)
            {
                ESRI.ArcGIS.Geometry.IPoint pStartPoint = new ESRI.ArcGIS.Geometry.PointClass();
                pStartPoint = pPointCol.get_Point(0);
                pPolyline = new PolylineClass();
                pPolyline.FromPoint = pStartPoint;
                pPolyline.ToPoint = mouseMovePoint;
                geo = pPolyline;
            }
            else
            {
                // With two or more points, MapCalculate.PCToLine joins the placed points and the
                // cursor, and the result is smoothed.
                pPolyline = MapCalculate.PCToLine(pPointCol, mouseMovePoint);
                pPolyline.Smooth(0);
                geo = pPolyline;
            }
            return geo;
        }
        /// <summary>
        /// 重载图形部分函数
        /// </summary>
        /// <param name="geometry"></param>
        /// <param name="trans"></param>
        /// <param name="ratio"></param>
        /// <returns></returns>
        public override GraphPartCollections GetGraphParts(ESRI.ArcGIS.Geometry.IGeometry geometry, ESRI.ArcGIS.Geometry.ITransformation trans, float ratio)
        {
            ESRI.ArcGIS.Display.IDisplayTransformation pDispTrans = trans as ESRI.ArcGIS.Display.IDisplayTransformation;
            GraphPartCollections gPartCol = new GraphPartCollections();

            ESRI.ArcGIS.Geometry.ICurve pCurve = geometry as ESRI.ArcGIS.Geometry.ICurve;
            ESRI.ArcGIS.Geometry.ISegmentCollection pSegCol = (ESRI.ArcGIS.Geometry.ISegmentCollection)geometry;
            GraphicsPath mainPath = new GraphicsPath();
            GraphicsPath secondPath = new GraphicsPath();

            ESRI.ArcGIS.Geometry.IPoint pStartPoint = pCurve.FromPoint;
            ESRI.ArcGIS.Geometry.IPoint pEndPoint = pCurve.ToPoint;
            int startX, startY;
            pDispTrans.FromMapPoint(pStartPoint, out startX, out startY);
            int endX, endY;
            pDispTrans.FromMapPoint(pEndPoint, out endX, out endY);
            double directionAngle = MapCalculate.GetAngle(pStartPoint, pEndPoint);

            int x1, y1;

            // Points are converted to pixels at 96 dpi, so a 300-point curve gives 400.
            double disToScene = pDispTrans.ToPoints(pCurve.Length) * 4 / 3;   //实际长度
            double resumeX, resumeY, ratioToCurve;
            PointF pTempPoint, pTempPoint2;
            // Unlike the artillery symbol, ratio is not applied here, so 400 px always gives 40
            // samples.
            int pointCount = (int)((disToScene) / 10);
            resumeX = startX;
            resumeY = startY;
            // Each pass adds one baseline segment from the previous position to sample i. For
            // pointCount 0 or 1 only the closing segment is drawn.
            for (int i = 1; i < pointCount; i++)
            {
                ratioToCurve = (i * 1.0) / pointCount;
                ESRI.ArcGIS.Geometry.IPoint pMapPo = new ESRI.ArcGIS.Geometry.PointClass();
                pCurve.QueryPoint(ESRI.ArcGIS.Geometry.esriSegmentExtension.esriNoExtension, ratioToCurve, true, pMapPo);
                pDispTrans.FromMapPoint(pMapPo, out x1, out y1);
                pTempPoint = new PointF((float)resumeX, (float)resumeY);
                pTempPoint2 = new PointF((float)x1, (float)y1);
                secondPath.StartFigure();
                secondPath.AddLine(pTempPoint, pTempPoint2);
                secondPath.CloseFigure();

                // IEEERemainder returns 0 for multiples of 3, so ticks fall on i = 3, 6, 9, and so
                // on, about 30 px apart for 10 px steps.
                if (System.Math.IEEERemainder((double)i, 3) == 0)
                {
                    ESRI.ArcGIS.Geometry.IPoint pMapPo2 = new ESRI.ArcGIS.Geometry.PointClass();
                    pCurve.QueryPoint(ESRI.ArcGIS.Geometry.esriSegmentExtension.esriNoExtension, ratioToCurve, true, pMapPo2);
                    pDispTrans.FromMapPoint(pMapPo2, out x1, out y1);
                    pTempPoint = new PointF((float)x1, (float)y1);
                    // The second tick anchor lies half a step back along the curve; with 40
                    // samples at i = 3 this is ratio 2.5/40.
                    double ratioToCurve2 = ((i - 0.5) / pointCount);
                    ESRI.ArcGIS.Geometry.IPoint pMapPo3 = new ESRI.ArcGIS.Geometry.PointClass();
                    pCurve.QueryPoint(ESRI.ArcGIS.Geometry.esriSegmentExtension.esriNoExtension, ratioToCurve2, true, pMapPo3);
                    pDispTrans.FromMapPoint(pMapPo3, out x1, out y1);
                    pTempPoint2 = new PointF((float)x1, (float)y1);

                    // Both GetVertex calls use an offset of 8 and the same flag, and each call
                    // passes a different anchor as its third point. Each tick is drawn from the
                    // point GetVertex returns back to its anchor.
                    double[] point3_4 = ScreenCalculate.GetVertex(pTempPoint.X, pTempPoint.Y, pTempPoint2.X, pTempPoint2.Y, pTempPoint.X, pTempPoint.Y, 8, false);
                    double[] point5_6 = ScreenCalculate.GetVertex(pTempPoint.X, pTempPoint.Y, pTempPoint2.X, pTempPoint2.Y, pTempPoint2.X, pTempPoint2.Y, 8, false);
                    PointF pTemp3 = new PointF((float)point3_4[0], (float)point3_4[1]);
                    PointF pTemp4 = new PointF((float)point5_6[0], (float)point5_6[1]);
                    // StartFigure without CloseFigure keeps each tick an open two-point line.
                    mainPath.StartFigure();
                    mainPath.AddLine(pTemp3, pTempPoint);
                    mainPath.StartFigure();
                    mainPath.AddLine(pTemp4, pTempPoint2);
                }

                resumeX = x1;
                resumeY = y1;
            }
            // The closing segment runs to the exact end pixel, so the baseline reaches the end of
            // the curve.
            pTempPoint = new PointF((float)resumeX, (float)resumeY);
            pTempPoint2 = new PointF((float)endX, (float)endY);
            secondPath.StartFigure();
            secondPath.AddLine(pTempPoint, pTempPoint2);
            secondPath.CloseFigure();

            // The tick path goes first with type Line, and the baseline path is added second.
            MarkerLib.GraphPart graph = new MarkerLib.GraphPart();
            graph.GPath = mainPath;
            graph.GType = enumGraphType.Line;
            gPartCol.Add(graph);

            graph = new MarkerLib.GraphPart();
            graph.GPath = secondPath;
            gPartCol.Add(graph);

            return gPartCol;
        }

        /// <summary>
        /// Screen-point input gives no geometry; this method always returns null.
        /// </summary>
        public override ESRI.ArcGIS.Geometry.IGeometry CalculateCoord(ESRI.ArcGIS.Carto.IActiveView pActiveView, System.Drawing.Point mouseMovePoint)
        {
            return null;
        }
        #endregion

        public override int MaxPointCount
        {
            get
            {
                // Between 2 and 30 control points are accepted.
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
    }
}
