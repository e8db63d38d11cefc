// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Display.IFillSymbol): a symbol filling areas, with an outline.
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.Display
{
    [ComImport, Guid("7914E5FA-C892-11D0-8BB6-080009EE4E41"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IFillSymbol
    {
        IColor Color { get; set; }
        ILineSymbol Outline { get; set; }
    }
}
