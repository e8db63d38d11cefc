/*
 * Draws a symbol between two screen points. It consists of a straight shaft, a small circle and
 * the segment p3–p4 at the end point, two lines from p3 and p4 toward points near the start, and a
 * 30-degree arc about the end point. Calculate supplies the sketch line. GetGraphParts builds
 * every figure into one GraphicsPath returned as a single Line part, using the private helper
 * GetArcCrunode to find the two points the side lines aim at.
 */
using System;
using ESRI.ArcGIS.Geometry;
using System.Drawing.Drawing2D;
using ESRI.ArcGIS.Carto;
using System.Drawing;
using ESRI.ArcGIS.Display;

namespace MarkerLib.SymbolProperties
{
    /// <summary>
    /// 原始出生地属性
    /// </summary>
    [Serializable]
    public class OriginalBirthPropety : BaseProperty
    {
        /// <summary>
        /// 最大关联点数
        /// </summary>
        public override int MaxPointCount
        {
            // This symbol uses one or two control points.
            get
            {
                return 2;
            }
        }
        /// <summary>
        /// 最小关联点数
        /// </summary>
        public override int MinPointCount
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// One control point gives a straight segment to the mouse. Otherwise the PCToLine output
        /// is used as is, without the Smooth call the other symbols make.
        /// </summary>
        public override ESRI.ArcGIS.Geometry.IGeometry Calculate(IActiveView pActiveView, IPoint mouseMovePoint)
        {
            IPointCollection ipoint = ControlPoints;
            IPolyline polyline = null;
            IGeometry geometry = null;
            if (ipoint.PointCount ==1)
            {
                 IPoint fromPoint = new ESRI.ArcGIS.Geometry.PointClass();
                 fromPoint = ipoint.get_Point(0);
                 polyline = new ESRI.ArcGIS.Geometry.PolylineClass();
                 polyline.FromPoint = fromPoint;
                 polyline.ToPoint = mouseMovePoint;
                 geometry = polyline;
            }
            else
            {
                polyline = MapCalculate.PCToLine(ipoint,mouseMovePoint);
                geometry = polyline; 
            }
            return geometry;
        }

