// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Carto.ILegendItem): the layout of one layer's entry in a legend.
namespace ESRI.ArcGIS.Carto
{
    public interface ILegendItem
    {
    }
}
