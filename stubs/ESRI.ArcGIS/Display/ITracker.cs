// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Display.ITracker): the outline an element shows while selected;
// here a copy of the element's own shape.
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Display
{
    public interface ITracker
    {
        IGeometry Geometry { get; }
    }

    internal class ShapeTracker : ITracker
    {
        private readonly IGeometry m_shape;

        internal ShapeTracker(IGeometry shape)
        {
            m_shape = shape == null ? null : ((IClone)shape).Clone() as IGeometry;
        }

        public IGeometry Geometry
        {
            get { return m_shape; }
        }
    }
}
