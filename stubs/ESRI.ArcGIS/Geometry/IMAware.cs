// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geometry.IMAware): whether a geometry carries M values.
namespace ESRI.ArcGIS.Geometry
{
    public interface IMAware
    {
        bool MAware { get; set; }
    }
}
