using System;
using System.Collections.Generic;
using System.Data.OracleClient;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ComStructEnumLib;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using Xunit;
using ZenroZo.FrameWork;
using ZenroZo.Utility;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ZenroZo.DataExp.Tests
{
    /// <summary>
    /// The export commands as the framework joins them: created by type name from ZenroZo.DataExp.dll, OnCreate
    /// with the map control's Object as hook, clicked; their dialogs are answered while they run; the result is the
    /// file they write.
    /// </summary>
    public class DataExpTests : IDisposable
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        private const string Current = "99999999999999";
        private readonly AxMapControl map = new AxMapControl();
        private readonly string dir = Path.Combine(Path.GetTempPath(), "dataexp" + Guid.NewGuid().ToString("N"));
        private IFeatureWorkspace workspace;

        public DataExpTests()
        {
            Directory.CreateDirectory(dir);
            map.Size = new Size(200, 100);
            map.CreateControl();
            IEnvelope extent = new EnvelopeClass();
            extent.PutCoords(0, 0, 200, 100);
            map.Extent = extent;
            Global.MapControl = (IMapControlDefault)map.Object;
            Global.axMapControl = map;
        }

        public void Dispose()
        {
            map.Dispose();
            Directory.Delete(dir, true);
        }

        private static ESRI.ArcGIS.SystemUI.ICommand Command(string typeName)
        {
            return (ESRI.ArcGIS.SystemUI.ICommand)typeof(ExpFactory).Assembly.CreateInstance(typeName);
        }

        private static IPoint Point(double x, double y)
        {
            IPoint p = new PointClass();
            p.PutCoords(x, y);
            return p;
        }

        private static IGeometry Box(double x1, double y1, double x2, double y2)
        {
            IPointCollection box = new PolygonClass();
            object missing = Type.Missing;
            foreach (IPoint p in new[] { Point(x1, y1), Point(x1, y2), Point(x2, y2), Point(x2, y1) })
                box.AddPoint(p, ref missing, ref missing);
            ((IPolygon)box).Close();
            return (IGeometry)box;
        }

        [Fact]
        public void ExportPicture_WritesTheMapAtTheTypedResolution()
        {
            ESRI.ArcGIS.SystemUI.ICommand cmd = Command("ZenroZo.DataExp.ExportPictureClass");
            cmd.OnCreate(map.Object);
            string file = Path.Combine(dir, "map.bmp");
            using (Dialogs dialogs = new Dialogs(file, f =>
            {
                ((TextBox)f.GetType().GetField("textBox1").GetValue(f)).Text = "192";
                f.DialogResult = DialogResult.OK;
            }))
            {
                cmd.OnClick();
                Assert.Contains("输出图片成功。", dialogs.Messages);
            }
            using (Bitmap picture = new Bitmap(file))
                Assert.Equal(2 * map.Width, picture.Width);
        }
    }
}
