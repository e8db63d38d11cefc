// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Controls.ITOCControlDefault): the table of contents control's
// default interface.
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.Controls
{
    [ComImport, Guid("E0AE4E4B-0D4B-4A4A-8E0E-6B4E8F8B1A13"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ITOCControlDefault : ITOCControl2
    {
    }
}
