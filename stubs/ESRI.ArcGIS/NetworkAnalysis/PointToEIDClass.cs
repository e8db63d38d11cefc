// Stand-in for ArcGIS Engine (ESRI.ArcGIS.NetworkAnalysis.PointToEIDClass): the network edge or junction nearest a point,
// within the snap tolerance (EID 0 when there is none).
using System;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.NetworkAnalysis
{
    public class PointToEIDClass : IPointToEID
    {
        public IMap SourceMap { get; set; }
        public IGeometricNetwork GeometricNetwork { get; set; }
        public double SnapTolerance { get; set; }

        public void GetNearestEdge(IPoint inputPoint, out int edgeEID, out IPoint location, out double percent)
        {
            // Only this stub's GeometricNetworkClass works here, and any other IGeometricNetwork
            // throws InvalidCastException. SourceMap is never read, so every edge of the network
            // is searched whatever layers the map holds.
            var net = (GeometricNetworkClass)GeometricNetwork;
            edgeEID = 0; location = null; percent = 0;
            double best = double.MaxValue;
            foreach (var e in net.Edges)
            {
                var line = (IPolyline)e.Feature.Shape;
                double d = ((IProximityOperator)line).ReturnDistance(inputPoint);
                if (d <= SnapTolerance && d < best)
                {
                    best = d;
                    edgeEID = e.EID;
                    location = ((IProximityOperator)line).ReturnNearestPoint(inputPoint, esriSegmentExtension.esriNoExtension);
                    double along = 0, from = 0; bool right = false;
                    line.QueryPointAndDistance(esriSegmentExtension.esriNoExtension, inputPoint, true, new PointClass(), ref along, ref from, ref right);
                    percent = along;
                }
            }
        }

        public void GetNearestJunction(IPoint inputPoint, out int junctionEID, out IPoint location)
        {
            var net = (GeometricNetworkClass)GeometricNetwork;
            junctionEID = 0; location = null;
            double best = double.MaxValue;
            foreach (var j in net.Junctions)
            {
                double d = Math.Sqrt((j.X - inputPoint.X) * (j.X - inputPoint.X) + (j.Y - inputPoint.Y) * (j.Y - inputPoint.Y));
                if (d <= SnapTolerance && d < best)
                {
                    best = d;
                    junctionEID = j.EID;
                    var p = new PointClass(); p.PutCoords(j.X, j.Y);
                    location = p;
                }
            }
        }
    }
}
