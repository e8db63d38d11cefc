/*
 * Draws an ellipse symbol. Calculate first asks DrawRectangleClass for a polygon from the control
 * points and cursor. If the result is a polygon, it is replaced by a full elliptic arc that fits
 * the rectangle, centred on its envelope and rotated to match its edges. GetGraphParts reads that
 * arc back, converts its axes to pixels, draws an axis-aligned GDI+ ellipse and rotates it about
 * the centre. It relies on segment 0 of the geometry being an elliptic arc, which the polygon
 * built here guarantees. The symbol takes 2 to 3 control points.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;

namespace MarkerLib.SymbolProperties
{
    [Serializable]
    public class EllipseProperty:BaseProperty
    {
        /// <summary>
        /// 空构造函数
        /// </summary>
        public EllipseProperty()
        {

        }
        /// <summary>
        /// 重载解算函数
        /// </summary>
        /// <param name="pActiveView"></param>
        /// <param name="mouseMovePoint"></param>
        /// <returns></returns>
        public override ESRI.ArcGIS.Geometry.IGeometry Calculate(ESRI.ArcGIS.Carto.IActiveView pActiveView, ESRI.ArcGIS.Geometry.IPoint mouseMovePoint)
        {
            if (this.ControlPoints.PointCount > 0)
            {
                //根据两点绘制出一个矩形
                MarkerLib.Classes.DrawRectangleClass dr = new MarkerLib.Classes.DrawRectangleClass();
                ESRI.ArcGIS.Geometry.IGeometry geoPgn = dr.DrawRectangle(pActiveView, this.ControlPoints, mouseMovePoint, ESRI.ArcGIS.Geometry.esriGeometryType.esriGeometryPolygon);
                // A polyline result is returned unchanged as the preview.
                if (geoPgn.GeometryType == esriGeometryType.esriGeometryPolyline)
                {
                    return geoPgn;
                }
                else if (geoPgn.GeometryType == esriGeometryType.esriGeometryPolygon)
                {
                    ESRI.ArcGIS.Geometry.ISpatialReference pSpatial = pActiveView.FocusMap.SpatialReference;
                    ESRI.ArcGIS.Geometry.IPolygon pPgn = geoPgn as ESRI.ArcGIS.Geometry.IPolygon;
                    ESRI.ArcGIS.Geometry.IPointCollection pPointCol = pPgn as ESRI.ArcGIS.Geometry.IPointCollection;

                    ESRI.ArcGIS.Geometry.IPoint pTLPoint = new ESRI.ArcGIS.Geometry.PointClass();
                    // Vertices 0 to 3 are treated as consecutive rectangle corners: edge 1–2 and
                    // edge 0–1 give the two axis lengths.
                    pTLPoint = pPointCol.get_Point(0);
                    ESRI.ArcGIS.Geometry.IPoint pPoint1 = new ESRI.ArcGIS.Geometry.PointClass();
                    pPoint1 = pPointCol.get_Point(1);
                    ESRI.ArcGIS.Geometry.IPoint pPoint2 = new ESRI.ArcGIS.Geometry.PointClass();
                    pPoint2 = pPointCol.get_Point(2);
                    ESRI.ArcGIS.Geometry.IPoint pPoint3 = new ESRI.ArcGIS.Geometry.PointClass();
                    pPoint3 = pPointCol.get_Point(3);

                    ESRI.ArcGIS.Geometry.IPoint pCentPoint = new ESRI.ArcGIS.Geometry.PointClass();
                    // The centre is the midpoint of the envelope, which is also the centre of a
                    // rotated rectangle because a rectangle is symmetric about its centre.
                    pCentPoint.PutCoords((geoPgn.Envelope.XMax + geoPgn.Envelope.XMin) / 2, (geoPgn.Envelope.YMax + geoPgn.Envelope.YMin) / 2);
                    double rotationAngle = 0;
                    // Each half-axis is half an edge length; edges of 4 and 6 units give semiMinor
                    // 2 and semiMajor 3.
                    double semiMinor = System.Math.Sqrt((pPoint2.X - pPoint1.X) * (pPoint2.X - pPoint1.X) + (pPoint2.Y - pPoint1.Y) * (pPoint2.Y - pPoint1.Y)) / 2;
                    double semiMajor = System.Math.Sqrt((pTLPoint.X - pPoint1.X) * (pTLPoint.X - pPoint1.X) + (pTLPoint.Y - pPoint1.Y) * (pTLPoint.Y - pPoint1.Y)) / 2;
                    ESRI.ArcGIS.Geometry.IEllipticArc pEllipticArc = null;
                    // PutCoordsByAngle takes the longer half-axis plus a minor/major ratio, so the
                    // longer edge sets both the axis and the rotation. With 3 and 2 the ratio is
                    // 0.667. Equal edges fall to the else branch with a ratio of 1.
                    if (semiMajor > semiMinor)
                    {
                        rotationAngle = MapCalculate.GetAngle(pTLPoint, pPoint1);
                        // GetAngle yields degrees, so the value is converted to radians for
                        // PutCoordsByAngle.
                        rotationAngle = rotationAngle * System.Math.PI / 180;
                        pEllipticArc = this.CreateEllipticArc(true, pCentPoint, 0.0, 2 * System.Math.PI, rotationAngle, semiMajor, semiMinor / semiMajor, pSpatial);
                    }
                    else
                    {
                        // In this branch edge 1–2 is the longer one, so its direction becomes the
                        // rotation.
                        rotationAngle = System.Double.Parse(MapCalculate.GetAngle(pPoint1, pPoint2).ToString());
                        rotationAngle = rotationAngle * System.Math.PI / 180;
                        pEllipticArc = this.CreateEllipticArc(true, pCentPoint, 0.0, 2 * System.Math.PI, rotationAngle, semiMinor, semiMajor / semiMinor, pSpatial);
                    }
                    // The closed arc becomes the only segment of a new polygon, and GetGraphParts
                    // reads it back as segment 0.
                    ESRI.ArcGIS.Geometry.ISegmentCollection pSegmentCol = new ESRI.ArcGIS.Geometry.PolygonClass();
                    object Missing = Type.Missing;
                    pSegmentCol.AddSegment(pEllipticArc as ESRI.ArcGIS.Geometry.ISegment, ref Missing, ref Missing);

                    ESRI.ArcGIS.Geometry.IPolygon oPolygon = pSegmentCol as ESRI.ArcGIS.Geometry.IPolygon;
                    geoPgn = oPolygon;
                }
                return geoPgn;
            }
            return null;
        }
        /// <summary>
        /// 重载图形部分函数
        /// </summary>
        /// <param name="geometry"></param>
        /// <param name="trans"></param>
        /// <param name="ratio"></param>
        /// <returns></returns>
        public override MarkerLib.GraphPartCollections GetGraphParts(ESRI.ArcGIS.Geometry.IGeometry geometry, ESRI.ArcGIS.Geometry.ITransformation trans, float ratio)
        {
            ESRI.ArcGIS.Display.IDisplayTransformation pDispTrans = trans as ESRI.ArcGIS.Display.IDisplayTransformation;
            MarkerLib.GraphPartCollections gPartCol = new MarkerLib.GraphPartCollections();

            int x, y;
            ESRI.ArcGIS.Geometry.IPolygon pPolygon = geometry as ESRI.ArcGIS.Geometry.IPolygon;
            ESRI.ArcGIS.Geometry.IPointCollection pPointCol = pPolygon as ESRI.ArcGIS.Geometry.IPointCollection;
            System.Drawing.Point oFrom; ;
            //获取椭圆弧
            ESRI.ArcGIS.Geometry.ISegmentCollection pSegmentCol = geometry as ESRI.ArcGIS.Geometry.ISegmentCollection;
            ESRI.ArcGIS.Geometry.ISegment oSegment = pSegmentCol.get_Segment(0);
            ESRI.ArcGIS.Geometry.IEllipticArc pEllipticArc = oSegment as ESRI.ArcGIS.Geometry.IEllipticArc;

            System.Drawing.Drawing2D.GraphicsPath pPath = new System.Drawing.Drawing2D.GraphicsPath();

            ESRI.ArcGIS.Geometry.IPoint pCenterPoint = pEllipticArc.CenterPoint;
            pDispTrans.FromMapPoint(pCenterPoint, out x, out y);
            oFrom = new System.Drawing.Point(x, y);

            double semiMajor = 0;
            double semiMinor = 0;
            double rotateAngle = 0;
            // GetAxes returns the half-axes in map units. The rotation it reports is not used; the
            // rotation is derived below from the arc's start point.
            pEllipticArc.GetAxes(ref semiMajor, ref semiMinor, ref rotateAngle);

            // ToPoints turns map distance into typographic points, and 4/3 converts points to
            // pixels at 96 dpi. For 30 points the half-axis is 40 px.
            semiMajor = pDispTrans.ToPoints(semiMajor) * 4 / 3;
            semiMinor = pDispTrans.ToPoints(semiMinor) * 4 / 3;

            pPath.StartFigure();
            // The ellipse is first laid out axis-aligned around the centre pixel, and each
            // coordinate is truncated to an integer.
            pPath.AddEllipse(new Rectangle((int)(oFrom.X - semiMajor), (int)(oFrom.Y - semiMinor), (int)(semiMajor * 2), (int)(semiMinor * 2)));
            pPath.CloseFigure();
            //origin rotationAngle
            double rotationAngle = 360 - MapCalculate.GetAngle(pEllipticArc.FromPoint, pCenterPoint);
            Matrix rotateMatrix = new Matrix();
            // The matrix is new, so the path receives only this rotation about the centre pixel.
            rotateMatrix.RotateAt((float)(rotationAngle), oFrom, MatrixOrder.Append);
            pPath.Transform(rotateMatrix);

            MarkerLib.GraphPart graph = new MarkerLib.GraphPart();
            graph.GPath = (GraphicsPath)pPath;
            graph.GType = MarkerLib.enumGraphType.Fill;
            gPartCol.Add(graph);
            return gPartCol;
        }

        /// <summary>
        /// Builds an elliptic arc in the given spatial reference. Any exception is swallowed and
        /// null is returned, and Calculate passes that null on to AddSegment.
        /// </summary>
        public ESRI.ArcGIS.Geometry.IEllipticArc CreateEllipticArc(bool ellipseStd, ESRI.ArcGIS.Geometry.IPoint Center, double FromAngle, double CentralAngle, double rotationAngle, double semiMajor, double minorMajorRatio, ESRI.ArcGIS.Geometry.ISpatialReference m_SpaRef)
        {
            try
            {
                ESRI.ArcGIS.Geometry.IEllipticArc oEllipticArc = new ESRI.ArcGIS.Geometry.EllipticArcClass();
                oEllipticArc.SpatialReference = m_SpaRef;
                oEllipticArc.PutCoordsByAngle(ellipseStd, Center, FromAngle, CentralAngle, rotationAngle, semiMajor, minorMajorRatio);
                return oEllipticArc;
            }
            catch
            {
                return null;
            }
        }
        public override int MaxPointCount
        {
            get
            {
                // Between 2 and 3 control points are accepted.
                return 3;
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
