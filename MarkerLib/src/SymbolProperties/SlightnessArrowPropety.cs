/*
 * Builds a two-point arrow outline whose shape is computed in screen pixels and stored back as a
 * map-space polyline. Calculate takes the start and the end, using the mouse position as the end
 * while only one point is placed. It works out seven outline vertices from the screen length
 * between those points and converts them back with pPtToCol1. GetGraphParts draws that polyline as
 * a single line part. One or two control points are allowed.
 */
using System;
using System.Drawing.Drawing2D;
using System.Drawing;
using Microsoft.Win32;


using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;


using MarkerLib.UC;
using MarkerLib.MarkerProperties;
using MarkerLib.Classes;

namespace MarkerLib.SymbolProperties
{
    [Serializable]
    public class SlightnessArrowPropety : BaseProperty
    {

        /// <summary>
        /// 最大点数
        /// </summary>
        public override int MaxPointCount
        {
            get
            {
                return 2;
            }
        }

        /// <summary>
        /// 最小点数
        /// </summary>
        public override int MinPointCount
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// 根据坐标集合得到几何图形
        /// </summary>
        /// <returns></returns>
        public override IGeometry Calculate(ESRI.ArcGIS.Carto.IActiveView pActiveView, IPoint mouseMovePoint)
        {
            //建立三个顶点的集合
            IPointCollection pPC = ControlPoints;
            IPolyline pPL = new PolylineClass();
            IGeometry geo = null;

            // pActiveView must be non-null, since its screen display supplies the transformation
            // used in both directions. With two control points the mouse position is ignored.
            IDisplayTransformation pDisplayTransformation = pActiveView.ScreenDisplay.DisplayTransformation;
            Point[] myPoints = new Point[2];
            Point[] pPts = new Point[7];
            IPoint pPoint;
            int X = 0;
            int Y = 0;

            if (pPC.PointCount == 1)
            {
                pPoint = pPC.get_Point(0);
                pDisplayTransformation.FromMapPoint(pPoint, out X, out Y);
                myPoints[0] = new Point(X, Y);

                pDisplayTransformation.FromMapPoint(mouseMovePoint, out X, out Y);
                myPoints[1] = new Point(X, Y);

                pPL.FromPoint = pPoint;
                pPL.ToPoint = mouseMovePoint;
            }
            else
            {
                pPoint = pPC.get_Point(0);
                pDisplayTransformation.FromMapPoint(pPoint, out X, out Y);
                myPoints[0] = new Point(X, Y);
                pPL.FromPoint = pPoint;

                pPoint = pPC.get_Point(1);
                pDisplayTransformation.FromMapPoint(pPoint, out X, out Y);
                myPoints[1] = new Point(X, Y);
                pPL.ToPoint = pPoint;
            }

            // Every width is a fraction of dLength, the screen distance from start to end. The
            // offsets are dLength / 8 at the start, dLength / 15 at 83% of the line and dLength /
            // 65 at 90%. For dLength 130 they come to 16.25, about 8.7 and 2 pixels.
            double dLength = Math.Sqrt((double)(myPoints[0].X - myPoints[1].X) * (myPoints[0].X - myPoints[1].X) + (myPoints[0].Y - myPoints[1].Y) * (myPoints[0].Y - myPoints[1].Y));
            // Side flag true fills indices 0, 1 and 2, false fills 6, 5 and 4, and the end point
            // sits at 3. The array therefore runs from a base corner to the narrow neck at 90%,
            // back to the wider barb at 83%, to the tip, and down the other side.
            double[] points = ScreenCalculate.GetVertex(myPoints[0].X, myPoints[0].Y, myPoints[1].X, myPoints[1].Y, myPoints[0].X, myPoints[0].Y, dLength / 8, true);
            double[] points1 = ScreenCalculate.GetVertex(myPoints[0].X, myPoints[0].Y, myPoints[1].X, myPoints[1].Y, myPoints[0].X, myPoints[0].Y, dLength / 8, false);
            pPts[0] = new Point((int)points[0], (int)points[1]);
            pPts[6] = new Point((int)points1[0], (int)points1[1]);

            IPoint pPoint1 = new PointClass();
            // QueryPoint takes a normalized fraction here, so 0.83 and 0.9 are proportions of the
            // map line pPL before conversion to screen.
            pPL.QueryPoint(esriSegmentExtension.esriNoExtension, 0.83, true, pPoint1);
            pDisplayTransformation.FromMapPoint(pPoint1, out X, out Y);
            points = ScreenCalculate.GetVertex(myPoints[0].X, myPoints[0].Y, myPoints[1].X, myPoints[1].Y, X, Y, dLength / 15, true);
            points1 = ScreenCalculate.GetVertex(myPoints[0].X, myPoints[0].Y, myPoints[1].X, myPoints[1].Y, X, Y, dLength / 15, false);

            pPts[2] = new Point((int)points[0], (int)points[1]);
            pPts[4] = new Point((int)points1[0], (int)points1[1]);

            pPL.QueryPoint(esriSegmentExtension.esriNoExtension, 0.9, true, pPoint1);
            pDisplayTransformation.FromMapPoint(pPoint1, out X, out Y);
            points = ScreenCalculate.GetVertex(myPoints[0].X, myPoints[0].Y, myPoints[1].X, myPoints[1].Y, X, Y, dLength / 65, true);
            points1 = ScreenCalculate.GetVertex(myPoints[0].X, myPoints[0].Y, myPoints[1].X, myPoints[1].Y, X, Y, dLength / 65, false);

            pPts[1] = new Point((int)points[0], (int)points[1]);
            pPts[5] = new Point((int)points1[0], (int)points1[1]);

            pPts[3] = myPoints[1];
            geo = (IPolyline)pPtToCol1(pPts, pDisplayTransformation);

            return geo;
        }

