/*
 * Builds a polyline for a drawn symbol from map control points. DrawAbatis converts the points,
 * plus an optional trailing moving point, to screen pixels. It resamples them along the path,
 * turns every resampled segment into four points and smooths the result through CalBSplinePoint.
 * The ArrowCommonClass helpers do all the screen-space geometry, and pPtToCol1 and PCToLine
 * convert the smoothed pixels back into a map polyline. m_CtrlPts is overwritten on each call.
 */
using System;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;
using System.Drawing;
using System.Drawing.Drawing2D;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;

namespace MarkerLib.Classes
{
    public class AbatisClass
    {
        /// <summary>
        /// Screen-pixel copies of the control points from the most recent DrawAbatis call, with the
        /// moving point last when one was given.
        /// </summary>
        private Point[] m_CtrlPts;
        public AbatisClass()
        {
        }
        ///<summary>
        /// 绘制鹿砦
        /// </summary>
        /// <param name="pActiveView"></param>
        /// <param name="pPointCollection"></param>
        /// <param name="movePoint"></param> 
        /// <param name="IsSmooth"></param>
        /// <returns></returns>
        public IGeometry DrawAbatis(IActiveView pActiveView, IPointCollection pPointCollection, IPoint movePoint, bool IsSmooth)
        {
            IPolyline pGeometry = null;
            IGeometry retGeometry;
            double dVertST;
            int X = 0, Y = 0;
            ITransformation pTrans = (pActiveView.ScreenDisplay).DisplayTransformation;
            // A non-null movePoint adds one slot so that position is drawn as the final vertex.
            if (movePoint != null)
            {
                m_CtrlPts = new Point[pPointCollection.PointCount + 1];
            }
            else
            {
                m_CtrlPts = new Point[pPointCollection.PointCount];
            }
            for (int p = 0; p < pPointCollection.PointCount; p++)
            {
                IPoint pPtTemp = pPointCollection.get_Point(p);
                ArrowCommonClass.FromMapPoint(pTrans, ref pPtTemp, ref X, ref Y);
                m_CtrlPts[p] = new System.Drawing.Point(X, Y);


            }
            if (movePoint != null)
            {
                ArrowCommonClass.FromMapPoint(pTrans, ref movePoint, ref X, ref Y);
                m_CtrlPts[pPointCollection.PointCount] = new System.Drawing.Point(X, Y);
            }
            double PathLen = ArrowCommonClass.PathLen(m_CtrlPts);

            //插值减少点数
            Point[] pInterPoints = new Point[Math.Max(2, (int)PathLen / 30)];
            // pInterPoints was sized at one point per 30 pixels of path, with at least two: a
            // 300-pixel path gives 10 and a 45-pixel path gives 2. CalInterPoints fills it by
            // reference from all the control points.
            ArrowCommonClass.CalInterPoints(
            m_CtrlPts.Length,
                2,
                m_CtrlPts,
                ref pInterPoints,
                        pInterPoints.Length);
            Point pt1 = new Point();
            Point pt2 = new Point();
            Point[] PPTemp = new Point[pInterPoints.Length];

            double PathLen1 = ArrowCommonClass.PathLen(pInterPoints);
            // PPTemp starts at the first control point, and each later entry i is the path point
            // at fraction i/n of the resampled path length. With n = 10, entry 3 sits at 30% and
            // the last entry at 90%, not at the path end.
            PPTemp[0] = m_CtrlPts[0];
            for (int i = 1; i < pInterPoints.Length; i++)
            {
                ArrowCommonClass.CalPathPerpenPoints(pInterPoints, (double)i / pInterPoints.Length * PathLen1, 0, ref pt1, ref pt2, true);
                
                PPTemp[i] = pt2;
            }
            // Each of the n-1 segments between consecutive PPTemp entries contributes four points,
            // hence n*4-4 slots.
            Point[] pp1 = new Point[pInterPoints.Length * 4 - 4];
            dVertST = 10;
            for (int i = 0; i < PPTemp.Length - 1; i++)
            {
                // The third and fourth arguments below are scaled by the segment length L:
                // 0.75L/2L goes to slot 1, 0.25L/2L to slot 3 and 0.5L/3L to slot 2. A 30-pixel
                // segment therefore uses 22.5/60, 7.5/60 and 15/90.
                dVertST = ArrowCommonClass.Length(PPTemp[i], PPTemp[i + 1]);

                pp1[i * 4] = PPTemp[i];
                ArrowCommonClass.CalLinePerpenPoints(PPTemp[i], PPTemp[i + 1], dVertST * 0.75, dVertST * 2.0, ref pt1, ref pt1, true);
                pp1[i * 4 + 1] = pt1;
                ArrowCommonClass.CalLinePerpenPoints(PPTemp[i], PPTemp[i + 1], dVertST * 0.25, dVertST * 2.0, ref pt1, ref pt1, true);
                pp1[i * 4 + 3] = pt1;
                ArrowCommonClass.CalLinePerpenPoints(PPTemp[i], PPTemp[i + 1], dVertST * 0.5, dVertST * 3, ref pt1, ref pt1, true);
                pp1[i * 4 + 2] = pt1;
            }
            Point[] pp = null;
            // pp starts as null and is set by reference from the four-per-segment points.
            ArrowCommonClass.CalBSplinePoint(pp1, pp1.Length, ref pp);
            // When IsSmooth is false no polyline is built and the method returns null.
            if (IsSmooth == true)
            {
                pGeometry = PCToLine(pPtToCol1(pp, pActiveView.ScreenDisplay.DisplayTransformation), pActiveView, null);
            }
            retGeometry = pGeometry;
            return retGeometry;
        }
        /// <summary>
        /// Point[]===>IPoint[]
        /// </summary>
        /// <param name="pPts"></param>
        /// <param name="pDisplayTransformation"></param>
        /// <returns></returns>
        IPoint[] pPtToPtArr(Point[] pPts, IDisplayTransformation pDisplayTransformation)
        {
            IPoint[] pPointArr = new PointClass[pPts.Length];
            object missing = Type.Missing;
            for (int i = 0; i < pPts.Length; i++)
            {
                IPoint pPoint = new PointClass();
                pPoint = pDisplayTransformation.ToMapPoint(pPts[i].X, pPts[i].Y);
                pPointArr[i] = new PointClass();
                pPointArr[i].PutCoords(pPoint.X, pPoint.Y);
            }
            return pPointArr;
            
        }
        private IPolyline PCToLine(IPointCollection pPC, IActiveView pAV, IPoint pt)
        {
            IElement element = new LineElementClass();
            IPointCollection PointCol = new PolylineClass();
            object missing = Type.Missing;
            for (int i = 0; i < pPC.PointCount; i++)
            {
                IPoint Point = pPC.get_Point(i);
                PointCol.AddPoint(Point, ref missing, ref missing); ;
            }
            if (pt != null)
            {
                PointCol.AddPoint(pt, ref missing, ref missing);
            }
            IPolyline pPolyLine = PointCol as IPolyline;
            return pPolyLine;
        }
        /// <summary>
        /// Point[]===>IPointCollection
        /// </summary>
        /// <param name="pPts"></param>
        /// <param name="pDisplayTransformation"></param>
        /// <returns></returns>
        IPointCollection pPtToCol1(Point[] pPts, IDisplayTransformation pDisplayTransformation)
        {
            IPointCollection pPointColl = new PolylineClass();
            object missing = Type.Missing;
            for (int i = 0; i < pPts.Length; i++)
            {
                IPoint pPoint = new PointClass();
                pPoint = pDisplayTransformation.ToMapPoint(pPts[i].X, pPts[i].Y);
                pPointColl.AddPoint(pPoint, ref missing, ref missing);
            }
            return pPointColl;
        }
    }
}
