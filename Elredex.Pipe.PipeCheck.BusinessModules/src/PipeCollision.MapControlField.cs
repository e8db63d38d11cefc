/*
 * Declares a private map control reference that belongs to the partial PipeCollision class.
 */
using ESRI.ArcGIS.Controls;

namespace Elredex.Pipe.PipeCheck.BusinessModules
{
    public partial class PipeCollision
    {
        private IMapControlDefault m_pMapControl;
    }
}
