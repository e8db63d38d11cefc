// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Carto.IGroupElement / GroupElementClass): elements kept and drawn
// as one; its geometry is the rectangle around its members, and setting it moves the members along.
using System.Collections.Generic;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Carto
{
    public interface IGroupElement
    {
        void AddElement(IElement Element);
        int ElementCount { get; }
        IElement get_Element(int Index);
    }

    public class GroupElementClass : ElementBase, IGroupElement
    {
        private readonly List<IElement> m_elements = new List<IElement>();

        public void AddElement(IElement Element)
        {
            m_elements.Add(Element);
        }

        public int ElementCount
        {
            get { return m_elements.Count; }
        }

        public IElement get_Element(int Index)
        {
            return m_elements[Index];
        }

        protected override ISymbol DrawSymbol
        {
            get { return null; }
        }

        public override IGeometry Geometry
        {
            get
            {
                IEnvelope all = null;
                foreach (IElement e in m_elements)
                {
                    if (e.Geometry == null || e.Geometry.IsEmpty)
                        continue;
                    if (all == null)
                        all = e.Geometry.Envelope;
                    else
                        all.Union(e.Geometry.Envelope);
                }
                if (all == null)
                    return new PolygonClass();
                IPointCollection box = new PolygonClass();
                object missing = System.Type.Missing;
                foreach (double[] xy in new[] { new[] { all.XMin, all.YMin }, new[] { all.XMin, all.YMax }, new[] { all.XMax, all.YMax }, new[] { all.XMax, all.YMin }, new[] { all.XMin, all.YMin } })
                {
                    IPoint p = new PointClass();
                    p.PutCoords(xy[0], xy[1]);
                    box.AddPoint(p, ref missing, ref missing);
                }
                return (IGeometry)box;
            }
            set
            {
                IGeometry old = Geometry;
                if (value == null || value.IsEmpty || old.IsEmpty)
                    return;
                double dx = value.Envelope.XMin - old.Envelope.XMin;
                double dy = value.Envelope.YMax - old.Envelope.YMax;
                foreach (IElement e in m_elements)
                {
                    IGeometry g = ((IClone)e.Geometry).Clone() as IGeometry;
                    ((ITransform2D)g).Move(dx, dy);
                    e.Geometry = g;
                }
            }
        }

        public override void Draw(IDisplay Display, ITrackCancel TrackCancel)
        {
            foreach (IElement e in m_elements)
                e.Draw(Display, TrackCancel);
        }
    }
}
