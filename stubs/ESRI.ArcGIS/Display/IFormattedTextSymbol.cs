// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Display.IFormattedTextSymbol): a text symbol with a background
// (for example a balloon callout) behind its text; TextSymbolClass implements it.
namespace ESRI.ArcGIS.Display
{
    public interface IFormattedTextSymbol : ITextSymbol
    {
        ITextBackground Background { get; set; }
    }
}
