/*
 * Builds a point class, PS_POINT, in a new file geodatabase for each test through
 * AoUtility.OpenLocalWorkSpace. It then checks the Utility helpers that layer lookup, attribute
 * reads by name or alias, where-clause queries, field expressions, selection, layer moves and
 * polygon-to-line conversion rely on. One test reads a shapefile written by NetTopologySuite
 * instead, to check opening a data file by its path. Tests share no state: each makes its own map,
 * layers and data.
 */
using System;
using System.IO;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using Elredex.GIS.Desktop.Utility;
using Xunit;

namespace Elredex.GIS.Desktop.Utility.Tests
{
    /// <summary>
    /// Part 020's helpers as the commands of 014, 022 and 023 call them, on a pipe point class in a
    /// local file geodatabase opened through AoUtility.
    /// </summary>
    public class UtilityJobTests
    {
        // A file geodatabase (created when missing) holding PS_POINT: GDBH (alias 管点编号), DEPTH, three points.
        private static IFeatureClass MakePointClass()
        {
            // A GUID in the name gives every call an empty new geodatabase, so tests never see
            // each other's rows.
            string gdb = Path.Combine(Path.GetTempPath(), "util020_" + Guid.NewGuid().ToString("N") + ".gdb");
            IWorkspace ws = AoUtility.OpenLocalWorkSpace(gdb);

            IFieldsEdit fields = new FieldsClass();
            IFieldEdit oid = new FieldClass();
            oid.Name_2 = "OBJECTID";
            oid.Type_2 = esriFieldType.esriFieldTypeOID;
            fields.AddField(oid);
            IGeometryDefEdit geoDef = new GeometryDefClass();
            geoDef.GeometryType_2 = esriGeometryType.esriGeometryPoint;
            IFieldEdit shape = new FieldClass();
            shape.Name_2 = "SHAPE";
            shape.Type_2 = esriFieldType.esriFieldTypeGeometry;
            shape.GeometryDef_2 = geoDef;
            fields.AddField(shape);
            IFieldEdit gdbh = new FieldClass();
            gdbh.Name_2 = "GDBH";
            gdbh.AliasName_2 = "管点编号";
            gdbh.Type_2 = esriFieldType.esriFieldTypeString;
            fields.AddField(gdbh);
            IFieldEdit depth = new FieldClass();
            depth.Name_2 = "DEPTH";
            depth.Type_2 = esriFieldType.esriFieldTypeDouble;
            fields.AddField(depth);

            // Three points follow: P1 at 100,200 with DEPTH 1.5, P2 at 101,201 with 3.0, and P3 at
            // 102,202 with 4.5. Object IDs start at 1, so GetFeature(2) is P2.
            IFeatureClass fc = ((IFeatureWorkspace)ws).CreateFeatureClass("PS_POINT", fields, null, null,
                esriFeatureType.esriFTSimple, "SHAPE", "");
            string[] ids = { "P1", "P2", "P3" };
            for (int i = 0; i < ids.Length; i++)
            {
                IFeature f = fc.CreateFeature();
                IPoint p = new PointClass();
                p.PutCoords(100 + i, 200 + i);
                f.Shape = p;
                FeatureHelper.SetFieldValue(f, "GDBH", ids[i]);
                FeatureHelper.SetFieldValue(f, "DEPTH", 1.5 * (i + 1));
                f.Store();
            }
            return fc;
        }

        [Fact]
        public void LayerByName_IsFoundInsideAGroupByDatasetName()
        {
            IFeatureClass fc = MakePointClass();
            IMap map = new MapClass();
            IGroupLayer group = new GroupLayerClass();
            group.Name = "排水";
            map.AddLayer(group);
            // The returned layer is the one placed inside the group, so the later lookups must
            // search group members, not only top-level layers.
            ILayer added = LayerHelper.AddFeatureClassToGroupLayer(fc, group);

            // 014/023 look layers up by dataset name, qualified or not (SQLStatics, ExportZYHandler).
            Assert.Same(added, LayerHelper.GetFeatureLayerFromMap("ps_point", map));
            Assert.Same(added, LayerHelper.GetLayerByName(added.Name, map));
            // A dataset name that no layer has gives null.
            Assert.Null(LayerHelper.GetFeatureLayerFromMap("YS_POINT", map));
        }

