/*
 * Static geometry utilities built on ArcObjects interfaces. They cover set operations
 * (intersection, difference, union, buffer) through ITopologicalOperator, spatial tests through
 * IRelationalOperator, conversions between points, envelopes, polylines and polygons, simple
 * measurements, and temporary highlighting on a screen display. The class holds no state, but
 * several helpers (the intersection, union and buffer helpers, ReverseOrientation,
 * SimplifyGeometry) simplify or reorient the geometries passed to them in place, so callers see
 * those changes. The polygon/polyline converters dispatch on part count to a single-part segment
 * copier or a recursive multi-part builder. FlashGeometry brackets drawing with StartDrawing and
 * FinishDrawing, and each flash helper draws twice with an inverting raster op so the second draw
 * erases the first.
 */
using System;
using System.Collections.Generic;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.DataSourcesFile;
using ESRI.ArcGIS.Geodatabase;
using System.Reflection;
using System.Threading;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.ADF;
using ESRI.ArcGIS.esriSystem;
namespace Elredex.GIS.Desktop.Utility
{
    public class GeometryHelper
    {

        /// <summary>
        ///求相交几何
        /// </summary>
        /// <param name="pSrcGeometry"></param>
        /// <param name="pClipGeometry"></param>
        /// <returns></returns>
        public static IGeometry GetIntersectGeometry(IGeometry pSrcGeometry, IGeometry pClipGeometry)
        {
            // Null in either argument gives null before any simplification runs, so nothing is
            // modified in that case.
            if (pSrcGeometry == null || pClipGeometry == null)
                return null;
            // The clip geometry acts as the operator and the source as the argument; both are
            // simplified in place before intersecting, so the caller's geometries are changed by
            // this call.
            ITopologicalOperator topo = pClipGeometry as ITopologicalOperator;
            ITopologicalOperator pSrctopo = pSrcGeometry as ITopologicalOperator;
            topo.Simplify();
            pSrctopo.Simplify();
            IGeometry pIntersectGeometry = null;
            // The output dimension follows the source type: points and multipoints give
            // 0-dimension results, lines and polylines 1-dimension, polygons 2-dimension. For a
            // polygon source and a polygon clip the result is their shared area.
            if (pSrcGeometry.GeometryType == esriGeometryType.esriGeometryPoint || pSrcGeometry.GeometryType == esriGeometryType.esriGeometryMultipoint)
                pIntersectGeometry = topo.Intersect(pSrcGeometry, esriGeometryDimension.esriGeometry0Dimension);
            else if (pSrcGeometry.GeometryType == esriGeometryType.esriGeometryPolyline || pSrcGeometry.GeometryType == esriGeometryType.esriGeometryLine)
                pIntersectGeometry = topo.Intersect(pSrcGeometry, esriGeometryDimension.esriGeometry1Dimension);
            else if (pSrcGeometry.GeometryType == esriGeometryType.esriGeometryPolygon)
                pIntersectGeometry = topo.Intersect(pSrcGeometry, esriGeometryDimension.esriGeometry2Dimension);

            // Stays null when the source type matched none of the branches, for example an
            // envelope.
            return pIntersectGeometry;
        }



        /// <summary>
        ///求相交几何
        /// </summary>
        /// <param name="pSrcGeometry"></param>
        /// <param name="pClipGeometry"></param>
        /// <returns></returns>
        public static IGeometry GetIntersectGeometry1(IGeometry pSrcGeometry, IGeometry pClipGeometry)
        {
            if (pSrcGeometry == null || pClipGeometry == null)
                return null;
            ITopologicalOperator pTopoClip = pClipGeometry as ITopologicalOperator;
            ITopologicalOperator pTopoSrc = pSrcGeometry as ITopologicalOperator;
            // Works on the boundaries of both inputs rather than the geometries themselves. For
            // two polygons the boundaries are polylines, so the 1-dimension branch returns the
            // line pieces where the outlines coincide, not the shared area. The inputs are not
            // simplified here; only the derived boundaries are.
            IGeometry pGeoClip = pTopoClip.Boundary;
            IGeometry pGeoSrc = pTopoSrc.Boundary;
            ITopologicalOperator pClipTopoOpe = pGeoClip as ITopologicalOperator;
            ITopologicalOperator pSrcTopoOpe = pGeoSrc as ITopologicalOperator;

            pClipTopoOpe.Simplify();
            pSrcTopoOpe.Simplify();

            IGeometry pIntersectGeometry = null;
            // The branch is chosen from the boundary's type, which differs from the input's type;
            // a type matching no branch leaves the result null.
            if (pGeoSrc.GeometryType == esriGeometryType.esriGeometryPoint || pSrcGeometry.GeometryType == esriGeometryType.esriGeometryMultipoint)
                pIntersectGeometry = pClipTopoOpe.Intersect(pGeoSrc, esriGeometryDimension.esriGeometry0Dimension);
            else if (pGeoSrc.GeometryType == esriGeometryType.esriGeometryPolyline)
                pIntersectGeometry = pClipTopoOpe.Intersect(pGeoSrc, esriGeometryDimension.esriGeometry1Dimension);
            else if (pGeoSrc.GeometryType == esriGeometryType.esriGeometryPolygon)
                pIntersectGeometry = pClipTopoOpe.Intersect(pGeoSrc, esriGeometryDimension.esriGeometry2Dimension);
            return pIntersectGeometry;
        }


        /// <summary>
        /// 求差集
        /// </summary>
        /// <param name="pGeoSource"></param>
        /// <param name="pGeoTarget"></param>
        /// <returns></returns>
        public static IGeometry GetDifferenceGeometry(IGeometry pGeoSource, IGeometry pGeoTarget)
        {
            // Returns the part of the source lying outside the target; the source is not
            // simplified first.
            ITopologicalOperator pTopo = pGeoSource as ITopologicalOperator;
            return pTopo.Difference(pGeoTarget);
        }


