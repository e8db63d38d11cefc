/*
 * Builds a single hollow arrow as one polyline from map-space control points. The control points,
 * plus an optional trailing point, are converted to screen pixels and interpolated by
 * ArrowCommonClass, which also computes the arrowhead vertices in pixel space. The shaft is then
 * rebuilt from the original map points and smoothed, and the head vertices are converted back to
 * map coordinates and appended. DrawSingleHollowArrow caches the display transformation in a
 * field, and pPtToCol relies on it being set first.
 */
using System;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Carto;
using System.Drawing;

namespace MarkerLib.Classes
{
    public class SingleHollowArrowClass // 单空心箭头类
    {
        /// <summary>
        /// Control points in screen pixels, in input order, with the optional extra point last.
        /// </summary>
        private Point[] m_CtrlPts;
        private Point[] pts = null;
        private Point[] pv = null;
        private IDisplayTransformation pDisplayTransformation = null;

        public SingleHollowArrowClass()
        {
            // Head vertices start as a five-slot array and are passed by reference to the head
            // helper.
            pv = new Point[5];
        }

        public IGeometry DrawSingleHollowArrow(IActiveView pAV,
            IPointCollection pc, IPoint ptf)
        {
            IGeometry geom = null;
            int nCount = 0;

            try
            {

                // A non-null ptf adds one slot and becomes the arrow tip, so three points plus ptf
                // give nCount 4.
                if (ptf == null)
                {
                    nCount = pc.PointCount;
                }
                else
                {
                    nCount = pc.PointCount + 1;
                }
                m_CtrlPts = new Point[nCount];


                int x = 0;
                int y = 0;

                pDisplayTransformation = pAV.ScreenDisplay.DisplayTransformation;

                for (int i = 0; i < pc.PointCount; i++)
                {
                    IPoint pPoint = pc.get_Point(i);
                    ArrowCommonClass.FromMapPoint(pDisplayTransformation, ref pPoint, ref x, ref y);
                    m_CtrlPts[i] = new Point(x, y);
                }

                if (ptf != null)
                {
                    ArrowCommonClass.FromMapPoint(pDisplayTransformation, ref ptf, ref x, ref y);
                    m_CtrlPts[nCount - 1] = new Point(x, y);
                }

                double tailLength = 0;
                tailLength = ArrowCommonClass.PathLen(m_CtrlPts);
                //求箭头尾部内插点数组
                ArrowCommonClass.CalInterPoints(m_CtrlPts, nCount, ref pts);


                //绘制箭头部分的坐标
                ArrowCommonClass.HollowArrowHead(pts[(pts.Length * 19) / 20], m_CtrlPts[nCount - 1], 20, (1.0 / 6) * Math.PI, 0.5 * Math.PI, (1.0 / 60) * Math.PI, ref pv);

                // The head is anchored between the interpolated point at 19/20 of pts (index 95 of
                // 100) and the last control point.
                ISegmentCollection geomcoll = new PolylineClass();

                // The shaft uses the map points themselves, so it ends where the head was aimed.
                IPolyline pPolyline = PCToLine(pc, pAV, ptf);
                pPolyline.Smooth(0);
                geomcoll.AddSegmentCollection(pPolyline as ISegmentCollection);
                pPolyline = pPtToCol(pv);
                geomcoll.AddSegmentCollection(pPolyline as ISegmentCollection);

                IPolyline pLine = geomcoll as IPolyline;

                geom = pLine;
            }
            catch (Exception exc)
            {
                // On any failure geom stays null, so callers must check the result.
                Console.Write(exc.Message);
            }

            return geom;
        }

        /// <summary>
        /// Converts pixel points back to map points through the cached pDisplayTransformation,
        /// which is null until DrawSingleHollowArrow sets it.
        /// </summary>
        private IPolyline pPtToCol(Point[] pPts)
        {
            IPointCollection pPointCollection;
            IPolyline pPolyline = null;
            pPointCollection = new PolylineClass();
            object Missing = Type.Missing;
            IPoint pPoint;
            for (int i = 0; i < pPts.Length; i++)
            {
                pPoint = new PointClass();
                pPoint = pDisplayTransformation.ToMapPoint(pPts[i].X, pPts[i].Y);
                pPointCollection.AddPoint(pPoint, ref Missing, ref Missing);
            }
            pPolyline = pPointCollection as IPolyline;
            return pPolyline;
        }

        /// <summary>
        /// Copies points in the same order as m_CtrlPts and appends pt last, so the shaft's end
        /// matches the tip used for the head.
        /// </summary>
        private IPolyline PCToLine(IPointCollection pPC, IActiveView pAV, IPoint pt)
        {
            IPointCollection pColl = null;
            pColl = new PolylineClass();
            object Missing = Type.Missing;
            IPoint pPoint = null;



            for (int i = 0; i < pPC.PointCount; i++)
            {
                pPoint = pPC.get_Point(i);
                pColl.AddPoint(pPoint, ref Missing, ref Missing);
            }

            if (pt != null)
            {
                pColl.AddPoint(pt, ref Missing, ref Missing);
            }

            IPolyline polyLine2 = pColl as IPolyline;
            return polyLine2;
        }

    }
}