        [Fact]
        public void FeatureAndFieldQueries_ReadValuesByAliasAndWhereClause()
        {
            IFeatureClass fc = MakePointClass();
            IWorkspace ws = ((IDataset)fc).Workspace;

            // As 023 ExportZYHandler: the class from the workspace, values by field alias.
            IFeatureClass found = FeatureClassHelper.GetFeatureClassFromWorkSpace("PS_POINT", ws);
            IFeatureLayer layer = new FeatureLayerClass();
            layer.FeatureClass = found;
            // DEPTH > 2 keeps P2 (3.0) and P3 (4.5), in object ID order. P2 is read by the alias
            // 管点编号, P3 by field name, and an unknown field gives an empty string.
            var hits = FeatureHelper.GetFeatureListFromFeatureLayer(layer, "DEPTH > 2");

            Assert.Equal(2, hits.Count);
            Assert.Equal("P2", FeatureHelper.GetFieldValue(hits[0], "管点编号"));
            Assert.Equal("P3", FeatureHelper.GetFieldValue(hits[1], "GDBH"));
            Assert.Equal(string.Empty, FeatureHelper.GetFieldValue(hits[0], "NOSUCHFIELD"));
        }

        [Fact]
        public void FieldByAlias_IsTheFieldOfThatAliasOrNone()
        {
            IFeatureClass fc = MakePointClass();

            Assert.Equal("GDBH", FeatureClassHelper.GetFieldByAliasName(fc, "管点编号").Name);
            // No field has the alias 埋深, so both helpers return null rather than throwing.
            Assert.Null(FeatureClassHelper.GetFieldByAliasName(fc, "埋深"));
            Assert.Equal("GDBH", FeatureHelper.GetField(fc, "管点编号").Name);
            Assert.Null(FeatureHelper.GetField(fc, "埋深"));
        }

