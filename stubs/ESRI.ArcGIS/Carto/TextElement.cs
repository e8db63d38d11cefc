// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Carto.TextElement): the class interface of TextElementClass, so
// that `new TextElement()` makes one.
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.Carto
{
    [ComImport, Guid("4B1C7D2E-8A3F-4C51-9D60-7E2F1A3B4C81"), CoClass(typeof(TextElementClass))]
    public interface TextElement : ITextElement, IElement
    {
    }
}
