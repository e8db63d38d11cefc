// Stand-in for ArcGIS Engine (ESRI.ArcGIS.SystemUI.ITool): a command that, once current in a map control,
// receives its mouse and key events (x, y in the control's pixels).
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.SystemUI
{
    [ComImport, Guid("7F657EC9-DBF1-11D2-9F2F-00C04F6BC69E"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ITool
    {
        int Cursor { get; }
        void OnMouseDown(int button, int shift, int x, int y);
        void OnMouseMove(int button, int shift, int x, int y);
        void OnMouseUp(int button, int shift, int x, int y);
        void OnDblClick();
        void OnKeyDown(int keyCode, int shift);
        void OnKeyUp(int keyCode, int shift);
        bool OnContextMenu(int x, int y);
        void Refresh(int hdc);
        bool Deactivate();
    }
}
