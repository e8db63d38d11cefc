// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Carto): the stand-in's own base of its layer classes: name,
// visibility, scale range and the map a layer was added to.
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Carto
{
    public abstract class LayerBase : ILayer
    {
        private ISpatialReference m_spatialReference;

        protected LayerBase()
        {
            Visible = true;
        }

        public virtual string Name { get; set; }
        public virtual bool Valid { get { return true; } }
        public bool Visible { get; set; }
        public double MinimumScale { get; set; }
        public double MaximumScale { get; set; }
        public bool Cached { get; set; }
        public bool ShowTips { get; set; }
        public abstract IEnvelope AreaOfInterest { get; }

        public ISpatialReference SpatialReference
        {
            set { m_spatialReference = value; }
        }

        /// <summary>The spatial reference the layer is shown in (set by the map it is in).</summary>
        internal ISpatialReference ShownSpatialReference
        {
            get { return m_spatialReference; }
        }

        public virtual string get_TipText(double X, double Y, double Tolerance)
        {
            return null;
        }

        public abstract void Draw(esriDrawPhase DrawPhase, IDisplay Display, ITrackCancel TrackCancel);

        /// <summary>Whether the layer is shown at a map scale (0 limits mean no limit).</summary>
        internal bool InScale(double scale)
        {
            if (MinimumScale > 0 && scale > MinimumScale)
                return false;
            if (MaximumScale > 0 && scale < MaximumScale)
                return false;
            return true;
        }
    }
}
