/*
 * Builds a three-edge utility network in an in-memory feature dataset with the network loader,
 * then has NetWorkAnalyse find the shortest path between two stops. It checks the path's cost and
 * polyline, and that a barrier on the needed edge leaves no path. The calls run in order: a map is
 * set, the dataset's network is opened, stop points are given, then SolvePath and FindPath;
 * barriers need SolvePath and FindPath run again.
 */
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.NetworkAnalysis;
using Xunit;

namespace ZenroZo.PipeTools.Tests
{
    /// <summary>
    /// NetWorkAnalyse (the geometric-network analysis of 网络分析 and of the fire route) on a network loaded as
    /// XFZRoadTool loads one: a T of pipes (0,0)-(100,0)-(200,0) with a branch (100,0)-(100,100).
    /// </summary>
    public class GeometricNetworkTests
    {
        private static IPolyline Line(double x1, double y1, double x2, double y2)
        {
            IPolyline line = new PolylineClass();
            IPoint a = new PointClass(), b = new PointClass();
            a.PutCoords(x1, y1);
            b.PutCoords(x2, y2);
            line.FromPoint = a;
            line.ToPoint = b;
            return line;
        }

        private static IPoint Point(double x, double y)
        {
            IPoint p = new PointClass();
            p.PutCoords(x, y);
            return p;
        }

        [Fact]
        public void TheShortestPathFollowsTheEdgesAndABarrierCutsIt()
        {
            IWorkspaceName name = new InMemoryWorkspaceFactoryClass().Create("", "net" + System.Guid.NewGuid().ToString("N"), null, 0);
            IFeatureWorkspace ws = (IFeatureWorkspace)((IName)name).Open();
            // The roads class is created in a feature dataset so the loader can build the network
            // there; the dataset has an unknown coordinate system.
            IFeatureDataset dataset = ws.CreateFeatureDataset("ROADNET", new UnknownCoordinateSystemClass());
            IFieldsEdit fields = new FieldsClass();
            IFieldEdit oid = new FieldClass();
            oid.Name_2 = "OBJECTID";
            oid.Type_2 = esriFieldType.esriFieldTypeOID;
            fields.AddField(oid);
            IFieldEdit shape = new FieldClass();
            shape.Name_2 = "Shape";
            shape.Type_2 = esriFieldType.esriFieldTypeGeometry;
            IGeometryDefEdit def = new GeometryDefClass();
            def.GeometryType_2 = esriGeometryType.esriGeometryPolyline;
            shape.GeometryDef_2 = def;
            fields.AddField(shape);
            IFeatureClass roads = dataset.CreateFeatureClass("LRCL", fields, null, null, esriFeatureType.esriFTSimple, "Shape", "");
            // All three edges meet at (100,0), which the loader turns into the tee junction.
            foreach (IPolyline l in new[] { Line(0, 0, 100, 0), Line(100, 0, 200, 0), Line(100, 0, 100, 100) })
            {
                IFeature f = roads.CreateFeature();
                f.Shape = l;
                f.Store();
            }
            INetworkLoader2 loader = new NetworkLoaderClass();
            loader.NetworkName = "roadnet";
            loader.NetworkType = esriNetworkType.esriNTUtilityNetwork;
            loader.FeatureDatasetName = ((IDataset)dataset).FullName as IDatasetName;
            // The loader must accept the class before it is added; any other check result fails
            // the test here.
            Assert.Equal(esriNetworkLoaderFeatureClassCheck.esriNLFCCValid, loader.CanUseFeatureClass("LRCL"));
            // LRCL joins the network as simple edges.
            loader.AddFeatureClass("LRCL", esriFeatureType.esriFTSimpleEdge, null, false);
            loader.LoadNetwork();

            NetWorkAnalyse analyse = new NetWorkAnalyse();
            analyse.SetOrGetMap = new MapClass();
            analyse.OpenFeatureDatasetNetwork(dataset);
            object missing = System.Type.Missing;
            analyse.StopPoints = new MultipointClass();
            // The stops lie off the edges: (20,1) is one unit above the first road and (101,80)
            // one unit beside the branch, so each falls on its nearest edge.
            analyse.StopPoints.AddPoint(Point(20, 1), ref missing, ref missing);
            analyse.StopPoints.AddPoint(Point(101, 80), ref missing, ref missing);
            analyse.SolvePath("Weight");
            analyse.FindPath();
            // From the first road along the main to the tee and up the branch: the two edges, 200 long.
            Assert.Equal(200, analyse.PathCost, 6);
            Assert.Equal(200, analyse.PathPolyLine().Length, 6);

            // A barrier on the branch: the stops are not joined.
            analyse.BarrierPoints = new MultipointClass();
            // (99,50) is one unit beside the branch, so the barrier lands on the only edge joining
            // the stops.
            analyse.BarrierPoints.AddPoint(Point(99, 50), ref missing, ref missing);
            analyse.SolvePath("Weight");
            analyse.FindPath();
            // With the branch cut, the two stops are not joined and the path polyline is empty.
            Assert.True(analyse.PathPolyLine().IsEmpty);
        }
    }
}
