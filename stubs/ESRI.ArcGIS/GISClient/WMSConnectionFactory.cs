// Stand-in for ArcGIS Engine (ESRI.ArcGIS.GISClient.WMSConnectionFactory / WMSConnectionFactoryClass): opens a
// connection to the WMS server at the properties' "url"; the connection's FullName is an IWMSConnectionName
// holding those properties (the layers are read from the server by EngineWMSMapLayerFactory).
using System.Runtime.InteropServices;
using ESRI.ArcGIS.esriSystem;

namespace ESRI.ArcGIS.GISClient
{
    [ComImport, Guid("5B1A4C2E-8D3F-4E6A-9B7C-1D2E3F4A5B61"), CoClass(typeof(WMSConnectionFactoryClass))]
    public interface WMSConnectionFactory : IWMSConnectionFactory { }

    public class WMSConnectionFactoryClass : WMSConnectionFactory
    {
        public IWMSConnection Open(IPropertySet pConnectionProperties, int hWnd, ITrackCancel pTrackCancel)
        {
            if (pConnectionProperties == null || string.IsNullOrEmpty(pConnectionProperties.GetProperty("url") as string))
                throw new COMException("A WMS connection needs a url.");
            WMSConnectionNameClass name = new WMSConnectionNameClass();
            name.ConnectionProperties = pConnectionProperties;
            return new WMSConnectionClass(name);
        }
    }

    /// <summary>An open WMS connection (the stand-in's own class).</summary>
    public class WMSConnectionClass : IWMSConnection
    {
        internal WMSConnectionClass(IName name)
        {
            FullName = name;
        }

        public IName FullName { get; set; }
    }
}
