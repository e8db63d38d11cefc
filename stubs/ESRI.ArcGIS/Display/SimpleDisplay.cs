// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Display.SimpleDisplay / SimpleDisplayClass): a display tied to no
// window: it draws on the device context given to StartDrawing, like ScreenDisplayClass does.
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.Display
{
    [ComImport, Guid("7C2B4A1E-9D3F-4E60-8B21-5A6C7D8E9F02"), CoClass(typeof(SimpleDisplayClass))]
    public interface SimpleDisplay : IDisplay
    {
    }

    public class SimpleDisplayClass : ScreenDisplayClass, SimpleDisplay
    {
    }
}
