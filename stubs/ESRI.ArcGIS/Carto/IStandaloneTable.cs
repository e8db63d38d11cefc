// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Carto.IStandaloneTable): a table shown in a map without geometry (members added as callers need them).
namespace ESRI.ArcGIS.Carto
{
    public interface IStandaloneTable
    {
    }
}
