// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Controls.ISceneControlDefault): a 3D scene control's scene, graph and viewer.
using ESRI.ArcGIS.Analyst3D;

namespace ESRI.ArcGIS.Controls
{
    public interface ISceneControlDefault
    {
        IScene Scene { get; }
        ISceneGraph SceneGraph { get; }
        ISceneViewer SceneViewer { get; }
    }
}
