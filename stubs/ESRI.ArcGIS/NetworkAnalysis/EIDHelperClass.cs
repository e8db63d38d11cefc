// Stand-in for ArcGIS Engine (ESRI.ArcGIS.NetworkAnalysis.EIDHelperClass): the features and geometries (copies of the
// features' shapes) of network elements.
using System.Collections.Generic;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.NetworkAnalysis
{
    public class EIDHelperClass : IEIDHelper
    {
        public IGeometricNetwork GeometricNetwork { get; set; }
        public ISpatialReference OutputSpatialReference { get; set; }
        public bool ReturnGeometries { get; set; }
        public bool ReturnFeatures { get; set; }

        public IEnumEIDInfo CreateEnumEIDInfo(IEnumNetEID enumEIDs)
        {
            var net = (GeometricNetworkClass)GeometricNetwork;
            var items = new List<IEIDInfo>();
            if (enumEIDs != null)
            {
                enumEIDs.Reset();
                for (int eid = enumEIDs.Next(); eid > 0; eid = enumEIDs.Next())
                {
                    var e = enumEIDs.ElementType == esriElementType.esriETEdge ? net.Edge(eid) : net.Junction(eid);
                    if (e == null) continue;
                    IGeometry g = null;
                    if (ReturnGeometries && e.Feature != null)
                    {
                        g = (IGeometry)((IClone)e.Feature.Shape).Clone();
                        // Only the reference is set on the copy and its coordinates stay as they
                        // were, whereas ArcObjects returns the shapes projected into the output
                        // spatial reference.
                        if (OutputSpatialReference != null) g.SpatialReference = OutputSpatialReference;
                    }
                    // The feature is handed over even when ReturnFeatures is false, whereas
                    // ArcObjects returns features only when that flag is set.
                    items.Add(new EIDInfoClass(eid, e.Feature, g));
                }
            }
            return new EnumEIDInfoClass(items);
        }
    }
}
