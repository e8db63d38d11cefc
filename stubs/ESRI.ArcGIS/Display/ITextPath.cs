// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Display.ITextPath): the path a text symbol's characters follow.
namespace ESRI.ArcGIS.Display
{
    public interface ITextPath
    {
    }
}
