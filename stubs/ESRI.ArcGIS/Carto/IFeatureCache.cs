// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Carto.IFeatureCache / FeatureCacheClass): the features of one feature class
// that lie in an envelope around a point, kept in memory (snap agents hit-test them).
using System.Collections.Generic;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Carto
{
    public interface IFeatureCache
    {
        void Initialize(IPoint point, double Size);
        void AddFeatures(IFeatureClass fclass);
        bool Contains(IPoint point);
        int Count { get; }
        IFeature get_Feature(int Index);
    }

    public class FeatureCacheClass : IFeatureCache
    {
        private IEnvelope m_Envelope;
        private readonly List<IFeature> m_Features = new List<IFeature>();

        /// <summary>The cache's envelope: the point grown by Size (map units) on every side. Empties the cache.</summary>
        public void Initialize(IPoint point, double Size)
        {
            m_Features.Clear();
            m_Envelope = new EnvelopeClass();
            m_Envelope.PutCoords(point.X - Size, point.Y - Size, point.X + Size, point.Y + Size);
            m_Envelope.SpatialReference = point.SpatialReference;
        }

        /// <summary>Replaces the cached features with those of the class that intersect the cache's envelope.</summary>
        public void AddFeatures(IFeatureClass fclass)
        {
            m_Features.Clear();
            if (fclass == null || m_Envelope == null)
                return;
            ISpatialFilter filter = new SpatialFilterClass();
            filter.Geometry = m_Envelope;
            filter.SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;
            IFeatureCursor cursor = fclass.Search(filter, false);
            IFeature feature = cursor.NextFeature();
            while (feature != null)
            {
                m_Features.Add(feature);
                feature = cursor.NextFeature();
            }
        }

        public bool Contains(IPoint point)
        {
            return m_Envelope != null && point != null && point.X >= m_Envelope.XMin && point.X <= m_Envelope.XMax
                && point.Y >= m_Envelope.YMin && point.Y <= m_Envelope.YMax;
        }

        public int Count
        {
            get { return m_Features.Count; }
        }

        public IFeature get_Feature(int Index)
        {
            return Index >= 0 && Index < m_Features.Count ? m_Features[Index] : null;
        }
    }
}
