// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Carto.IWMSMapLayer / WMSMapLayerClass): a layer of a WMS server: its
// name and title as the server's capabilities give them and the connection it came from. The stand-in
// fetches no map pictures, so it draws nothing.
using System.Runtime.InteropServices;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.GISClient;

namespace ESRI.ArcGIS.Carto
{
    [ComImport, Guid("5B1A4C2E-8D3F-4E6A-9B7C-1D2E3F4A5B63"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWMSMapLayer : ILayer
    {
        IWMSConnectionName Connection { get; }
    }

    public class WMSMapLayerClass : LayerBase, IWMSMapLayer
    {
        public IWMSConnectionName Connection { get; internal set; }

        public override IEnvelope AreaOfInterest { get { return null; } }

        public override void Draw(esriDrawPhase DrawPhase, IDisplay Display, ITrackCancel TrackCancel)
        {
        }
    }
}
