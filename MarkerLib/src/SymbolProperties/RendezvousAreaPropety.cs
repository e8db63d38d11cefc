/*
 * Defines two area-boundary symbols that take 2 or 3 control points and build their geometry
 * through RendezvousAreaClass.DrawRendezvousArea, passing GeoType along. Both draw that geometry
 * as a single curve split into short chords in screen pixels, and RendezvousArea4Propety adds four
 * filled triangles along it. ToString supplies each symbol's display name.
 */
using System;

using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Display;
using System.Collections;

using System.Drawing;
using System.Drawing.Drawing2D;
using MarkerLib.Classes;

namespace MarkerLib.SymbolProperties
{
    [Serializable]
    public class RendezvousArea4Propety : BaseProperty
    {
        public RendezvousArea4Propety()
        {
        }

        public override int MinPointCount
        {
            get { return 2; }
        }

        public override int MaxPointCount
        {
            get { return 3; }
        }

        public override string ToString()
        {
            return "伏击地区";
        }

        public override IGeometry Calculate(IActiveView pActiveView, IPoint mouseMovePoint)
        {
            // Returns null while no control point is placed.
            if (ControlPoints.PointCount > 0)
            {
                RendezvousAreaClass raClass = new RendezvousAreaClass();
                return raClass.DrawRendezvousArea(ControlPoints, pActiveView, mouseMovePoint, GeoType);
            }
            return null;
        }

        public override GraphPartCollections GetGraphParts(IGeometry geometry, ITransformation trans, float ratio)
        {
            GraphPartCollections gps = new GraphPartCollections();
            GraphicsPath gPath = new GraphicsPath();
            GraphicsPath gPath2 = new GraphicsPath();
            IDisplayTransformation screenTrans = (IDisplayTransformation)trans;
            // trans must be an IDisplayTransformation and the geometry must implement ICurve; its
            // length in screen units, scaled by 4/3, drives both samplings below.
            ICurve pSeg = geometry as ICurve;
            IPoint fromPoint = pSeg.FromPoint;
            IPoint toPoint = pSeg.ToPoint;

            int sPointX, sPointY;
            screenTrans.FromMapPoint(fromPoint, out sPointX, out sPointY);
            int epointX, ePointY;
            screenTrans.FromMapPoint(toPoint, out epointX, out ePointY);

            int pointX, pointY;
            double segLength = screenTrans.ToPoints(pSeg.Length) * 4.0 / 3.0;
            double radians;
            // Chords are about 2·ratio long: a scaled length of 300 with ratio 1 gives 150
            // figures, the first a zero-length line at the start, and the figure after the loop
            // reaches the true end point.
            int count = (int)(segLength / (2*ratio));

            double sppX = sPointX, sppY = sPointY;
            PointF p1, p2;

            for (int i = 0; i < count; i++)
            {
                radians = (double)i / (double)count;
                IPoint pt = new PointClass();
                pSeg.QueryPoint(esriSegmentExtension.esriNoExtension, radians, true, pt);
                screenTrans.FromMapPoint(pt, out pointX, out pointY);

                p1 = new PointF((float)sppX, (float)sppY);
                p2 = new PointF((float)pointX, (float)pointY);
                gPath2.StartFigure();
                gPath2.AddLine(p1, p2);
                gPath2.CloseFigure();

                sppX = pointX;
                sppY = pointY;
            }

            p1 = new PointF((float)sppX, (float)sppY);
            p2 = new PointF((float)epointX, (float)ePointY);
            gPath2.StartFigure();
            gPath2.AddLine(p1, p2);
            gPath2.CloseFigure();

            GraphPart gP2 = new GraphPart();
            gP2.GPath = gPath2;
            gP2.GType = enumGraphType.Line;
            gps.Add(gP2);

            // Triangle size length2 is 25 once the scaled length reaches 1200; below that it is
            // length/45, and since the step is length2 × 0.6 the count then comes out near 75
            // whatever the length, so the triangles shrink with the curve.
            double length = segLength;
            double length2 = 25;
            if (length < 20*60)
            {
                length2=length/45;
            }
            // Example for a scaled length of 1350: length2 25, step 15, count 90, so triangles sit
            // at sample indices 18, 39, 63 and 86.
            count = (int)(segLength / (length2*0.6));
            // The list holds boxed ints, so Contains matches by value against the loop index.
            ArrayList list = new ArrayList();
            list.Add((int)(count * 0.21));
            list.Add((int)(count * 0.44));
            list.Add((int)(count * 0.71));
            list.Add((int)(count * 0.96));

            sppX = sPointX;
            sppY = sPointY;
            // The second walk repeats the sampling with the coarser step; the chord from the
            // previous sample to sample i forms the triangle's base.
            for (int i = 0; i < count; i++)
            {
                radians = (double)i / (double)count;
                IPoint pt = new PointClass();
                pSeg.QueryPoint(esriSegmentExtension.esriNoExtension, radians, true, pt);
                screenTrans.FromMapPoint(pt, out pointX, out pointY);

                p1 = new PointF((float)sppX, (float)sppY);
                p2 = new PointF((float)pointX, (float)pointY);
                //点图形
                if (list.Contains(i))
                {
                    // The apex size is length2 × ratio, while the base length follows the step,
                    // which does not use ratio.
                    double[] p = ScreenCalculate.GetVertex(sppX, sppY, pointX, pointY, length2 * ratio, true);
                    PointF p3 = new PointF((float)p[0], (float)p[1]);//使用产生的等腰直角三角形顶点坐标

                    gPath.StartFigure();
                    gPath.AddPolygon(new PointF[] { p1, p3, p2 });
                    gPath.CloseFigure();
                }
                sppX = pointX;
                sppY = pointY;
            }
            // The triangles form a Fill part added after the Line part, so the outline comes first
            // in the collection.
            GraphPart gP = new GraphPart();
            gP.GPath = gPath;
            gP.GType = enumGraphType.Fill;
            gps.Add(gP);


            return gps;
        }
    }
    [Serializable]
    public class RendezvousArea1Propety : BaseProperty
    {
        public RendezvousArea1Propety()
        {
        }

