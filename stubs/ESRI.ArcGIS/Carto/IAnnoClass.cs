// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Carto.IAnnoClass): the class extension that marks an annotation feature class.
namespace ESRI.ArcGIS.Carto
{
    public interface IAnnoClass
    {
    }
}
