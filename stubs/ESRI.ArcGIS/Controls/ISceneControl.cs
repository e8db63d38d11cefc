// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Controls.ISceneControl): a 3D scene control, through which a tool is made current.
using ESRI.ArcGIS.SystemUI;

namespace ESRI.ArcGIS.Controls
{
    public interface ISceneControl
    {
        ITool CurrentTool { get; set; }
    }
}
