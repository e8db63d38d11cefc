/*
 * Builds an arrowed line symbol with two cross marks. Calculate turns the placed control points
 * plus the live mouse position into a polyline in map units. GetGraphParts draws that curve in
 * screen pixels as three parts, in this order: the cross strokes, a chain of short segments along
 * the curve, and an arrow head. GetGraphParts needs a curve geometry, such as the polyline
 * Calculate returns, and a display transformation for the map-to-pixel conversions. The symbol
 * takes between 2 and 10 control points.
 */
using System;
using System.Drawing.Drawing2D;
using System.Drawing;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;

namespace MarkerLib.SymbolProperties
{
    [Serializable]
    public class ArtilleryPropety:BaseProperty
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
            // These are the control points placed so far; the mouse point is not part of this
            // collection.
            ESRI.ArcGIS.Geometry.IPointCollection pPointCol = this.ControlPoints;
            ESRI.ArcGIS.Geometry.IPolyline pPolyline = null;
            ESRI.ArcGIS.Geometry.IGeometry geo = null;
            // While only the first point is placed, a plain two-point polyline from it to the
            // cursor is the preview, and it is not smoothed.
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
                // mouse point, and Smooth turns the result into a curve through them.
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
            // This is an as-cast, so a transformation that is not an IDisplayTransformation leaves
            // pDispTrans null.
            ESRI.ArcGIS.Display.IDisplayTransformation pDispTrans = trans as ESRI.ArcGIS.Display.IDisplayTransformation;
            GraphPartCollections gPartCol = new GraphPartCollections();

            ESRI.ArcGIS.Geometry.ICurve pCurve = geometry as ESRI.ArcGIS.Geometry.ICurve;

            //定义两个graphicpath保存几个图形元素
            GraphicsPath mainPath = new GraphicsPath();
            GraphicsPath crossPath = new GraphicsPath();

            ESRI.ArcGIS.Geometry.IPoint pStartPoint = pCurve.FromPoint;
            ESRI.ArcGIS.Geometry.IPoint pEndPoint = pCurve.ToPoint;
            int startX, startY;
            // Both end points are converted to device pixels, and all drawing below works in that
            // pixel space.
            pDispTrans.FromMapPoint(pStartPoint, out startX, out startY);
            int endX, endY;
            pDispTrans.FromMapPoint(pEndPoint, out endX, out endY);

            int x1, x2, y1, y2, xa, ya;


            // ToPoints gives the curve length in typographic points, and 4/3 converts points to
            // pixels at 96 dpi, so a 300-point curve gives disToScene 400.
            double disToScene = pDispTrans.ToPoints(pCurve.Length) * 4 / 3;   //实际长度
            double resumeX, resumeY, ratioToCurve;
            PointF pLastPoint, pTempPoint, pTempPoint2, pTempPoint3;//头尾坐标
            // The cross offset is a twentieth of the scaled length with a floor of 4; for
            // disToScene 400 and ratio 1 it is 20.
            double actualPointW = (disToScene * ratio) / 20;//实际的矢量线高度
            if (actualPointW < 4) actualPointW = 4;
            double shortCut = (disToScene * ratio) / 80;//实际线段的缩短值
            if (shortCut < 2) actualPointW = 2;
            // Sampling uses one point per 10 scaled pixels, so disToScene 400 with ratio 1 gives
            // 40 and samples the ratios 1/40 through 39/40.
            int pointCount = (int)((disToScene * ratio) / 10);//实际点的个数
            resumeX = startX;
            resumeY = startY;
            // Each pass adds a separate figure from the previous sample to the new one. When
            // pointCount is 0 or 1 the loop does not run, and only the final start-to-end segment
            // below is drawn.
            for (int i = 1; i < pointCount; i++)
            {
                // QueryPoint is called with asRatio true, so this value is a fraction of the curve
                // length rather than a distance.
                ratioToCurve = (i * 1.0) / pointCount;//当前线段比例
                ESRI.ArcGIS.Geometry.IPoint pMapPo = new ESRI.ArcGIS.Geometry.PointClass();
                pCurve.QueryPoint(ESRI.ArcGIS.Geometry.esriSegmentExtension.esriNoExtension, ratioToCurve, true, pMapPo);
                pDispTrans.FromMapPoint(pMapPo, out x1, out y1);
                pTempPoint = new PointF((float)resumeX, (float)resumeY);
                pTempPoint2 = new PointF((float)x1, (float)y1);
                mainPath.StartFigure();
                mainPath.AddLine(pTempPoint, pTempPoint2);
                mainPath.CloseFigure();
                resumeX = x1;
                resumeY = y1;
            }
            // The last segment runs from the final sample, or from the start point if no samples
            // were taken, to the exact end pixel. This makes the line reach the end even when the
            // length is not a multiple of the sample spacing.
            pTempPoint = new PointF((float)resumeX, (float)resumeY);
            pTempPoint2 = new PointF((float)endX, (float)endY);
            mainPath.StartFigure();
            mainPath.AddLine(pTempPoint, pTempPoint2);
            mainPath.CloseFigure();


