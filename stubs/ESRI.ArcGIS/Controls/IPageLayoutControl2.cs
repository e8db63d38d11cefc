// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Controls.IPageLayoutControl2): the page layout control (the
// members the code calls are those of IPageLayoutControl).
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.Controls
{
    [ComImport, Guid("E0AE4E4B-0D4B-4A4A-8E0E-6B4E8F8B1A22"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IPageLayoutControl2 : IPageLayoutControl
    {
    }
}
