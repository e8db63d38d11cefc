/*
 * Draws an abatis-style line symbol from 2 to 10 control points. While drawing with one point
 * placed, Calculate returns a straight line from that point to the mouse. With more points, it
 * builds a line with MapCalculate.PCToLine from the points plus the mouse and smooths it.
 * GetGraphParts samples a given curve at screen pixels and builds a zigzag through vertices offset
 * from the samples. It adds two short cross strokes on each zigzag leg. It returns two Line parts:
 * the cross strokes first, the zigzag second.
 */
using System;
using System.Drawing;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Carto;

namespace MarkerLib.SymbolProperties
{
    [Serializable]
    public class LineAbatis2Propety : BaseProperty
    {
        /// <summary>
        /// 获取最大仅取点数
        /// </summary>
        public override int MaxPointCount
        {
            get { return 10; }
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
        /// <param name="pActiveView"></param>
        /// <param name="mouseMovePoint"></param>
        /// <returns></returns>
        public override IGeometry Calculate(IActiveView pActiveView, IPoint mouseMovePoint)
        {
            IPoint startPoint;
            IPolyline arrowLine = null;
            IPointCollection pointCol = ControlPoints;
            // With only one point placed, the preview is a plain two-point line with no smoothing.
            if (pointCol.PointCount == 1)
            {
                startPoint = new PointClass();
                startPoint = pointCol.get_Point(0);
                arrowLine = new PolylineClass();
                arrowLine.FromPoint = startPoint;
                arrowLine.ToPoint = mouseMovePoint;
            }
            else
            {

                arrowLine = MapCalculate.PCToLine(pointCol, mouseMovePoint as IPoint);
                arrowLine.Smooth(0);
            }

            return arrowLine;
        }

        /// <summary>
        /// 根据屏幕坐标计算几何图形
        /// </summary>
        /// <param name="pActiveView"></param>
        /// <param name="mouseMovePoint"></param>
        /// <returns></returns>
        public override IGeometry CalculateCoord(IActiveView pActiveView, System.Drawing.Point mouseMovePoint)
        {
            // This always returns null, so no geometry is produced from screen coordinates.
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
            ICurve linr = geometry as ICurve;
            System.Drawing.Drawing2D.GraphicsPath gp1 = new System.Drawing.Drawing2D.GraphicsPath();
            System.Drawing.Drawing2D.GraphicsPath gp2 = new System.Drawing.Drawing2D.GraphicsPath();
            System.Drawing.Drawing2D.GraphicsPath gp3 = new System.Drawing.Drawing2D.GraphicsPath();
            IPoint p1 = linr.FromPoint;
            IPoint p2 = linr.ToPoint;

            int x1, y1, x2, y2;
            dt.FromMapPoint(p1, out x1, out y1);
            dt.FromMapPoint(p2, out x2, out y2);

            int xx, yy;

            // This is the curve length in points times 4/3, roughly its length in screen pixels.
            // It sets both the sample count and size.
            double k = dt.ToPoints( (linr.Length)) * 4 / 3;

            double size = k * ratio / 80;

            double x, y, kk;

            PointF fp0, fp1, fp2, fp3;



            // 求取分解点数
            int cutnum = (int)(k / (20 * ratio));
            // There is one sample per 20·ratio pixels, with a floor of 2. A 400 px line gives 20
            // samples at ratio 1 and 10 at ratio 2; a 30 px line still gives 2.
            if (cutnum < 2) cutnum = 2;
            // 设定前一个顶点的坐标，将其初始化为起点
            x = x1;

            y = y1;

            // 用于查询转折点坐标的点
            IPoint queryPoint = new PointClass();

            // 设定位置标记
            bool isEven = false;

            //插捣方向始终垂直于线段中部，此处做的工作是为第一个三角形选取角度
            double[] startVertex = new double[2];
            double[] endVertex = new double[2];

            // 查询第一个点的坐标
            linr.QueryPoint(esriSegmentExtension.esriNoExtension, (double)1 / cutnum, true, queryPoint);

            dt.FromMapPoint(queryPoint, out xx, out yy);

            startVertex = ScreenCalculate.GetVertex(x1, y1, xx, yy, x1, y1, size, false);

            fp0 = new PointF((float)startVertex[0], (float)startVertex[1]);

            double a = 0;
            double b = 0;

            // 根据该分解点，求取折线两点
            for (int j = 1; j <= cutnum; j++)
            {
                // i is the fraction of curve length passed to QueryPoint with asRatio true, so j =
                // cutnum lands exactly on the end of the curve.
                double i = (double)j / cutnum;
                kk = (double)i / cutnum;
                // 查询当前分解点的坐标
                linr.QueryPoint(esriSegmentExtension.esriNoExtension, i, true, queryPoint);
                dt.FromMapPoint(queryPoint, out xx, out yy);
                fp1 = new PointF((float)x, (float)y);
                fp2 = new PointF((float)xx, (float)yy);

                // fp3 comes from GetVertex on the leg from the previous sample to the current one,
                // with distance 10·ratio and the isEven flag. The flag flips every step, so
                // consecutive fp3 vertices use alternating flag values, and gp2 joins them.
                startVertex = ScreenCalculate.GetVertex(fp1.X, fp1.Y, fp2.X, fp2.Y, fp1.X, fp1.Y, (float)10 * ratio, isEven);

                fp3 = new PointF((float)startVertex[0], (float)startVertex[1]);
                // 生成线画出三角形
                if (i != (double)1 / cutnum)
                {
                    // The first pass has no earlier fp3 to join, so it only seeds fp0. The test
                    // above matches that pass exactly because i was computed with the same
                    // expression.
                    gp2.StartFigure();
                    gp2.AddLine(fp0, fp3);
                    gp2.CloseFigure();
                    // a is the angle in degrees that MapCalculate.GetAngle2 gives for the leg,
                    // converted to radians below. b is the leg's length in pixels.
                    a = MapCalculate.GetAngle2(dt, fp3, fp0);
                    b = Math.Sqrt((fp0.X - fp3.X) * (fp0.X - fp3.X) + (fp0.Y - fp3.Y) * (fp0.Y - fp3.Y));

                    // Stroke centres lie at 0.4·b and 0.6·b from fp3 along angle a; y is
                    // subtracted because screen y grows downward. E.g. b = 50 puts them 20 and 30
                    // px from fp3. Each stroke's ends come from GetVertex with distance 10 (b/5)
                    // and flags true and false.
                    x = fp3.X + (float)(b * 0.4 * Math.Cos(a * Math.PI / 180));
                    y = fp3.Y - (float)(b * 0.4 * Math.Sin(a * Math.PI / 180));

                    startVertex = ScreenCalculate.GetVertex(fp0.X, fp0.Y, fp3.X, fp3.Y, x, y, b / 5, true);
                    endVertex = ScreenCalculate.GetVertex(fp0.X, fp0.Y, fp3.X, fp3.Y, x, y, b / 5, false);

                    fp1 = new PointF((float)startVertex[0], (float)startVertex[1]);
                    fp2 = new PointF((float)endVertex[0], (float)endVertex[1]);
                    gp1.StartFigure();
                    gp1.AddLine(fp1, fp2);
                    gp1.CloseFigure();


                    //添加下一组坐标
                    x = fp3.X + (float)(b * 0.6 * Math.Cos(a * Math.PI / 180));
                    y = fp3.Y - (float)(b * 0.6 * Math.Sin(a * Math.PI / 180));

                    startVertex = ScreenCalculate.GetVertex(fp0.X, fp0.Y, fp3.X, fp3.Y, x, y, b / 5, true);
                    endVertex = ScreenCalculate.GetVertex(fp0.X, fp0.Y, fp3.X, fp3.Y, x, y, b / 5, false);

                    fp1 = new PointF((float)startVertex[0], (float)startVertex[1]);
                    fp2 = new PointF((float)endVertex[0], (float)endVertex[1]);
                    gp1.StartFigure();
                    gp1.AddLine(fp1, fp2);
                    gp1.CloseFigure();
                }

                // x and y were overwritten as stroke centres above. Resetting them here makes the
                // current sample the previous point for the next leg.
                x = xx;
                y = yy;

                isEven = !isEven;

                // fp3 becomes the start of the next zigzag leg.
                fp0 = fp3;
            }
            // Both paths are returned as Line parts: the cross strokes in gp1 first, the zigzag in
            // gp2 second.
            GraphPart gp = new GraphPart();
            gp.GPath = gp1;

            gp.GType = enumGraphType.Line;
            gpc.Add(gp);

            gp = new GraphPart();
            gp.GPath = gp2;
            gp.GType = enumGraphType.Line;
            gpc.Add(gp);

            return gpc;
        }
    }
}
