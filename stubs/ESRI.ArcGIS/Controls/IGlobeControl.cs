// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Controls.IGlobeControl): a globe control, through which a tool is made current.
using ESRI.ArcGIS.SystemUI;

namespace ESRI.ArcGIS.Controls
{
    public interface IGlobeControl
    {
        ITool CurrentTool { get; set; }
    }
}
