using System;
using System.Data.OracleClient;
using System.IO;
using ComStructEnumLib;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;
using Xunit;
using ZenroZo.FrameWork;
using ZenroZo.Utility;

namespace DataVersionManager.Tests
{
    /// <summary>
    /// DCIDataVersionManager as 023's OpenDefaultMap calls it after loading the default map: the map's
    /// versioned layers are switched to the current data (start time at or before the server time, end
    /// time after it) and the clause is kept for the queries of the other parts.
    /// </summary>
    public class DataVersionManagerTests : IDisposable
    {
        private readonly AxMapControl map = new AxMapControl();
        private readonly IFeatureWorkspace workspace;

        public DataVersionManagerTests()
        {
            map.Size = new System.Drawing.Size(200, 200);
            Global.MapControl = (IMapControlDefault)map.Object;
            IWorkspaceName name = new InMemoryWorkspaceFactoryClass().Create("", "dvm" + Guid.NewGuid().ToString("N"), null, 0);
            workspace = (IFeatureWorkspace)((IName)name).Open();
            Global.SdeFeatureWorkspace = workspace;
            ComClass.p_starttime = "STARTTIME";
            ComClass.p_endtime = "ENDTIME";
            File.WriteAllBytes(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "zz_dvm_test.db"), new byte[0]);
            OracleConnection con = new OracleConnection("user id=u;password=p;data source=ZZDVMTEST");
            con.Open();
            DbUtil.GetInstance.SetOraCon(con);
        }

        public void Dispose()
        {
            map.Dispose();
        }

        private IFeatureLayer Layer(string name, params string[] extraFields)
        {
            IFieldsEdit fields = new FieldsClass();
            foreach (string n in new[] { "OBJECTID", "SHAPE" })
            {
                IFieldEdit field = new FieldClass();
                field.Name_2 = n;
                field.Type_2 = n == "OBJECTID" ? esriFieldType.esriFieldTypeOID : esriFieldType.esriFieldTypeGeometry;
                if (n == "SHAPE")
                {
                    IGeometryDefEdit def = new GeometryDefClass();
                    def.GeometryType_2 = ESRI.ArcGIS.Geometry.esriGeometryType.esriGeometryPoint;
                    field.GeometryDef_2 = def;
                }
                fields.AddField(field);
            }
            foreach (string n in extraFields)
            {
                IFieldEdit field = new FieldClass();
                field.Name_2 = n;
                field.Type_2 = esriFieldType.esriFieldTypeString;
                fields.AddField(field);
            }
            IFeatureLayer layer = new FeatureLayerClass();
            layer.FeatureClass = workspace.CreateFeatureClass(name, fields, null, null, esriFeatureType.esriFTSimple, "SHAPE", "");
            layer.Name = name;
            map.AddLayer(layer, 0);
            return layer;
        }

        [Fact]
        public void GotoCurDataView_FiltersTheVersionedLayersToTheCurrentData()
        {
            IFeatureLayer pipes = Layer("JSPOINT", "STARTTIME", "ENDTIME");
            IFeatureLayer background = Layer("DLG");

            new DCIDataVersionManager().GotoCurDataView();

            string where = ((IFeatureLayerDefinition)pipes).DefinitionExpression;
            Assert.Equal(where, Global.CurVersionWhereClause);
            Assert.Matches(@"^STARTTIME <= '\d{14}' AND ENDTIME > '\d{14}'$", where);
            Assert.True(string.IsNullOrEmpty(((IFeatureLayerDefinition)background).DefinitionExpression));
        }
    }
}
