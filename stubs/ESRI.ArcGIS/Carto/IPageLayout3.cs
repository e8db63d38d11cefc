// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Carto.IPageLayout3): the page layout (PageLayoutClass); the
// code only passes it on and casts it to IGraphicsContainer / IActiveView.
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.Carto
{
    [ComImport, Guid("2A5E7E2F-6C0A-4C4B-9E5A-3F1D0A7B5C33"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPageLayout3 : IPageLayout
    {
    }
}
