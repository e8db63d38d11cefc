// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Carto.IElementCollection): a collection of graphic elements (members added as callers need them).
namespace ESRI.ArcGIS.Carto
{
    public interface IElementCollection
    {
    }
}
