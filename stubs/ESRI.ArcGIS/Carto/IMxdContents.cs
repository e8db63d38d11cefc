// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Carto.IMxdContents): what a map document can be filled from
// (a map, a page layout, a map control): its view and map.
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.Carto
{
    [ComImport, Guid("E7E3C3C3-1A1C-4D4B-A3B6-3E2C6D9B7A11"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IMxdContents
    {
        IActiveView ActiveView { get; }
    }
}
