// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geometry.IRelationalOperator): spatial relations (through NetTopologySuite).
namespace ESRI.ArcGIS.Geometry
{
    public interface IRelationalOperator
    {
        bool Contains(IGeometry other);
        bool Crosses(IGeometry other);
        bool Disjoint(IGeometry other);
        bool Equals(IGeometry other);
        bool Overlaps(IGeometry other);
        bool Touches(IGeometry other);
        bool Within(IGeometry other);
        bool Relation(IGeometry other, string relationDescription);
    }
}
