using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DCIWindows;
using Elredex.Pipe.PipeCheck;
using ESRI.ArcGIS.Geometry;
using Xunit;

namespace Elredex.Pipe.DatabaseManagement.Plugin.Tests
{
    /// <summary>
    /// 023's outputs by map sheet (016's sheet picker over the sample's 1:500 sheet index SDE.INDEX500), from the program's
    /// start (admin admin 1) and its default map, clicked on the 数据库管理 ribbon.
    /// </summary>
    public class SheetOutputJobsTests : StartedProgram
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        public SheetOutputJobsTests()
        {
            user.Ribbon("打开默认地图");
        }

        public override void Dispose()
        {
            foreach (Form owned in form.OwnedForms)
                owned.Close();
            base.Dispose();
        }

        private static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, Any).GetValue(o);
        }

        [Fact]
        public void OutputGISBySheet_ListsTheCurrentSheetsAndOutputsTheTypedOne()
        {
            user.Ribbon("按图幅输出GIS");
            Form_TFQuery picker = form.OwnedForms.OfType<Form_TFQuery>().Single();
            Assert.Equal(new[] { "30.00-40.00", "30.00-40.25", "30.25-40.00", "30.25-40.25" },
                Field<CheckedListBox>(picker, "checkedList_TF").Items.Cast<object>().Select(Convert.ToString).ToArray());

            Field<TextBox>(picker, "textBox_TF").Text = "30.00-40.25";
            // The shipped output settings (SCSZ.xml) choose the water and gas pipes, as MDB.
            string mdb = Path.Combine(Path.GetTempPath(), "sheet" + Guid.NewGuid().ToString("N") + ".mdb");
            using (Dialogs dialogs = new Dialogs(mdb))
            {
                picker.GetType().GetMethod("simpleButton_Clip_Click", Any).Invoke(picker, new object[] { picker, EventArgs.Empty });
                Application.DoEvents();
                Assert.Equal(new[] { "导出成功！" }, dialogs.Messages);
            }

            // the sheet X 40250-40500, Y 30000-30250: the water lines J3-J4, J4-J5 and the gas lines Q3-Q4, Q4-Q5 (J3 and Q3
            // lie at x 40197 and 40203, the branches along x 40197-40203 west of it)
            IEnvelope sheet = picker.ResultGeometry.Envelope;
            Assert.Equal(new[] { 40250d, 30000, 40500, 30250 }, new[] { sheet.XMin, sheet.YMin, sheet.XMax, sheet.YMax });
            Assert.Equal(2, GisOutputJobsTests.Rows(mdb, "SSLINE_QDGX"));
            Assert.Equal(2, GisOutputJobsTests.Rows(mdb, "TRLINE_QDGX"));
            File.Delete(mdb);
        }
    }
}
