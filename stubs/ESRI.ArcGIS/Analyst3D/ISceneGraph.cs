// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Analyst3D.ISceneGraph): the scene's drawing graph and its active viewer.
namespace ESRI.ArcGIS.Analyst3D
{
    public interface ISceneGraph
    {
        ISceneViewer ActiveViewer { get; }
    }
}
