// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Carto.IMapClipOptions): how a map is clipped: the clip shape (the same
// as IMap.ClipGeometry) and the kind of clip.
using System.Runtime.InteropServices;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Carto
{
    [ComImport, Guid("5B1A4C2E-8D3F-4E6A-9B7C-1D2E3F4A5B67"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IMapClipOptions
    {
        IGeometry ClipGeometry { get; set; }
        esriMapClipType ClipType { get; set; }
    }
}
