using System;
using System.Linq;
using System.Windows.Forms;
using Elredex.Pipe.PipeCheck;
using Xunit;

namespace ZenroZo.PipeTools.Tests
{
    /// <summary>
    /// 029's 范围碰撞分析 on the shipped sample SDE data, from the program's own start (README: admin admin 1): the default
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
        }
    }
}
