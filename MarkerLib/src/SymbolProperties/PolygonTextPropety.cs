/*
 * Builds a closed area symbol from the control points and draws it as a filled screen polygon with
 * a fixed text label at its centre. While only one point is placed, Calculate returns a straight
 * line. Otherwise it returns a smoothed polygon made by PCToPgn. GetGraphParts copies that
 * geometry's vertices into a smoothed polyline, samples it densely in screen coordinates and
 * returns a fill part followed by a text part. Between 2 and 10 control points are allowed.
 */
using System;
using System.Drawing.Drawing2D;
using System.Drawing;
using Microsoft.Win32;

using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;

using MarkerLib.MarkerProperties;
using MarkerLib.UC;
using MarkerLib.Classes;
namespace MarkerLib.SymbolProperties
{
    [Serializable]
    public class PolygonTextPropety : BaseProperty
    {
        /// <summary>
        /// 最小点数
        /// </summary>
        public override int MinPointCount
        {
            get
            {
                return 2;
            }
        }


        /// <summary>
        /// 最大点数
        /// </summary>
        public override int MaxPointCount
        {
            get
            {
                return 10;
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
            IPolygon pPgn = null;
            IPolyline pPL = null;
            IGeometry geo = null;

            // One control point gives a straight line to the mouse position. Two or more give the
            // PCToPgn polygon, which takes in the mouse point and is smoothed with Smooth(0).
            if (pPC.PointCount == 1)
            {
                IPoint ptFrom = new PointClass();
                ptFrom = pPC.get_Point(0);
                pPL = new PolylineClass();
                pPL.FromPoint = ptFrom;
                pPL.ToPoint = mouseMovePoint;

                geo = pPL;
            }
            else
            {
                pPgn = new PolygonClass();
                pPgn = PCToPgn(pPC, pActiveView, mouseMovePoint);
                pPgn.Smooth(0);
                geo = pPgn;
            }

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
            // trans must be an IDisplayTransformation and geometry must expose IPointCollection,
            // because both cast results are dereferenced directly.
            IDisplayTransformation screenTrans = trans as IDisplayTransformation;
            GraphPartCollections graphParts = new GraphPartCollections();

            IPointCollection pPCPolyline = new PolylineClass();
            IPointCollection pPC = new MultipointClass();

            pPC = geometry as IPointCollection;
            object o = Type.Missing;
            // The geometry's vertices are copied in order into a new polyline, so the outline can
            // be smoothed and sampled by length fraction below.
            for (int i = 0; i < pPC.PointCount; i++)
            {
                pPCPolyline.AddPoint(pPC.get_Point(i), ref o, ref o);
            }

            IPolyline plPC = pPCPolyline as IPolyline;
            plPC.Smooth(0);

            GraphicsPath gGP = new GraphicsPath();
            //线长度
            double d1 = screenTrans.ToPoints(plPC.Length) * 4 / 3;

            //根据长度求得节点个数
            int x, y;
            double ratio1;

            // One sample every 3 length units (at least two), plus one extra slot for closing back
            // on the start point.
            int count = Math.Max((int)(d1 / 3), 2);

            // The array has one slot more than the samples, and that last slot is refilled with
            // the curve's start so the ring ends where it began. With d1 30, count is 10, samples
            // fall at 0, 0.1 ... 0.9, and slot 10 holds the start again.
            Point[] pCoord = new Point[count + 1];
            IPoint tempPoint;

            for (int i = 0; i < count; i++)
            {
                ratio1 = (double)i / (double)count;
                tempPoint = new PointClass();
                plPC.QueryPoint(esriSegmentExtension.esriNoExtension, ratio1, true, tempPoint);

                screenTrans.FromMapPoint(tempPoint, out x, out y);
                pCoord[i].X = x;
                pCoord[i].Y = y;

            }

            IPoint tempPoint1 = new PointClass();
            plPC.QueryPoint(esriSegmentExtension.esriNoExtension, 0, true, tempPoint1);

            screenTrans.FromMapPoint(tempPoint1, out x, out y);
            pCoord[count].X = x;
            pCoord[count].Y = y;

            gGP.StartFigure();
            gGP.AddPolygon(pCoord);
            gGP.CloseFigure();


            GraphPart gPart1 = new GraphPart();
            gPart1.GPath = gGP;
            gPart1.GType = enumGraphType.Fill;

            // The label is anchored at the centre of the geometry's envelope, not of the sampled
            // outline, then converted to screen coordinates.
            IPoint pFont = new PointClass();
            pFont.X = (geometry.Envelope.XMax + geometry.Envelope.XMin) / 2;
            pFont.Y = (geometry.Envelope.YMax + geometry.Envelope.YMin) / 2;

            screenTrans.FromMapPoint(pFont, out x, out y);

            GraphPart gPart2 = new GraphPart();
            gPart2.Location = new Point(x, y);
            gPart2.GType = enumGraphType.Text;
            // The label text is fixed and does not come from any property of this object.
            gPart2.Text = "警界区域";

            graphParts.Add(gPart1);
            graphParts.Add(gPart2);
            return graphParts;
        }

        /// <summary>
        /// 点集合转化成面：将三个点组成一个闭合的面
        /// </summary>
        /// <param name="pPC"></param>
        /// <returns></returns>
        private IPolygon PCToPgn(IPointCollection pPC, ESRI.ArcGIS.Carto.IActiveView pAV, IPoint pt)
        {
            IPointCollection pPointCollection = null;

            //添加点集
            pPointCollection = new PolygonClass();
            object missing = Type.Missing;

            // Vertices go in this order: every control point, then the mouse point when one is
            // given, then the first control point again, so the ring is explicitly closed.
            for (int i = 0; i < pPC.PointCount; i++)
            {
                IPoint ptToAdd;
                ptToAdd = pPC.get_Point(i);
                pPointCollection.AddPoint(ptToAdd,ref missing, ref missing);
            }

            if (pt != null)
            {
                pPointCollection.AddPoint(pt, ref missing, ref missing);
            }

            pPointCollection.AddPoint(pPC.get_Point(0), ref missing, ref missing);

            //遍历点集，形成新的Polygon对象
            IPolygon pPolygon3 = pPointCollection as IPolygon;

            return pPolygon3;
        }
    }
}
