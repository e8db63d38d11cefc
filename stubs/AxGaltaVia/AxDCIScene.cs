// Stand-in for the GaltaVia scene ActiveX wrapper (AxGaltaVia.AxDCIScene): a plain WinForms control in place of the
// native OpenGL scene. It keeps every element it is given (Elements), applies layer/well visibility and layer colours
// to them, draws them plainly from above inside Extent, and raises SelectObject for the element under a right click.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AxGaltaVia
{
    [DefaultEvent("SelectObject")]
    public class AxDCIScene : Control, ISupportInitialize
    {
        private readonly List<SceneElement> elements = new List<SceneElement>();

        public AxDCIScene()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint, true);
            BackColor = System.Drawing.Color.Black;
            Zoom = 1.0;
        }

        /// <summary>The elements the scene holds, in the order they were added.</summary>
        [Browsable(false)]
        public IList<SceneElement> Elements { get { return elements; } }

        /// <summary>
        /// Only stored here and read back by nothing. An AxHost wrapper applies this persisted
        /// state to its ActiveX control.
        /// </summary>
        [Browsable(false)]
        public AxHost.State OcxState { get; set; }

        [Browsable(false)]
        public GaltaVia.Envelope Extent { get; set; }

        public bool IsDrawUnitAxes { get; set; }

        /// <summary>True once InitializeOpenGL has run.</summary>
        [Browsable(false)]
        public bool OpenGLInitialized { get; private set; }

        /// <summary>Viewing scale: ZoomIn doubles it, ZoomOut halves it.</summary>
        [Browsable(false)]
        public double Zoom { get; private set; }

        /// <summary>The background image set by SetCustomBaseImage; empty for the plain base.</summary>
        [Browsable(false)]
        public string BaseImage { get; private set; }

        /// <summary>Lowest and highest Z of the points and wells, worked out by CaculateZ.</summary>
        [Browsable(false)]
        public float ZMin { get; private set; }
        [Browsable(false)]
        public float ZMax { get; private set; }

        public event _IDCISceneEvents_SelectObjectEventHandler SelectObject;

        public void BeginInit() { }

        /// <summary>
        /// Does nothing here, whereas AxHost's EndInit is where the wrapped ActiveX control gets
        /// created.
        /// </summary>
        public void EndInit() { }

        public virtual void InitializeOpenGL()
        {
            OpenGLInitialized = true;
        }

        public virtual void AddPointElement(string layerName, int objectID, string pointID, float[] vertex, float[] color, float size, bool visible)
        {
            elements.Add(new SceneElement { Kind = "Point", LayerName = layerName, ObjectID = objectID, PointID = pointID, Vertex = Copy(vertex, 3), Color = Copy(color, 3), Size = size, Visible = visible });
        }

        public virtual void AddLineElement(string layerName, int objectID, string pointLayerName, string startPointID, string endPointID, float[] color, float width, float height, bool visible)
        {
            elements.Add(new SceneElement { Kind = "Line", LayerName = layerName, ObjectID = objectID, PointLayerName = pointLayerName, StartPointID = startPointID, EndPointID = endPointID, Color = Copy(color, 3), Width = width, Height = height, Visible = visible });
        }

        public virtual void AddWellElement(string layerName, int objectID, float[] bottomVertex, float[] color, float deep, float size, string subName, bool visible)
        {
            elements.Add(new SceneElement { Kind = "Well", LayerName = layerName, ObjectID = objectID, Vertex = Copy(bottomVertex, 3), Color = Copy(color, 3), Height = deep, Size = size, SubName = subName, Visible = visible });
        }

        public virtual void AddBoxElement(string layerName, int objectID, float[] color, float[] x, float[] y, short size, float z0, float height)
        {
            elements.Add(new SceneElement { Kind = "Box", LayerName = layerName, ObjectID = objectID, Color = Copy(color, 3), X = Copy(x, size), Y = Copy(y, size), Z0 = z0, Height = height, Visible = true });
        }

        public virtual void AddPolylineElement(string layerName, int objectID, float[] x, float[] y, float[] z, short size, float[] color, float lineWidth)
        {
            elements.Add(new SceneElement { Kind = "Polyline", LayerName = layerName, ObjectID = objectID, X = Copy(x, size), Y = Copy(y, size), Z = Copy(z, size), Color = Copy(color, 3), Width = lineWidth, Visible = true });
        }

        public virtual void AddTextElement(string text, float[] vertex, string fontName, float[] color, short size)
        {
            elements.Add(new SceneElement { Kind = "Text", Text = text, Vertex = Copy(vertex, 3), FontName = fontName, Color = Copy(color, 3), Size = size, Visible = true });
        }

        public virtual void ClearPointElement() { elements.RemoveAll(e => e.Kind == "Point"); }

        public virtual void ClearLineElement() { elements.RemoveAll(e => e.Kind == "Line"); }

        public virtual void ClearWellElement() { elements.RemoveAll(e => e.Kind == "Well"); }

        public virtual void SetLayerVisible(string layerName, bool visible)
        {
            foreach (SceneElement e in elements)
                if (e.LayerName == layerName) e.Visible = visible;
        }

        public virtual void SetWellVisible(string subName, bool visible)
        {
            foreach (SceneElement e in elements)
                if (e.Kind == "Well" && e.SubName == subName) e.Visible = visible;
        }

        public virtual void SetLayerColor(string layerName, float r, float g, float b)
        {
            foreach (SceneElement e in elements)
                if (e.LayerName == layerName) e.Color = new float[] { r, g, b };
        }

        public virtual void CaculateZ()
        {
            bool any = false;
            foreach (SceneElement e in elements)
            {
                if (e.Vertex == null || (e.Kind != "Point" && e.Kind != "Well")) continue;
                float z = e.Vertex[2];
                if (!any || z < ZMin) ZMin = z;
                if (!any || z > ZMax) ZMax = z;
                any = true;
            }
        }

        public virtual void ZoomIn() { Zoom *= 2; }

        public virtual void ZoomOut() { Zoom /= 2; }

        public virtual void SetCustomBaseImage(string fileName) { BaseImage = fileName; }

        /// <summary>The scene's own Refresh: redraws the control.</summary>
        public new virtual void Refresh() { base.Refresh(); }

        private static float[] Copy(float[] a, int n)
        {
            if (a == null) return null;
            float[] r = new float[Math.Min(Math.Max(n, 0), a.Length)];
            Array.Copy(a, r, r.Length);
            return r;
        }

        private SceneElement FindPoint(string layerName, string pointID)
        {
            return elements.Find(e => e.Kind == "Point" && e.LayerName == layerName && e.PointID == pointID);
        }

        /// <summary>Screen outline of an element (one point for points, wells and text).</summary>
        private PointF[] Outline(SceneElement e)
        {
            switch (e.Kind)
            {
                case "Line":
                    SceneElement a = FindPoint(e.PointLayerName, e.StartPointID), b = FindPoint(e.PointLayerName, e.EndPointID);
                    if (a == null || b == null) return new PointF[0];
                    return new PointF[] { ToScreen(a.Vertex[0], a.Vertex[1]), ToScreen(b.Vertex[0], b.Vertex[1]) };
                case "Box":
                case "Polyline":
                    PointF[] pts = new PointF[e.X.Length];
                    for (int i = 0; i < pts.Length; i++) pts[i] = ToScreen(e.X[i], e.Y[i]);
                    return pts;
                default:
                    return e.Vertex == null ? new PointF[0] : new PointF[] { ToScreen(e.Vertex[0], e.Vertex[1]) };
            }
        }

        private PointF ToScreen(double x, double y)
        {
            GaltaVia.Envelope env = Extent;
            double w = env.XMax - env.XMin, h = env.YMax - env.YMin;
            if (w <= 0 || h <= 0 || Width == 0 || Height == 0) return new PointF(0, 0);
            double scale = Math.Min(Width / w, Height / h) * Zoom;
            double cx = (env.XMin + env.XMax) / 2, cy = (env.YMin + env.YMax) / 2;
            return new PointF((float)(Width / 2.0 + (x - cx) * scale), (float)(Height / 2.0 - (y - cy) * scale));
        }

        private static System.Drawing.Color ToColor(float[] c)
        {
            if (c == null || c.Length < 3) return System.Drawing.Color.White;
            Func<float, int> f = v => Math.Max(0, Math.Min(255, (int)v));
            return System.Drawing.Color.FromArgb(f(c[0]), f(c[1]), f(c[2]));
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
            foreach (SceneElement e in elements)
            {
                if (!e.Visible) continue;
                PointF[] pts = Outline(e);
                if (pts.Length == 0) continue;
                using (Pen pen = new Pen(ToColor(e.Color), Math.Max(1f, e.Width)))
                using (Brush brush = new SolidBrush(ToColor(e.Color)))
                {
                    if (e.Kind == "Text")
                        pe.Graphics.DrawString(e.Text ?? "", Font, brush, pts[0]);
                    else if (e.Kind == "Box" && pts.Length > 2)
                        pe.Graphics.DrawPolygon(pen, pts);
                    else if (pts.Length > 1)
                        pe.Graphics.DrawLines(pen, pts);
                    else
                        pe.Graphics.FillEllipse(brush, pts[0].X - 2, pts[0].Y - 2, 4, 4);
                }
            }
            if (IsDrawUnitAxes)
            {
                pe.Graphics.DrawLine(Pens.Red, 10, Height - 10, 60, Height - 10);
                pe.Graphics.DrawLine(Pens.Lime, 10, Height - 10, 10, Height - 60);
            }
        }

        /// <summary>A right click picks the nearest visible element within 5 pixels (texts are not picked).</summary>
        protected override void OnMouseDown(MouseEventArgs me)
        {
            base.OnMouseDown(me);
            if (me.Button != MouseButtons.Right) return;
            SceneElement best = null;
            double bestD = 5;
            foreach (SceneElement e in elements)
            {
                if (!e.Visible || e.Kind == "Text") continue;
                PointF[] pts = Outline(e);
                for (int i = 0; i < pts.Length; i++)
                {
                    PointF p = pts[i], q = pts[Math.Min(i + 1, pts.Length - 1)];
                    double d = SegmentDistance(me.X, me.Y, p, q);
                    if (d <= bestD) { bestD = d; best = e; }
                }
            }
            if (best != null && SelectObject != null)
                SelectObject(this, new _IDCISceneEvents_SelectObjectEvent(best.LayerName, best.ObjectID));
        }

        private static double SegmentDistance(double x, double y, PointF p, PointF q)
        {
            double dx = q.X - p.X, dy = q.Y - p.Y, len = dx * dx + dy * dy;
            double t = len == 0 ? 0 : Math.Max(0, Math.Min(1, ((x - p.X) * dx + (y - p.Y) * dy) / len));
            double ex = p.X + t * dx - x, ey = p.Y + t * dy - y;
            return Math.Sqrt(ex * ex + ey * ey);
        }
    }
}
