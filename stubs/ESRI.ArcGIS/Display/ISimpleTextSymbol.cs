// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Display.ISimpleTextSymbol): a plain text symbol (TextSymbolClass).
namespace ESRI.ArcGIS.Display
{
    public interface ISimpleTextSymbol : ITextSymbol
    {
    }
}
