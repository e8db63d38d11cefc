/*
 * Extends the snap agent and feedback contracts for an agent bound to one feature class and
 * hit-part type, with a feature cache and subscribable snap notifications.
 */
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Geodatabase;
using ZenroZo.FrameWork.Snap;

namespace ZenroZo.FrameWork.Snap
{
    public interface IFeatureSnapAgent : ISnapAgent, ISnapAgentFeedback
    {
        IFeatureClass FeatureClass { get; set; }
        esriGeometryHitPartType HitPartType { get; set; }
        IFeatureCache FeatureCache { get; }
        void AddSnapedEventHandler(GeometrySnapedEventHandler handler);
        void RemoveSnapedEventHandler(GeometrySnapedEventHandler handler);
    }
}
