// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geometry.IArea): area, centroid and label point of a surface.
namespace ESRI.ArcGIS.Geometry
{
    public interface IArea
    {
        double Area { get; }
        IPoint Centroid { get; }
        IPoint LabelPoint { get; }
        void QueryCentroid(IPoint center);
        void QueryLabelPoint(IPoint labelPoint);
    }
}
