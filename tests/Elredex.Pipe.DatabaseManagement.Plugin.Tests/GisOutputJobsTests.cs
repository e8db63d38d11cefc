using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DCIWindows;
using Xunit;

namespace Elredex.Pipe.DatabaseManagement.Plugin.Tests
{
    /// <summary>
    /// 023's GIS and publish-data outputs (数据库管理) of the sample SDE data, from the program's start (admin admin 1) and
    /// its default map, with the shipped output settings (SCSZ.xml: the 工程 preset chosen, the water and gas pipes, GIS
    /// data as MDB, publish data as SHP); the written files are read back.
    /// </summary>
    public class GisOutputJobsTests : StartedProgram
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        private readonly string dir = Path.Combine(Path.GetTempPath(), "gisout" + Guid.NewGuid().ToString("N"));

        public GisOutputJobsTests()
        {
            Directory.CreateDirectory(dir);
            user.Ribbon("打开默认地图");
        }

        public override void Dispose()
        {
            foreach (Form owned in Application.OpenForms.OfType<Form_XMQuery>().Cast<Form>().Concat(Application.OpenForms.OfType<Form_TFQuery>()).ToList())
                owned.Close();
            base.Dispose();
            Directory.Delete(dir, true);
        }

        private static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, Any).GetValue(o);
        }

        private static void Call(object o, string handler)
        {
            o.GetType().GetMethod(handler, Any).Invoke(o, new object[] { o, EventArgs.Empty });
            Application.DoEvents();
        }

        /// <summary>Clicks a project output and picks the project by its number; the file dialog gets the file.</summary>
        private List<string> ByProject(string caption, string project, string file)
        {
            user.Ribbon(caption);
            Form_XMQuery picker = Application.OpenForms.OfType<Form_XMQuery>().Single();
            Field<DevExpress.XtraEditors.TextEdit>(picker, "textEdit_Query").Text = project;
            ListView found = Field<ListView>(picker, "listView_QueryResult");
            found.Items[0].Selected = true;
            found.Items[0].Focused = true;
            using (Dialogs dialogs = new Dialogs(file, f => f.Close()))
            {
                Call(picker, "simpleButton_Apply_Click");
                picker.Close();
                return dialogs.Messages;
            }
        }

        /// <summary>Clicks a sheet output and types the sheet's number; the file dialog gets the file.</summary>
        private List<string> BySheet(string caption, string sheet, string file)
        {
            user.Ribbon(caption);
            Form_TFQuery picker = Application.OpenForms.OfType<Form_TFQuery>().Single();
            Field<TextBox>(picker, "textBox_TF").Text = sheet;
            using (Dialogs dialogs = new Dialogs(file, f => f.Close()))
            {
                Call(picker, "simpleButton_Clip_Click");
                picker.Close();
                return dialogs.Messages;
            }
        }

        internal static int Rows(string mdb, string table)
        {
            using (Mono.Data.Sqlite.SqliteConnection c = new Mono.Data.Sqlite.SqliteConnection("Data Source=" + mdb))
            {
                c.Open();
                using (Mono.Data.Sqlite.SqliteCommand cmd = new Mono.Data.Sqlite.SqliteCommand("select count(*) from \"" + table + "\"", c))
                    return Convert.ToInt32(cmd.ExecuteScalar());
            }
        }

        [Fact]
        public void GisOutputByProject_WritesTheProjectsPipesToAnMdb()
        {
            string mdb = Path.Combine(dir, "GC2020-001.mdb");
            List<string> messages = ByProject("按工程输出GIS", "GC2020-001", mdb);
            Assert.Equal(new[] { "导出成功！" }, messages);
            Assert.Equal(6, Rows(mdb, "SDE.SSLINE_QDGX"));
            string mdb2 = Path.Combine(dir, "GC2020-002.mdb");
            messages = ByProject("按工程输出GIS", "GC2020-002", mdb2);
            Assert.Equal(new[] { "导出成功！" }, messages);
            Assert.Equal(4, Rows(mdb2, "SDE.SSLINE_QDGX"));
        }

        [Fact]
        public void PublishOutputBySheet_WritesEachPipeClassOfTheSheetOnce()
        {
            BySheet("按图幅输出GIS", "30.00-40.00", Path.Combine(dir, "sheet1.mdb"));
            string shp = Path.Combine(dir, "sheet2.shp");
            List<string> messages = BySheet("按图幅输出发布数据", "30.00-40.20", shp);
            Assert.Equal(new[] { "数据导出完成!" }, messages);
            Assert.Equal(new[] { "SSLINE.shp", "SSPOINT.shp", "TRLINE.shp", "TRPOINT.shp" }, Directory.GetFiles(shp, "*.shp").Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal));
            Assert.Equal(2, NetTopologySuite.IO.Esri.Shapefile.ReadAllFeatures(Path.Combine(shp, "SSLINE.shp")).Length);
        }
    }
}
