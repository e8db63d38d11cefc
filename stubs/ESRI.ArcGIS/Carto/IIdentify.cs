// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Carto.IIdentify / IIdentify2): finds what a layer shows at a
// geometry: an array of identify objects (one per feature found), or null when nothing is found.
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Carto
{
    public interface IIdentify
    {
        IArray Identify(IGeometry pGeom);
    }

    public interface IIdentify2
    {
        IArray Identify(IGeometry pGeom, ITrackCancel pTrackCancel);
    }
}