            //画交叉符号
            ESRI.ArcGIS.Geometry.IPoint pMapPo1 = new ESRI.ArcGIS.Geometry.PointClass();
            // The first cross uses three samples: x1,y1 at 35%, x2,y2 at 40% and xa,ya at 30%.
            pCurve.QueryPoint(ESRI.ArcGIS.Geometry.esriSegmentExtension.esriNoExtension, 0.35, true, pMapPo1);
            pDispTrans.FromMapPoint(pMapPo1, out x1, out y1);
            pMapPo1 = new ESRI.ArcGIS.Geometry.PointClass();
            pCurve.QueryPoint(ESRI.ArcGIS.Geometry.esriSegmentExtension.esriNoExtension, 0.4, true, pMapPo1);
            pDispTrans.FromMapPoint(pMapPo1, out x2, out y2);
            // The 40% and 30% pixels are mapped back to map points so that GetAngle measures the
            // local direction of the curve at that spot.
            ESRI.ArcGIS.Geometry.IPoint pFromPoint = (ESRI.ArcGIS.Geometry.IPoint)pDispTrans.ToMapPoint(x2, y2);
            pMapPo1 = new ESRI.ArcGIS.Geometry.PointClass();
            pCurve.QueryPoint(ESRI.ArcGIS.Geometry.esriSegmentExtension.esriNoExtension, 0.3, true, pMapPo1);
            pDispTrans.FromMapPoint(pMapPo1, out xa, out ya);
            ESRI.ArcGIS.Geometry.IPoint pToPoint = (ESRI.ArcGIS.Geometry.IPoint)pDispTrans.ToMapPoint(xa, ya);
            // len is the pixel distance between the 30% and 40% samples; each stroke extends len/2
            // on either side of its vertex, so its full length is len.
            double len = Math.Sqrt((xa - x2) * (xa - x2) + (ya - y2) * (ya - y2));
            double ang = MapCalculate.GetAngle(pFromPoint, pToPoint);
            // The two GetVertex calls differ only in their last flag, and they give the two
            // vertices that the paired strokes are centred on, using actualPointW and the 35%
            // sample.
            double[] Vertex1 = ScreenCalculate.GetVertex(xa, ya, x2, y2, x1, y1, actualPointW, true);
            double[] Vertex2 = ScreenCalculate.GetVertex(xa, ya, x2, y2, x1, y1, actualPointW, false);
            // Each stroke runs along ang, which is in degrees. The sine term carries the opposite
            // sign to the cosine term because screen y grows downward.
            resumeX = Vertex1[0] + len * 0.5 * Math.Cos(ang * Math.PI / 180);
            resumeY = Vertex1[1] - len * 0.5 * Math.Sin(ang * Math.PI / 180);
            pTempPoint = new PointF((float)resumeX, (float)resumeY);
            resumeX = Vertex1[0] - len * 0.5 * Math.Cos(ang * Math.PI / 180);
            resumeY = Vertex1[1] + len * 0.5 * Math.Sin(ang * Math.PI / 180);
            pTempPoint2 = new PointF((float)resumeX, (float)resumeY);
            resumeX = Vertex2[0] + len * 0.5 * Math.Cos(ang * Math.PI / 180);
            resumeY = Vertex2[1] - len * 0.5 * Math.Sin(ang * Math.PI / 180);
            pTempPoint3 = new PointF((float)resumeX, (float)resumeY);
            resumeX = Vertex2[0] - len * 0.5 * Math.Cos(ang * Math.PI / 180);
            resumeY = Vertex2[1] + len * 0.5 * Math.Sin(ang * Math.PI / 180);
            pLastPoint = new PointF((float)resumeX, (float)resumeY);
            // Each stroke is its own figure, so the two parallel strokes are not joined to each
            // other.
            crossPath.StartFigure();
            crossPath.AddLine(pTempPoint, pTempPoint2);
            crossPath.CloseFigure();
            crossPath.StartFigure();
            crossPath.AddLine(pTempPoint3, pLastPoint);
            crossPath.CloseFigure();
            // The second cross repeats the same construction near the other end, with x1,y1 at
            // 65%, x2,y2 at 70% and xa,ya at 60%.
            pCurve.QueryPoint(ESRI.ArcGIS.Geometry.esriSegmentExtension.esriNoExtension, 0.65, true, pMapPo1);
            pDispTrans.FromMapPoint(pMapPo1, out x1, out y1);
            pMapPo1 = new ESRI.ArcGIS.Geometry.PointClass();
            pCurve.QueryPoint(ESRI.ArcGIS.Geometry.esriSegmentExtension.esriNoExtension, 0.7, true, pMapPo1);
            pDispTrans.FromMapPoint(pMapPo1, out x2, out y2);
            pFromPoint = (ESRI.ArcGIS.Geometry.IPoint)pDispTrans.ToMapPoint(x2, y2);
            pMapPo1 = new ESRI.ArcGIS.Geometry.PointClass();
            pCurve.QueryPoint(ESRI.ArcGIS.Geometry.esriSegmentExtension.esriNoExtension, 0.6, true, pMapPo1);
            pDispTrans.FromMapPoint(pMapPo1, out xa, out ya);
            pToPoint = (ESRI.ArcGIS.Geometry.IPoint)pDispTrans.ToMapPoint(xa, ya);
            len = Math.Sqrt((xa - x2) * (xa - x2) + (ya - y2) * (ya - y2));
            ang = MapCalculate.GetAngle(pFromPoint, pToPoint);
            Vertex1 = ScreenCalculate.GetVertex(xa, ya, x2, y2, x1, y1, actualPointW, true);
            Vertex2 = ScreenCalculate.GetVertex(xa, ya, x2, y2, x1, y1, actualPointW, false);
            resumeX = Vertex1[0] + len * 0.5 * Math.Cos(ang * Math.PI / 180);
            resumeY = Vertex1[1] - len * 0.5 * Math.Sin(ang * Math.PI / 180);
            pTempPoint = new PointF((float)resumeX, (float)resumeY);
            resumeX = Vertex1[0] - len * 0.5 * Math.Cos(ang * Math.PI / 180);
            resumeY = Vertex1[1] + len * 0.5 * Math.Sin(ang * Math.PI / 180);
            pTempPoint2 = new PointF((float)resumeX, (float)resumeY);
            resumeX = Vertex2[0] + len * 0.5 * Math.Cos(ang * Math.PI / 180);
            resumeY = Vertex2[1] - len * 0.5 * Math.Sin(ang * Math.PI / 180);
            pTempPoint3 = new PointF((float)resumeX, (float)resumeY);
            resumeX = Vertex2[0] - len * 0.5 * Math.Cos(ang * Math.PI / 180);
            resumeY = Vertex2[1] + len * 0.5 * Math.Sin(ang * Math.PI / 180);
            pLastPoint = new PointF((float)resumeX, (float)resumeY);
            crossPath.StartFigure();
            crossPath.AddLine(pTempPoint, pTempPoint2);
            crossPath.CloseFigure();
            crossPath.StartFigure();
            crossPath.AddLine(pLastPoint, pTempPoint3);
            crossPath.CloseFigure();

