// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Carto.IPageLayout): the page layout view.
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.Carto
{
    [ComImport, Guid("DD94D76A-836D-11D0-87EC-080009EC732A"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPageLayout
    {
        void ZoomToWhole();
    }
}