        /// <summary>
        /// 绘制方法
        /// </summary>
        /// <param name="geometry"></param>
        /// <param name="trans"></param>
        /// <param name="ratio"></param>
        /// <returns></returns>
        public override GraphPartCollections GetGraphParts(IGeometry geometry, ITransformation trans, float ratio)
        {
            // Everything is drawn by the inherited GetLinePart called with 4 * ratio, giving a
            // single part.
            GraphPartCollections pGraphPartCol = new GraphPartCollections();
            pGraphPartCol.Add(GetLinePart(geometry, trans as IDisplayTransformation, 4 * ratio));

            return pGraphPartCol;
        }

        //专为变化箭头设计
        private IPointCollection pPtToCol1(Point[] pPts, IDisplayTransformation pDisplayTransformation)
        {
            // Converts each screen point back to map coordinates with ToMapPoint and appends them
            // in array order, so the polyline keeps the 0..6 vertex order Calculate built.
            IPointCollection lpc = new PolylineClass();
            object opt = Type.Missing;
            for (int i = 0; i < pPts.Length; i++)
            {
                IPoint lp = new PointClass();
                lp = pDisplayTransformation.ToMapPoint(pPts[i].X, pPts[i].Y);
                lpc.AddPoint(lp, ref opt, ref opt);
            }
            return lpc;
        }

        /// <summary>
        /// 坐标集合转化为Point[]数组
        /// </summary>
        /// <param name="pc">坐标集合</param>
        /// <returns></returns>
        private Point[] Pctopts(IPointCollection pc, IDisplayTransformation screenTrans)
        {
            // Maps each vertex to screen with MapCalculate.TransforPoint, keeping index order; an
            // empty collection gives an empty array.
            Point[] pptemp = new Point[pc.PointCount];

            for (int i = 0; i < pc.PointCount; i++)
            {
                pptemp[i] = MapCalculate.TransforPoint(pc.get_Point(i), screenTrans);
            }
            return pptemp;
        }


    }
}
