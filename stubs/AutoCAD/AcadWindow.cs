// Stand-in for AutoCAD's application window (shown while AcadApplication.Visible is true): draws the model space of the open drawings plainly, zoomed to their extents.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Autodesk.AutoCAD.Interop.Common;

namespace Autodesk.AutoCAD.Interop
{
    internal class AcadWindow : Form
    {
        private readonly AcadDocuments m_documents;

        internal AcadWindow(AcadDocuments documents)
        {
            m_documents = documents;
            Text = "AutoCAD";
            Size = new Size(900, 650);
            BackColor = Color.White;
            DoubleBuffered = true;
        }

        /// <summary>Each entity of model space as point lists (lines drawn through them) or texts, in drawing units.</summary>
        private void Collect(IEnumerable<AcadEntity> items, Func<double, double, PointF> to, List<PointF[]> lines, List<KeyValuePair<PointF, AcadEntity>> texts)
        {
            foreach (AcadEntity e in items)
            {
                // This stub draws every entity in black, ignoring layer, color and linetype, skips
                // hatches, and joins polyline vertices with straight segments; AutoCAD draws all
                // of these by their properties.
                if (e is AcadLWPolyline) lines.Add(Vertices(((AcadLWPolyline)e).Coordinates, 2, ((AcadLWPolyline)e).Closed, to));
                else if (e is AcadPolyline) lines.Add(Vertices((double[])((AcadPolyline)e).Coordinates, 3, ((AcadPolyline)e).Closed, to));
                else if (e is AcadCircle) lines.Add(Arc(((AcadCircle)e).Center, ((AcadCircle)e).Radius, ((AcadCircle)e).Radius, 0, 0, 2 * Math.PI, to));
                else if (e is AcadArc) { AcadArc a = (AcadArc)e; lines.Add(Arc(a.Center, a.Radius, a.Radius, 0, a.StartAngle, a.EndAngle < a.StartAngle ? a.EndAngle + 2 * Math.PI : a.EndAngle, to)); }
                else if (e is AcadEllipse) { AcadEllipse el = (AcadEllipse)e; double r = Math.Sqrt(el.MajorAxis[0] * el.MajorAxis[0] + el.MajorAxis[1] * el.MajorAxis[1]); lines.Add(Arc(el.Center, r, r * el.RadiusRatio, Math.Atan2(el.MajorAxis[1], el.MajorAxis[0]), 0, 2 * Math.PI, to)); }
                else if (e is AcadPoint) lines.Add(new[] { to(((AcadPoint)e).Coordinates[0], ((AcadPoint)e).Coordinates[1]) });
                else if (e is AcadText) texts.Add(new KeyValuePair<PointF, AcadEntity>(to(((AcadText)e).InsertionPoint[0], ((AcadText)e).InsertionPoint[1]), e));
                else if (e is AcadMText) texts.Add(new KeyValuePair<PointF, AcadEntity>(to(((AcadMText)e).InsertionPoint[0], ((AcadMText)e).InsertionPoint[1]), e));
                else if (e is AcadBlockReference)
                {
                    AcadBlockReference r = (AcadBlockReference)e;
                    // This stub looks block names up across all open drawings; AutoCAD resolves a
                    // reference only within its own drawing's block table.
                    AcadBlock b = Block(r.Name);
                    if (b == null) continue;
                    List<AcadEntity> bi = new List<AcadEntity>();
                    for (int i = 0; i < b.Count; i++) bi.Add(b.Item(i));
                    double cos = Math.Cos(r.Rotation), sin = Math.Sin(r.Rotation);
                    Collect(bi, (x, y) =>
                    {
                        double dx = (x - b.Origin[0]) * r.XScaleFactor, dy = (y - b.Origin[1]) * r.YScaleFactor;
                        return to(r.InsertionPoint[0] + dx * cos - dy * sin, r.InsertionPoint[1] + dx * sin + dy * cos);
                    }, lines, texts);
                }
            }
        }

