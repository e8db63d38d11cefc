// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Display.ILineSymbol): a symbol drawn along lines (width in points).
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.Display
{
    [ComImport, Guid("7914E5F9-C892-11D0-8BB6-080009EE4E41"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ILineSymbol
    {
        IColor Color { get; set; }
        double Width { get; set; }
    }
}
