// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Controls.ISceneHookHelper): gives a command the scene, graph and viewer of the 3D control it is hooked to.
using ESRI.ArcGIS.Analyst3D;

namespace ESRI.ArcGIS.Controls
{
    public interface ISceneHookHelper
    {
        object Hook { get; set; }
        ISceneViewer ActiveViewer { get; }
        ICamera Camera { get; }
        IScene Scene { get; }
        ISceneGraph SceneGraph { get; }
    }
}
