/*
 * Draws a line of two to ten control points with a short cross bar at each end and an arrowhead at
 * the middle of each segment. Calculate supplies the preview geometry while points are placed.
 * GetGraphParts turns the polyline into screen-space GraphicsPath parts: first one part holding
 * both end bars, then, per segment, the line drawn with a gap around its midpoint and a triangle
 * placed inside that gap.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Carto;

namespace MarkerLib.SymbolProperties
{
    /// <summary>
    /// 带箭头的折线
    /// </summary>
    [Serializable]
    public class RoundsLinePropety : BaseProperty
    {
        public override int MaxPointCount
        {
            get
            {
                return 10;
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
        /// With one stored point, the preview is a straight segment to the mouse. Otherwise
        /// PCToLine joins the stored points with the mouse point, without smoothing, so each
        /// segment keeps its own midpoint arrow.
        /// </summary>
        public override IGeometry Calculate(IActiveView pActiveView, IPoint mouseMovePoint)
        {
            IPointCollection pPointCollection = ControlPoints;
            IPolyline pPolyline = null;
            IGeometry pGeo = null;
            if (pPointCollection.PointCount == 1)
            {
                IPoint ipoint = new PointClass();
                ipoint = pPointCollection.get_Point(0);
                pPolyline = new PolylineClass();
                pPolyline.FromPoint = ipoint;
                pPolyline.ToPoint = mouseMovePoint;

                pGeo = pPolyline;
            }
            else
            {
                pPolyline = MapCalculate.PCToLine(pPointCollection, mouseMovePoint);
                pGeo = pPolyline;
            }

            return pGeo;
        }
        public override IGeometry CalculateCoord(IActiveView pActiveView, System.Drawing.Point mouseMovePoint)
        {
            return null;
        }
        public override GraphPartCollections GetGraphParts(IGeometry geometry, ITransformation trans, float ratio)
        {
            IDisplayTransformation displayTransformation = (IDisplayTransformation)trans;
            IPolyline line = geometry as IPolyline;
            // All marker sizes come from arrowGap. Example: a scaled length of 350 with ratio 1
            // gives arrowGap 5.
            double lineLength = displayTransformation.ToPoints(line.Length) * 4 / 3;
            double arrowGap = lineLength * ratio / 70;
            GraphPartCollections gpc = new GraphPartCollections();
            ISegmentCollection pSegCol = (ISegmentCollection)geometry;
            GraphicsPath path = new GraphicsPath();
            System.Drawing.PointF p1OnBottom;
            System.Drawing.PointF p2OnBottom;
            System.Drawing.PointF p3OnBottom;
            System.Drawing.PointF p4OnBottom;

            double[] vertexes;
            int outX, outY, outXX, outYY, outXXX, outYYY;

            ESRI.ArcGIS.Geometry.IPoint segFromPoint;
            ESRI.ArcGIS.Geometry.IPoint segToPoint;

            // The end of the first segment gives the direction at the start, so the start bar
            // lines up with that segment rather than with the overall start-to-end line.
            ISegment pSeg = pSegCol.get_Segment(0);
            IPoint toPoint = pSeg.ToPoint;
            segFromPoint = (line as IPolyline).FromPoint; 
            segToPoint = (line as IPolyline).ToPoint; 
            
            
            displayTransformation.FromMapPoint(segFromPoint, out outX, out outY);
            displayTransformation.FromMapPoint(segToPoint, out outXX, out outYY);
            displayTransformation.FromMapPoint(toPoint, out outXXX, out outYYY);

            // The bar's two ends are the true and false results of GetVertex around the start
            // point, at distance arrowGap.
            vertexes = ScreenCalculate.GetVertex(outX, outY, outXXX, outYYY, outX, outY, arrowGap, true);
            p1OnBottom = new System.Drawing.PointF((float)vertexes[0], (float)vertexes[1]);
            vertexes = ScreenCalculate.GetVertex(outX, outY, outXXX, outYYY, outX, outY, arrowGap, false);
            p2OnBottom = new System.Drawing.PointF((float)vertexes[0], (float)vertexes[1]);


            path.StartFigure();
            path.AddLine(p1OnBottom, p2OnBottom);
            path.CloseFigure();

            // The last segment's start point gives the direction at the end, and the bar is placed
            // around the polyline's end point.
            pSeg = pSegCol.get_Segment(pSegCol.SegmentCount - 1);
            toPoint = pSeg.FromPoint;
            displayTransformation.FromMapPoint(toPoint, out outXXX, out outYYY);

            vertexes = ScreenCalculate.GetVertex(outXXX, outYYY, outXX, outYY, outXX, outYY, arrowGap, true);
            p3OnBottom = new System.Drawing.PointF((float)vertexes[0], (float)vertexes[1]);
            vertexes = ScreenCalculate.GetVertex(outXXX, outYYY, outXX, outYY, outXX, outYY, arrowGap, false);
            p4OnBottom = new System.Drawing.PointF((float)vertexes[0], (float)vertexes[1]);


            path.StartFigure();
            path.AddLine(p3OnBottom, p4OnBottom);
            path.CloseFigure();

            GraphPart pathP = new GraphPart();
            pathP.GPath = path;
            pathP.GType = enumGraphType.Line;
            gpc.Add(pathP);


            // path2 is created once, so it gathers the split line pieces of every segment.
            GraphicsPath path2 = new GraphicsPath();
            // Draw one arrow for each line
            for (int i = 0; i < pSegCol.SegmentCount; ++i)
            {
                pSeg = pSegCol.get_Segment(i);
                segFromPoint = pSeg.FromPoint; IPoint toFromPoint = pSeg.ToPoint;
                // The midpoint is taken in map coordinates and then converted. The converted start
                // and end overwrite outX/outY and outXX/outYY, which held the whole-line ends used
                // above.
                double centX=(segFromPoint.X+toFromPoint.X)/2;
                double centY=(segFromPoint.Y+toFromPoint.Y)/2;
                IPoint centPoint = new PointClass();
 
                centPoint.PutCoords(centX,centY);
                displayTransformation.FromMapPoint(centPoint,out outXXX,out outYYY);
                
                displayTransformation.FromMapPoint(segFromPoint, out outX, out outY);
                displayTransformation.FromMapPoint(toFromPoint, out outXX, out outYY);


                // The angle is in degrees. Only 90 and 270 are swapped, and every other angle is
                // used as returned. The offsets below add cos to x and subtract sin from y.
                double fTheta = MapCalculate.GetAngle(segFromPoint,toFromPoint);
                if (fTheta == 90)
                {
                    fTheta = 270;
                }
                else if (fTheta == 270)
                {
                    fTheta = 90;
                }
                // The points 2 * arrowGap ahead of and behind the midpoint mark the gap. With
                // arrowGap 5 and angle 0, x runs from mid - 10 to mid + 10, so the line is left
                // open for 20 units.
                double tempX = outXXX + arrowGap * 2 * Math.Cos(fTheta*Math.PI/180);
                double tempY = outYYY - arrowGap * 2 * Math.Sin(fTheta*Math.PI/180);

                double tempX1 = outXXX - arrowGap * 2 * Math.Cos(fTheta*Math.PI/180);
                double tempY1 = outYYY + arrowGap * 2 * Math.Sin(fTheta*Math.PI/180);

                // One piece runs from the segment start to the near edge of the gap, and the other
                // from the far edge to the segment end.
                p1OnBottom = new System.Drawing.PointF((float)outX, (float)outY);
                p2OnBottom = new System.Drawing.PointF((float)tempX1, (float)tempY1);
           
                path2.StartFigure();
                path2.AddLine(p1OnBottom, p2OnBottom);
                path2.CloseFigure();

                p1OnBottom = new System.Drawing.PointF((float)tempX,(float)tempY);
                p2OnBottom = new System.Drawing.PointF((float)outXX, (float)outYY);

                path2.StartFigure();
                path2.AddLine(p1OnBottom, p2OnBottom);
                path2.CloseFigure();

                GraphPart pathP2 = new GraphPart();
                pathP2.GPath = path2;
                pathP2.GType = enumGraphType.Line;
                gpc.Add(pathP2);

                // The triangle sits inside the gap. Its tip is 1.8 * arrowGap ahead of the
                // midpoint, and its base is centred 1.8 * arrowGap behind, which is 9 units each
                // way in the example.
                tempX = outXXX + arrowGap * 1.8 * Math.Cos(fTheta *Math.PI/180);
                tempY = outYYY - arrowGap * 1.8 * Math.Sin(fTheta *Math.PI/180);
                
                tempX1 = outXXX - arrowGap * 1.8 * Math.Cos(fTheta *Math.PI/180);
                tempY1 = outYYY + arrowGap * 1.8 * Math.Sin(fTheta *Math.PI/180);

                PointF ptemp = new System.Drawing.PointF((float)tempX,(float)tempY);

                // The base corners are the true and false GetVertex results around the rear point,
                // at distance arrowGap, using the segment's screen ends as the direction.
                vertexes = ScreenCalculate.GetVertex(outX, outY, outXX, outYY, tempX1, tempY1, arrowGap, true);
                p3OnBottom = new System.Drawing.PointF((float)vertexes[0], (float)vertexes[1]);
                vertexes = ScreenCalculate.GetVertex(outX, outY, outXX, outYY, tempX1, tempY1, arrowGap, false);
                p4OnBottom = new System.Drawing.PointF((float)vertexes[0], (float)vertexes[1]);
    
                GraphicsPath path3 = new GraphicsPath();
                

                path3.StartFigure();
                // Each triangle gets its own path and part, so the parts alternate between the
                // shared line path and one triangle per segment.
                path3.AddPolygon(new System.Drawing.PointF[3] { p3OnBottom, p4OnBottom,ptemp, });
                path3.CloseFigure();

                GraphPart pathP3 = new GraphPart();
                pathP3.GPath = path3;
                pathP3.GType = enumGraphType.Line;
                gpc.Add(pathP3);


            }
            

            return gpc;
        }
    }
}
