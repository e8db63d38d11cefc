/*
 * Defines a straight arrow symbol that takes one or two points. Calculate hands the control
 * points, the mouse point and the Smooth flag to DrawPolyLineClass to get a polyline.
 * GetGraphParts converts the first two points to whole screen pixels and returns a filled
 * four-point arrowhead at the second point, followed by a Line part for the shaft. The arrowhead's
 * offsets are fractions of the shaft's screen length, so the head grows and shrinks with the
 * arrow.
 */
using System;

using ESRI.ArcGIS.Geometry;
using MarkerLib.Classes;
using ESRI.ArcGIS.Carto;
using System.Drawing.Drawing2D;
using System.Drawing;
using ESRI.ArcGIS.Display;

namespace MarkerLib.SymbolProperties
{
    [Serializable]
    public class BeelineArrowPropety : BaseProperty
    {
        /// <summary>
        /// 初始化新的实例
        /// </summary>
        public BeelineArrowPropety()
        {
        }

        public override string ToString()
        {
            return "单线实箭头";
        }

        /// <summary>
        /// 获取 指定此对象的点的最小数
        /// </summary>
        public override int MinPointCount
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// 获取 指定此对象的点的最大数
        /// </summary>
        public override int MaxPointCount
        {
            get
            {
                return 2;
            }
        }

        /// <summary>
        /// 计算两点之间线段的几何方法表示
        /// </summary>
        public override IGeometry Calculate(IActiveView pActiveView, IPoint mouseMovePoint)
        {
            // The caller gets null until the first control point has been placed.
            if (this.ControlPoints.PointCount > 0)
            {
                DrawPolyLineClass drawPolyLineClass = new DrawPolyLineClass();
                return drawPolyLineClass.DrawPolyLine(pActiveView, this.ControlPoints, mouseMovePoint, this.Smooth);
            }

            return null;
        }

        /// <summary>
        /// 按图形类型获取图形集合
        /// </summary>
        /// <param name="geometry">几何对象</param>
        /// <param name="trans">图形转换</param>
        /// <returns></returns>
        public override GraphPartCollections GetGraphParts(IGeometry geometry, ITransformation trans, float ratio)
        {
            GraphPartCollections gpc = new GraphPartCollections();
            IDisplayTransformation screenTrans = trans as IDisplayTransformation;
            IPointCollection pointCollection = geometry as IPointCollection;
            // The angle comes from map coordinates. Only the exact values 90 and 270 are exchanged
            // below; any other angle, even one close to vertical, is used as GetAngle returned it.
            double angle = MapCalculate.GetAngle(pointCollection.get_Point(0), pointCollection.get_Point(1));
            if (angle == 270)
            {
                angle = 90;
            }
            else if (angle == 90)
            {
                angle = 270;
            }
            System.Drawing.Point fPoint = TransforPoint(pointCollection.get_Point(0), screenTrans);
            System.Drawing.Point tPoint = TransforPoint(pointCollection.get_Point(1), screenTrans);

            //绘制箭头
            double length = Math.Sqrt((fPoint.X - tPoint.X) * (fPoint.X - tPoint.X) + (fPoint.Y - tPoint.Y) * (fPoint.Y - tPoint.Y));

            // Steps back from the tip toward the start by length/35 along the angle. Y is added
            // because screen Y grows downward. For example, a 350 px shaft gives a 10 px step.
            double x = tPoint.X - length / 35 * Math.Cos(angle * Math.PI / 180);
            double y = tPoint.Y + length / 35 * Math.Sin(angle * Math.PI / 180);
            // The two GetVertex calls differ only in their last flag and give the arrowhead's left
            // and right corners around (x, y), with width length/100, which is 3.5 px for a 350 px
            // shaft.
            double[] leftInfo = ScreenCalculate.GetVertex(fPoint.X, fPoint.Y, tPoint.X, tPoint.Y, x, y, length / 100, true);
            double[] rightInfo = ScreenCalculate.GetVertex(fPoint.X, fPoint.Y, tPoint.X, tPoint.Y, x, y, length / 100, false);
            PointF pointFLeft = new PointF((float)leftInfo[0], (float)leftInfo[1]);
            PointF pointFRight = new PointF((float)rightInfo[0], (float)rightInfo[1]);

            // pointT lies length/50 back from the tip, which is nearer the tip than the corners at
            // length/35. The polygon left corner, pointT, right corner, tip is therefore notched
            // at its back: for 350 px, the corners sit 10 px back and the notch 7 px back.
            x = tPoint.X - length / 50 * Math.Cos(angle * Math.PI / 180);
            y = tPoint.Y + length / 50 * Math.Sin(angle * Math.PI / 180);
            PointF pointT = new PointF((float)x, (float)y);

            GraphicsPath gpFill = new GraphicsPath();
            gpFill.StartFigure();
            gpFill.AddPolygon(new PointF[] { pointFLeft, pointT, pointFRight, tPoint });
            gpFill.CloseFigure();

            GraphPart gp = new GraphPart();
            gp.GPath = gpFill;
            gp.GType = enumGraphType.Fill;

            gpc.Add(gp);

            // The shaft is a separate Line part from start to tip; closing a two-point figure adds
            // no area.
            GraphicsPath gpLine = new GraphicsPath();
            gpLine.StartFigure();
            gpLine.AddLine(fPoint, tPoint);
            gpLine.CloseFigure();

            GraphPart gpLineLayer = new GraphPart();
            gpLineLayer.GPath = gpLine;
            gpLineLayer.GType = enumGraphType.Line;
            gpc.Add(gpLineLayer);

            return gpc;
        }

        /// <summary>
        /// Converts a map point to integer device pixels with FromMapPoint, so the shaft length and
        /// arrowhead maths above work on whole pixels.
        /// </summary>
        private System.Drawing.Point TransforPoint(IPoint pt, IDisplayTransformation screenTrans)
        {
            int x, y;
            screenTrans.FromMapPoint(pt, out x, out y);
            System.Drawing.Point p = new System.Drawing.Point(x, y);
            return p;
        }
    }
}
