// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Controls.ITOCControl): the table of contents control: its buddy
// (the control whose map it lists), updating, and hit testing.
using System.Runtime.InteropServices;
using ESRI.ArcGIS.Carto;

namespace ESRI.ArcGIS.Controls
{
    [ComImport, Guid("E0AE4E4B-0D4B-4A4A-8E0E-6B4E8F8B1A11"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ITOCControl
    {
        void SetBuddyControl(object buddy);
        object Buddy { get; }
        void Update();
        void HitTest(int X, int Y, ref esriTOCControlItem ItemType, ref IBasicMap BasicMap, ref ILayer Layer, ref object Unk, ref object Data);
        object Object { get; }
    }
}
