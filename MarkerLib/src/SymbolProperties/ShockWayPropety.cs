/*
 * Builds a seven-vertex arrow outline from a start point and a tip, then renders it as one line
 * part. Calculate takes the tip from the second control point, or from the mouse point while only
 * one point is placed. It computes the vertices in screen pixels with ScreenCalculate.GetVertex
 * and maps them back through pPtToCol1. GetGraphParts wraps the resulting geometry in a single
 * line part.
 */
using System;
using ESRI.ArcGIS.Geometry;
using System.Drawing;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Carto;
namespace MarkerLib.SymbolProperties
{
    /// <summary>
    /// 突击方向属性类
    /// </summary>
    [Serializable]
    public class ShockWayPropety : BaseProperty
    {
        public override int MaxPointCount
        {
            get { return 2; }
        }
        public override int MinPointCount
        {
            get { return 1; }
        }
        public override IGeometry Calculate(IActiveView pActiveView, IPoint mouseMovePoint)
        {
            IPointCollection pc = this.ControlPoints;
            IPolyline artyPolyline = new PolylineClass();
            IGeometry geo = null;
            IDisplayTransformation ScreenTrans = pActiveView.ScreenDisplay.DisplayTransformation;
            System.Drawing.Point[] pPt = new System.Drawing.Point[2];//用于存放起始点的屏幕点坐标的点数组
            System.Drawing.Point[] pPts = new System.Drawing.Point[7];
            //将符号标绘的每个点转换为符号显示的二维坐标，并构成采用屏幕坐标表示的点数组
            IPoint pPnt1;
            int x1 = 0, y1 = 0;
            // While only the first control point exists, the live mouse point serves as the tip,
            // so the symbol follows the cursor during placement.
            if (pc.PointCount == 1)
            {
                pPnt1 = pc.get_Point(0);
                ScreenTrans.FromMapPoint(pPnt1, out x1, out y1);
                pPt[0] = new Point(x1, y1);
                ScreenTrans.FromMapPoint(mouseMovePoint, out x1, out y1);
                pPt[1] = new Point(x1, y1);
                // artyPolyline is a straight map-space line from start to tip, used only to find
                // the point four fifths of the way along it.
                artyPolyline.FromPoint = pPnt1;
                artyPolyline.ToPoint = mouseMovePoint;
            }
            else
            {
                pPnt1 = pc.get_Point(0);
                ScreenTrans.FromMapPoint(pPnt1, out x1, out y1);
                pPt[0] = new Point(x1, y1);
                IPoint pPnt2 = pc.get_Point(1);
                ScreenTrans.FromMapPoint(pPnt2, out x1, out y1);
                pPt[1] = new Point(x1, y1);
                artyPolyline.FromPoint = pPnt1;
                artyPolyline.ToPoint = pPnt2;
            }
            // Screen distance in pixels from start to tip. Every vertex offset below is a fraction
            // of it, so the shape scales with the arrow's length.
            double distan = Math.Sqrt((double)((pPt[0].X - pPt[1].X) * (pPt[0].X - pPt[1].X) +
                (pPt[0].Y - pPt[1].Y) * (pPt[0].Y - pPt[1].Y)));
            // The true and false calls give the two vertices around the start point at distan / 3,
            // which become the first and last vertices. For distan = 300 that offset is 100.
            double[] THC = ScreenCalculate.GetVertex((double)pPt[0].X, (double)pPt[0].Y, (double)pPt[1].X, (double)pPt[1].Y,
                (double)pPt[0].X, (double)pPt[0].Y, distan / 3, true);
            double[] THC2 = ScreenCalculate.GetVertex((double)pPt[0].X, (double)pPt[0].Y, (double)pPt[1].X, (double)pPt[1].Y,
                (double)pPt[0].X, (double)pPt[0].Y, distan / 3, false);
            pPts[0] = new Point((int)THC[0], (int)THC[1]);
            pPts[6] = new Point((int)THC2[0], (int)THC2[1]);


            IPoint pPnt1_2 = new PointClass();

            // The head is built at the 4/5 point. Passing true makes the 4/5 a fraction of the
            // line's length rather than a distance.
            artyPolyline.QueryPoint(esriSegmentExtension.esriNoExtension, (double)4 / 5, true, pPnt1_2);
            ScreenTrans.FromMapPoint(pPnt1_2, out x1, out y1);

            // The outer head corners use distan / 2 (150 for distan = 300) and go to indexes 2 and
            // 4.
            THC = ScreenCalculate.GetVertex(
                         (double)pPt[0].X, (double)pPt[0].Y, (double)pPt[1].X, (double)pPt[1].Y,
                         (double)x1, (double)y1, distan / 2, true);
            THC2 = ScreenCalculate.GetVertex(
                        (double)pPt[0].X, (double)pPt[0].Y, (double)pPt[1].X, (double)pPt[1].Y,
                        (double)x1, (double)y1, distan / 2, false);
            pPts[2] = new Point((int)THC[0], (int)THC[1]);
            pPts[4] = new Point((int)THC2[0], (int)THC2[1]);

            // The inner corners use distan / 5 (60 for distan = 300) and go to indexes 1 and 5,
            // beside the head corners.
            THC = ScreenCalculate.GetVertex(
                     (double)pPt[0].X, (double)pPt[0].Y, (double)pPt[1].X, (double)pPt[1].Y,
                     (double)x1, (double)y1, distan / 5, true);
            THC2 = ScreenCalculate.GetVertex(
                     (double)pPt[0].X, (double)pPt[0].Y, (double)pPt[1].X, (double)pPt[1].Y,
                     (double)x1, (double)y1, distan / 5, false);
            pPts[1] = new Point((int)THC[0], (int)THC[1]);
            pPts[5] = new Point((int)THC2[0], (int)THC2[1]);

            // The tip is the middle vertex, between the head corners at indexes 2 and 4.
            pPts[3] = pPt[1];

            // The vertices go back through the same screen transformation that produced them,
            // giving a map-space polyline in array order.
            geo = (IPolyline)pPtToCol1(pPts, ScreenTrans);
            return geo;
        }
        /// <summary>
        /// 获取所有的绘图部分
        /// </summary>
        /// <param name="geometry">图标几何对象</param>
        /// <param name="trans">坐标转换</param>
        public override GraphPartCollections GetGraphParts(IGeometry geometry, ITransformation trans, float ratio)
        {
            GraphPartCollections gparts = new GraphPartCollections();
            // The whole outline is one line part, with 4 × ratio passed to GetLinePart.
            gparts.Add(this.GetLinePart(geometry, trans as IDisplayTransformation, (float)4 * ratio));
            return gparts;
        }