        /// <summary>
        /// Always returns null.
        /// </summary>
        public override ESRI.ArcGIS.Geometry.IGeometry CalculateCoord(ESRI.ArcGIS.Carto.IActiveView pActiveView, System.Drawing.Point mouseMovePoint)
        {
            return null;
            
        }
        public override GraphPartCollections  GetGraphParts(ESRI.ArcGIS.Geometry.IGeometry geometry, ESRI.ArcGIS.Geometry.ITransformation trans, float ratio )
        {
            ESRI.ArcGIS.Display.IDisplayTransformation displayTrans = trans as ESRI.ArcGIS.Display.IDisplayTransformation;
            GraphPartCollections partCollection = new GraphPartCollections();
            ICurve curve = geometry as ICurve;
            GraphicsPath lineGP = new GraphicsPath();
            GraphicsPath solidGp =new GraphicsPath();
            PointF p1,p2,p3,p4;
            IPoint fPoint = curve.FromPoint;
            IPoint eToPoint = curve.ToPoint;
            int fx, fy;
            displayTrans.FromMapPoint(fPoint, out fx, out fy);
            int tx, ty;
            displayTrans.FromMapPoint(eToPoint, out tx, out ty);
            p1 = new PointF((float)fx, (float)fy);
            p2 = new PointF((float)tx, (float)ty);
            double angle = MapCalculate.GetAngle(fPoint,eToPoint );
            // length is the straight screen distance between the end points, not the curve length.
            // For (0,0) to (80,0) it is 80, which makes the circle's radius 10 and the arcs'
            // radius 80.
            double length = System.Math.Sqrt((double)((fx - tx) * (fx - tx) + (fy - ty) *(fy - ty)));
            // The two GetVertex calls at the end point use length/8 and differ only in the flag;
            // they give p3 and p4.
            double[] vertex = ScreenCalculate.GetVertex((double)fx, (double)fy, (double)tx, (double)ty, (double)tx, (double)ty, length / 8, false);
            double[] vertex1 = ScreenCalculate.GetVertex((double)fx, (double)fy, (double)tx, (double)ty, (double)tx, (double)ty, length / 8, true);
            p3 = new PointF((float)vertex[0], (float)vertex[1]);
            p4 =new PointF ((float)vertex1[0], (float)vertex1[1]);
            lineGP.StartFigure();
            lineGP.AddLine(p1,p2);
            lineGP.StartFigure();
            lineGP.AddLine(p3, p4);
            lineGP.StartFigure();
            // A square of side length/4 centred on the end point, swept from 0 to 360, makes a
            // full circle of radius length/8.
            lineGP.AddArc(tx - (float)length / 8, ty - (float)length / 8, (float)(length /4), (float)(length / 4),0,360);
            // GetArcCrunode is called with p2 as centre and p1 as target. The two returned points
            // therefore lie at the shaft length from the end point, 15 degrees either side of the
            // direction back to the start.
            PointF[] vertex2 = GetArcCrunode(displayTrans , p2,p1);
            lineGP.StartFigure();
            lineGP.AddLine(p3, vertex2[1]);
            lineGP.StartFigure();
            lineGP.AddLine(p4, vertex2[0]);
            angle = 180 - MapCalculate.GetAngle2(displayTrans,p1,p2);
            lineGP.StartFigure();
            // Both arcs share the radius length and a start angle of 180 minus the screen angle of
            // p1→p2. They sweep 15 degrees in opposite directions, spanning 30 degrees in all, and
            // each StartFigure keeps them unconnected from the other figures.
            lineGP.AddArc(tx - (float)length, ty - (float)length, (float)(length * 2), (float)(length * 2), (float)angle, 15);
            lineGP.StartFigure();
            lineGP.AddArc(tx - (float)length, ty - (float)length, (float)(length * 2), (float)(length * 2), (float)angle,-15);
           
            GraphPart gp1 = new GraphPart();
            gp1.GPath = lineGP;
            gp1.GType = enumGraphType.Line;
            partCollection.Add(gp1);
            return partCollection;
        }
        /// <summary>
        /// 以p1为中心，计算p2方向左右各偏转15度、距离不变的两个点
        /// </summary>
        private PointF[] GetArcCrunode(IDisplayTransformation screenTrans, PointF p1, PointF p2)
        {
            // Uses the screen angle of p1→p2 in degrees. Each result is p1 + length·(cos, −sin);
            // the sine is subtracted because screen y grows downward.
            double angle = MapCalculate.GetAngle2(screenTrans, p1, p2);
            double length = System.Math.Sqrt((double)((p1.X - p2.X) * (p1.X - p2.X) + (p1.Y - p2.Y) * (p1.Y - p2.Y)));
            PointF[] p = new PointF[2];
            // Angles are kept within 0–360: an angle of 5 gives a start of 350 and an end of 20,
            // and the wrap leaves cos and sin unchanged. p[0] is the −15 point and p[1] the +15
            // point.
            double startAngle = angle - 15;
            if (startAngle < 0)
            {
                startAngle = angle + 360 - 15;
            }
            p[0].X = (float)(p1.X + length * Math.Cos(startAngle * Math.PI / 180));
            p[0].Y = (float)(p1.Y - length * Math.Sin(startAngle * Math.PI / 180));
            double endAngele = angle + 15;
            if (endAngele > 360)
            {
                endAngele -= 360;
            }
            p[1].X = (float)(p1.X + length * Math.Cos(endAngele * Math.PI / 180));
            p[1].Y = (float)(p1.Y - length * Math.Sin(endAngele * Math.PI / 180));

            return p;
        }
    }
}
