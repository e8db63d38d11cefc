// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Controls): the stand-in's own shape tracking for the map
// control's Track* calls: collects the mouse's map points and gives the rectangle, line, polygon or circle.
using System;
using System.Collections.Generic;
using System.Drawing;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Controls
{
    internal class Tracker
    {
        internal enum Kind { Rectangle, Line, Polygon, Circle }

        private readonly Kind m_kind;
        private readonly List<IPoint> m_points = new List<IPoint>();
        private IPoint m_current;
        private bool m_cancelled;

        internal Tracker(Kind kind)
        {
            m_kind = kind;
        }

        internal bool Done { get; private set; }

        internal void Down(IPoint p)
        {
            if (m_kind == Kind.Rectangle || m_kind == Kind.Circle)
            {
                if (m_points.Count == 0)
                    m_points.Add(p);
            }
            else
                m_points.Add(p);
            m_current = p;
        }

        internal void Move(IPoint p)
        {
            m_current = p;
        }

        internal void Up(IPoint p)
        {
            m_current = p;
            if ((m_kind == Kind.Rectangle || m_kind == Kind.Circle) && m_points.Count > 0)
                Done = true;
        }

        internal void DoubleClick(IPoint p)
        {
            if (m_kind == Kind.Line || m_kind == Kind.Polygon)
                Done = true;
        }

        internal void Cancel()
        {
            m_cancelled = true;
            Done = true;
        }

        private static object s_missing = Type.Missing;

        private IGeometry Shape(bool final)
        {
            List<IPoint> pts = new List<IPoint>(m_points);
            if (!final && m_current != null && m_kind != Kind.Rectangle && m_kind != Kind.Circle)
                pts.Add(m_current);
            switch (m_kind)
            {
                case Kind.Rectangle:
                    {
                        if (pts.Count == 0 || m_current == null)
                            return null;
                        IEnvelope e = new EnvelopeClass();
                        e.PutCoords(Math.Min(pts[0].X, m_current.X), Math.Min(pts[0].Y, m_current.Y), Math.Max(pts[0].X, m_current.X), Math.Max(pts[0].Y, m_current.Y));
                        return e;
                    }
                case Kind.Circle:
                    {
                        if (pts.Count == 0 || m_current == null)
                            return null;
                        // This stub returns the circle as a polygon, unlike ArcGIS Engine's
                        // TrackCircle, which gives a circular arc. The polygon has 73 vertices
                        // traced clockwise around the press point, and the first and last vertices
                        // coincide. Its radius is the distance to the release point: a press at
                        // 0,0 and a release at 3,4 give r = 5.
                        double r = Math.Sqrt(Math.Pow(m_current.X - pts[0].X, 2) + Math.Pow(m_current.Y - pts[0].Y, 2));
                        IPointCollection pc = new PolygonClass();
                        for (int i = 0; i <= 72; i++)
                        {
                            double a = -2 * Math.PI * i / 72;
                            IPoint p = new PointClass();
                            p.PutCoords(pts[0].X + r * Math.Cos(a), pts[0].Y + r * Math.Sin(a));
                            pc.AddPoint(p, ref s_missing, ref s_missing);
                        }
                        return (IGeometry)pc;
                    }
                default:
                    {
                        IPointCollection pc = m_kind == Kind.Polygon ? (IPointCollection)new PolygonClass() : new PolylineClass();
                        foreach (IPoint p in pts)
                            pc.AddPoint(p, ref s_missing, ref s_missing);
                        if (m_kind == Kind.Polygon && final)
                            ((IPolygon)pc).Close();
                        return (IGeometry)pc;
                    }
            }
        }

        internal IGeometry Result()
        {
            return m_cancelled ? null : Shape(true);
        }

        internal void Draw(Graphics g, IDisplayTransformation t)
        {
            IGeometry shape = Shape(false);
            if (shape == null || shape.IsEmpty)
                return;
            ISimpleLineSymbol line = new SimpleLineSymbolClass();
            line.Color = new RgbColorClass { Red = 255 };
            GeometryPainter.Paint(g, t, shape, m_kind == Kind.Line ? (ISymbol)line : new SimpleFillSymbolClass { Style = esriSimpleFillStyle.esriSFSNull, Outline = line });
        }
    }
}