        [Fact]
        public void ShapefileOpenedByPath_IsALayerWhoseFeaturesTheQueriesFind()
        {
            // A shapefile on disk, written by another program (here NetTopologySuite's writer).
            string dir = Path.Combine(Path.GetTempPath(), "shp020_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string shp = Path.Combine(dir, "YS_POINT.shp");
            var features = new System.Collections.Generic.List<NetTopologySuite.Features.IFeature>();
            string[] ids = { "Y1", "Y2", "Y3" };
            for (int i = 0; i < ids.Length; i++)
            {
                var attributes = new NetTopologySuite.Features.AttributesTable();
                attributes.Add("GDBH", ids[i]);
                // Y1, Y2 and Y3 sit at x 0, 10 and 20 with DEPTH 1, 2 and 3. DEPTH >= 2 keeps Y2
                // and Y3, so the second hit lies at x 20.
                attributes.Add("DEPTH", 1.0 + i);
                features.Add(new NetTopologySuite.Features.Feature(new NetTopologySuite.Geometries.Point(10 * i, 5), attributes));
            }
            NetTopologySuite.IO.Esri.Shapefile.WriteAllFeatures(features, shp);

            // As the commands open a data file: its workspace by the file's path, its class as a layer.
            IWorkspace ws = AoUtility.OpenLocalWorkSpace(shp);
            IFeatureLayer layer = new FeatureLayerClass();
            // The class is found by the file's name without its extension.
            layer.FeatureClass = FeatureClassHelper.GetFeatureClassFromWorkSpace("YS_POINT", ws);
            var hits = FeatureHelper.GetFeatureListFromFeatureLayer(layer, "DEPTH >= 2");

            Assert.Equal(2, hits.Count);
            Assert.Equal("Y2", FeatureHelper.GetFieldValue(hits[0], "GDBH"));
            Assert.Equal(20.0, ((IPoint)hits[1].Shape).X, 6);
        }

        [Fact]
        public void FieldCalculation_EvaluatesExpressionOverFeatureValues()
        {
            IFeatureClass fc = MakePointClass();
            IFeature f = fc.GetFeature(2);

            // As 023 ExportZYHandler fills a target field from its EXPRESSION setting.
            object value = new ExpressionCalc().CalculateExpression("[GDBH] & \"-\" & ([DEPTH] * 2 + 1)", f);

            // With P2, the expression gives "P2" & "-" & (3.0 * 2 + 1), which is P2-7.
            Assert.Equal("P2-7", Convert.ToString(value));
        }

        [Fact]
        public void FieldCalculation_TakesATextValueHoldingAQuote()
        {
            IFeatureClass fc = MakePointClass();
            IFeature f = fc.GetFeature(2);
            // The stored text holds a double quote, which the calculation must carry through as a
            // value and not read as the end of a string.
            FeatureHelper.SetFieldValue(f, "GDBH", "P\"2");
            f.Store();

            Assert.Equal("P\"2-", Convert.ToString(new ExpressionCalc().CalculateExpression("[GDBH] & \"-\"", f)));
            CalculateFieldExecutor calc = new CalculateFieldExecutor();
            calc.Table = fc;
            calc.Field = fc.Fields.get_Field(fc.FindField("GDBH"));
            calc.Expression = "[GDBH] & \"-\"";
            // Execute applies the expression to every row of the table, so P"2 becomes P"2- and P3
            // becomes P3-.
            Assert.True(calc.Execute());
            Assert.Equal("P\"2-", FeatureHelper.GetFieldValue(fc.GetFeature(2), "GDBH"));
            Assert.Equal("P3-", FeatureHelper.GetFieldValue(fc.GetFeature(3), "GDBH"));
        }

        [Fact]
        public void SelectedFeaturesOfTheMap_AreFoundAgainOnASecondCall()
        {
            IFeatureClass fc = MakePointClass();
            IMap map = new MapClass();
            IFeatureLayer layer = new FeatureLayerClass();
            layer.FeatureClass = fc;
            map.AddLayer(layer);
            // Selects object IDs 1 and 3, that is P1 and P3.
            FeatureHelper.SelectFeatures(layer, new[] { fc.GetFeature(1), fc.GetFeature(3) });

            Assert.Equal(2, FeatureHelper.GetSelectedFeatureList(map).Count);
            // The same count on a second call shows that reading the selection leaves it in place.
            Assert.Equal(2, FeatureHelper.GetSelectedFeatureList(map).Count);
            Assert.Equal("P1", FeatureHelper.GetFieldValue(FeatureHelper.GetFirstSelectedFeature(map), "GDBH"));
        }

        [Fact]
        public void MoveLayerByName_MovesALayerInsideItsGroup()
        {
            IFeatureClass fc = MakePointClass();
            IMap map = new MapClass();
            IGroupLayer group = new GroupLayerClass();
            group.Name = "排水";
            map.AddLayer(group);
            LayerHelper.AddFeatureClassToGroupLayer(fc, group);
            // The same class is added twice; only the second layer is renamed, so the name picks
            // one layer of the two.
            LayerHelper.AddFeatureClassToGroupLayer(fc, group).Name = "排水管点";

            LayerHelper.MoveLayer("排水管点", 0, map);

            // The layer moves to index 0 within its own group, and the group still holds both
            // layers.
            Assert.Equal("排水管点", ((ICompositeLayer)group).get_Layer(0).Name);
            Assert.Equal(2, ((ICompositeLayer)group).Count);
        }

        [Fact]
        public void GeometryConversion_PolygonWithTwoRingsBecomesTwoPathPolyline()
        {
            IPolygon polygon = new PolygonClass();
            object missing = Type.Missing;
            // The two squares have corners 0,0 with side 10 and 20,0 with side 4. Their ring
            // lengths, 40 and 16, give the line's total of 56 over two paths.
            foreach (double[] square in new[] { new double[] { 0, 0, 10 }, new double[] { 20, 0, 4 } })
            {
                IPointCollection ring = new RingClass();
                double x = square[0], y = square[1], s = square[2];
                foreach (double[] xy in new[] { new[] { x, y }, new[] { x, y + s }, new[] { x + s, y + s }, new[] { x + s, y }, new[] { x, y } })
                {
                    IPoint p = new PointClass();
                    p.PutCoords(xy[0], xy[1]);
                    ring.AddPoint(p, ref missing, ref missing);
                }
                ((IGeometryCollection)polygon).AddGeometry((IGeometry)ring, ref missing, ref missing);
            }

            // As 014 SQLStatics turns an area into its boundary line.
            IPolyline line = GeometryHelper.TransformToPolylineFromPolygon(polygon);

            Assert.Equal(2, ((IGeometryCollection)line).GeometryCount);
            Assert.Equal(56.0, line.Length, 6);
        }
    }
}
