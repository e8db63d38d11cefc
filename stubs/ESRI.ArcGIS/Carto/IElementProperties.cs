// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Carto.IElementProperties): an element's name, type and the
// object the program hangs on it.
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.Carto
{
    [ComImport, Guid("8D9F0F1B-3C8F-11D1-87F2-0000F8751720"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IElementProperties
    {
        string Name { get; set; }
        string Type { get; set; }
        object CustomProperty { get; set; }
        bool AutoTransform { get; set; }
    }
}
