// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Carto.IFrameElement): a page element framing an object (a map
// frame frames a map); IGraphicsContainer.FindFrame finds it by that object.
namespace ESRI.ArcGIS.Carto
{
    public interface IFrameElement
    {
        object Object { get; }
    }
}
