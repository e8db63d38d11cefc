/*
 * Provides a polygon symbol. Calculate previews the shape from the placed control points and the
 * mouse location, and GetGraphParts turns the resulting polygon into a single filled screen path.
 * DrawSmoothPng chooses the shape: one placed point gives a line to the cursor; otherwise the
 * GeoType argument selects either a polyline from MapCalculate.PCToLine or a ring from PCToPgn,
 * each smoothed only when requested. The symbol takes between 3 and 10 control points.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;

namespace MarkerLib.SymbolProperties
{
    /// <summary>
    /// DrawPolygon类
    /// </summary>
    [Serializable]
    public class DrawPolygonPropety : BaseProperty
    {
        #region 构造函数
        /// <summary>
        /// 空构造函数
        /// </summary>
        public DrawPolygonPropety()
        {

        }
        #endregion
        /// <summary>
        /// 覆盖ToString函数，返回类型名
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            
            // Returns a fixed display name instead of the type name.
            return "多边形";
        }
 

        /// <summary>
        /// 重载最小点数
        /// </summary>
        public override int MinPointCount
        {
            get
            {
                return  3;
            }
        }
        /// <summary>
        /// 重载最大点数
        /// </summary>
        public override int MaxPointCount
        {
            get
            {
                return 10;
            }
        }

        public override ESRI.ArcGIS.Geometry.IGeometry Calculate(ESRI.ArcGIS.Carto.IActiveView pActiveView, ESRI.ArcGIS.Geometry.IPoint mouseMovePoint)
        {
            // With no placed points there is nothing to preview, so the method returns null.
            if (this.ControlPoints.PointCount > 0)
            {
               // GeoType and Smooth come from the base property and decide whether the preview is
               // a line or a ring, and whether it is curved.
               return DrawSmoothPng(pActiveView, this.ControlPoints, mouseMovePoint, this.GeoType, this.Smooth);
            }
            return null;
        }
        


        public override GraphPartCollections GetGraphParts(ESRI.ArcGIS.Geometry.IGeometry geometry, ESRI.ArcGIS.Geometry.ITransformation trans, float ratio)
        {
            GraphPartCollections gPartCol = new GraphPartCollections();
            // This is an as-cast, so a non-display transformation yields null here.
            ESRI.ArcGIS.Display.IDisplayTransformation pDispTrans = trans as ESRI.ArcGIS.Display.IDisplayTransformation;
            GraphicsPath gPath = new GraphicsPath();
            // This hard cast throws InvalidCastException if the geometry is not a point
            // collection.
            ESRI.ArcGIS.Geometry.IPointCollection pPointCol = (ESRI.ArcGIS.Geometry.IPointCollection)geometry;
            PointF[] ptfArray = new PointF[pPointCol.PointCount];
            int x, y;
            MarkerLib.GraphPart graph = new MarkerLib.GraphPart();
            graph.GType = enumGraphType.Fill;
            // Every vertex, including a ring's closing vertex, becomes an integer pixel position,
            // so the array length matches PointCount.
            for (int i = 0; i < pPointCol.PointCount; i++)
            {
                //转换坐标并加入数组
                ESRI.ArcGIS.Geometry.IPoint pPoint = pPointCol.get_Point(i);
                pDispTrans.FromMapPoint(pPoint, out x, out y);
                ptfArray[i] = new PointF(x, y);
            }
            // AddPolygon closes the figure itself, so the part is one filled ring of type Fill.
            gPath.AddPolygon(ptfArray);
            graph.GPath = gPath;
            gPartCol.Add(graph);

            ESRI.ArcGIS.Geometry.IArea pArea = geometry as ESRI.ArcGIS.Geometry.IArea;
            ESRI.ArcGIS.Geometry.IPoint centerP = pArea.Centroid;
            pDispTrans.FromMapPoint(centerP, out x, out y);

            return gPartCol;
        }

        #region 成员方法

        /// <summary>
        /// 画出多边形
        /// </summary>
        /// <param name="pActiveView">地图</param>
        /// <param name="pPointCollection">点集合</param>
        /// <param name="movePoint">移动顶点</param>
        /// <param name="pGeoType">画图形类型</param>
        /// <param name="BolSmooth">是否光滑</param>
        /// <returns>geo返回图层</returns>
        public ESRI.ArcGIS.Geometry.IGeometry DrawSmoothPng(ESRI.ArcGIS.Carto.IActiveView pActiveView, ESRI.ArcGIS.Geometry.IPointCollection pPointCollection, ESRI.ArcGIS.Geometry.IPoint movePoint, ESRI.ArcGIS.Geometry.esriGeometryType pGeoType, bool BolSmooth)
        {
            ESRI.ArcGIS.Geometry.IPolygon PGeo = null;
            ESRI.ArcGIS.Geometry.IPolyline lineGeo = null;
            ESRI.ArcGIS.Geometry.IGeometry geo = null;
            // A single placed point always yields a cursor line, whatever pGeoType is.
            if (pPointCollection.PointCount == 1)
            {
                ESRI.ArcGIS.Geometry.IPoint pntFirstPnt = new ESRI.ArcGIS.Geometry.PointClass();
                pntFirstPnt = pPointCollection.get_Point(0);
                lineGeo = new ESRI.ArcGIS.Geometry.PolylineClass();
                lineGeo.FromPoint = pntFirstPnt;
                lineGeo.ToPoint = movePoint;
                geo = lineGeo;
            }
            else
            {
                // If pGeoType is neither polyline nor polygon, geo stays null and null is
                // returned.
                if (pGeoType == ESRI.ArcGIS.Geometry.esriGeometryType.esriGeometryPolyline)
                {
                    lineGeo = MapCalculate.PCToLine(pPointCollection, pActiveView, movePoint);
                    if (BolSmooth)
                    {
                        lineGeo.Smooth(0);
                    }
                    geo = lineGeo;
                }
                else if (pGeoType == ESRI.ArcGIS.Geometry.esriGeometryType.esriGeometryPolygon)
                {
                    PGeo = this.PCToPgn(pPointCollection, pActiveView, movePoint);
                    if (BolSmooth)
                    {
                        PGeo.Smooth(0);
                    }
                    geo = PGeo;
                }
            }
            return geo;
        }

        /// <summary>
        ///把点集转换成多边形
        /// </summary>
        /// <param name="pPC">点集</param>
        /// <param name="pAV">AV</param>
        /// <param name="pt">点</param>
        /// <returns>多边形</returns>
        private ESRI.ArcGIS.Geometry.IPolygon PCToPgn(ESRI.ArcGIS.Geometry.IPointCollection pPC, ESRI.ArcGIS.Carto.IActiveView pAV, ESRI.ArcGIS.Geometry.IPoint pt)
        {
            // The ring is built from the placed points, then the moving point if there is one,
            // then the first point again to close it. For placed A and B with cursor C, the ring
            // is A, B, C, A.
            ESRI.ArcGIS.Geometry.IPointCollection pointCollection = new ESRI.ArcGIS.Geometry.PolygonClass();
            for (int i = 0; i < pPC.PointCount; i++)
            {
                ESRI.ArcGIS.Geometry.IPoint p1 = pPC.get_Point(i);
                pointCollection.AddPoint(p1, ref C_Nothing, ref C_Nothing);
            }
            if (pt != null)
            {
                pointCollection.AddPoint(pt, ref C_Nothing, ref C_Nothing);
            }
            pointCollection.AddPoint(pPC.get_Point(0), ref C_Nothing, ref C_Nothing);
            // This as-cast succeeds because the collection was created as a PolygonClass.
            ESRI.ArcGIS.Geometry.IPolygon pPgn = pointCollection as ESRI.ArcGIS.Geometry.IPolygon;
            return pPgn;

        }

        #endregion

    }
}
