// The half of LifeAnalyse that holds the map control its OnCreate keeps for the analysis window.
using ESRI.ArcGIS.Controls;

namespace ZenroZo.PipeTools
{
    public partial class LifeAnalyse
    {
        private IMapControlDefault m_MapControl;
    }
}
