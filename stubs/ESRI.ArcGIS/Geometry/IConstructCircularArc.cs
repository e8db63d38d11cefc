// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geometry.IConstructCircularArc): constructing a circular arc.
namespace ESRI.ArcGIS.Geometry
{
    /// <summary>
    /// The engine also offers ConstructTangentAndPoint and more here.
    /// </summary>
    public interface IConstructCircularArc
    {
        void ConstructEndPointsAngle(IPoint fromPoint, IPoint toPoint, bool isCCW, double centralAngle);
        void ConstructCircle(IPoint centerPoint, double radius, bool isCCW);
        void ConstructThreePoints(IPoint from, IPoint middle, IPoint to, bool useExistingCenter);
        void ConstructArcDistance(IPoint center, IPoint from, bool isCCW, double arcDistance);
    }
}
