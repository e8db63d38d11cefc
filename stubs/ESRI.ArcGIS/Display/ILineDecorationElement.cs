// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Display.ILineDecorationElement): one element of a line decoration.
namespace ESRI.ArcGIS.Display
{
    public interface ILineDecorationElement
    {
    }
}