            //将每个GraphicPath加入gPartCol
            MarkerLib.GraphPart graph = new MarkerLib.GraphPart();
            // The cross part is added before the dashed main line, and callers receive the parts
            // in this order.
            graph.GPath = crossPath;
            graph.GType = enumGraphType.Line;
            gPartCol.Add(graph);

            graph = new MarkerLib.GraphPart();
            graph.GPath = mainPath;
            graph.GType = enumGraphType.Line;
            gPartCol.Add(graph);

            // This value is a hundredth of the scaled length; it is kept only for curves from 400
            // to 1000 px, and the branches below fix it at 4 or 13 otherwise.
            actualPointW = (disToScene * ratio) / 100;
            double arrowRadio = 0;
            // arrowRadio is the fraction of the curve passed to DrawArrow. Under 400 px it leaves
            // 12 px after it: for 300 px that is 1 - 12/300 = 0.96. Over 1000 px it leaves 40 px:
            // for 1200 px that is about 0.967. In between it is a fixed 0.97.
            if (disToScene < 400)
            {
                arrowRadio = 1 - (12 / disToScene);

                actualPointW = 4;
            }
            else if (disToScene > 1000)
            {
                arrowRadio = 1 - (40 / disToScene);
                actualPointW = 13;
            }
            else
            {
                arrowRadio = 0.97;

            }

            // DrawArrow builds the arrow head from the curve and is added as the last part.
            MarkerLib.GraphPart arrowGp = MapCalculate.DrawArrow(pCurve, pDispTrans, actualPointW, arrowRadio);
            gPartCol.Add(arrowGp);
            return gPartCol;
        }

        /// <summary>
        /// Screen-point input gives no geometry for this symbol; this method always returns null.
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
                return 10;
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
