/*
 * Drives the main form's ribbon through reflection and answers the dialogs its buttons open. It
 * then checks what each job leaves behind in the project files, the map control and the
 * mapservices table. The constructor starts the program and makes a temporary folder, and Dispose
 * closes the program and deletes that folder. Click finds a ribbon item by caption, and Field
 * reads a form's private controls. Once and ServiceForm build the handlers given to Dialogs that
 * fill in a form and press its button. Tests that write project files or mapservices rows remove
 * them again in a finally block.
 */
using System;
using System.Data;
using System.Data.OracleClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using ESRI.ArcGIS.Controls;
using Elredex.Pipe.PipeCheck;
using Xunit;
using ZenroZo.FrameWork;
using ZenroZo.Utility;

namespace ZenroZo.RalveDex.Tests
{
    /// <summary>
    /// The 地图工程 page's project, block-clip and map-service screens from the program's start (ProgramStart, admin): 新建工程,
    /// 保存工程 and 工程管理 (ProjectForm, ManageProjectForm), 添加WMS服务 / 添加ArcGIS服务 (AddNewMapServerForm,
    /// MapServicesClass.TestAGS) and 加载地图服务, which reads the service added. Services are files on this machine
    /// (a WMS capabilities document, an ArcGIS Server services directory); 街坊调图 (FrmJFlist) on the sample's blocks.
    /// What a test adds it takes away again.
    /// </summary>
    public class ProjectAndServiceJobsTests : IDisposable
    {
        /// <summary>
        /// Designer-created controls and the ribbon are private instance fields, so lookups include
        /// non-public members.
        /// </summary>
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        private readonly MainForm form;
        /// <summary>
        /// The "N" format gives 32 hex digits without hyphens, so each test instance gets its own
        /// folder.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "ralvedex-jobs-" + Guid.NewGuid().ToString("N"));

        public ProjectAndServiceJobsTests()
        {
            Directory.CreateDirectory(dir);
            // The returned form is the one Click reflects on and Dispose closes.
            form = ProgramStart.Start("admin", "admin", "1");
        }

        public void Dispose()
        {
            ProgramStart.Close(form);
            // The recursive delete also removes the capabilities and services files written into
            // the folder.
            Directory.Delete(dir, true);
        }

        private void Click(string caption)
        {
            RibbonControl ribbon = (RibbonControl)typeof(MainForm).GetField("ribbon", Any).GetValue(form);
            // First throws InvalidOperationException when no ribbon item has the caption, so a
            // renamed button fails the test here.
            ribbon.Items.Cast<BarItem>().First(i => i.Caption == caption).PerformClick();
            // Processing pending messages lets work posted by the click run before the test goes
            // on to assert.
            Application.DoEvents();
        }

        private static T Field<T>(Form f, string name)
        {
            // An unknown name makes GetField return null, so the call fails with a
            // NullReferenceException; a field of another type fails the cast.
            return (T)f.GetType().GetField(name, Any).GetValue(f);
        }

        /// <summary>Answers the first modal form of the given type once, after the tick that found it.</summary>
        private static Action<Form> Once(string formType, Action<Form> answer)
        {
            // Each delegate returned has its own flag, so every Once call answers one form.
            bool done = false;
            return f =>
            {
                if (done || f.GetType().Name != formType) return;
                done = true;
                // The answer is queued on the form's message loop instead of running inside the
                // call that reported the form.
                f.BeginInvoke((Action)(() => answer(f)));
            };
        }

        private static DataTable Rows(string sql)
        {
            return DbUtil.GetInstance.GetDBTable(sql);
        }

