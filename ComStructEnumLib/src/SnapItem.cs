using ESRI.ArcGIS.Geometry;

namespace ComStructEnumLib
{
    /// <summary>
    /// One snapping to turn on: the layer (feature class alias) and the part of its features to
    /// snap to (IDCIgisSnapManager.setSnapItems).
    /// </summary>
    public struct SnapItem
    {
        public string LayerName;
        public esriGeometryHitPartType hitPartType;
    }
}