        /// <summary>
        /// 将Geometry的所有几何点，放到数组中
        /// </summary>
        /// <param name="pGeometry"></param>
        /// <returns></returns>
        public static IPoint[] GetPointsFromGeometry(IGeometry pGeometry)
        {
            // Copies vertices in collection order. For a polygon the closing vertex, equal to the
            // first, is part of the collection, so a closed square yields five points.
            IPointCollection pPointC = pGeometry as IPointCollection;
            int iCount = pPointC.PointCount;
            IPoint[] pPoints = new IPoint[iCount];
            for (int i = 0; i < iCount; ++i)
            {
                pPoints[i] = pPointC.get_Point(i);
            }
            return pPoints;
        }

        /// <summary>
        /// 将多边形的各个边转化成折线，存到数组中
        /// </summary>
        /// <param name="pPolygon"></param>
        /// <returns></returns>
        public static IPolyline[] GetPolylinesFromPolygon(IPolygon pPolygon)
        {
            // Pairs each vertex with the next one, so n vertices give n-1 two-point polylines; a
            // square ring stored as 5 vertices gives its 4 sides. Pairs are taken across the whole
            // point collection without regard to parts.
            IPointCollection pPointCollection = pPolygon as IPointCollection;
            int iCount = pPointCollection.PointCount;
            // With no vertices the array length would be -1, and creating such an array throws.
            IPolyline[] pPolylines = new IPolyline[iCount - 1];
            for (int i = 0; i < iCount - 1; ++i)
            {
                // Side i runs from vertex i to vertex i+1, so pPolylines[0] goes from vertex 0 to
                // vertex 1.
                pPolylines[i] = GeometryHelper.GetPolylineFromPoints(pPointCollection.get_Point(i), pPointCollection.get_Point(i + 1));
            }
            return pPolylines;
        }

        /// <summary>
        /// 将两个点转换为折线
        /// </summary>
        /// <param name="pointFrom"></param>
        /// <param name="pointTo"></param>
        /// <returns></returns>
        public static IPolyline GetPolylineFromPoints(IPoint pointFrom, IPoint pointTo)
        {
            // From is placed at index 0 and To at index 1, so the polyline runs in argument order.
            IPoint[] pPoints = new IPoint[] { pointFrom, pointTo };
            return GeometryHelper.GetGeometryFromPoints(pPoints, esriGeometryType.esriGeometryPolyline) as IPolyline;
        }


        /// <summary>
        ///从点数组中的构建几何
        /// </summary>
        /// <param name="points"></param>
        /// <param name="pGeoType"></param>
        /// <returns></returns>
        public static IGeometry GetGeometryFromPoints(IPoint[] points, esriGeometryType pGeoType)
        {
            // For polyline and polygon types the points are appended in array order. No closing or
            // simplifying is done, so a polygon built here keeps exactly the vertices given.
            IGeometry pGeo = GeometryHelper.GetGeometryInstance(pGeoType);
            IPointCollection pPointC = pGeo as IPointCollection;
            for (int i = 0; i < points.Length; i++)
            {
                IPoint pPoint = points[i];
                // AddPoints takes a count and the first element by reference, so each call adds
                // exactly one point.
                pPointC.AddPoints(1, ref pPoint);

            }
            return pGeo;
        }

        /// <summary>
        /// 根据Geometry类型生成新的Geometry对象实例
        /// </summary>
        /// <param name="pGeoType"></param>
        /// <returns></returns>
        private static IGeometry GetGeometryInstance(esriGeometryType pGeoType)
        {
            // Any type other than polyline or polygon, including multipoint, falls to the default
            // and yields a new point.
            switch (pGeoType)
            {
                case esriGeometryType.esriGeometryPolyline:
                    return new PolylineClass();
                case esriGeometryType.esriGeometryPolygon:
                    return new PolygonClass();
                default:
                    return new PointClass();
            }
        }



        /// <summary>
        /// 判断几何是否相等
        /// </summary>
        /// <param name="pGeo1"></param>
        /// <param name="pGeo2"></param>
        /// <returns></returns>
        public static bool AreEqual(IGeometry pGeo1, IGeometry pGeo2)
        {
            // Equality here means each geometry contains the other, so both inputs must support
            // IRelationalOperator.
            IRelationalOperator pRela1 = pGeo1 as IRelationalOperator;
            IRelationalOperator pRela2 = pGeo2 as IRelationalOperator;
            // Two identical squares contain each other and give true. A square and a smaller
            // square inside it give false, because the small one does not contain the large one.
            if (pRela1.Contains(pGeo2) && pRela2.Contains(pGeo1))
                return true;
            return false;
        }

        /// <summary>
        /// 判断大的几何是否包含小的
        /// </summary>
        /// <param name="pGeoBig"></param>
        /// <param name="pGeoSmall"></param>
        /// <returns></returns>
        public static bool IsContained(IGeometry pGeoBig, IGeometry pGeoSmall)
        {
            // Containment is tested from the big geometry's side, so argument order matters:
            // IsContained(a, b) and IsContained(b, a) generally differ.
            IRelationalOperator pRela = pGeoBig as IRelationalOperator;
            return pRela.Contains(pGeoSmall);
        }


        /// <summary>
        /// 两个几何是否相接
        /// </summary>
        /// <param name="pGeo1"></param>
        /// <param name="pGeo2"></param>
        /// <returns></returns>
        public static bool IsTouched(IGeometry pGeo1, IGeometry pGeo2)
        {
            // Touching means the geometries share boundary points while their interiors do not
            // intersect.
            IRelationalOperator pRela1 = pGeo1 as IRelationalOperator;
            return pRela1.Touches(pGeo2);
        }

