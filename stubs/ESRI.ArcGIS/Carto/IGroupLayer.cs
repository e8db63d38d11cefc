// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Carto.IGroupLayer): a layer holding other layers.
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.Carto
{
    [ComImport, Guid("EDAD6644-1810-11D1-86AE-0000F8751720"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IGroupLayer : ILayer
    {
        void Add(ILayer Layer);
        void Clear();
        void Delete(ILayer Layer);
        bool Expanded { get; set; }
    }
}
