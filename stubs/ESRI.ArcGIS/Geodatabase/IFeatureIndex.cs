// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geodatabase.IFeatureIndex / IIndexQuery2 / FeatureIndexClass): an
// index of the features a cursor returns (their ids and shapes), queried for the feature nearest a point.
using System;
using System.Collections.Generic;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Geodatabase
{
    public interface IFeatureIndex
    {
        IFeatureClass FeatureClass { get; set; }
        IFeatureCursor FeatureCursor { set; }
        void Index(ITrackCancel TrackCancel, IEnvelope pAOI);
    }

    public interface IIndexQuery2
    {
        void NearestFeature(IPoint location, out int featureID, out double distance);
    }

    public class FeatureIndexClass : IFeatureIndex, IIndexQuery2
    {
        private IFeatureCursor m_cursor;
        private List<KeyValuePair<int, IGeometry>> m_features;

        public IFeatureClass FeatureClass { get; set; }

        public IFeatureCursor FeatureCursor
        {
            set
            {
                m_cursor = value;
                m_features = null;
            }
        }

        public void Index(ITrackCancel TrackCancel, IEnvelope pAOI)
        {
            m_features = new List<KeyValuePair<int, IGeometry>>();
            IFeatureCursor cursor = m_cursor;
            if (cursor == null && FeatureClass != null)
                cursor = FeatureClass.Search(null, false);
            if (cursor == null)
                return;
            IRelationalOperator aoi = pAOI as IRelationalOperator;
            IFeature feature;
            while ((feature = cursor.NextFeature()) != null)
            {
                if (TrackCancel != null && !TrackCancel.Continue())
                    break;
                IGeometry shape = feature.Shape;
                if (shape == null || shape.IsEmpty)
                    continue;
                if (aoi != null && !pAOI.IsEmpty && aoi.Disjoint(shape))
                    continue;
                m_features.Add(new KeyValuePair<int, IGeometry>(feature.OID, shape));
            }
            m_cursor = null;
        }

        /// <summary>The indexed feature nearest the point and its distance; -1 when none is indexed.
        /// The cursor is read into the index on the first query when Index was not called.</summary>
        public void NearestFeature(IPoint location, out int featureID, out double distance)
        {
            if (m_features == null)
                Index(null, null);
            featureID = -1;
            distance = double.NaN;
            IProximityOperator prox = location as IProximityOperator;
            if (prox == null)
                return;
            foreach (KeyValuePair<int, IGeometry> f in m_features)
            {
                double d = prox.ReturnDistance(f.Value);
                if (featureID == -1 || d < distance)
                {
                    featureID = f.Key;
                    distance = d;
                }
            }
        }
    }
}