        /// <summary>
        /// 两个几何体是否重叠
        /// </summary>
        /// <param name="pGeo1"></param>
        /// <param name="pGeo2"></param>
        /// <returns></returns>
        public static bool IsOverlapped(IGeometry pGeo1, IGeometry pGeo2)
        {
            // Overlap holds for geometries of the same dimension whose intersection has that
            // dimension and differs from both inputs.
            IRelationalOperator pRela1 = pGeo1 as IRelationalOperator;
            return pRela1.Overlaps(pGeo2);
        }

        /// <summary>
        /// 获得GEOMETRY的中心点
        /// </summary>
        /// <param name="pGeo"></param>
        /// <returns></returns>
        public static IPoint GetCenterPointOfGeometry(IGeometry pGeo)
        {
            // Uses the envelope's midpoint, not the centroid. An envelope from (0,0) to (10,4)
            // gives (5,2), which can lie outside a concave or ring-shaped polygon.
            IEnvelope pEnv;
            pEnv = pGeo.Envelope;
            double x = (pEnv.XMin + pEnv.XMax) / 2;
            double y = (pEnv.YMin + pEnv.YMax) / 2;
            IPoint pPoint = new PointClass();
            pPoint.PutCoords(x, y);
            return pPoint;
        }

        /// <summary>
        /// 获得GEOMETRY的顶部中心点
        /// </summary>
        /// <param name="pGeo"></param>
        /// <returns></returns>
        public static IPoint GetTopCenterPointOfGeometry(IGeometry pGeo)
        {
            IEnvelope pEnv;
            pEnv = pGeo.Envelope;
            // X is the envelope's horizontal middle and Y its top edge; for an envelope from (0,0)
            // to (10,4) the point is (5,4).
            double x = (pEnv.XMin + pEnv.XMax) / 2;
            double y = pEnv.YMax;
            IPoint pPoint = new PointClass();
            pPoint.PutCoords(x, y);
            return pPoint;
        }

        /// <summary>
        /// 获得一个点关于一条直线的镜像
        /// </summary>
        /// <param name="pPnt"></param>
        /// <param name="pLine"></param>
        /// <returns></returns>
        public static IPoint GetMirrorPointReferLine(IPoint pPnt, ILine pLine)
        {
            IPoint mirrorPnt = new PointClass();
            double lineP1x = pLine.FromPoint.X;
            double lineP1y = pLine.FromPoint.Y;
            double lineP2x = pLine.ToPoint.X;
            double lineP2y = pLine.ToPoint.Y;
            double pntx = pPnt.X;
            double pnty = pPnt.Y;
            //当直线平行于y轴时
            if (lineP1x == lineP2x)
            {
                // Vertical line x = c: the mirror of (px,py) is (2c − px, py), so with c = 3 and
                // point (1,5) the result is (5,5). Exact equality is used, so a nearly vertical
                // line goes through the slope formula below.
                mirrorPnt.PutCoords(pLine.FromPoint.X * 2 - pPnt.X, pPnt.Y);
                return mirrorPnt;
            }
            else if (lineP1y == lineP2y)//当直线平行于x轴时
            {
                // Horizontal line y = c: the mirror of (px,py) is (px, 2c − py).
                mirrorPnt.PutCoords(pPnt.X, pLine.FromPoint.Y * 2 - pPnt.Y);
                return mirrorPnt;
            }
            // General case: the line is written as y = kx + b, the foot of the perpendicular from
            // the point is found, and the point is reflected through it as 2·foot − point. The
            // line is treated as infinite, not limited to its segment.
            double k = (lineP2y - lineP1y) / (lineP2x - lineP1x);
            double b = lineP1y - k * lineP1x;
            // Foot of the perpendicular: x = (px + k·py − k·b)/(k² + 1). For y = x (k=1, b=0) and
            // point (2,0), x = 2/2 = 1, y = 1, and the mirror is (0,2).
            double x = (pntx - k * b + k * pnty) / (k * k + 1);
            double y = k * x + b;
            double xx = 2 * x - pntx;
            double yy = 2 * y - pnty;
            mirrorPnt.PutCoords(xx, yy);
            return mirrorPnt;
        }

        /// <summary>
        /// 生成并返回多个几何的UNION几何。集合中的所有几何应具有相同的类型
        /// </summary>
        /// <param name="pGeos"></param>
        /// <returns></returns>
        public static IGeometry ConstructUnionGeometries(IGeometry[] pGeos, esriGeometryType pGeoType)
        {
            // Null or an empty array gives null. A single geometry is returned as the same object,
            // without simplifying it.
            if (pGeos == null || pGeos.Length == 0)
                return null;
            else if (pGeos.Length == 1)
                return pGeos[0];
            // The first element is the starting result and is not simplified before the first
            // union.
            IGeometry pUnionGeo = pGeos[0];
            ITopologicalOperator pTopo = null;
            // Each later geometry is simplified in place and unioned with the running result,
            // which is simplified again after every step.
            for (int i = 1; i < pGeos.Length; i++)
            {
                IGeometry pGeo1 = pGeos[i];
                (pGeo1 as ITopologicalOperator).Simplify();

                pTopo = pGeo1 as ITopologicalOperator;
                // Union is called on the new element, with the running result as the argument.
                pUnionGeo = pTopo.Union(pUnionGeo);
                (pUnionGeo as ITopologicalOperator).Simplify();
            }
            return pUnionGeo;
        }

