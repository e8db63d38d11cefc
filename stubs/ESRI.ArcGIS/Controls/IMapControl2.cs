// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Controls.IMapControl2): the map control: its map and view,
// layers, extent, current tool, drawing and tracking.
using System.Runtime.InteropServices;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.SystemUI;

namespace ESRI.ArcGIS.Controls
{
    /// <summary>
    /// Only part of ArcGIS Engine's IMapControl2 is declared here, so code that uses any other
    /// member of the real interface will not compile against this stub.
    /// </summary>
    [ComImport, Guid("E0AE4E4B-0D4B-4A4A-8E0E-6B4E8F8B1A02"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IMapControl2
    {
        IMap Map { get; set; }
        IActiveView ActiveView { get; }
        IEnvelope Extent { get; set; }
        IEnvelope FullExtent { get; set; }
        ITool CurrentTool { get; set; }
        esriControlsMousePointer MousePointer { get; set; }
        int LayerCount { get; }
        ILayer get_Layer(int index);
        void AddLayer(ILayer Layer, int toIndex = 0);
        void DeleteLayer(int index);
        void ClearLayers();
        void LoadMxFile(string mxPath, object mapNameOrIndex = null, object password = null);
        bool CheckMxFile(string fileName);
        string DocumentFilename { get; set; }
        void Refresh(esriViewDrawPhase phase = esriViewDrawPhase.esriViewAll, object layerOrElement = null, object envelope = null);
        void FlashShape(IGeometry pShape, int nFlashes = 3, int flashInterval = 300, object symbol = null);
        void CenterAt(IPoint centerPoint);
        IPoint ToMapPoint(int x, int y);
        void FromMapPoint(IPoint pt, ref int x, ref int y);
        IEnvelope TrackRectangle();
        IGeometry TrackPolygon();
        IGeometry TrackLine();
        IGeometry TrackCircle();
        void DrawShape(IGeometry Shape, ref object symbol);
        void DrawText(IGeometry pGeometry, string Text, ref object pSymbol);
        ISpatialReference SpatialReference { get; set; }
        double MapScale { get; set; }
        double ReferenceScale { get; set; }
        esriUnits MapUnits { get; set; }
        int hWnd { get; }
        bool Enabled { get; set; }
        object Object { get; }
    }
}
