using System;
using System.Linq;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using Elredex.Pipe.PipeCheck;
using System.Windows.Forms;
using Xunit;
using ZenroZo.FrameWork;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ZenroZo.CydeTix.Tests
{
    /// <summary>
    /// An edit session on the sample SDE data from the program's start (admin admin 1, default map): started with
    /// Common.StartEdit on the start's SDE workspace (as 029's design aid starts it; no command of the ribbon starts one),
    /// a pipe added through Common, then the commands of 撤消编辑 and 保存编辑 (as the framework made them) clicked. The start/end time fields and the
    /// server clock (Oracle's sysdate) are those the start sets up.
    /// </summary>
    public class CydeTixTests : StartedProgram
    {
        private const string Current = "99999999999999";

        public CydeTixTests()
        {
            user.Ribbon("打开默认地图");
        }

        /// <summary>
        /// The command the framework created for a ribbon item (its Tag), clicked: the ribbon copies a command's Enabled
        /// only when it builds the item (nothing in the program updates it later), so an item whose command becomes
        /// enabled during an edit session stays greyed.
        /// </summary>
        private ESRI.ArcGIS.SystemUI.ICommand Click(string caption)
        {
            DevExpress.XtraBars.Ribbon.RibbonControl ribbon = (DevExpress.XtraBars.Ribbon.RibbonControl)typeof(MainForm).GetField("ribbon", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(form);
            ESRI.ArcGIS.SystemUI.ICommand command = (ESRI.ArcGIS.SystemUI.ICommand)ribbon.Items.Cast<DevExpress.XtraBars.BarItem>().Single(i => i.Caption == caption).Tag;
            Assert.True(command.Enabled);
            command.OnClick();
            return command;
        }

        private static string Value(IFeature f, string field)
        {
            return Convert.ToString(f.get_Value(f.Fields.FindField(field)));
        }

        /// <summary>A water line from (40010, y) to (40050, y).</summary>
        private static IPolyline Line(double y)
        {
            IPolyline line = new PolylineClass();
            IPoint a = new PointClass(); a.PutCoords(40010, y);
            IPoint b = new PointClass(); b.PutCoords(40050, y);
            line.FromPoint = a;
            line.ToPoint = b;
            return line;
        }

        [Fact]
        public void UndoThenSave_DropsTheUndoneNewFeature()
        {
            IFeatureClass fc = Enumerable.Range(0, user.Map.LayerCount).Select(i => user.Map.get_Layer(i)).OfType<IFeatureLayer>().Single(l => l.Name == "给水管线").FeatureClass;
            int before = fc.FeatureCount(null);
            Assert.True(Common.StartEdit((IMapControlDefault)user.Map.Object, Global.SdeFeatureWorkspace, false));
            IFeature f = fc.CreateFeature();
            f.Shape = Line(30050);
            Common.AddFeature(f, true);
            Assert.Equal(Common.CurEditTimeStr, Value(f, "STARTTIME"));
            Assert.Equal(Current, Value(f, "ENDTIME"));

            ESRI.ArcGIS.SystemUI.ICommand undo = Click("撤消编辑");
            // Undone: ended at the edit time, so no longer current; waiting on the redo stack.
            Assert.Equal(Value(f, "STARTTIME"), Value(fc.GetFeature(f.OID), "ENDTIME"));
            Assert.False(undo.Enabled);
            Assert.Equal(1, Common.RedoStack.Count);

            using (Dialogs dialogs = new Dialogs(null))
            {
                Click("保存编辑");
                Assert.Contains("保存编辑操作成功！", dialogs.Messages);
            }
            Assert.Equal(before, fc.FeatureCount(null));
        }

        /// <summary>A water line added and saved in an edit session, then deleted in a new session a second later.</summary>
        private IFeature SavedThenDeleted()
        {
            IFeatureClass fc = Enumerable.Range(0, user.Map.LayerCount).Select(i => user.Map.get_Layer(i)).OfType<IFeatureLayer>().Single(l => l.Name == "给水管线").FeatureClass;
            Assert.True(Common.StartEdit((IMapControlDefault)user.Map.Object, Global.SdeFeatureWorkspace, false));
            IFeature f = fc.CreateFeature();
            f.Shape = Line(30070);
            Common.AddFeature(f, true);
            using (Dialogs dialogs = new Dialogs(null))
            {
                Click("保存编辑");
                Assert.Contains("保存编辑操作成功！", dialogs.Messages);
            }
            System.Threading.Thread.Sleep(1000);
            Assert.True(Common.StartEdit((IMapControlDefault)user.Map.Object, Global.SdeFeatureWorkspace, false));
            Common.DeleteFeature(f, true);
            return f;
        }

        [Fact]
        public void SaveDecliningTheArchive_DeletesWithoutAHistoryClass()
        {
            IFeature f = SavedThenDeleted();
            IFeatureClass fc = (IFeatureClass)f.Class;
            int before = fc.FeatureCount(null);

            // 否 to archiving: the layer has no history class (H_给水管线), which is then not needed.
            using (Dialogs dialogs = new Dialogs(null, form => ((Button)form.Controls.Find("buttonNo", true)[0]).PerformClick()))
            {
                Click("保存编辑");
                Assert.Contains("保存编辑操作成功！", dialogs.Messages);
            }
            Assert.Equal(before - 1, fc.FeatureCount(null));
        }

        [Fact]
        public void StopEditSavingWhenTheSaveFails_KeepsTheSession()
        {
            IFeature f = SavedThenDeleted();
            System.Collections.Generic.List<string> messages = new System.Collections.Generic.List<string>();
            // 是 to saving and 是 to archiving: the layer has no history class (H_给水管线), so the save fails.
            using (Timer answer = new Timer { Interval = 100 })
            {
                answer.Tick += delegate
                {
                    foreach (Form box in System.Windows.Forms.Application.OpenForms.Cast<Form>().Where(b => b.Modal).ToArray())
                    {
                        if (box.GetType().Name == "YESORNOFrm")
                        {
                            ((Button)box.Controls.Find("buttonYes", true)[0]).PerformClick();
                            continue;
                        }
                        messages.Add(Convert.ToString(box.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(box)));
                        box.DialogResult = messages[messages.Count - 1] == "数据经过编辑，是否保存修改？" ? DialogResult.Yes : DialogResult.OK;
                    }
                };
                answer.Start();
                Assert.False(Common.StopEdit(false));
            }
            Assert.Contains("保存编辑操作失败！", messages);
            Assert.True(Common.IsStartEdit);

            Assert.True(Common.StopEdit(false));
            f.Delete();
        }

        private static void Press(Form form, string button)
        {
            ((IButtonControl)form.Controls.Find(button, true)[0]).PerformClick();
            System.Windows.Forms.Application.DoEvents();
        }

        [Fact]
        public void EndEdgeEdit_EndsTheEditSessionOfTheCurrentLayerSavingIt()
        {
            // The planned water lines as the current layer (可编辑设置), drawn in 规划设计's edit session.
            user.ShowMap();
            user.Ribbon("可编辑设置");
            Form set = System.Windows.Forms.Application.OpenForms.Cast<Form>().Single(f => f.Name == "EditSetFrm");
            set.Controls.OfType<ListBox>().Single().SelectedItem = "规划给水管线";
            set.Controls.OfType<Button>().Single(b => b.Text == "确定").PerformClick();
            set.Close();
            IFeatureClass lines = Global.CurrentFeatureLayer.FeatureClass;
            int before = lines.FeatureCount(null);
            user.Ribbon("规划设计");
            Form plan = System.Windows.Forms.Application.OpenForms.Cast<Form>().Single(f => f.GetType().Name == "frmPlanDesign");
            Press(plan, "btnStartDraw");
            Press(plan, "btnDraw");
            user.Polygon(40120, 30150, 40200, 30150);
            IWorkspaceEdit session = (IWorkspaceEdit)((IDataset)lines).Workspace;
            Assert.True(session.IsBeingEdited());

            // The item is enabled: the ribbon took the commands' state after 绘制 ran its plan tool through the framework.
            user.Ribbon("结束接边编辑");

            Assert.False(session.IsBeingEdited());
            // Saved, not thrown away: the line drawn stays (and goes again, with its points, as the sample is shared).
            Assert.Equal(before + 1, lines.FeatureCount(null));
            IFeatureCursor cursor = lines.Search(null, false);
            IFeature line = null;
            for (IFeature f = cursor.NextFeature(); f != null; f = cursor.NextFeature())
                if (line == null || f.OID > line.OID) line = f;
            IFeatureClass points = Enumerable.Range(0, user.Map.LayerCount).Select(i => user.Map.get_Layer(i)).OfType<IFeatureLayer>().Single(l => l.Name == "规划给水管点").FeatureClass;
            foreach (string end in new[] { "起点点号", "终点点号" })
                points.GetFeature(Convert.ToInt32(Value(line, end))).Delete();
            line.Delete();
            plan.Close();
        }
    }
}
