using ESRI.ArcGIS.Controls;

namespace Elredex.Pipe.PipeCheck.BusinessModules
{
    partial class PipeCollision
    {
        private IMapControlDefault m_pMapControl;
    }
}