        /// <summary>
        /// 将Env转化为多边形
        /// </summary>
        /// <param name="pEnv"></param>
        /// <returns></returns>
        public static IPolygon ConvertEnvToPolygon(IEnvelope pEnv)
        {
            // Vertices are added top-left, top-right, bottom-right, bottom-left, which is
            // clockwise with Y pointing up, the orientation ArcObjects uses for outer rings. For
            // an envelope from (0,0) to (10,4) the ring is (0,4), (10,4), (10,0), (0,0).
            IPointCollection pPointCollection = new PolygonClass();
            IPoint pTopLeftPnt = new PointClass();
            IPoint pTopRight = new PointClass();
            IPoint pBottomRight = new PointClass();
            IPoint pBottomLeft = new PointClass();

            pTopLeftPnt.PutCoords(pEnv.XMin, pEnv.YMax);
            pTopRight.PutCoords(pEnv.XMax, pEnv.YMax);
            pBottomRight.PutCoords(pEnv.XMax, pEnv.YMin);
            pBottomLeft.PutCoords(pEnv.XMin, pEnv.YMin);

            pPointCollection.AddPoints(1, ref pTopLeftPnt);
            pPointCollection.AddPoints(1, ref pTopRight);
            pPointCollection.AddPoints(1, ref pBottomRight);
            pPointCollection.AddPoints(1, ref pBottomLeft);

            IPolygon pPolygon = pPointCollection as IPolygon;
            // Close adds the segment from bottom-left back to top-left, completing the four sides.
            pPolygon.Close();
            return pPolygon;
        }

        /// <summary>
        /// 将polygon转化成polyline(原来的polygon会改变)
        /// </summary>
        /// <param name="polygon"></param>
        /// <returns></returns>
        public static IPolyline TransformToPolylineFromPolygon(IPolygon polygon)
        {
            // Null gives null. A polygon with one part goes to the segment-copy routine; more
            // parts go to the multi-part routine, which builds one path per part.
            if (polygon != null)
            {
                IGeometryCollection pGeometryCollection = polygon as IGeometryCollection;
                if (pGeometryCollection == null)
                {
                    return GetPolyLineBySinglePartPolygon(polygon);
                }
                else
                {
                    if (pGeometryCollection.GeometryCount == 1)
                    {
                        return GetPolyLineBySinglePartPolygon(polygon);
                    }
                    else
                    {
                        return GetPolyByMultiPartPolygon(polygon);
                    }
                }
            }
            return null;

        }

        /// <summary>
        /// 将单部件polygon转换成polyline(原来的Polygon不会改变)
        /// </summary>
        /// <param name="geometry"></param>
        /// <returns></returns>
        private static  IPolyline GetPolyLineBySinglePartPolygon(IGeometry geometry)
        {
            // Copies the spatial reference, then walks every segment of the source with
            // IEnumSegment and appends each one to the new polyline in enumeration order. The loop
            // ends when Next yields a null segment.
            IPolyline polyline = new PolylineClass();
            polyline.SpatialReference = geometry.SpatialReference;
            ISegmentCollection newSegmentCollection = geometry as ISegmentCollection;
            IPath path = new PathClass();
            IEnumSegment pEnumSegment = newSegmentCollection.EnumSegments;
            // Reset positions the enumerator before the first segment, so the priming Next call
            // returns it.
            pEnumSegment.Reset();
            ISegment pSegment = null;
            int iPartIndex = 0, iSegmentIndex = 0;
            pEnumSegment.Next(out pSegment, ref iPartIndex, ref iSegmentIndex);
            ISegmentCollection pPolyLineSegmentCollection = polyline as ISegmentCollection;
            object missing = Type.Missing;
            while (pSegment != null)
            {
                // Missing before and after indexes append the segment at the end of the
                // collection.
                pPolyLineSegmentCollection.AddSegment(pSegment, ref missing, ref missing);
                pEnumSegment.Next(out pSegment, ref iPartIndex, ref iSegmentIndex);
            }
            return polyline;
        }

        /// <summary>
        /// 将多部件的Polygon转换成polyline(原来的polygon不发生改变)
        /// </summary>
        /// <param name="multipartpolygon"></param>
        /// <returns></returns>
        private static IPolyline GetPolyByMultiPartPolygon(IGeometry multipartpolygon)
        {
            // Builds one polyline whose parts follow the polygon's parts in order; the spatial
            // reference is copied from the input.
            object missing = Type.Missing;
            IPolyline polyline = new PolylineClass();
            polyline.SpatialReference = multipartpolygon.SpatialReference;
            IGeometryCollection polylineGeomtryCollection = polyline as IGeometryCollection;
            IGeometryCollection multipartpolygonGeometryCollection=multipartpolygon as IGeometryCollection;
            for (int i = 0; i < multipartpolygonGeometryCollection.GeometryCount;i++ )
            {
               IGeometry partpolygon=multipartpolygonGeometryCollection.get_Geometry(i);
                IGeometryCollection partpolygonGeometryCollection=partpolygon as IGeometryCollection;
               
                // For a part that is not a collection, or that has a single sub-geometry, an empty
                // path is added to the result first. The part's converted vertices are then
                // appended one by one through the point collection, so each polygon part gets its
                // own path.
                if (partpolygonGeometryCollection ==null)
                {
                    IPath path = new PathClass();
                    polylineGeomtryCollection.AddGeometry(path, ref missing, ref missing);
                    IPolyline partpolyline = GetPolyLineBySinglePartPolygon(partpolygon);
                    for (int j = 0; j < (partpolyline as IPointCollection).PointCount; j++)
                    {
                        IPoint point=(partpolyline as IPointCollection).get_Point(j);
                        (polyline as IPointCollection).AddPoints(1,ref point);
                    }
                }
                else
                {
                    if (partpolygonGeometryCollection.GeometryCount == 1)
                    {
                        IPath path = new PathClass();
                        polylineGeomtryCollection.AddGeometry(path, ref missing, ref missing);
                        IPolyline partpolyline = GetPolyLineBySinglePartPolygon(partpolygon);
                        for (int j = 0; j < (partpolyline as IPointCollection).PointCount; j++)
                        {
                            IPoint point = (partpolyline as IPointCollection).get_Point(j);
                            (polyline as IPointCollection).AddPoints(1, ref point);
                        }
                    }
                    else
                    {
                        IPolyline partpolyline = GetPolyByMultiPartPolygon(partpolygon);
                    }
                }
                
            }
            return polyline;
        }

