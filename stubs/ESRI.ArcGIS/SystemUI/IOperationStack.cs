// Stand-in for ArcGIS Engine (ESRI.ArcGIS.SystemUI.IOperationStack / ControlsOperationStackClass in
// Controls): the undo/redo stack of operations.
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.SystemUI
{
    [ComImport, Guid("3D2D1F6A-4D5E-11D1-8ED5-0000F8751720"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IOperationStack
    {
        int Count { get; }
        void Reset();
    }
}
