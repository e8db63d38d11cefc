// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Carto.IMapServerLayer / MapServerLayerClass): a layer showing a map
// service of an ArcGIS Server, connected through the service's name. The stand-in fetches no map
// pictures, so it draws nothing.
using System.Runtime.InteropServices;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.GISClient;

namespace ESRI.ArcGIS.Carto
{
    [ComImport, Guid("5B1A4C2E-8D3F-4E6A-9B7C-1D2E3F4A5B66"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IMapServerLayer : ILayer
    {
        void ServerConnect(IAGSServerObjectName pServerObjectName, string mapName);
    }

    public class MapServerLayerClass : LayerBase, IMapServerLayer
    {
        private IAGSServerObjectName m_server;

        public void ServerConnect(IAGSServerObjectName pServerObjectName, string mapName)
        {
            m_server = pServerObjectName;
            Name = mapName;
        }

        public override bool Valid { get { return m_server != null; } }

        public override IEnvelope AreaOfInterest { get { return null; } }

        public override void Draw(esriDrawPhase DrawPhase, IDisplay Display, ITrackCancel TrackCancel)
        {
        }
    }
}
