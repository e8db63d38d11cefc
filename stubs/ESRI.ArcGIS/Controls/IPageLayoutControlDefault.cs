// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Controls.IPageLayoutControlDefault): the page layout control's
// default interface.
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.Controls
{
    [ComImport, Guid("E0AE4E4B-0D4B-4A4A-8E0E-6B4E8F8B1A23"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IPageLayoutControlDefault : IPageLayoutControl2
    {
    }
}
