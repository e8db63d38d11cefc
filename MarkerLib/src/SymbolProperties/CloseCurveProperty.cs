/*
 * Builds a closed, smoothed area symbol from 2 to 8 control points. Calculate passes the placed
 * ControlPoints and the live mouse position to SmoothPolygonClass.DrawSmoothPng to get a polygon.
 * It returns null before any point is placed. GetGraphParts redraws a given geometry for the
 * screen: it smooths the vertices as a polyline, samples that curve at screen pixels and returns
 * one filled GDI+ path.
 */
using System;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Carto;
using MarkerLib.Classes;

namespace MarkerLib.SymbolProperties
{
    [Serializable]
    public class CloseCurveProperty : BaseProperty
    {
        /// <summary>
        /// 获取最大仅取点数
        /// </summary>
        public override int MaxPointCount
        {
            get { return 8; }
        }

        /// <summary>
        /// 获取最小取点数
        /// </summary>
        public override int MinPointCount
        {
            get { return 2; }
        }

        /// <summary>
        /// 计算几何图形
        /// </summary>
        /// <param name="pActiveView">用于屏幕绘制的ActiveView</param>
        /// <param name="mouseMovePoint">鼠标最新位置点</param>
        /// <returns></returns>
        public override IGeometry Calculate(IActiveView pActiveView, IPoint mouseMovePoint)
        {
            if (ControlPoints.PointCount > 0)
            {
                SmoothPolygonClass sf = new SmoothPolygonClass();

                return sf.DrawSmoothPng(pActiveView, ControlPoints, mouseMovePoint, esriGeometryType.esriGeometryPolygon, true);
            }
            else
                return null;
        }

        /// <summary>
        /// 获取图符
        /// </summary>
        /// <param name="geometry"></param>
        /// <param name="ratio"></param>
        /// <returns></returns>
        public override GraphPartCollections GetGraphParts(IGeometry geometry, ITransformation trans, float ratio)
        {
            IDisplayTransformation dt = trans as IDisplayTransformation;
            GraphPartCollections gpc = new GraphPartCollections();

            // The vertices go into a separate polyline, which is smoothed. All sampling below runs
            // on this smoothed curve, not on the straight-edged input.
            IPointCollection mpc = new PolylineClass();
            IPointCollection pc = new MultipointClass();
            pc = geometry as IPointCollection;

            object misValue = Type.Missing;
            for (int i = 0; i < pc.PointCount; i++)
            {
                mpc.AddPoint(pc.get_Point(i), ref misValue, ref misValue);
            }

            IPolyline pl = mpc as IPolyline;
            pl.Smooth(0);

            System.Drawing.Drawing2D.GraphicsPath gp = new System.Drawing.Drawing2D.GraphicsPath();
            // The curve length is converted from map units to points and multiplied by 4/3, the
            // point-to-pixel factor at 96 dpi. This makes pWidth roughly the outline length in
            // pixels.
            double pWidth = dt.ToPoints((pl as IPolyline).Length) * 4 / 3;
            int scx, scy;
            double t;
            // About one sample every 3 pixels, e.g. 300 px of outline gives Num = 100; an outline
            // under 9 px still gives Num = 2, so pp always holds at least three points.
            int Num = Math.Max(2, (int)(pWidth / 3));
            System.Drawing.Point[] pp = new System.Drawing.Point[Num + 1];
            for (int i = 0; i < Num; i++)
            {
                t = (double)i / (double)Num;
                IPoint p = new PointClass();

                // t is a fraction of the curve length because asRatio is true. It runs from 0 to
                // (Num-1)/Num, so the samples are evenly spaced and the end is not queried; e.g.
                // Num = 4 queries 0, 0.25, 0.5 and 0.75.
                pl.QueryPoint(esriSegmentExtension.esriNoExtension, t, true, p);
                dt.FromMapPoint(p, out scx, out scy);
                pp[i].X = scx;
                pp[i].Y = scy;

            }
            // The last slot repeats the start of the curve, so the ring is closed explicitly
            // before AddPolygon.
            IPoint p1 = new PointClass();
            pl.QueryPoint(esriSegmentExtension.esriNoExtension, 0, true, p1);
            dt.FromMapPoint(p1, out scx, out scy);
            pp[Num].X = scx;
            pp[Num].Y = scy;

            gp.StartFigure();
            gp.AddPolygon(pp);
            gp.CloseFigure();

            GraphPart gpa = new GraphPart();
            gpa.GPath = gp;
            // This is the only part in the returned collection, and it is rendered as a filled
            // shape.
            gpa.GType = enumGraphType.Fill;
            gpc.Add(gpa);

            return gpc;
        }
    }
}
