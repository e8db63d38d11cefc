// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Carto): the stand-in's own base of its graphic elements: the
// geometry, the properties, drawing through the element's symbol, and moving, rotating or scaling its geometry.
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Carto
{
    public abstract class ElementBase : IElement, IElementProperties, ITransform2D
    {
        private IGeometry m_Geometry;

        /// <summary>The element keeps a copy of the geometry it is given, as ArcGIS's elements do (callers reuse theirs).</summary>
        public virtual IGeometry Geometry
        {
            get { return m_Geometry; }
            set { m_Geometry = value == null ? null : ((IClone)value).Clone() as IGeometry; }
        }
        public bool Locked { get; set; }
        public string Name { get; set; } = ""; // ArcGIS names an unnamed element ""
        public string Type { get; set; }
        public object CustomProperty { get; set; }
        public bool AutoTransform { get; set; }

        /// <summary>The symbol the element is drawn with.</summary>
        protected abstract ISymbol DrawSymbol { get; }

        public virtual void Draw(IDisplay Display, ITrackCancel TrackCancel)
        {
            if (Display == null || Geometry == null || Geometry.IsEmpty)
                return;
            Display.SetSymbol(DrawSymbol);
            switch (Geometry.GeometryType)
            {
                case esriGeometryType.esriGeometryPoint:
                    Display.DrawPoint(Geometry);
                    break;
                case esriGeometryType.esriGeometryMultipoint:
                    Display.DrawMultipoint(Geometry);
                    break;
                case esriGeometryType.esriGeometryPolygon:
                case esriGeometryType.esriGeometryEnvelope:
                    Display.DrawPolygon(Geometry);
                    break;
                default:
                    Display.DrawPolyline(Geometry);
                    break;
            }
        }

        public void QueryBounds(IDisplay Display, IEnvelope Bounds)
        {
            if (Geometry == null || Bounds == null)
                return;
            IEnvelope e = Geometry.Envelope;
            Bounds.PutCoords(e.XMin, e.YMin, e.XMax, e.YMax);
        }

        /// <summary>Whether the point lies within the tolerance of the element's geometry.</summary>
        public bool HitTest(double X, double Y, double Tolerance)
        {
            if (Geometry == null || Geometry.IsEmpty)
                return false;
            IPoint p = new PointClass();
            p.PutCoords(X, Y);
            IProximityOperator prox = Geometry as IProximityOperator;
            if (prox != null)
                return prox.ReturnDistance(p) <= Tolerance;
            IEnvelope e = Geometry.Envelope;
            return X >= e.XMin - Tolerance && X <= e.XMax + Tolerance && Y >= e.YMin - Tolerance && Y <= e.YMax + Tolerance;
        }

        public void Activate(IDisplay Display)
        {
        }

        public void Deactivate()
        {
        }

        // ITransform2D: the element takes a transformed copy of its geometry.
        private void Transform(System.Action<ITransform2D> change)
        {
            if (Geometry == null)
                return;
            IGeometry g = ((IClone)Geometry).Clone() as IGeometry;
            change((ITransform2D)g);
            Geometry = g;
        }

        public void Move(double dx, double dy) { Transform(t => t.Move(dx, dy)); }
        public void Rotate(IPoint origin, double rotationAngle) { Transform(t => t.Rotate(origin, rotationAngle)); }
        public void Scale(IPoint origin, double sx, double sy) { Transform(t => t.Scale(origin, sx, sy)); }

        public ITracker SelectionTracker
        {
            get { return new ShapeTracker(Geometry); }
        }
    }
}
