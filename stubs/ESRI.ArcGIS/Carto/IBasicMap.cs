// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Carto.IBasicMap): what a map and a globe/scene share: its
// name and layers (the table of contents hit test answers it).
using System.Runtime.InteropServices;
using ESRI.ArcGIS.esriSystem;

namespace ESRI.ArcGIS.Carto
{
    [ComImport, Guid("E4A9F0B8-5BB5-4D64-A7BC-6F67BE3C6BB1"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IBasicMap
    {
        string Name { get; set; }
        int LayerCount { get; }
        ILayer get_Layer(int Index);
        IEnumLayer get_Layers(UID uid = null, bool recursive = true);
        void AddLayer(ILayer Layer);
        void DeleteLayer(ILayer Layer);
        void ClearLayers();
        void ClearSelection();
    }
}
