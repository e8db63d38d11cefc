using ESRI.ArcGIS.Controls;

namespace Elredex.Pipe.DatabaseManagement.Plugin.定位
{
    // The other half of frmCoordinateLocation: the map control it is given.
    public partial class frmCoordinateLocation { private IMapControlDefault m_pMapControl; }
}