        /// <summary>
        /// 通过闭合的polyline构造polygon(原来的闭合polyline不发生改变)
        /// </summary>
        /// <param name="closedPolyline"></param>
        /// <returns></returns>
        public static IPolygon CreatePolygonByColsedLine(IPolyline closedPolyline)
        {
            // Dispatch mirrors TransformToPolylineFromPolygon: one part copies segments straight
            // into a polygon, and more parts go through the multi-part routine.
            IGeometryCollection geometrycollection=closedPolyline as IGeometryCollection;
            if (geometrycollection == null)
            {
                return CreatePolygonBySinglePartClosedPolyline(closedPolyline);
            }
            else
            {
                if (geometrycollection.GeometryCount == 1)
                {
                    return CreatePolygonBySinglePartClosedPolyline(closedPolyline);
                }
                else
                {
                    return CreatePolygonByMultiPartClosedPolyline(closedPolyline);
                }
            }
        }

        /// <summary>
        /// 将单部件的闭合的polyline转化成Polygon(原来的polyline不发生改变)
        /// </summary>
        /// <param name="singlePartClosedGeometry"></param>
        /// <returns></returns>
        private static IPolygon CreatePolygonBySinglePartClosedPolyline(IGeometry singlePartClosedGeometry)
        {
            // Appends every segment of the input to a new polygon in enumeration order. It neither
            // checks that the line is closed nor calls Close or Simplify, so the caller must pass
            // a closed line for a valid ring. The spatial reference is not copied here.
            IPolygon polygon = new PolygonClass();
            ISegmentCollection singleClosedPolylineCollection = singlePartClosedGeometry as ISegmentCollection;
            IRing ring = new RingClass();
            IEnumSegment pEnumSegment = singleClosedPolylineCollection.EnumSegments;
            pEnumSegment.Reset();
            ISegment pSegment = null;
            int iPartIndex = 0, iSegmentIndex = 0;
            pEnumSegment.Next(out pSegment, ref iPartIndex, ref iSegmentIndex);
            ISegmentCollection pPolygonRingSegmentCollection = polygon as ISegmentCollection;
            object missing = Type.Missing;
            while (pSegment != null)
            {
                pPolygonRingSegmentCollection.AddSegment(pSegment, ref missing, ref missing);
                pEnumSegment.Next(out pSegment, ref iPartIndex, ref iSegmentIndex);
            }
            return polygon;
        }

        /// <summary>
        /// 将多部件的闭合polyline转化成Polygon(原来的polyline不会改变)
        /// </summary>
        /// <param name="multiPartGeometry"></param>
        /// <returns></returns>
        private static IPolygon CreatePolygonByMultiPartClosedPolyline(IGeometry multiPartGeometry)
        {
            // Each part is kept only if IsGeometryHasClosedPart accepts it, so open paths are
            // dropped from the result. A kept simple part gets an empty ring added to the polygon,
            // then its vertices are appended through AddPoint with missing indexes, which adds
            // them at the end.
            IPolygon polygon = new PolygonClass();
            object missing = Type.Missing;
            IGeometryCollection newGeometryCollection = polygon as IGeometryCollection;
            IGeometryCollection originalGeometryCollection = multiPartGeometry as IGeometryCollection;
            for (int i = 0; i < originalGeometryCollection.GeometryCount; i++)
            {
                IGeometry geometry=originalGeometryCollection.get_Geometry(i);
                if (IsGeometryHasClosedPart(geometry))
                {
                    IGeometryCollection partgeometryCollection = geometry as IGeometryCollection;
                    if (partgeometryCollection == null)
                    {
                        IRing ring = new RingClass();
                        newGeometryCollection.AddGeometry(ring, ref missing, ref missing);
                        IPolygon partPolygon = CreatePolygonBySinglePartClosedPolyline(geometry);
                        for (int j = 0; j < (partPolygon as IPointCollection).PointCount; j++)
                        {
                            (polygon as IPointCollection).AddPoint((partPolygon as IPointCollection).get_Point(j), ref missing, ref missing);
                        }
                    }
                    else
                    {
                        if (partgeometryCollection.GeometryCount == 1)
                        {
                            IRing ring = new RingClass();
                            newGeometryCollection.AddGeometry(ring, ref missing, ref missing);
                            IPolygon partPolygon = CreatePolygonBySinglePartClosedPolyline(geometry);
                            for (int j = 0; j < (partPolygon as IPointCollection).PointCount; j++)
                            {
                                (polygon as IPointCollection).AddPoint((partPolygon as IPointCollection).get_Point(j), ref missing, ref missing);
                            }
                        }
                        else
                        {
                            IPolygon partPolygon = CreatePolygonByMultiPartClosedPolyline(geometry);
                        }
                    }
                }
            }
            return polygon;
        }

