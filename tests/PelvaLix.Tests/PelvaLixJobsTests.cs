using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DCIWindows;
using Elredex.Pipe.PipeCheck;
using PelvaLix;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PelvaLix.Tests
{
    /// <summary>
    /// 007's jobs on the sample SDE data, from the program's own start (README: admin admin 1), its commands clicked
    /// on the ribbon that the framework built from the XML.
    /// </summary>
    public class PelvaLixJobsTests : StartedProgram
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        public override void Dispose()
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f != form).ToArray())
                f.Close();
            base.Dispose();
        }

        private static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, Any).GetValue(o);
        }

        private static void Call(object o, string name)
        {
            o.GetType().GetMethod(name, Any).Invoke(o, new object[] { o, EventArgs.Empty });
            Application.DoEvents();
        }

        [Fact]
        public void SamePointCheck_InAProjectArea_ListsThePointEnteredTwice()
        {
            user.Ribbon("OpenDefaultMap");
            user.Ribbon("SamePointCheckCommand");
            frmEdgeCheck1 check = Application.OpenForms.OfType<frmEdgeCheck1>().Single();

            // 工程范围: the project GC2020-001 picked by its number.
            Call(check, "simpleButton_Project_Click");
            Form_XMQuery picker = Application.OpenForms.OfType<Form_XMQuery>().Single();
            Field<DevExpress.XtraEditors.TextEdit>(picker, "textEdit_Query").Text = "GC2020-001";
            ListView found = Field<ListView>(picker, "listView_QueryResult");
            found.Items[0].Selected = true;
            found.Items[0].Focused = true;
            Call(picker, "simpleButton_Apply_Click");

            // The water point J4 entered twice (OBJECTID 4 and 8), neither of them the end of no line.
            Assert.Equal("给水管点", Field<ListBox>(check, "listBox_Layer").Items.Cast<object>().Single().ToString());
            Assert.Equal("范围1", Field<CheckedListBox>(check, "checkedListBox_XH").Items.Cast<object>().Single().ToString());
            ListView points = Field<ListView>(check, "lstvValveList");
            Assert.Equal(new[] { "J4/是/4", "J4/是/8" }, points.Items.Cast<ListViewItem>()
                .Select(i => i.SubItems[1].Text + "/" + i.SubItems[2].Text + "/" + i.SubItems[5].Text).OrderBy(s => s).ToArray());
        }

        [Fact]
        public void EdgeCheck_ListsThePointsMarkedAsEdgePoints()
        {
            user.Ribbon("OpenDefaultMap");
            user.Ribbon("接边检查"); // 地图工具's (数据库管理 has another, 023's JBJCCommand)

            // Check_ValueSet's JoinField 特征 = JoinFieldValue 出测区: the mains' east ends J5 and Q5
            frmEdgeCheck check = Application.OpenForms.OfType<frmEdgeCheck>().Single();
            System.Data.DataTable found = (System.Data.DataTable)Field<DevExpress.XtraGrid.GridControl>(check, "gridControl1").DataSource;
            Assert.Equal(new[] { "给水管点 J5 30098 40390", "燃气管点 Q5 30102 40390" }, found.Rows.Cast<System.Data.DataRow>()
                .Select(r => r["图层"] + " " + r["管点编号"] + " " + r["X坐标"] + " " + r["Y坐标"]).ToArray());
        }

        [Fact]
        public void SetFeature_SetsTheConnectionOfAPointFromItsLines()
        {
            user.Ribbon("OpenDefaultMap");
            // The gas point Q3, where four lines meet, entered as 三通 (as a surveyor may).
            ESRI.ArcGIS.Geodatabase.IFeatureClass points = ZenroZo.FrameWork.Global.GetSDELayer("TRPOINT_QDGX").FeatureClass;
            ESRI.ArcGIS.Geodatabase.IFeature q3 = points.GetFeature(3);
            int field = points.FindField("特征");
            q3.set_Value(field, "三通");
            q3.Store();
            try
            {
                user.Ribbon("SetFeatureFieldCommand");
                frmSetFeature set = Application.OpenForms.OfType<frmSetFeature>().Single();
                Assert.Equal(new[] { "给水管点", "燃气管点", "雨水管点" }, Field<CheckedListBox>(set, "checkedListBox_Layer").CheckedItems.Cast<object>().Select(i => i.ToString()).ToArray());
                string message = null;
                Timer answer = new Timer { Interval = 100 };
                answer.Tick += delegate
                {
                    Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().GetField("msgbox_text", Any) != null);
                    if (box == null) return;
                    answer.Stop();
                    message = Convert.ToString(box.GetType().GetField("msgbox_text", Any).GetValue(box));
                    box.DialogResult = DialogResult.OK;
                };
                answer.Start();

                Field<DevExpress.XtraEditors.SimpleButton>(set, "simpleButton_OK").PerformClick();

                answer.Dispose();
                Assert.Equal("共刷新1个特征点", message);
                Assert.Equal("四通", points.GetFeature(3).get_Value(field));
            }
            finally
            {
                q3 = points.GetFeature(3);
                q3.set_Value(field, "四通");
                q3.Store();
            }
        }

        [Fact]
        public void SetPipeAtt_FillsTheEndDepthOfALineFromItsEndPointsGround()
        {
            user.Ribbon("OpenDefaultMap");
            user.ShowMap();
            // The water line J3-J4 (SSLINE 3, 终点高程 8.5) entered without its 终点埋深, and its end point J4 (entered twice) on
            // ground 11.0, as a surveyor may enter them.
            ESRI.ArcGIS.Geodatabase.IFeatureClass lines = ZenroZo.FrameWork.Global.GetSDELayer("SSLINE_QDGX").FeatureClass;
            ESRI.ArcGIS.Geodatabase.IFeatureClass points = ZenroZo.FrameWork.Global.GetSDELayer("SSPOINT_QDGX").FeatureClass;
            int depth = lines.FindField("终点埋深"), ground = points.FindField("地面高程");
            Action<object, object> enter = (endDepth, groundHeight) =>
            {
                ESRI.ArcGIS.Geodatabase.IFeature line = lines.GetFeature(3);
                line.set_Value(depth, endDepth);
                line.Store();
                foreach (int j4 in new[] { 4, 8 })
                {
                    ESRI.ArcGIS.Geodatabase.IFeature point = points.GetFeature(j4);
                    point.set_Value(ground, groundHeight);
                    point.Store();
                }
            };
            enter(DBNull.Value, 11.0);
            try
            {
                user.Ribbon("管线属性设置");
                using (Dialogs dialogs = new Dialogs(null))
                {
                    // A polygon over the middle of J3-J4, which meets no other pipe.
                    user.Polygon(40220, 30095, 40280, 30095, 40280, 30100, 40220, 30100);
                    Assert.Equal(new[] { "属性刷新成功！" }, dialogs.Messages);
                }
                // The map's water lines, refreshed, show the depth: ground 11.0 - elevation 8.5.
                user.Map.ActiveView.Refresh();
                Assert.Equal(2.5, lines.GetFeature(3).get_Value(depth));
            }
            finally
            {
                enter(1.5, 10.0);
            }
        }
    }
}
