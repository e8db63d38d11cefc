// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Display): the stand-in's own base of its symbol classes: keeps
// the device context and transformation set up by SetupDC and draws through GeometryPainter.
using System.Drawing;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Display
{
    public abstract class SymbolBase : ISymbol, IClone
    {
        private int m_hDC;
        private IDisplayTransformation m_transformation;

        public esriRasterOpCode ROP2 { get; set; } = esriRasterOpCode.esriROPCopyPen;

        public void SetupDC(int hDC, ITransformation transformation)
        {
            m_hDC = hDC;
            m_transformation = transformation as IDisplayTransformation;
        }

        public void Draw(IGeometry Geometry)
        {
            Graphics g = DeviceContexts.Get(m_hDC);
            if (g == null || Geometry == null)
                return;
            GeometryPainter.Paint(g, m_transformation, Geometry, this);
        }

        public void ResetDC()
        {
            m_hDC = 0;
            m_transformation = null;
        }

        /// <summary>The outline of the geometry as drawn: its envelope grown by the symbol's size.</summary>
        public void QueryBoundary(int hDC, ITransformation displayTransform, IGeometry Geometry, IPolygon boundary)
        {
            // This stub fills the boundary with a rectangle around the geometry's envelope, grown
            // by half the symbol size, unlike ArcGIS Engine, which gives the outline of the
            // symbolized shape itself.
            IDisplayTransformation t = displayTransform as IDisplayTransformation;
            IEnvelope env = Geometry.Envelope;
            double grow = t == null ? 0 : t.FromPoints(GeometryPainter.SizeInPoints(this)) / 2;
            IPointCollection pc = boundary as IPointCollection;
            if (pc == null)
                return;
            ((IGeometry)boundary).SetEmpty();
            object missing = System.Type.Missing;
            double[,] xy = { { env.XMin - grow, env.YMin - grow }, { env.XMin - grow, env.YMax + grow }, { env.XMax + grow, env.YMax + grow }, { env.XMax + grow, env.YMin - grow }, { env.XMin - grow, env.YMin - grow } };
            for (int i = 0; i < 5; i++)
            {
                IPoint p = new PointClass();
                p.PutCoords(xy[i, 0], xy[i, 1]);
                pc.AddPoint(p, ref missing, ref missing);
            }
        }

        protected abstract SymbolBase CloneSymbol();

        public IClone Clone()
        {
            return CloneSymbol();
        }

        public void Assign(IClone src)
        {
            foreach (System.Reflection.PropertyInfo p in GetType().GetProperties())
            {
                if (p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0)
                    p.SetValue(this, p.GetValue(src, null), null);
            }
        }

        public bool IsEqual(IClone other)
        {
            if (other == null || other.GetType() != GetType())
                return false;
            foreach (System.Reflection.PropertyInfo p in GetType().GetProperties())
            {
                if (p.CanRead && p.GetIndexParameters().Length == 0 && !Equals(p.GetValue(this, null), p.GetValue(other, null)))
                    return false;
            }
            return true;
        }

        public bool IsIdentical(IClone other)
        {
            return ReferenceEquals(this, other);
        }
    }
}
