// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Display.IMarkerSymbol): a symbol drawn at points (size in points).
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.Display
{
    [ComImport, Guid("7914E5FB-C892-11D0-8BB6-080009EE4E41"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IMarkerSymbol
    {
        IColor Color { get; set; }
        double Size { get; set; }
        double Angle { get; set; }
        double XOffset { get; set; }
        double YOffset { get; set; }
    }
}
