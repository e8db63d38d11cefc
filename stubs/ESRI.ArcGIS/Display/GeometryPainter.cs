// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Display): the stand-in's own plain renderer: draws a geometry
// with a symbol on a System.Drawing.Graphics, map coordinates through a display transformation.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Display
{
    internal static class GeometryPainter
    {
        internal static PointF ToScreen(IDisplayTransformation t, double x, double y)
        {
            DisplayTransformationClass d = t as DisplayTransformationClass;
            if (d != null)
                return d.ToScreen(x, y);
            if (t == null)
                return new PointF((float)x, (float)y);
            IPoint p = new PointClass();
            p.PutCoords(x, y);
            int sx, sy;
            t.FromMapPoint(p, out sx, out sy);
            return new PointF(sx, sy);
        }

        /// <summary>The parts of a geometry as lists of map points (rings, paths, or one point list).</summary>
        internal static List<List<IPoint>> Parts(IGeometry geom)
        {
            List<List<IPoint>> parts = new List<List<IPoint>>();
            if (geom == null || geom.IsEmpty)
                return parts;
            IEnvelope env = geom as IEnvelope;
            if (env != null)
            {
                List<IPoint> r = new List<IPoint>();
                r.Add(Pt(env.XMin, env.YMin)); r.Add(Pt(env.XMin, env.YMax)); r.Add(Pt(env.XMax, env.YMax));
                r.Add(Pt(env.XMax, env.YMin)); r.Add(Pt(env.XMin, env.YMin));
                parts.Add(r);
                return parts;
            }
            IPoint point = geom as IPoint;
            if (point != null)
            {
                parts.Add(new List<IPoint> { point });
                return parts;
            }
            IGeometryCollection gc = geom as IGeometryCollection;
            if (gc != null && (geom.GeometryType == esriGeometryType.esriGeometryPolygon || geom.GeometryType == esriGeometryType.esriGeometryPolyline))
            {
                for (int i = 0; i < gc.GeometryCount; i++)
                    parts.AddRange(Parts(gc.get_Geometry(i)));
                return parts;
            }
            IPointCollection pc = geom as IPointCollection;
            if (pc != null)
            {
                List<IPoint> l = new List<IPoint>();
                for (int i = 0; i < pc.PointCount; i++)
                    l.Add(pc.get_Point(i));
                parts.Add(l);
                return parts;
            }
            ISegment seg = geom as ISegment;
            if (seg != null)
            {
                parts.Add(new List<IPoint> { seg.FromPoint, seg.ToPoint });
                return parts;
            }
            if (gc != null)
            {
                for (int i = 0; i < gc.GeometryCount; i++)
                    parts.AddRange(Parts(gc.get_Geometry(i)));
            }
            return parts;
        }

        private static IPoint Pt(double x, double y)
        {
            IPoint p = new PointClass();
            p.PutCoords(x, y);
            return p;
        }

        internal static double SizeInPoints(ISymbol sym)
        {
            IMarkerSymbol m = sym as IMarkerSymbol;
            if (m != null) return m.Size;
            ILineSymbol l = sym as ILineSymbol;
            if (l != null) return l.Width;
            ITextSymbol t = sym as ITextSymbol;
            if (t != null) return t.Size;
            return 1;
        }

        internal static float PointsToPixels(Graphics g, double points)
        {
            return (float)(points * g.DpiX / 72.0);
        }

        internal static void Paint(Graphics g, IDisplayTransformation t, IGeometry geom, ISymbol sym)
        {
            if (geom == null)
                return;
            List<List<IPoint>> parts = Parts(geom);
            if (parts.Count == 0)
                return;
            esriGeometryType kind = geom.GeometryType;
            SmoothingMode old = g.SmoothingMode;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            try
            {
                ITextSymbol text = sym as ITextSymbol;
                if (text != null)
                {
                    IEnvelope e = geom.Envelope;
                    DrawText(g, t, text, (e.XMin + e.XMax) / 2, (e.YMin + e.YMax) / 2, text.Text);
                    return;
                }
                IMarkerSymbol marker = sym as IMarkerSymbol;
                if (marker != null || kind == esriGeometryType.esriGeometryPoint || kind == esriGeometryType.esriGeometryMultipoint)
                {
                    if (marker == null)
                        marker = new SimpleMarkerSymbolClass { Color = (sym as ILineSymbol) != null ? ((ILineSymbol)sym).Color : (sym as IFillSymbol) != null ? ((IFillSymbol)sym).Color : null };
                    foreach (List<IPoint> part in parts)
                        foreach (IPoint p in part)
                            DrawMarker(g, t, marker, p.X, p.Y);
                    return;
                }
                bool area = kind == esriGeometryType.esriGeometryPolygon || kind == esriGeometryType.esriGeometryEnvelope || kind == esriGeometryType.esriGeometryRing;
                IFillSymbol fill = sym as IFillSymbol;
                if (area && fill != null)
                {
                    using (GraphicsPath path = new GraphicsPath(FillMode.Alternate))
                    {
                        foreach (List<IPoint> part in parts)
                        {
                            PointF[] pts = ToScreen(t, part);
                            if (pts.Length > 2)
                                path.AddPolygon(pts);
                        }
                        ISimpleFillSymbol sf = fill as ISimpleFillSymbol;
                        esriSimpleFillStyle style = sf == null ? esriSimpleFillStyle.esriSFSSolid : sf.Style;
                        Color c = ColorUtil.ToColor(fill.Color, Color.LightGray);
                        if (style != esriSimpleFillStyle.esriSFSNull && c.A > 0)
                        {
                            using (Brush b = FillBrush(style, c))
                                g.FillPath(b, path);
                        }
                        if (fill.Outline != null)
                        {
                            using (Pen pen = LinePen(g, fill.Outline))
                                if (pen != null)
                                    g.DrawPath(pen, path);
                        }
                    }
                    return;
                }
                ILineSymbol line = sym as ILineSymbol ?? (fill != null ? fill.Outline : null) ?? new SimpleLineSymbolClass();
                using (Pen pen = LinePen(g, line))
                {
                    if (pen == null)
                        return;
                    foreach (List<IPoint> part in parts)
                    {
                        PointF[] pts = ToScreen(t, part);
                        if (pts.Length > 1)
                            g.DrawLines(pen, pts);
                    }
                }
            }
            finally
            {
                g.SmoothingMode = old;
            }
        }

        private static PointF[] ToScreen(IDisplayTransformation t, List<IPoint> part)
        {
            PointF[] pts = new PointF[part.Count];
            for (int i = 0; i < part.Count; i++)
                pts[i] = ToScreen(t, part[i].X, part[i].Y);
            return pts;
        }

        private static Brush FillBrush(esriSimpleFillStyle style, Color c)
        {
            switch (style)
            {
                case esriSimpleFillStyle.esriSFSHorizontal: return new HatchBrush(HatchStyle.Horizontal, c, Color.Transparent);
                case esriSimpleFillStyle.esriSFSVertical: return new HatchBrush(HatchStyle.Vertical, c, Color.Transparent);
                case esriSimpleFillStyle.esriSFSForwardDiagonal: return new HatchBrush(HatchStyle.ForwardDiagonal, c, Color.Transparent);
                case esriSimpleFillStyle.esriSFSBackwardDiagonal: return new HatchBrush(HatchStyle.BackwardDiagonal, c, Color.Transparent);
                case esriSimpleFillStyle.esriSFSCross: return new HatchBrush(HatchStyle.Cross, c, Color.Transparent);
                case esriSimpleFillStyle.esriSFSDiagonalCross: return new HatchBrush(HatchStyle.DiagonalCross, c, Color.Transparent);
                default: return new SolidBrush(c);
            }
        }

        private static Pen LinePen(Graphics g, ILineSymbol line)
        {
            ISimpleLineSymbol sl = line as ISimpleLineSymbol;
            esriSimpleLineStyle style = sl == null ? esriSimpleLineStyle.esriSLSSolid : sl.Style;
            Color c = ColorUtil.ToColor(line.Color, Color.Black);
            if (style == esriSimpleLineStyle.esriSLSNull || c.A == 0)
                return null;
            Pen pen = new Pen(c, Math.Max(1f, PointsToPixels(g, line.Width)));
            switch (style)
            {
                case esriSimpleLineStyle.esriSLSDash: pen.DashStyle = DashStyle.Dash; break;
                case esriSimpleLineStyle.esriSLSDot: pen.DashStyle = DashStyle.Dot; break;
                case esriSimpleLineStyle.esriSLSDashDot: pen.DashStyle = DashStyle.DashDot; break;
                case esriSimpleLineStyle.esriSLSDashDotDot: pen.DashStyle = DashStyle.DashDotDot; break;
            }
            return pen;
        }

        internal static void DrawMarker(Graphics g, IDisplayTransformation t, IMarkerSymbol marker, double x, double y)
        {
            PointF c = ToScreen(t, x, y);
            c.X += PointsToPixels(g, marker.XOffset);
            c.Y -= PointsToPixels(g, marker.YOffset);
            float r = Math.Max(1.5f, PointsToPixels(g, marker.Size) / 2);
            Color col = ColorUtil.ToColor(marker.Color, Color.Black);
            ISimpleMarkerSymbol sm = marker as ISimpleMarkerSymbol;
            esriSimpleMarkerStyle style = sm == null ? esriSimpleMarkerStyle.esriSMSCircle : sm.Style;
            RectangleF box = new RectangleF(c.X - r, c.Y - r, 2 * r, 2 * r);
            using (SolidBrush b = new SolidBrush(col))
            using (Pen p = new Pen(col, Math.Max(1f, r / 4)))
            {
                switch (style)
                {
                    case esriSimpleMarkerStyle.esriSMSSquare:
                        g.FillRectangle(b, box);
                        break;
                    case esriSimpleMarkerStyle.esriSMSCross:
                        g.DrawLine(p, c.X - r, c.Y, c.X + r, c.Y);
                        g.DrawLine(p, c.X, c.Y - r, c.X, c.Y + r);
                        break;
                    case esriSimpleMarkerStyle.esriSMSX:
                        g.DrawLine(p, c.X - r, c.Y - r, c.X + r, c.Y + r);
                        g.DrawLine(p, c.X - r, c.Y + r, c.X + r, c.Y - r);
                        break;
                    case esriSimpleMarkerStyle.esriSMSDiamond:
                        g.FillPolygon(b, new[] { new PointF(c.X, c.Y - r), new PointF(c.X + r, c.Y), new PointF(c.X, c.Y + r), new PointF(c.X - r, c.Y) });
                        break;
                    default:
                        g.FillEllipse(b, box);
                        break;
                }
                if (sm != null && sm.Outline && style != esriSimpleMarkerStyle.esriSMSCross && style != esriSimpleMarkerStyle.esriSMSX)
                {
                    using (Pen o = new Pen(ColorUtil.ToColor(sm.OutlineColor, Color.Black), Math.Max(1f, PointsToPixels(g, sm.OutlineSize))))
                        g.DrawEllipse(o, box);
                }
            }
        }

        internal static void DrawText(Graphics g, IDisplayTransformation t, ITextSymbol sym, double x, double y, string text)
        {
            if (string.IsNullOrEmpty(text))
                return;
            PointF c = ToScreen(t, x, y);
            stdole.IFontDisp fd = sym.Font;
            FontStyle fs = FontStyle.Regular;
            if (fd != null && fd.Bold) fs |= FontStyle.Bold;
            if (fd != null && fd.Italic) fs |= FontStyle.Italic;
            if (fd != null && fd.Underline) fs |= FontStyle.Underline;
            float size = (float)Math.Max(1.0, sym.Size);
            using (Font font = new Font(fd == null || string.IsNullOrEmpty(fd.Name) ? "Arial" : fd.Name, size, fs, GraphicsUnit.Point))
            using (SolidBrush b = new SolidBrush(ColorUtil.ToColor(sym.Color, Color.Black)))
            using (StringFormat sf = new StringFormat())
            {
                sf.Alignment = sym.HorizontalAlignment == esriTextHorizontalAlignment.esriTHALeft ? StringAlignment.Near
                    : sym.HorizontalAlignment == esriTextHorizontalAlignment.esriTHARight ? StringAlignment.Far : StringAlignment.Center;
                // Any vertical alignment that is not top or center, baseline included, lines up
                // the bottom of the text box with the point, so a baseline-aligned label sits
                // higher by the font's descent than in ArcGIS, where the baseline itself meets the
                // point.
                sf.LineAlignment = sym.VerticalAlignment == esriTextVerticalAlignment.esriTVATop ? StringAlignment.Near
                    : sym.VerticalAlignment == esriTextVerticalAlignment.esriTVACenter ? StringAlignment.Center : StringAlignment.Far;
                GraphicsState st = g.Save();
                g.TranslateTransform(c.X, c.Y);
                if (sym.Angle != 0)
                    g.RotateTransform((float)-sym.Angle);
                g.DrawString(text, font, b, 0, 0, sf);
                g.Restore(st);
            }
        }
    }
}