        private AcadBlock Block(string name)
        {
            for (int d = 0; d < m_documents.Count; d++)
                for (int i = 0; i < m_documents.Item(d).Blocks.Count; i++)
                    if (string.Equals(m_documents.Item(d).Blocks.Item(i).Name, name, StringComparison.OrdinalIgnoreCase)) return m_documents.Item(d).Blocks.Item(i);
            return null;
        }

        private static PointF[] Vertices(double[] c, int step, bool closed, Func<double, double, PointF> to)
        {
            List<PointF> pts = new List<PointF>();
            for (int i = 0; c != null && i + 1 < c.Length; i += step) pts.Add(to(c[i], c[i + 1]));
            if (closed && pts.Count > 2) pts.Add(pts[0]);
            return pts.ToArray();
        }

        private static PointF[] Arc(double[] c, double rx, double ry, double rot, double from, double till, Func<double, double, PointF> to)
        {
            PointF[] pts = new PointF[37];
            for (int i = 0; i <= 36; i++)
            {
                double a = from + (till - from) * i / 36, x = rx * Math.Cos(a), y = ry * Math.Sin(a);
                pts[i] = to(c[0] + x * Math.Cos(rot) - y * Math.Sin(rot), c[1] + x * Math.Sin(rot) + y * Math.Cos(rot));
            }
            return pts;
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
            List<AcadEntity> items = new List<AcadEntity>();
            for (int d = 0; d < m_documents.Count; d++) items.AddRange(m_documents.Item(d).ModelSpace.Items);
            if (m_documents.Count > 0) Text = "AutoCAD - " + m_documents.Item(m_documents.Count - 1).FullName;
            // the extents: every point in drawing units; then the window's transformation (y up)
            List<PointF[]> lines = new List<PointF[]>();
            List<KeyValuePair<PointF, AcadEntity>> texts = new List<KeyValuePair<PointF, AcadEntity>>();
            Collect(items, (x, y) => new PointF((float)x, (float)y), lines, texts);
            double xmin = double.MaxValue, ymin = double.MaxValue, xmax = double.MinValue, ymax = double.MinValue;
            foreach (PointF[] l in lines) foreach (PointF p in l) { xmin = Math.Min(xmin, p.X); xmax = Math.Max(xmax, p.X); ymin = Math.Min(ymin, p.Y); ymax = Math.Max(ymax, p.Y); }
            foreach (KeyValuePair<PointF, AcadEntity> t in texts) { xmin = Math.Min(xmin, t.Key.X); xmax = Math.Max(xmax, t.Key.X); ymin = Math.Min(ymin, t.Key.Y); ymax = Math.Max(ymax, t.Key.Y); }
            if (xmin > xmax) return;
            Size s = ClientSize;
            double scale = Math.Min((s.Width - 20) / Math.Max(xmax - xmin, 1e-9), (s.Height - 20) / Math.Max(ymax - ymin, 1e-9));
            Func<double, double, PointF> screen = (x, y) => new PointF((float)(10 + (x - xmin) * scale), (float)(s.Height - 10 - (y - ymin) * scale));
            lines.Clear();
            texts.Clear();
            Collect(items, screen, lines, texts);
            Graphics g = pe.Graphics;
            foreach (PointF[] l in lines)
            {
                if (l.Length > 1) g.DrawLines(Pens.Black, l);
                else if (l.Length == 1) g.FillRectangle(Brushes.Black, l[0].X - 1, l[0].Y - 1, 3, 3);
            }
            foreach (KeyValuePair<PointF, AcadEntity> t in texts)
            {
                AcadText at = t.Value as AcadText;
                AcadMText mt = t.Value as AcadMText;
                // Text height is clamped to 6–72 pixels and alignment is ignored, drawing up from
                // the insertion point; AutoCAD scales text exactly and honours its alignment.
                float h = (float)Math.Max(6, Math.Min(72, (at != null ? at.Height : mt.Height) * scale));
                using (Font f = new Font(FontFamily.GenericSansSerif, h, GraphicsUnit.Pixel))
                    g.DrawString(at != null ? at.TextString : mt.TextString, f, Brushes.Black, t.Key.X, t.Key.Y - h);
            }
        }
    }
}