        /// <summary>
        /// 判断几何对象是否具有闭合的部件
        /// </summary>
        /// <param name="geometry"></param>
        /// <returns></returns>
        public static bool IsGeometryHasClosedPart(IGeometry geometry)
        {
            // Polygons count as closed without inspection. Polylines, rings and paths with one
            // part report their own IsClosed. With several parts the method recurses into each
            // part and returns true on the first closed one.
            if (geometry.GeometryType == esriGeometryType.esriGeometryPolygon)
            {
                return true;
            }
            else if (geometry.GeometryType == esriGeometryType.esriGeometryPolyline)
            {
                IPolyline polyline = geometry as IPolyline;
                IGeometryCollection geometrycollection = geometry as IGeometryCollection;
                if (geometrycollection == null)
                {
                    if (polyline.IsClosed)
                    {
                       return true;
                    }
                }
                else
                {
                    if (geometrycollection.GeometryCount == 1)
                    {
                        if (polyline.IsClosed)
                        {
                            return true;
                        }
                    }
                    else
                    {
                        // A two-part polyline whose first path is open and second closed returns
                        // true when the loop reaches index 1; if neither part is closed the loop
                        // finishes and control falls to the final false.
                        for (int i = 0; i < geometrycollection.GeometryCount; i++)
                        {
                            IGeometry partGeometry = geometrycollection.get_Geometry(i);
                            if (IsGeometryHasClosedPart(partGeometry))
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            else if (geometry.GeometryType == esriGeometryType.esriGeometryRing)
            {
                // Rings and paths follow the same pattern as polylines, so a part reached by
                // recursion is judged by its own IsClosed.
                IRing ring = geometry as IRing;
                IGeometryCollection ringcollection = ring as IGeometryCollection;
                if (ringcollection == null)
                {
                    if (ring.IsClosed)
                    {
                        return true;
                    }
                }
                else
                {
                    if (ringcollection.GeometryCount == 1)
                    {
                        if (ring.IsClosed)
                        {
                            return true;
                        }
                    }
                    else
                    {
                        for (int i = 0; i < ringcollection.GeometryCount; i++)
                        {
                            IGeometry partGeometry = ringcollection.get_Geometry(i);
                            if (IsGeometryHasClosedPart(partGeometry))
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            else if (geometry.GeometryType == esriGeometryType.esriGeometryPath)
            {
                IPath path = geometry as IPath;
                IGeometryCollection pathcollection = path as IGeometryCollection;
                if (pathcollection == null)
                {
                    if (path.IsClosed)
                    {
                        return true;
                    }
                }
                else
                {
                    if (pathcollection.GeometryCount == 1)
                    {
                        if (path.IsClosed)
                        {
                            return true;
                        }
                    }
                    else
                    {
                        for (int i = 0; i < pathcollection.GeometryCount; i++)
                        {
                            IGeometry partGeometry = pathcollection.get_Geometry(i);
                            if (IsGeometryHasClosedPart(partGeometry))
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            // Reached by points, multipoints and other types, and by lines, rings or paths with no
            // closed part.
            return false;
                
        }

        /// <summary>
        /// 调整Polygon的外环为顺时针，内环为逆时针
        /// </summary>
        /// <param name="pGeometry"></param>
        public static void ReverseOrientation(IGeometry pGeometry)
        {
            // Only polygons are processed. Each ring may be reversed in place, so the caller's
            // polygon changes and nothing is returned; non-ring parts and non-polygon inputs are
            // left as they are.
            if (pGeometry is IPolygon)
            {
                IGeometryCollection pGeometryCollection = pGeometry as IGeometryCollection;
                for (int i = 0; i < pGeometryCollection.GeometryCount; i++)
                {
                    IGeometry pSubGeometry = pGeometryCollection.get_Geometry(i);
                    if (pSubGeometry is IRing)
                    {
                        IArea pArea = pSubGeometry as IArea;
                        if (pArea != null)
                        {
                            // A negative area is the value this code treats as needing a flip, so
                            // only outer rings with such an area are reversed in place. A ring that
                            // lies inside another ring is a hole and stays counterclockwise; rings
                            // whose area is zero or positive are left as they are.
                            bool bHole = false;
                            // The search runs only while the ring's area is negative and no
                            // containing ring has been found; a ring with non-negative area skips
                            // it entirely.
                            for (int j = 0; j < pGeometryCollection.GeometryCount && !bHole && pArea.Area < 0; j++)
                            {
                                if (j == i) continue;
                                object missing = Type.Missing;
                                // Each other ring is cloned into a temporary polygon and
                                // simplified, so the test leaves the original ring untouched and
                                // the temporary polygon has a usable orientation.
                                IGeometryCollection pOuter = new PolygonClass();
                                pOuter.AddGeometry(((IClone)pGeometryCollection.get_Geometry(j)).Clone() as IGeometry, ref missing, ref missing);
                                ((ITopologicalOperator)pOuter).Simplify();
                                // Only the first vertex is tested, so the hole test treats a ring
                                // as wholly inside or wholly outside each other ring.
                                bHole = ((IRelationalOperator)pOuter).Contains(((IPointCollection)pSubGeometry).get_Point(0));
                            }
                            if (pArea.Area < 0 && !bHole)
                            {
                                IRing pRing = pSubGeometry as IRing;
                                if (pRing != null)
                                {
                                    // Reverses the vertex order in place, which flips the sign of
                                    // the ring's area.
                                    pRing.ReverseOrientation();
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 闪烁几何
        /// </summary>
        /// <param name="pScreenDisplay"></param>
        /// <param name="pGeometry"></param>
        /// <param name="flashTime"></param>
        public static void FlashGeometry(IScreenDisplay pScreenDisplay, IGeometry pGeometry, int flashTime)
        {
            // Null geometry does nothing. Drawing starts with a zero device context and no screen
            // cache, and FinishDrawing must follow. Types other than point, multipoint, polyline
            // and polygon draw nothing between the two calls.
            if (pGeometry != null)
            {
                pScreenDisplay.StartDrawing(0, (short)esriScreenCache.esriNoScreenCache);

                switch (pGeometry.GeometryType)
                {
                    case esriGeometryType.esriGeometryPoint:

                        FlashPoint(pScreenDisplay, pGeometry, flashTime);
                        break;
                    case esriGeometryType.esriGeometryMultipoint:

                        FlashMultiPoint(pScreenDisplay, pGeometry, flashTime);
                        break;
                    case esriGeometryType.esriGeometryPolyline:

                        FlashLine(pScreenDisplay, pGeometry, flashTime);
                        break;
                    case esriGeometryType.esriGeometryPolygon:

                        FlashPolygon(pScreenDisplay, pGeometry, flashTime);
                        break;
                }
                pScreenDisplay.FinishDrawing();
            }
        }
        

        private static void FlashLine(IScreenDisplay pDisplay, IGeometry pGeometry, int flashTime)
        {
            // The not-XOR-pen raster op inverts the pixels under the symbol, so the second
            // identical draw after the pause restores them. The calling thread blocks for
            // flashTime milliseconds.
            ISimpleLineSymbol pLineSymbol = new SimpleLineSymbolClass();
            pLineSymbol.Width = 3;

            ISymbol pSymbol = (ISymbol)pLineSymbol;
            pSymbol.ROP2 = esriRasterOpCode.esriROPNotXOrPen;
            pDisplay.SetSymbol(pSymbol);

            pDisplay.DrawPolyline(pGeometry);

            Thread.Sleep(flashTime);

            pDisplay.DrawPolyline(pGeometry);
        }

        private static void FlashMultiPoint(IScreenDisplay pDisplay, IGeometry pGeometry, int flashTime)
        {
            // Each vertex is flashed in turn, so the total blocking time is the point count times
            // flashTime; five points with flashTime 200 block about one second.
            ISimpleMarkerSymbol pPointSymbol = new SimpleMarkerSymbolClass() as ISimpleMarkerSymbol;
            pPointSymbol.Style = esriSimpleMarkerStyle.esriSMSCircle;
            IRgbColor pRGBColor = new RgbColorClass();
            pRGBColor.Green = 108;

            ISymbol pSymbol = (ISymbol)pPointSymbol;
            pSymbol.ROP2 = esriRasterOpCode.esriROPNotXOrPen;

            for (int i = 0; i < (pGeometry as IPointCollection).PointCount; i++)
            {
                pDisplay.SetSymbol(pSymbol);
                pDisplay.DrawPoint((pGeometry as IPointCollection).get_Point(i));

                Thread.Sleep(flashTime);
                // The second draw of the same vertex restores it before the loop moves to the next
                // one.
                pDisplay.DrawPoint((pGeometry as IPointCollection).get_Point(i));
            }
        }

        private static void FlashPoint(IScreenDisplay pDisplay, IGeometry pGeometry, int flashTime)
        {
            // Same draw, pause and redraw pattern as FlashLine, using a circle marker.
            ISimpleMarkerSymbol pPointSymbol = new SimpleMarkerSymbolClass() as ISimpleMarkerSymbol;
            pPointSymbol.Style = esriSimpleMarkerStyle.esriSMSCircle;

            ISymbol pSymbol = (ISymbol)pPointSymbol;
            pSymbol.ROP2 = esriRasterOpCode.esriROPNotXOrPen;

            pDisplay.SetSymbol(pSymbol);
            pDisplay.DrawPoint(pGeometry);

            Thread.Sleep(flashTime);
            pDisplay.DrawPoint(pGeometry);
        }

        private static void FlashPolygon(IScreenDisplay pDisplay, IGeometry pGeometry, int flashTime)
        {
            // The outline is set to null, so only the fill area is inverted and then restored by
            // the second draw.
            ISimpleFillSymbol pFillSymbol = new SimpleFillSymbolClass();
            pFillSymbol.Outline = null;

            ISymbol pSymbol = (ISymbol)pFillSymbol;
            pSymbol.ROP2 = esriRasterOpCode.esriROPNotXOrPen;
            pDisplay.SetSymbol(pSymbol);

            pDisplay.DrawPolygon(pGeometry);

            Thread.Sleep(flashTime);
            pDisplay.DrawPolygon(pGeometry);
        }




        /// <summary>
        /// 求缓冲区
        /// </summary>
        /// <param name="oShape"></param>
        /// <param name="dbTolerance"></param>
        /// <returns></returns>
        public static IGeometry GetBuffer(IGeometry oShape, double dbTolerance)
        {
            // Returns null for null input, and for a negative distance on anything other than a
            // polygon.
            IGeometry oBuffer = null;

            if (oShape == null)
                return oBuffer;

            ITopologicalOperator topological = (ITopologicalOperator)oShape;

            // A non-simple shape is simplified in place before buffering, which changes the
            // caller's geometry.
            if (!topological.IsSimple)
            {
                topological.Simplify();
            }

            esriGeometryType pGeometryType = oShape.GeometryType;

            if (dbTolerance < 0 && pGeometryType != esriGeometryType.esriGeometryPolygon)
                return oBuffer;

            // produce the output polygon for current feature

            int nCount = 0;
            // Retries after any exception with the distance grown by 1% per attempt, up to 11
            // tries: for 5.0 the distances are 5.0, 5.05, 5.1 and so on up to 5.5. If every try
            // throws, the loop exits with nCount at 11 and null is returned; exceptions are not
            // passed on.
            while (oBuffer == null && nCount <= 10)
            {
                try
                {
                    // The multiplier grows from 1.00 to 1.10 in steps of 0.01.
                    oBuffer = topological.Buffer(dbTolerance * (1 + 0.01 * nCount));
                }
                catch
                {
                    oBuffer = null;
                    nCount++;
                }
            }
            return oBuffer;
        }

        /// <summary>
        /// 求两点间的距离
        /// </summary>
        /// <param name="point1"></param>
        /// <param name="point2"></param>
        /// <returns></returns>
        public static double GetDistanceByTwoPoint(IPoint point1, IPoint point2)
        {
            // Returns the length of a two-point line, which is the planar distance in the points'
            // coordinate units: (0,0) to (3,4) gives 5. No projection is applied.
            ILine pLine = new LineClass();
            pLine.FromPoint = point1;
            pLine.ToPoint = point2;
            return pLine.Length;
        }


        /// <summary>
        /// 将几何对象集合合并成一个几何对象
        /// geoList:几何对象集合 
        /// </summary>
        /// <param name="geoList"></param>
        /// <returns></returns>
        public static IGeometry UnionGeometrys(IList<IGeometry> geoList)
        {
            // An empty list gives null. Every item is simplified in place; the first becomes the
            // running result, and each later one is unioned with it and the result simplified
            // again.
            IGeometry pGeo = null;
            ITopologicalOperator ipTopo = null;
            for (int i = 0; i < geoList.Count; i++)
            {
                IGeometry pGeo1 = geoList[i];

                ipTopo = pGeo1 as ITopologicalOperator;
                ipTopo.Simplify();
                if (pGeo != null)
                {
                    pGeo = ipTopo.Union(pGeo);
                    (pGeo as ITopologicalOperator).Simplify();
                }
                else
                {
                    pGeo = pGeo1;
                }
            }
            //没有相交的几何体时进行空判断
            if (pGeo != null)
                (pGeo as ITopologicalOperator).Simplify();
            return pGeo;
        }

        /// <summary>
        /// 将两个geometry合成一个几何对象，并返回
        /// pGeo1:欲求合的几何对象
        /// pGeo2:欲求合的几何对象
        /// </summary>
        /// <param name="pGeo1"></param>
        /// <param name="pGeo2"></param>
        /// <returns></returns>
        public static IGeometry UnionGeometry(IGeometry pGeo1, IGeometry pGeo2)
        {
            // Only the first geometry is simplified, in place, before the union; the union result
            // is simplified before it is returned.
            IGeometry pGeo = null;
            ITopologicalOperator ipTopo = null;

            ipTopo = pGeo1 as ITopologicalOperator;
            ipTopo.Simplify();
            pGeo = ipTopo.Union(pGeo2);
            (pGeo as ITopologicalOperator).Simplify();

            return pGeo;
        }




        #region 距离量算

        /// <summary>
        /// 单位转换函数
        /// </summary>
        /// <param name="dValue">转换值</param>
        /// <param name="inUnits">原始单位</param>
        /// <param name="outUnits">目标单位</param>
        /// <returns></returns>
        public static double ConvertUnits(double dValue, esriUnits inUnits, esriUnits outUnits)
        {
            // Delegates to the ArcObjects unit converter, creating a new converter on each call.
            IUnitConverter pConveter = new UnitConverterClass();
            return pConveter.ConvertUnits(dValue, inUnits, outUnits);
        }

        /// <summary>
        /// Clones the geometry so the caller's copy is not reprojected, projects the clone into the
        /// projected coordinate system built from the fixed factory code, and treats the resulting
        /// curve length as meters. Only lines and polylines are measured; every other type returns
        /// 0.
        /// </summary>
        public static double CalcLength(IGeometry pGeometry, enumUnits outUnits)
        {
            ISpatialReferenceFactory pSpatialReferenceFac = new SpatialReferenceEnvironmentClass();
            ISpatialReference pSpatialReference = pSpatialReferenceFac.CreateProjectedCoordinateSystem(2385);
            IGeometry pPGeometry = ((IClone)pGeometry).Clone() as IGeometry;
            pPGeometry.Project(pSpatialReference);
            if (pGeometry.GeometryType == esriGeometryType.esriGeometryLine || pGeometry.GeometryType == esriGeometryType.esriGeometryPolyline)
                return TransformUnits((pPGeometry as ICurve).Length, enumUnits.Meters, outUnits);
            return 0;
        }

        private static double TransformUnits(double pValue, enumUnits inUnits, enumUnits outUnits)
        {
            // Handles only meters to kilometers (divide by 1000, so 2500 becomes 2.5) and
            // kilometers to meters (multiply by 1000). Any other pair, including the same unit in
            // and out, returns the value unchanged.
            switch (inUnits)
            {
                case enumUnits.Meters:
                    switch (outUnits)
                    {
                        case enumUnits.Kilometers:
                            pValue = pValue / 1000;
                            break;
                    }
                    break;
                case enumUnits.Kilometers:
                    switch (outUnits)
                    {
                        case enumUnits.Meters:
                            pValue = pValue * 1000;
                            break;
                    }
                    break;
            }
            return pValue;
        }

        #endregion
        public static IGeometry SimplifyGeometry(IGeometry geom)
        {
            if (geom == null)
                return null;
            // IsKnownSimple is cleared so the simplify calls below run instead of relying on a
            // cached flag. Polygons use SimplifyPreserveFromTo and polylines SimplifyNetwork. The
            // input object is modified and returned, not copied.
            ITopologicalOperator2 topo = (ITopologicalOperator2)geom;
            topo.IsKnownSimple = false;
            switch(geom.GeometryType)
            {
                case esriGeometryType.esriGeometryPolygon:
                    IPolygon plg = (IPolygon)geom;
                    plg.SimplifyPreserveFromTo();
                    return plg;
                case esriGeometryType.esriGeometryPolyline:
                    IPolyline pll = (IPolyline)geom;
                    pll.SimplifyNetwork();
                    return pll;
            }           
            // Reached for every type other than polygon and polyline, such as points and
            // multipoints.
            topo.Simplify();
            return (IGeometry)topo;
        }

        public static IPoint GetCenterPointFromTwoPoint(IPoint FromPoint, IPoint ToPoint)
        {
            IPoint pPoint = new PointClass();
            // The midpoint is computed as To plus half the difference: From (0,0) and To (4,2)
            // give (4 − 2, 2 − 1) = (2,1).
            pPoint.PutCoords(ToPoint.X + (FromPoint.X - ToPoint.X) / 2, ToPoint.Y + (FromPoint.Y - ToPoint.Y) / 2);
            return pPoint;
        }

    }





}
