// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Carto.GroupLayerClass): a layer holding other layers, drawn
// bottom (last) to top (first) while it is visible.
using System.Collections.Generic;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Carto
{
    public class GroupLayerClass : LayerBase, IGroupLayer, ICompositeLayer, IIdentify, IIdentify2
    {
        private readonly List<ILayer> m_layers = new List<ILayer>();

        public void Add(ILayer Layer)
        {
            if (Layer != null && !m_layers.Contains(Layer))
                m_layers.Add(Layer);
        }

        /// <summary>Adds the layer at index pos (past the end: last).</summary>
        internal void Insert(ILayer Layer, int pos)
        {
            if (Layer != null && !m_layers.Contains(Layer))
                m_layers.Insert(System.Math.Max(0, System.Math.Min(pos, m_layers.Count)), Layer);
        }

        public void Clear()
        {
            m_layers.Clear();
        }

        public void Delete(ILayer Layer)
        {
            m_layers.Remove(Layer);
        }

        public bool Expanded { get; set; }

        public int Count
        {
            get { return m_layers.Count; }
        }

        public ILayer get_Layer(int Index)
        {
            return m_layers[Index];
        }

        public override IEnvelope AreaOfInterest
        {
            get
            {
                IEnvelope all = null;
                foreach (ILayer l in m_layers)
                {
                    IEnvelope e = l.AreaOfInterest;
                    if (e == null || e.IsEmpty)
                        continue;
                    if (all == null)
                    {
                        all = new EnvelopeClass();
                        all.PutCoords(e.XMin, e.YMin, e.XMax, e.YMax);
                    }
                    else
                        all.Union(e);
                }
                return all;
            }
        }

        /// <summary>What the member layers find at the geometry, top layer first; null when none finds anything.</summary>
        public IArray Identify(IGeometry pGeom)
        {
            return Identify(pGeom, null);
        }

        public IArray Identify(IGeometry pGeom, ITrackCancel pTrackCancel)
        {
            IArray all = new ArrayClass();
            foreach (ILayer l in m_layers)
            {
                IIdentify2 id = l as IIdentify2;
                IArray found = id == null ? null : id.Identify(pGeom, pTrackCancel);
                for (int i = 0; found != null && i < found.Count; i++)
                    all.Add(found.get_Element(i));
            }
            return all.Count == 0 ? null : all;
        }

        public override void Draw(esriDrawPhase DrawPhase, IDisplay Display, ITrackCancel TrackCancel)
        {
            if (!Visible)
                return;
            for (int i = m_layers.Count - 1; i >= 0; i--)
                m_layers[i].Draw(DrawPhase, Display, TrackCancel);
        }
    }
}
