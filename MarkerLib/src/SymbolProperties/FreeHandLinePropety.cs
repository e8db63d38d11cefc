/*
 * Freehand line symbol. Calculate turns the captured points plus the cursor into a preview
 * polyline. GetGraphParts resamples that polyline at evenly spaced fractions of its length,
 * converts the samples to screen pixels and returns them as a single line part. Sampling density
 * follows the on-screen length.
 */
using System;
using System.Drawing.Drawing2D;
using System.Drawing;


using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;

using MarkerLib.MarkerProperties;
using MarkerLib.UC;
using MarkerLib.Classes;


namespace MarkerLib.SymbolProperties
{
    /// <summary>
    /// Freehand line: up to a million sampled points, redrawn as a dense polyline.
    /// </summary>
    [Serializable]
    public class FreeHandLinePropety : BaseProperty
    {
        public override string ToString()
        {
            return "手绘线";
        }
        public override int MinPointCount
        {
            get
            {
                return 2;
            }
        }

        public override int MaxPointCount
        {
            get
            {
                return 1000000;
            }
        }

        public override IGeometry Calculate(ESRI.ArcGIS.Carto.IActiveView pActiveView, IPoint mouseMovePoint)
        {
            // With no captured points there is nothing to join to the cursor, so no geometry is
            // returned.
            if (ControlPoints.PointCount > 0)
            {
                DrawPolyLineClass pDrawPL = new DrawPolyLineClass();

                // Builds the line from every captured point plus the cursor.
                return pDrawPL.DrawPolyLine(pActiveView, ControlPoints, mouseMovePoint, true);
            }
            else return null;
        }

        public override GraphPartCollections GetGraphParts(IGeometry geometry, ITransformation trans, float ratio)
        {
            IDisplayTransformation screenTrans = trans as IDisplayTransformation;

            GraphPartCollections graphParts = new GraphPartCollections();
            GraphicsPath gGP = new GraphicsPath();

            IPolyline plPC = geometry as IPolyline;

            // Converts the map length to screen points and scales it by 4/3, so the sample count
            // tracks the displayed length.
            double d1 = screenTrans.ToPoints(plPC.Length) * 4 / 3;

            //根据长度求得节点个数

            int count = (int)(d1 / 3);
            int x, y;
            double ratio1;

            Point[] pCoord = new Point[count];
            IPoint tempPoint;

            // One sample per 3 units: d1 300 gives count 100, queried at fractions 0, 0.01 … 0.99,
            // so fraction 1 itself is never sampled.
            for (int i = 0; i < count; i++)
            {
                ratio1 = i / (double)count; ;
                tempPoint = new PointClass();

                plPC.QueryPoint(esriSegmentExtension.esriNoExtension, ratio1, true, tempPoint);

                screenTrans.FromMapPoint(tempPoint, out x, out y);

                pCoord[i].X = x;
                pCoord[i].Y = y;

            }
            // When d1 is under 3, count is 0 and the path stays empty, but it is still returned as
            // a line part.
            if (count > 0)
                gGP.AddLines(pCoord);
            GraphPart gp = new GraphPart();
            gp.GPath = gGP;
            gp.GType = enumGraphType.Line;

            graphParts.Add(gp);

            return graphParts;
        }
    }
}