        public override int MinPointCount
        {
            get { return 2; }
        }

        public override int MaxPointCount
        {
            get { return 3; }
        }

        public override string ToString()
        {
            return "集结地域";
        }

        public override IGeometry Calculate(IActiveView pActiveView, IPoint mouseMovePoint)
        {
            if (ControlPoints.PointCount > 0)
            {
                RendezvousAreaClass raClass = new RendezvousAreaClass();
                return raClass.DrawRendezvousArea(ControlPoints, pActiveView, mouseMovePoint, GeoType);
            }
            return null;
        }

        /// <summary>
        /// Draws only the chord outline, with the same 2·ratio sampling and closing line as
        /// RendezvousArea4Propety, and returns a single Line part.
        /// </summary>
        public override GraphPartCollections GetGraphParts(IGeometry geometry, ITransformation trans, float ratio)
        {
            GraphPartCollections gps = new GraphPartCollections();
            GraphicsPath gPath = new GraphicsPath();
            GraphicsPath gPath2 = new GraphicsPath();
            IDisplayTransformation screenTrans = (IDisplayTransformation)trans;
            ICurve pSeg = geometry as ICurve;
            IPoint fromPoint = pSeg.FromPoint;
            IPoint toPoint = pSeg.ToPoint;

            int sPointX, sPointY;
            screenTrans.FromMapPoint(fromPoint, out sPointX, out sPointY);
            int epointX, ePointY;
            screenTrans.FromMapPoint(toPoint, out epointX, out ePointY);

            int pointX, pointY;
            double segLength = screenTrans.ToPoints(pSeg.Length) * 4.0 / 3.0;
            double radians;
            int count = (int)(segLength / (2 * ratio));

            double sppX = sPointX, sppY = sPointY;
            PointF p1, p2;

            for (int i = 0; i < count; i++)
            {
                radians = (double)i / (double)count;
                IPoint pt = new PointClass();
                pSeg.QueryPoint(esriSegmentExtension.esriNoExtension, radians, true, pt);
                screenTrans.FromMapPoint(pt, out pointX, out pointY);

                p1 = new PointF((float)sppX, (float)sppY);
                p2 = new PointF((float)pointX, (float)pointY);
                gPath2.StartFigure();
                gPath2.AddLine(p1, p2);
                gPath2.CloseFigure();

                sppX = pointX;
                sppY = pointY;
            }

            p1 = new PointF((float)sppX, (float)sppY);
            p2 = new PointF((float)epointX, (float)ePointY);
            gPath2.StartFigure();
            gPath2.AddLine(p1, p2);
            gPath2.CloseFigure();

            GraphPart gP2 = new GraphPart();
            gP2.GPath = gPath2;
            gP2.GType = enumGraphType.Line;
            gps.Add(gP2);

            return gps;
        }
    }
}