        [Fact]
        public void Projects_ANewProjectKeepsTheMapAndOpensAgainFromTheProjectList()
        {
            // Eight GUID hex digits give a fresh project name, which also serves as the prefix the
            // cleanup deletes by.
            string project = "p" + Guid.NewGuid().ToString("N").Substring(0, 8);
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Project");
            try
            {
                // The sample's map, opened with 打开工程.
                using (new Dialogs(Path.Combine(folder, "默认.mxd")))
                    Click("打开工程");
                // The sample's layer count is kept so that reopening the project can be compared
                // against it.
                int layers = Global.MapControl.LayerCount;
                Assert.True(layers > 0);

                using (new Dialogs(null, Once("ProjectForm", f =>
                {
                    Field<Control>(f, "textEditPrjName").Text = project;
                    Field<Control>(f, "memoExEditPrjMemo").Text = "给水燃气";
                    Field<Button>(f, "simpleButton1").PerformClick();
                })))
                    Click("新建工程");
                Click("保存工程");
                // The .prj file must name the project, and the .mxd must contain a layer name from
                // the sample, which shows the map itself was saved.
                Assert.Contains("<Name>" + project + "</Name>", File.ReadAllText(Path.Combine(folder, project + ".prj")));
                Assert.Contains("给水管点", File.ReadAllText(Path.Combine(folder, project + ".mxd")));

                Click("关闭工程");
                // Closing empties the map, so the equal count checked later can only come from
                // reopening.
                Assert.Equal(0, Global.MapControl.LayerCount);
                string[] listed = null;
                using (new Dialogs(null, Once("ManageProjectForm", f =>
                {
                    ListBox list = Field<ListBox>(f, "listBoxControl1");
                    // The list is captured inside the handler because the form is gone by the time
                    // the asserts run.
                    listed = list.Items.Cast<object>().Select(o => o.ToString()).ToArray();
                    list.SelectedItem = project;
                    Field<Button>(f, "simpleButtonOpen").PerformClick();
                })))
                    Click("工程管理");
                Assert.Contains(project, listed);
                Assert.Equal(layers, Global.MapControl.LayerCount);
                Assert.Equal(project, Global.CurrentProject);
            }
            finally
            {
                // This matches every file named after the project, for example pXXXXXXXX.prj and
                // pXXXXXXXX.mxd.
                foreach (string f in Directory.GetFiles(folder, project + ".*")) File.Delete(f);
            }
        }

        [Fact]
        public void BlockClip_ClipsTheMapToTheBlocksPicked()
        {
            Click("打开默认地图");
            string[] offered = null;
            using (new Dialogs(null, Once("FrmJFlist", f =>
            {
                CheckedListBox list = f.Controls.OfType<CheckedListBox>().Single();
                offered = list.Items.Cast<object>().Select(o => o.ToString()).ToArray();
                // Items 0 to 2 are blocks 1, 2 and 3, and block 4 stays unchecked.
                list.SetItemChecked(0, true);
                list.SetItemChecked(1, true);
                list.SetItemChecked(2, true);
                f.Controls.OfType<Button>().Single().PerformClick();
            })))
                Click("街坊调图");
            // Items are compared in order. The expected area is 2 × 17100 + 55100 = 89300 square
            // metres, checked to 6 decimal places.
            Assert.Equal(new[] { "1", "2" , "3", "4" }, offered);
            // Blocks 1 and 2, south of 解放路: 190 x 90 m each; block 3 north of it: 190 x 290 m.
            Assert.Equal(2 * 190 * 90 + 190 * 290, ((ESRI.ArcGIS.Geometry.IArea)Global.MapControl.Map.ClipGeometry).Area, 6);
        }

        [Fact]
        public void GdbRestore_TheDropDownOfTheFolderBoxOpensTheFolderTree()
        {
            // 图形数据还原(GDB): the user presses the path box's button (DataFoldDialog), then the drop-down of its folder box.
            System.Collections.Generic.HashSet<Form> answered = new System.Collections.Generic.HashSet<Form>();
            bool treeShown = false;
            using (new Dialogs(null, f =>
            {
                // HashSet.Add returns false for a form already seen, so both the restore form and
                // its DataFoldDialog are answered once each.
                if (!answered.Add(f)) return;
                f.BeginInvoke((Action)(() =>
                {
                    if (f.GetType().Name == "DataFoldDialog")
                    {
                        ComboBox folders = Field<ComboBox>(f, "imageComboBoxEdit1");
                        // Visibility is read while the drop-down is open, and the drop-down is
                        // closed again before the form is.
                        folders.DroppedDown = true;
                        treeShown = Field<TreeView>(f, "treeView1").Visible;
                        folders.DroppedDown = false;
                    }
                    else
                    {
                        DevExpress.XtraEditors.ButtonEdit path = Field<DevExpress.XtraEditors.ButtonEdit>(f, "buttonEditPGB");
                        // Pressing the path box's first button is what opens DataFoldDialog.
                        path.PerformClick(path.Properties.Buttons[0]);
                    }
                    // Each form is closed after it is answered, so the click that opened it can
                    // finish.
                    f.Close();
                }));
            }))
                Click("图形数据还原(GDB)");
            Assert.True(treeShown);
        }

