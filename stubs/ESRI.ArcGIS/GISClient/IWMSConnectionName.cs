// Stand-in for ArcGIS Engine (ESRI.ArcGIS.GISClient.IWMSConnectionName / WMSConnectionNameClass): the name of a
// WMS server connection: its connection properties ("url"); Open gives the connection back.
using System.Runtime.InteropServices;
using ESRI.ArcGIS.esriSystem;

namespace ESRI.ArcGIS.GISClient
{
    [ComImport, Guid("5B1A4C2E-8D3F-4E6A-9B7C-1D2E3F4A5B60"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWMSConnectionName : IName
    {
        IPropertySet ConnectionProperties { get; set; }
    }

    public class WMSConnectionNameClass : IWMSConnectionName
    {
        public IPropertySet ConnectionProperties { get; set; }

        public object Open()
        {
            return new WMSConnectionFactoryClass().Open(ConnectionProperties, 0, null);
        }
    }
}
