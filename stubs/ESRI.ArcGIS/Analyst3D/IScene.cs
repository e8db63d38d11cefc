// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Analyst3D.IScene): a 3D scene's layers, in drawing order.
using ESRI.ArcGIS.Carto;

namespace ESRI.ArcGIS.Analyst3D
{
    public interface IScene
    {
        int LayerCount { get; }
        ILayer get_Layer(int index);
    }
}
