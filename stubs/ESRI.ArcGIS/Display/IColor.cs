// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Display.IColor): a colour; RGB packs red in the low byte
// (0x00BBGGRR), as a Windows COLORREF.
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.Display
{
    [ComImport, Guid("7EE9C496-D123-11D0-8383-080009B996CC"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IColor
    {
        int RGB { get; set; }
        bool UseWindowsDithering { get; set; }
        byte Transparency { get; set; }
        bool NullColor { get; set; }
        int CMYK { get; set; }
    }
}
