// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Display.ISymbol): a symbol draws geometries on the device
// context set up by SetupDC, through the given transformation.
using System.Runtime.InteropServices;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Display
{
    [ComImport, Guid("7914E5FF-C892-11D0-8BB6-080009EE4E41"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISymbol
    {
        void SetupDC(int hDC, ITransformation transformation);
        void Draw(IGeometry Geometry);
        void ResetDC();
        void QueryBoundary(int hDC, ITransformation displayTransform, IGeometry Geometry, IPolygon boundary);
        esriRasterOpCode ROP2 { get; set; }
    }
}
