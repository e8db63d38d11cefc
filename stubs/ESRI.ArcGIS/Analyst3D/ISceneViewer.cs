// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Analyst3D.ISceneViewer): one 3D viewer of a scene graph, with its camera.
namespace ESRI.ArcGIS.Analyst3D
{
    public interface ISceneViewer
    {
        ISceneGraph SceneGraph { get; }
        ICamera Camera { get; }
    }
}
