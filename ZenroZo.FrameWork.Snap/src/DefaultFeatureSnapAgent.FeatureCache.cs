using ESRI.ArcGIS.Geometry;

namespace ZenroZo.FrameWork.Snap
{
    public partial class DefaultFeatureSnapAgent
    {
        /// <summary>
        /// Fills the feature cache with the features of the agent's class that lie within size
        /// (map units) of the point, creating the cache on first use; Snap then hit-tests them.
        /// </summary>
        private void FillCache(IPoint snapPoint, double size)
        {
            if (!m_bCacheHasCreated)
            {
                CreateFeatureCache();
            }
            m_featureCache.Initialize(snapPoint, size);
            m_featureCache.AddFeatures(m_featureClass);
        }
    }
}