        /// <summary>
        /// Each screen point becomes a map point via ToMapPoint. Passing Missing for both the
        /// before and after arguments of AddPoint appends it, so the array order is kept.
        /// </summary>
        private IPointCollection pPtToCol1(Point[] pPts, IDisplayTransformation pDisplayTransformation)
        {
            IPointCollection pPointCollection = new PolylineClass();
            object Missing = System.Type.Missing;
            for (int i = 0; i < pPts.Length; i++)
            {
                IPoint pPoint = new PointClass();
                pPoint = pDisplayTransformation.ToMapPoint(pPts[i].X, pPts[i].Y);
                pPointCollection.AddPoint(pPoint, ref Missing, ref Missing);
            }
            return pPointCollection;
        }
        /// <summary>
        /// Converts each point of the collection to a screen point with MapCalculate.TransforPoint,
        /// keeping the collection's order and count.
        /// </summary>
        private Point[] Pctopts(IPointCollection pc, IDisplayTransformation screenTrans)
        {
            System.Drawing.Point[] pPt = new System.Drawing.Point[pc.PointCount];
            for (int i = 0; i < pc.PointCount; i++)
            {
                pPt[i] = MapCalculate.TransforPoint(pc.get_Point(i), screenTrans);
            }
            return pPt;
        }
    }
}
