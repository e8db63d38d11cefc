using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Elredex.Pipe.PipeCheck;
using Xunit;

namespace ZenroZo.PipeTools.Tests
{
    /// <summary>
    /// 029's 碰撞分析 and 范围碰撞分析 on the shipped sample SDE data, from the program's own start (README: admin admin 1): the default
    /// map opened, the tool picked on the ribbon and an area drawn on the map as a user does.
    /// </summary>
    public class CollisionJobsTests : StartedProgram
    {
        public CollisionJobsTests()
        {
            user.Ribbon("打开默认地图");
            user.ShowMap();
        }

        public override void Dispose()
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f != form).ToArray())
                f.Close();
            base.Dispose();
        }

        [Fact]
        public void AreaCollision_OfTheGasBranchCrossingTheWaterMain_MeetsTheVerticalClearance()
        {
            user.Ribbon("范围碰撞分析");
            // Around the gas branch Q6-Q3 crossing the water main J3-J4 at (40203, 30098), and nothing else.
            using (Dialogs dialogs = new Dialogs(null))
            {
                user.Polygon(40199, 30050, 40250, 30050, 40250, 30099, 40199, 30099);
                Assert.Empty(dialogs.Messages);
            }

            // gas 0.8 m deep over water 1.5 m deep: more than the least vertical clearance of 0.15 m (Pipe_CZJJ), so the
            // window lists no conflict.
            frmPZNew shown = Application.OpenForms.OfType<frmPZNew>().Single();
            Assert.Equal(0, shown.Controls.OfType<DataGridView>().Single().Rows.Count);
            Assert.Equal("该条管线符合国家规范！", shown.Result);

            // Around the rain main's Y3-Y2 alone: the water main 6 m north, within the 8 m it searches, is measured by the
            // rain row of Pipe_SPJJ, and meets it.
            using (Dialogs dialogs = new Dialogs(null))
            {
                user.Polygon(40150, 30088, 40180, 30088, 40180, 30094, 40150, 30094);
                Assert.Empty(dialogs.Messages);
            }
            shown = Application.OpenForms.OfType<frmPZNew>().Last();
            Assert.Equal("雨水", shown.PipeKind);
            Assert.Equal(0, shown.Controls.OfType<DataGridView>().Single().Rows.Count);
            Assert.Equal("该条管线符合国家规范！", shown.Result);
        }

        [Fact]
        public void Collision_WithinSevenMetresOfTheWaterMain_ListsTheRainPipesBesideIt()
        {
            // 碰撞分析 asks for its buffer: 7 m.
            using (new Dialogs(null, f => { f.Controls.OfType<TextBox>().Single().Text = "7"; ((IButtonControl)f.AcceptButton).PerformClick(); }))
                user.Ribbon("碰撞分析");
            using (Dialogs dialogs = new Dialogs(null))
            {
                user.Click(40150, 30098);
                Assert.Empty(dialogs.Messages);
            }

            frmPZ shown = Application.OpenForms.OfType<frmPZ>().Single();
            Assert.Equal("J2", shown.SPoint);
            List<string> rows = shown.Controls.OfType<DataGridView>().Single().Rows.Cast<DataGridViewRow>()
                .Select(r => string.Join(" ", r.Cells.Cast<DataGridViewCell>().Skip(1).Select(c => c.Value))).ToList();
            // The rain pipes 6 m south: 6 m less half of DN300 and of DN400, against 1.5 m for drainage beside water over
            // DN200 (Pipe_SPJJ).
            Assert.Contains("雨水 Y1 Y2 水平净距 5.65 1.5 符合规范", rows);
            Assert.Contains("雨水 Y3 Y2 水平净距 5.65 1.5 符合规范", rows);
            Assert.Contains("雨水 Y4 Y2 水平净距 5.65 1.5 符合规范", rows);
            Assert.Equal("该条管线符合国家规范！", shown.Result);
        }
    }
}
