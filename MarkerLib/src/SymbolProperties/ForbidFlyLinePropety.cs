/*
 * Defines a line symbol drawn as a repeating pattern along each segment: a dash, a gap, a filled
 * triangle and a further gap. Calculate builds the preview line while control points are being
 * placed. GetGraphParts converts each segment into screen pixels and steps along it in 25-unit
 * periods scaled by ratio. All dashes share one GraphicsPath returned as a single Line part after
 * every triangle, and each triangle is its own Fill part.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;


namespace MarkerLib.SymbolProperties
{
    /// <summary>
    /// 禁飞线
    /// </summary>
    [Serializable]
    public class ForbidFlyLinePropety : BaseProperty
    {
        /// <summary>
        /// 返回控制点个数
        /// </summary>
        public override int MaxPointCount
        {
            get { return 10; }
        }

        public override int MinPointCount
        {
            get { return 2; }
        }

        public override IGeometry Calculate(IActiveView pActiveView, IPoint mouseMovePoint)
        {

            IPointCollection pPC = this.ControlPoints;
            IPolyline pPl = null;
            IGeometry pGeo = null;
            // With one control point, the preview is a straight line from it to the mouse;
            // otherwise PCToLine appends the mouse point after all control points.
            if (pPC.PointCount == 1)
            {
                IPoint pt = new PointClass();
                pt = pPC.get_Point(0);
                pPl = new PolylineClass();
                pPl.FromPoint = pt;
                pPl.ToPoint = mouseMovePoint;
                pGeo = pPl;
            }
            else
            {
                pPl = MapCalculate.PCToLine(pPC, mouseMovePoint);
                pGeo = pPl;
            }
            return pGeo;
        }

        public override IGeometry CalculateCoord(IActiveView pActiveView, System.Drawing.Point mouseMovePoint)
        {
            return null;
        }

        public override GraphPartCollections GetGraphParts(IGeometry geometry, ITransformation trans, float ratio)
        {
            Console.WriteLine(ratio);
            IDisplayTransformation displayTransform = (IDisplayTransformation)trans;

            GraphPartCollections graphPartCollections = new GraphPartCollections();
            // The geometry must expose segments; each segment gets its own pattern run, starting
            // at its first point.
            ISegmentCollection pseg = (ISegmentCollection)geometry;

            GraphicsPath linePath = new GraphicsPath();

            for (int i = 0; i < pseg.SegmentCount; i++)
            {
               
                ISegment segment = pseg.get_Segment(i);

               
                IPoint p1 = segment.FromPoint;
                IPoint p2 = segment.ToPoint;

                
                double angle = MapCalculate.GetAngle(p1, p2);
                

                // Same vertical swap as GetAngle2: a segment going straight up in map space gets
                // 90, so the y minus sine step below moves up the screen.
                if (angle == 90)
                {
                    angle = 270;
                }
                else if (angle == 270)
                {
                    angle = 90;
                }

               
                // ToPoints yields points at 72 per inch; multiplying by 4/3 gives pixels at 96
                // DPI, so 30 points become 40 pixels.
                double length = displayTransform.ToPoints(segment.Length) * 4 / 3;

                
                // Pattern lengths in pixels at ratio 1 are dash 10, gap 5, triangle base 5 and
                // final gap 5, summing to the total of 25.
                float[] rect = new float[] { 10, 5, 5, 5 };

               
                // Worked number: a 130-pixel segment at ratio 2 gives (int)(130 / 50) = 2 whole
                // patterns.
                float total = 25;
                // num counts whole patterns of the scaled size, as the steps below use.
                int num = (int)(length / (total * ratio));


                for (int k = 0; k < rect.Length; k++)
                {
                    rect[k] *= ratio;
                }
                // total is scaled after num is taken; num already used total * ratio, so the two
                // agree.
                total *= ratio;
                int x1, y1, x2, y2;
                displayTransform.FromMapPoint(p1, out x1, out y1);
                displayTransform.FromMapPoint(p2, out x2, out y2);
           


               
                // The cursor starts at the segment's first point in screen pixels and moves by
                // total each period.
                double temp_x1 = (double)x1;
                double temp_y1 = (double)y1;


                
                for (int index = 0; index < num; index++)
                {
                    double temp_x2 = temp_x1;
                    double temp_y2 = temp_y1;
                    double temp_x4 = (temp_x1 + rect[0] * Math.Cos(angle * Math.PI / 180));
                    // Screen y grows downward, so the sine term is subtracted to move along the
                    // map direction.
                    double temp_y4 = (temp_y1 - rect[0] * Math.Sin(angle * Math.PI / 180));

                    PointF tp1 = new PointF((float)temp_x2, (float)temp_y2);
                    PointF tp2 = new PointF((float)temp_x4, (float)temp_y4);

                    // Each dash is its own figure, so the dashes in linePath stay unconnected.
                    linePath.StartFigure();
                    linePath.AddLine(tp1, tp2);
                    linePath.CloseFigure();

                   
                    // The triangle base runs from rect[0] + rect[1] to rect[0] + rect[1] + rect[2]
                    // along the segment, which is 15 to 20 pixels into the period at ratio 1.
                    double temp_x5 = (temp_x1 + (rect[0] + rect[1]) * Math.Cos(angle * Math.PI / 180));
                    double temp_y5 = (temp_y1 - (rect[0] + rect[1]) * Math.Sin(angle * Math.PI / 180));
                    double temp_x6 = (temp_x1 + (rect[0] + rect[1] + rect[2]) * Math.Cos(angle * Math.PI / 180));
                    double temp_y6 = (temp_y1 - (rect[0] + rect[1] + rect[2]) * Math.Sin(angle * Math.PI / 180));


                    // The apex comes from GetVertex at the base midpoint with height rect[2] * √3,
                    // about 8.66 pixels for a base of 5.
                    double[] pVertex1 = ScreenCalculate.GetVertex(temp_x5, temp_y5, temp_x6, temp_y6, (temp_x5 + temp_x6) / 2, (temp_y5 + temp_y6) / 2, Math.Sqrt(3 * rect[2] * rect[2]), true);
                    double temp_x7 = pVertex1[0];
                    double temp_y7 = pVertex1[1];

                    PointF rp1 = new PointF((float)temp_x5, (float)temp_y5);
                    PointF rp2 = new PointF((float)temp_x6, (float)temp_y6);
                    PointF rp3 = new PointF((float)temp_x7, (float)temp_y7);

                  
                    GraphicsPath path = new GraphicsPath();
                    path.StartFigure();
                    path.AddPolygon(new PointF[3] { rp1, rp2, rp3 });
                    path.CloseFigure();

                    GraphPart graphLine = new GraphPart();
                    graphLine.GPath = path;
                    graphLine.GType = enumGraphType.Fill;
                    graphPartCollections.Add(graphLine);



                    // Advance the cursor by one full scaled period.
                    temp_x1 = temp_x1 + total * Math.Cos(angle * Math.PI / 180);
                    temp_y1 = temp_y1 - total * Math.Sin(angle * Math.PI / 180);
                }


                
                double temp_x21 = temp_x1;
                double temp_y21 = temp_y1;
                double temp_x42 = (temp_x1 + rect[0] * Math.Cos(angle * Math.PI / 180));
                double temp_y42 = (temp_y1 - rect[0] * Math.Sin(angle * Math.PI / 180));

                PointF tp11 = new PointF((float)temp_x21, (float)temp_y21);
                PointF tp21 = new PointF((float)temp_x42, (float)temp_y42);

                // The leftover after the whole periods gets a dash only if the dash end lies
                // strictly closer to the start than the segment end, comparing squared pixel
                // distances. For a horizontal segment from x 0 to 65 at ratio 1, two periods end
                // at 50, and the dash end at 60 fits.
                if (((x2 - x1) * (x2 - x1) + (y2 - y1) * (y2 - y1)) > ((temp_x42 - x1) * (temp_x42 - x1) + (temp_y42 - y1) * (temp_y42 - y1)))
                {

                    linePath.StartFigure();
                    linePath.AddLine(tp11, tp21);
                    linePath.CloseFigure();


                    double temp_x52 = (temp_x1 + (rect[0] + rect[1]) * Math.Cos(angle * Math.PI / 180));
                    double temp_y52 = (temp_y1 - (rect[0] + rect[1]) * Math.Sin(angle * Math.PI / 180));
                    double temp_x62 = (temp_x1 + (rect[0] + rect[1] + rect[2]) * Math.Cos(angle * Math.PI / 180));
                    double temp_y62 = (temp_y1 - (rect[0] + rect[1] + rect[2]) * Math.Sin(angle * Math.PI / 180));


                    double[] pVertex2 = ScreenCalculate.GetVertex(temp_x52, temp_y52, temp_x62, temp_y62, (temp_x52 + temp_x62) / 2, (temp_y52 + temp_y62) / 2, Math.Sqrt(3 * rect[2] * rect[2]), true);
                    double temp_x72 = pVertex2[0];
                    double temp_y72 = pVertex2[1];

                    // The trailing triangle is added only if its base end fits the same way; in
                    // the 65-pixel example the base ends at 70, so it is left out.
                    if (((x2 - x1) * (x2 - x1) + (y2 - y1) * (y2 - y1)) > ((temp_x62 - x1) * (temp_x62 - x1) + (temp_y62 - y1) * (temp_y62 - y1)))
                    {
                        PointF rp1 = new PointF((float)temp_x52, (float)temp_y52);
                        PointF rp2 = new PointF((float)temp_x62, (float)temp_y62);
                        PointF rp3 = new PointF((float)temp_x72, (float)temp_y72);

                        GraphicsPath path = new GraphicsPath();
                        path.StartFigure();
                        path.AddPolygon(new PointF[3] { rp1, rp2, rp3 });
                        path.CloseFigure();


                     
                        GraphPart graphLine = new GraphPart();
                        graphLine.GPath = path;
                        graphLine.GType = enumGraphType.Fill;
                        graphPartCollections.Add(graphLine);
                    }
                }
            }
            // All dashes from every segment become one Line part, added after every Fill part.
            GraphPart graphPart = new GraphPart();
            graphPart.GPath = linePath;
            graphPart.GType = enumGraphType.Line;
            graphPartCollections.Add(graphPart);
            return graphPartCollections;
        }

    }
}
