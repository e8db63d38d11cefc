// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Carto.LineElement): the class interface of LineElementClass, so
// that `new LineElement()` makes one.
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.Carto
{
    [ComImport, Guid("4B1C7D2E-8A3F-4C51-9D60-7E2F1A3B4C82"), CoClass(typeof(LineElementClass))]
    public interface LineElement : ILineElement, IElement
    {
    }
}
