// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Controls.IGlobeHookHelper): gives a command the globe, display and viewer of the globe control it is hooked to.
using ESRI.ArcGIS.Analyst3D;
using ESRI.ArcGIS.GlobeCore;

namespace ESRI.ArcGIS.Controls
{
    public interface IGlobeHookHelper
    {
        object Hook { get; set; }
        ISceneViewer ActiveViewer { get; }
        ICamera Camera { get; }
        IGlobe Globe { get; }
        IGlobeDisplay GlobeDisplay { get; }
    }
}
