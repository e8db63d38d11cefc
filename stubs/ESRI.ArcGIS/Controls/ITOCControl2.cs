// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Controls.ITOCControl2): the table of contents control (the
// members the code calls are those of ITOCControl).
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.Controls
{
    [ComImport, Guid("E0AE4E4B-0D4B-4A4A-8E0E-6B4E8F8B1A12"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ITOCControl2 : ITOCControl
    {
    }
}
