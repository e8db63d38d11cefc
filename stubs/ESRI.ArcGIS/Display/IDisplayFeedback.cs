// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Display.IDisplayFeedback): a shape drawn on a display while the
// mouse moves (a rubber band), with its own symbol.
using System.Runtime.InteropServices;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Display
{
    [ComImport, Guid("A8D89C0C-B1E0-11D1-8B62-0000F8773B0E"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDisplayFeedback
    {
        IScreenDisplay Display { get; set; }
        ISymbol Symbol { get; set; }
        void MoveTo(IPoint Point);
        void Refresh(int hDC);
    }
}
