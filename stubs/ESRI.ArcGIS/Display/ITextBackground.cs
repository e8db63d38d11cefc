// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Display.ITextBackground): what is drawn behind a text symbol's
// text; knows the text symbol it is behind.
namespace ESRI.ArcGIS.Display
{
    public interface ITextBackground
    {
        ITextSymbol TextSymbol { get; set; }
    }
}