        private Action<Form> ServiceForm(string alias, string name, string url)
        {
            return Once("AddNewMapServerForm", f =>
            {
                Field<Control>(f, "textEdit_ServerAliasName").Text = alias;
                Field<Control>(f, "textEdit_ServerName").Text = name;
                Field<Control>(f, "richTextBox_Http").Text = url;
                Field<Button>(f, "simpleButton1").PerformClick();
                // The form is closed after adding, so it does not remain open once its messages
                // are shown.
                f.Close();
            });
        }

        [Fact]
        public void MapServices_AWmsServiceAddedIsTheOne加载地图服务Loads()
        {
            string caps = Path.Combine(dir, "wms.xml");
            // The root layer titled 底图 holds two named layers, pipes and roads.
            File.WriteAllText(caps, "<WMS_Capabilities><Capability><Layer><Title>底图</Title><Layer><Name>pipes</Name></Layer><Layer><Name>roads</Name></Layer></Layer></Capability></WMS_Capabilities>");
            try
            {
                using (Dialogs dialogs = new Dialogs(null, ServiceForm("管网底图", "pipes", new Uri(caps).AbsoluteUri)))
                {
                    Click("添加WMS服务");
                    Assert.Equal(new[] { "测试成功！", "添加成功！" }, dialogs.Messages);
                }
                DataRow row = Rows("select * from mapservices").Rows.Cast<DataRow>().Single();
                // isdefault is compared through ToString, so the check holds whatever type the
                // column has.
                Assert.Equal(new object[] { "管网底图", "pipes", "WMS", "1" }, new[] { row["aliasservername"], row["servername"], row["servertype"], row["isdefault"].ToString() });

                Click("加载地图服务");
                // The loaded service becomes the last layer, named by its alias.
                Assert.Equal("管网底图", Global.MapControl.get_Layer(Global.MapControl.LayerCount - 1).Name);
            }
            finally
            {
                // Single in this test requires the table to hold only the added row, so the
                // cleanup empties the whole table.
                new OracleCommand("delete from mapservices", DbUtil.GetInstance.Connection).ExecuteNonQuery();
            }
        }

        [Fact]
        public void MapServices_AnArcGisServiceIsAddedOnlyWhenTheServerPublishesIt()
        {
            string services = Path.Combine(dir, "services.json");
            // PipeMap is published as a MapServer, while Locator is only a GeocodeServer.
            File.WriteAllText(services, "{\"folders\":[],\"services\":[{\"name\":\"PipeMap\",\"type\":\"MapServer\"},{\"name\":\"Locator\",\"type\":\"GeocodeServer\"}]}");
            try
            {
                using (Dialogs dialogs = new Dialogs(null, ServiceForm("定位", "Locator", new Uri(services).AbsoluteUri)))
                {
                    Click("添加ArcGIS服务");
                    Assert.Equal(new[] { "测试失败！！", "不允许添加未经测试的地图服务！" }, dialogs.Messages);
                }
                using (Dialogs dialogs = new Dialogs(null, ServiceForm("管网", "PipeMap", new Uri(services).AbsoluteUri)))
                {
                    Click("添加ArcGIS服务");
                    Assert.Equal(new[] { "测试成功！", "添加成功！" }, dialogs.Messages);
                }
                // Only PipeMap is stored, with type AGS; the refused Locator left no row.
                Assert.Equal(new object[] { "PipeMap|AGS" }, Rows("select servername || '|' || servertype from mapservices").Rows.Cast<DataRow>().Select(r => r[0]));
            }
            finally
            {
                new OracleCommand("delete from mapservices", DbUtil.GetInstance.Connection).ExecuteNonQuery();
            }
        }
    }
}
