// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geometry.ITopologicalOperator2): the simplicity flag, settable.
namespace ESRI.ArcGIS.Geometry
{
    public interface ITopologicalOperator2 : ITopologicalOperator
    {
        new bool IsKnownSimple { get; set; }
        bool IsKnownSimple_2 { set; }
    }
}
