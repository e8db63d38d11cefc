/*
 * Builds the preview geometry for a symbol being drawn, from its control points plus the current
 * mouse point. DrawSmoothPng picks the shape from the point count and the requested geometry type.
 * For polygons it hands the points to PCToPgn, which appends the moving point and closes the ring.
 * Smoothing is applied to the finished shape only when BolSmooth is set.
 */
using System;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Display;
using System.Drawing.Drawing2D;

namespace MarkerLib.Classes
{
    /// <summary>
    /// 多边形基类，面类
    /// </summary>
    public class SmoothPolygonClass
    {
        public SmoothPolygonClass()
        {
        }
        /// <summary>
        /// 绘制底图的方法
        /// </summary>
        /// <param name="pActiveView">地图视图</param>
        /// <param name="pPointCollection">pPointCollection点集</param>
        /// <param name="movePoint">movePoint移动点动态绘图点</param>
        /// <param name="pGeoType">pGeoType绘图类型</param>
        /// <param name="BolSmooth">绘图是否圆滑</param>
        /// <returns></returns>
        public IGeometry DrawSmoothPng(IActiveView pActiveView, IPointCollection pPointCollection, IPoint movePoint, ESRI.ArcGIS.Geometry.esriGeometryType pGeoType, bool BolSmooth)
        {
  
         IPolygon Polygon = null ;
         IPolyline Polyline = null ;

         IGeometry  pgeoRe=null ;
    
  
                // With one control point the result is always a straight two-point polyline to
                // movePoint, even when a polygon was requested.
                if (pPointCollection.PointCount == 1)
                {
                    IPoint pPoint = new PointClass();
                    pPoint =pPointCollection.get_Point(0);
                    Polyline =new PolylineClass();
                    Polyline.FromPoint  = pPoint;
                    Polyline.ToPoint  =movePoint;
                    pgeoRe = (IGeometry)Polyline ;                    
                }
                else
                {
                    // For two or more points only the polyline and polygon types produce a result;
                    // any other geometry type leaves pgeoRe null.
                    if (pGeoType == esriGeometryType.esriGeometryPolyline)
                    {
                        Polyline = new PolylineClass();
                        Polyline = MapCalculate.PCToLine(pPointCollection, pActiveView, movePoint);

                        if (BolSmooth)
                        {
                            Polyline.Smooth(0); //圆滑折线
                        }
                        pgeoRe = (IGeometry)Polyline;
                    }
                    else if (pGeoType == esriGeometryType.esriGeometryPolygon)
                    {
                        Polygon  = new PolygonClass();
                        
                        Polygon = PCToPgn(pPointCollection, pActiveView, movePoint);

                        if (BolSmooth)
                        {
                            Polygon.Smooth(0); //圆滑面
                        }
                        pgeoRe = (IGeometry)Polygon;
                    }                   
                }
                return pgeoRe;
                      
        }

        /// <summary>
        /// 将点集转为面的方法
        /// </summary>
        /// <param name="pPC">点集</param>
        /// <returns></returns>
        private IPolygon PCToPgn(IPointCollection pPC, IActiveView pAV, IPoint pt)
        {
            // Points are added to a new polygon, not to pPC.
            IPointCollection  pPC1 = null;
            pPC1 = new PolygonClass();

            //空变量
            object m_MissingValue = System.Type.Missing;

            for (int i = 0; i < pPC.PointCount; i++)
            {
                IPoint pPoint = pPC.get_Point(i);
                pPC1.AddPoint(pPoint, ref m_MissingValue, ref m_MissingValue);
            }
            // A null pt skips the moving vertex, so the ring is built from the control points
            // alone.
            if (pt != null)
            {
                pPC1.AddPoint(pt, ref m_MissingValue, ref m_MissingValue);
            }
            // Repeating the first point closes the ring: control points A and B with moving point
            // M give A, B, M, A.
            pPC1.AddPoint(pPC.get_Point(0), ref m_MissingValue, ref m_MissingValue);
            IPolygon pPolygon = (IPolygon)pPC1 as IPolygon;

            return pPolygon;            
        }
    }
}
