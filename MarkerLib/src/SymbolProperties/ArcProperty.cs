/*
 * Defines an arc symbol that takes two or three control points. Calculate passes the control
 * points and the current mouse point to DrawCircularArcClass, asking for a polygon geometry.
 * GetGraphParts reads that geometry's first segment as a circular arc and turns it into one filled
 * GDI+ path in screen coordinates. Calculate returns null until at least one control point exists.
 */
using System;

using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;
using MarkerLib.Classes;
using System.Drawing;
using System.Drawing.Drawing2D;
using ESRI.ArcGIS.Display;

namespace MarkerLib.SymbolProperties
{
    [Serializable]
    public class ArcProperty : BaseProperty
    {
        /// <summary>
        /// 获取 指定此对象的点的最大数。
        /// </summary>
        public override int MaxPointCount
        {
            get
            {
                return 3;
            }
        }

        /// <summary>
        /// 获取 指定此对象的点的最小数。
        /// </summary>
        public override int MinPointCount
        {
            get
            {
                return 2;
            }
        }

        /// <summary>
        /// 计算关联对象的几何方法的表示法。
        /// </summary>
        /// <param name="pActiveView"></param>
        /// <param name="mouseMovePoint">当前Map中的鼠标点</param>
        /// <returns></returns>
        public override IGeometry Calculate(IActiveView pActiveView, IPoint mouseMovePoint)
        {
            // With no control points there is nothing to anchor the arc, so the caller gets null
            // instead of a geometry.
            if (this.ControlPoints.PointCount > 0)
            {
                DrawCircularArcClass drawCircularArcClass = new DrawCircularArcClass();
                return drawCircularArcClass.DrawCircularArc(pActiveView, this.ControlPoints, mouseMovePoint, esriGeometryType.esriGeometryPolygon);
            }
            return null;
        }

        public override GraphPartCollections GetGraphParts(IGeometry geometry, ITransformation trans, float ratio)
        {
            IDisplayTransformation screenTrans = trans as IDisplayTransformation;
            GraphPartCollections gpc = new GraphPartCollections();
            ISegmentCollection segCol = geometry as ISegmentCollection;
            // Only segment 0 is drawn, and it must be an ICircularArc; otherwise circularArc is
            // null and reading its radius throws.
            ICircularArc circularArc = segCol.get_Segment(0) as ICircularArc;
            // The radius is changed to screen points and scaled by 4/3; like the centre, it is
            // changed without ratio.
            double r = screenTrans.ToPoints(circularArc.Radius) * 4 / 3;
            PointF fPoint = (PointF)MapCalculate.TransforPoint(circularArc.FromPoint, screenTrans);
            PointF cPoint = (PointF)MapCalculate.TransforPoint(circularArc.CenterPoint, screenTrans);
            PointF tPoint = (PointF)MapCalculate.TransforPoint(circularArc.ToPoint, screenTrans);
            IPointCollection pointCollection = geometry as IPointCollection;

            // GDI+ measures arc angles clockwise from the positive X axis with Y pointing down, so
            // the map angle from the centre to ToPoint is mirrored. For example, a map angle of 30
            // becomes 330.
            double startAngle = 360 - MapCalculate.GetAngle(circularArc.CenterPoint, circularArc.ToPoint);//半径线与X正方向形成的夹角
            // CentralAngle is in radians and AddArc wants degrees; for example, π/2 becomes 90.
            double swipAngle = (circularArc.CentralAngle * 180 / Math.PI);
            // AddArc takes the top-left corner of the full circle's bounding box, so the centre is
            // moved up and left by r, and the box is 2r wide and 2r high.
            cPoint.X = cPoint.X - (float)r;
            cPoint.Y = cPoint.Y - (float)r;
            GraphicsPath gp = new GraphicsPath();

            gp.StartFigure();
            gp.AddArc(cPoint.X, cPoint.Y, (float)r * 2, (float)r * 2, (float)startAngle, (float)swipAngle);
            // CloseFigure joins the arc's two ends with a chord, so the Fill part covers the
            // region between the arc and that chord.
            gp.CloseFigure();

            GraphPart gPart = new GraphPart();
            gPart.GPath = gp;
            gPart.GType = enumGraphType.Fill;

            gpc.Add(gPart);

            return gpc;
        }
    }
}
