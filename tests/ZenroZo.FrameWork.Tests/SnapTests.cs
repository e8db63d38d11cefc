/*
 * Checks the global snap environment against an in-memory polyline class holding one pipe. A
 * vertex snap agent is registered on a 400-pixel map control showing 0..100. SnapPoint must move a
 * point onto the end vertex (100,0) only while the point is within the search radius and snapping
 * is on. SnapPoint reports whether it snapped and changes the point passed in, which is why the
 * tests read the same point afterwards.
 */
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using Xunit;
using ZenroZo.FrameWork;
using ZenroZo.FrameWork.Snap;

namespace ZenroZo.FrameWork.Tests
{
    public class SnapTests
    {
        /// <summary>An in-memory line class holding one pipe from (0,0) to (100,0).</summary>
        private static IFeatureClass PipeClass()
        {
            IWorkspaceFactory factory = new InMemoryWorkspaceFactoryClass();
            // A GUID in the workspace name keeps repeated calls from meeting an existing workspace
            // of the same name.
            IWorkspaceName name = factory.Create("", "snaptest" + System.Guid.NewGuid().ToString("N"), null, 0);
            IFeatureWorkspace workspace = (IFeatureWorkspace)((IName)name).Open();
            IFieldsEdit fields = new FieldsClass();
            IFieldEdit oid = new FieldClass();
            oid.Name_2 = "OBJECTID";
            oid.Type_2 = esriFieldType.esriFieldTypeOID;
            fields.AddField(oid);
            IGeometryDefEdit geometryDef = new GeometryDefClass();
            geometryDef.GeometryType_2 = esriGeometryType.esriGeometryPolyline;
            IFieldEdit shape = new FieldClass();
            shape.Name_2 = "Shape";
            shape.Type_2 = esriFieldType.esriFieldTypeGeometry;
            shape.GeometryDef_2 = geometryDef;
            fields.AddField(shape);
            IFeatureClass pipes = workspace.CreateFeatureClass("JSLINE", fields, null, null, esriFeatureType.esriFTSimple, "Shape", "");

            IPointCollection line = new PolylineClass();
            // Type.Missing for the before and after arguments makes AddPoint append, so the line
            // runs from (0,0) to (100,0).
            object missing = System.Type.Missing;
            IPoint from = new PointClass();
            from.PutCoords(0, 0);
            IPoint to = new PointClass();
            to.PutCoords(100, 0);
            line.AddPoint(from, ref missing, ref missing);
            line.AddPoint(to, ref missing, ref missing);
            IFeature feature = pipes.CreateFeature();
            feature.Shape = (IGeometry)line;
            feature.Store();
            return pipes;
        }

        private static IPoint Point(double x, double y)
        {
            IPoint p = new PointClass();
            p.PutCoords(x, y);
            return p;
        }

        [Fact]
        public void SnapsToAVertexWithinTheToleranceInPoints()
        {
            // The map shows 0..100 across 400 pixels; the tolerance is set in points (SnapTolerance)
            // and searched in map units.
            AxMapControl map = new AxMapControl();
            map.Size = new System.Drawing.Size(400, 400);
            IEnvelope extent = new EnvelopeClass();
            extent.PutCoords(0, -50, 100, 50);
            map.Extent = extent;

            // DCISnapObj is a single static object, so the map is set and earlier agents are
            // cleared before this agent is added.
            MELVATIASnapEnvironment snap = Global.DCISnapObj;
            snap.SAE.MapControl = map;
            snap.SAE.ClearSnapAgent();
            DefaultFeatureSnapAgent agent = new DefaultFeatureSnapAgent("JSLINEVertex", PipeClass());
            agent.HitPartType = esriGeometryHitPartType.esriGeometryPartVertex;
            snap.SAE.AddSnapAgent(agent);
            snap.SnapEnable = true;
            // A tolerance of 15 points gives a search radius of 15 / 5 = 3 points, converted to
            // map units by the display on the line below.
            snap.SnapAgentTolerance = 15;
            // SnapPoint searches within a fifth of the tolerance, converted from points to map units.
            double radius = map.ActiveView.ScreenDisplay.DisplayTransformation.FromPoints(15 / 5.0);

            // 0.8 of the radius lies inside the search circle and 1.3 of it lies outside, so one
            // point snaps and the other does not.
            IPoint near = Point(100, radius * 0.8);
            Assert.True(snap.SnapPoint(near));
            Assert.Equal(100, near.X, 6);
            Assert.Equal(0, near.Y, 6);

            IPoint far = Point(100, radius * 1.3);
            Assert.False(snap.SnapPoint(far));
            // A failed snap leaves the point's coordinates as they were.
            Assert.Equal(radius * 1.3, far.Y, 6);

            snap.SnapEnable = false;
            // With snapping off, even a point exactly on the vertex reports no snap.
            Assert.False(snap.SnapPoint(Point(100, 0)));
        }
    }
}
