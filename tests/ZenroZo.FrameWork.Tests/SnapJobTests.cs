using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ESRI.ArcGIS.Geometry;
using Xunit;

namespace ZenroZo.FrameWork.Tests
{
    /// <summary>检查是否捕捉 (013's snap engine, hooked to the main map at the start) on the sample's default map.</summary>
    public class SnapJobTests : StartedProgram
    {
        [Fact]
        public void CheckSnap_AtOneToAThousand_MovesAClickNearJ6OntoItAndMarksIt()
        {
            user.Ribbon("打开默认地图");
            user.ShowMap();
            using (new Dialogs(null, f => { f.Controls.OfType<TextEdit>().Single().Text = "1000"; ((Button)f.AcceptButton).PerformClick(); }))
                user.Ribbon("比例尺设置");
            user.Ribbon("检查是否捕捉");
            // 0.7 m east of the water point J6 (40197, 30200): the snap reaches 2 points (a fifth of SnapTolerance 10), 0.71 m at 1:1000.
            user.Click(40197.7, 30200);

            // The cursor is moved onto J6, and the marker (green, the default snap colour) is drawn there.
            IPoint j6 = new PointClass();
            j6.PutCoords(40197, 30200);
            int x, y;
            user.Map.ActiveView.ScreenDisplay.DisplayTransformation.FromMapPoint(j6, out x, out y);
            Assert.Equal(user.Map.PointToScreen(new Point(x, y)), Cursor.Position);
            using (Bitmap shown = new Bitmap(user.Map.Width, user.Map.Height))
            {
                user.Map.DrawToBitmap(shown, user.Map.ClientRectangle);
                Assert.Equal(Color.FromArgb(0, 200, 0).ToArgb(), shown.GetPixel(x + 2, y).ToArgb());
            }
        }

        /// <summary>The layers that 捕捉设置 lists (its dialog is closed with 取消).</summary>
        private string[] SnapSettingLayers()
        {
            string[] layers = null;
            using (new Dialogs(null, f =>
            {
                DataGridView grid = (DataGridView)f.GetType().GetField("gridLayers", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(f);
                layers = grid.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[0].Value)).ToArray();
                ((Button)f.CancelButton).PerformClick();
            }))
                user.Ribbon("捕捉设置");
            return layers;
        }

        [Fact]
        public void SnapSetting_AfterTheSurveyMapReplacesTheDefaultMap_ListsOnlyTheSurveyMapsLayers()
        {
            user.Ribbon("打开默认地图");
            user.ShowMap();
            Assert.Contains("消防站", SnapSettingLayers());

            string dir = Path.Combine(Path.GetTempPath(), "snapjob" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sample", "Survey.mdb"), Path.Combine(dir, "Survey.mdb"));
            using (new Dialogs(Path.Combine(dir, "Survey.mdb")))
                user.Ribbon("打开点线表");
            using (new Dialogs(Path.Combine(dir, "map.mdb")))
                user.Ribbon("管线成图");

            // The map of the survey: its water and gas points and lines, and none of the default map's layers.
            Assert.Equal(new[] { "燃气管点", "燃气管线", "给水管点", "给水管线" }, SnapSettingLayers().OrderBy(n => n, StringComparer.Ordinal));
            Directory.Delete(dir, true);
        }
    }
}
