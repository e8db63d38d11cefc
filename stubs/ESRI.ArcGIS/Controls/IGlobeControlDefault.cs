// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Controls.IGlobeControlDefault): a globe control's globe and display.
using ESRI.ArcGIS.GlobeCore;

namespace ESRI.ArcGIS.Controls
{
    public interface IGlobeControlDefault
    {
        IGlobe Globe { get; }
        IGlobeDisplay GlobeDisplay { get; }
    }
}
