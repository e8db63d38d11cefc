// Stand-in for ArcGIS Engine (ESRI.ArcGIS.GlobeCore.IGlobeDisplay): the display of a globe and its active viewer.
using ESRI.ArcGIS.Analyst3D;

namespace ESRI.ArcGIS.GlobeCore
{
    public interface IGlobeDisplay
    {
        ISceneViewer ActiveViewer { get; }
    }
}
