// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Carto.ILayerFactory): makes the layers of a data source given by name.
using System.Runtime.InteropServices;
using ESRI.ArcGIS.esriSystem;

namespace ESRI.ArcGIS.Carto
{
    [ComImport, Guid("5B1A4C2E-8D3F-4E6A-9B7C-1D2E3F4A5B62"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ILayerFactory
    {
        bool get_CanCreate(IName pName);
        IEnumLayer Create(IName pName);
    }
}
