// The half of PipeIdentifyTool that holds the map control it was created on (the section or profile viewer's map).
using ESRI.ArcGIS.Controls;

namespace ZenroZo.PipeTools.公用
{
    partial class PipeIdentifyTool
    {
        private IMapControlDefault m_pMapControl;
    }
}
