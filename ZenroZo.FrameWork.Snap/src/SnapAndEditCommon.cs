/*
 * Defines a tri-state switch and two structs holding per-layer snap settings, one typed and bound
 * to a feature class, the other all strings keyed by class name.
 */
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

using ZenroZo.FrameWork.Snap;

namespace ZenroZo.FrameWork.Snap
{
    public enum SnapPartEnable
    {
        /// <summary>
        /// unknow holds -1, apart from the 0 of no and the 1 of yes, so default(SnapPartEnable) and
        /// the fields of a default SnapSetItem are no, not unknow.
        /// </summary>
        unknow = -1,
        no = 0,
        yes = 1
    }

    public struct SnapSetItem
    {
        public ESRI.ArcGIS.Geodatabase.IFeatureClass FeatClass;
        public string LayerEngName;
        public string LayerChiName;
        public SnapPartEnable Vertex;
        public SnapPartEnable Boundary;
        public SnapPartEnable Midpoint;
        public SnapPartEnable Centroid;
        public SnapPartEnable Endpoint;
    }

    public struct SnapSetDBItem
    {
        public string FeatClassName;
        public string LayerChiName;
        public string Vertex;
        public string Boundary;
        public string Midpoint;
        public string Centroid;
        public string Endpoint;
    }  
}
