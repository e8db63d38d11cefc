using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Controls;
using System.Xml;
using DevExpress.XtraBars.Ribbon;
using Elredex.GIS.Desktop.Framework;
using Xunit;

namespace BELNOREL.Tests
{
    public class AddDataCommandTests
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        [Fact]
        public void AddData_BrowsedFromRootToAShapefile_AddsItsLayerToTheMap()
        {
            // A shapefile on disk (written by another program, here NetTopologySuite's writer), in a folder whose name
            // holds a '.' (the dialog once took any such path for a file and listed nothing in it).
            string dir = Path.Combine(Path.GetTempPath(), "shp.027_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            var features = new List<NetTopologySuite.Features.IFeature>();
            for (int i = 0; i < 3; i++)
            {
                var attributes = new NetTopologySuite.Features.AttributesTable();
                attributes.Add("GDBH", "Y" + i);
                features.Add(new NetTopologySuite.Features.Feature(new NetTopologySuite.Geometries.Point(10 * i, 5), attributes));
            }
            NetTopologySuite.IO.Esri.Shapefile.WriteAllFeatures(features, Path.Combine(dir, "YS_POINT.shp"));

            AxMapControl map = new AxMapControl();
            Form host = new Form();
            host.Controls.Add(map);
            host.Show();

            // The main form's framework over a ribbon built from AddDataCommand's <工具> line, with the map as hook
            // (路径 is absolute here: under the test host the startup folder is not the program folder).
            ToolbarFactories.CreateFactory(ToolbarStyle.Ribbon);
            RibbonControl ribbon = new RibbonControl();
            FrameworkClass fw = new FrameworkClass();
            fw.BarManager = new BarManagerClass { ToolbarContainer = ribbon };
            fw.Hook = map.Object;
            fw.ActiveMapControl = map;
            XmlDocument xml = new XmlDocument();
            xml.LoadXml("<主界面><工具栏 名称=\"数据\" 显示=\"true\">" +
                "<工具 名称=\"AddDataCommand\" 标题=\"添加数据\" 提示=\"添加数据\" 按钮类型=\"Button\" 按钮名称=\"true\" 大图标=\"true\" 分组=\"true\" 组名=\"加载数据\" " +
                "路径=\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "BELNOREL.dll") + "\" 类名=\"BELNOREL.AddDataCommand\" />" +
                "</工具栏></主界面>");
            fw.BarManager.CreateToolBar(xml);

            // While the dialog is up, the user double-clicks the root drive and each folder down to the shapefile's,
            // selects the shapefile and presses 添加.
            string[] steps = dir.Split(new[] { Path.DirectorySeparatorChar }, StringSplitOptions.RemoveEmptyEntries);
            Timer timer = new Timer { Interval = 100 };
            int ticks = 0;
            timer.Tick += (s, e) =>
            {
                Form dlg = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "DataFoldDialog");
                if (dlg == null || !dlg.Visible) return;
                timer.Stop();
                if (++ticks > 1) { dlg.Close(); return; }
                ListView list = (ListView)dlg.GetType().GetField("listView1", Any).GetValue(dlg);
                Click(dlg, list, Path.GetPathRoot(dir), "listView1_DoubleClick");
                foreach (string step in steps)
                    Click(dlg, list, step, "listView1_DoubleClick");
                Click(dlg, list, "YS_POINT.shp", null);
                dlg.GetType().GetMethod("btnOK_Click", Any).Invoke(dlg, new object[] { null, EventArgs.Empty });
            };
            timer.Start();
            ribbon.Items["AddData"].PerformClick();
            timer.Dispose();
            host.Close();

            Assert.Equal(1, map.LayerCount);
            IFeatureLayer layer = (IFeatureLayer)map.get_Layer(0);
            Assert.Equal("YS_POINT.shp", layer.Name);
            Assert.Equal(3, layer.FeatureClass.FeatureCount(null));
        }

        /// <summary>Selects the list row with this text (as a click does) and, if given, runs the row's double-click handler.</summary>
        private static void Click(Form dlg, ListView list, string text, string handler)
        {
            ListViewItem row = list.Items.Cast<ListViewItem>().First(i => i.Text == text);
            list.SelectedItems.Clear();
            row.Selected = true;
            if (handler != null)
                dlg.GetType().GetMethod(handler, Any).Invoke(dlg, new object[] { list, EventArgs.Empty });
        }
    }
}
