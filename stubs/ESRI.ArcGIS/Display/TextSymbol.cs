// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Display.TextSymbol): the class interface of TextSymbolClass, so
// that `new TextSymbol()` makes one.
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.Display
{
    [ComImport, Guid("4B1C7D2E-8A3F-4C51-9D60-7E2F1A3B4C83"), CoClass(typeof(TextSymbolClass))]
    public interface TextSymbol : ITextSymbol
    {
    }
}
