// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Carto.IStandaloneTableCollection): the standalone tables of a map.
namespace ESRI.ArcGIS.Carto
{
    public interface IStandaloneTableCollection
    {
        int StandaloneTableCount { get; }
        IStandaloneTable get_StandaloneTable(int index);
    }
}
