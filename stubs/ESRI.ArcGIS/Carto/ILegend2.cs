// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Carto.ILegend2): a legend's items (one per layer).
namespace ESRI.ArcGIS.Carto
{
    public interface ILegend2
    {
        int ItemCount { get; }
        ILegendItem this[int Index] { get; }
        void ClearItems();
    }
}
