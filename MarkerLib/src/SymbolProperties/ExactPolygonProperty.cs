/*
 * Builds a shape from two anchors, the first control point and either the mouse position or the
 * last control point. GeoType decides whether Common.GetExactPolyline or Common.GetExactPolygon
 * receives them, and a point count derived from the clicks is passed along. GetGraphParts draws
 * the resulting geometry as a single fill part through the inherited GetFillPart.
 */
using System;

using System.Drawing.Drawing2D;

using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Display;

namespace MarkerLib.SymbolProperties
{
    /// <summary>
    /// 精确多边形属性类
    /// </summary>
    [Serializable]
    public class ExactPolygonProperty : BaseProperty
    {
        public override int MaxPointCount
        {
            get
            {
                return 8;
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
        /// 计算几何形状
        /// </summary>
        /// <param name="pActiveView"></param>
        /// <param name="mouseMovePoint"></param>
        /// <returns></returns>
        public override IGeometry Calculate(IActiveView pActiveView, IPoint mouseMovePoint)
        {
            IPointCollection pCol = ControlPoints;
            // With one placed point and no mouse position, the first and last points would
            // coincide, so nothing is produced.
            if (pCol.PointCount >= 1 && pCol.PointCount == 1 && mouseMovePoint == null)
            {
                return null;
            }
            else if (pCol.PointCount >= 1)
            {
                IPoint firstPoint = pCol.get_Point(0);
                IPoint lastPoint;
                // count is the number of placed points plus one, and one more while the mouse is
                // moving. For example, two placed points give 4 with a mouse point and 3 without.
                int count = pCol.PointCount + 1;

                if (mouseMovePoint != null)
                {
                    lastPoint = mouseMovePoint;
                    count += 1;
                }
                else
                {
                    lastPoint = pCol.get_Point(pCol.PointCount - 1);
                }

                //精确线
                if (this.GeoType == esriGeometryType.esriGeometryPolyline)
                {
                    IPolyline curve = Common.GetExactPolyline(firstPoint, lastPoint, count);

                    return curve;
                }
                else if (this.GeoType == esriGeometryType.esriGeometryPolygon)
                {
                    //精确面
                    IPolygon curve = Common.GetExactPolygon(firstPoint, lastPoint, count);

                    return curve;
                }
                else
                {
                    // Any GeoType other than polyline or polygon yields no geometry.
                    return null;
                }
            }
            else
            {
                return null;
            }
        }

        public override GraphPartCollections GetGraphParts(IGeometry geometry, ITransformation trans, float ratio)
        {
            GraphPartCollections graphParts = new GraphPartCollections();
            // The cast throws if the transformation is not a display transformation.
            IDisplayTransformation displayTransformation = (IDisplayTransformation)trans;
            // The single fill part uses index 0.
            GraphPart graphPart = GetFillPart(geometry, displayTransformation, 0);
            graphParts.Add(graphPart);

            return graphParts;
        }
    }
}
