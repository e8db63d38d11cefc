// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Display.IColorRamp): a sequence of colours.
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.Display
{
    [ComImport, Guid("5B6A3A51-4B56-11D2-A2B6-080009B6F22B"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IColorRamp
    {
        int Size { get; set; }
        void CreateRamp(out bool ok);
        IEnumColors Colors { get; }
    }
}
