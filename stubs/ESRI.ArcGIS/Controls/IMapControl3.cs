// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Controls.IMapControl3): the map control (the members the
// code calls are those of IMapControl2).
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.Controls
{
    [ComImport, Guid("E0AE4E4B-0D4B-4A4A-8E0E-6B4E8F8B1A03"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IMapControl3 : IMapControl2
    {
    }
}
