// Stand-in for ArcGIS Engine (ESRI.ArcGIS.GlobeCore.IGlobe): a globe document (no globe engine here; members added as callers need them).
namespace ESRI.ArcGIS.GlobeCore
{
    public interface IGlobe
    {
    }
}
