// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Display.IDisplay): a drawing surface: geometries are drawn
// between StartDrawing and FinishDrawing with the symbol last set.
using System.Runtime.InteropServices;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Display
{
    [ComImport, Guid("E6BDB002-4D35-11D0-98BE-00805F7CED21"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDisplay
    {
        IDisplayTransformation DisplayTransformation { get; set; }
        int hDC { get; }
        void StartDrawing(int hDC, short cacheID);
        void FinishDrawing();
        void SetSymbol(ISymbol sym);
        void DrawPoint(IGeometry Point);
        void DrawMultipoint(IGeometry multipoint);
        void DrawPolyline(IGeometry polyline);
        void DrawPolygon(IGeometry polygon);
        void DrawRectangle(IEnvelope rectangle);
        void DrawText(IGeometry shape, string Text);
    }
}
