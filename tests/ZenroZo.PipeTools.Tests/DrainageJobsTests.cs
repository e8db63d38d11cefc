using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using Xunit;

namespace ZenroZo.PipeTools.Tests
{
    /// <summary>
    /// 029's drainage jobs on the sample's rain-water network (Y1 -> Y2 -> outfall Y3 along 解放路 at Y=30092, inlet Y4 -> Y2
    /// from the south-west), from the program's own start (README: admin admin 1) with the default map opened.
    /// </summary>
    public class DrainageJobsTests : StartedProgram
    {
        // A test moves a rain pipe in the SDE sample (the program's folder links to this bin/'s file): put back after each test.
        private readonly string sde = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sde/PipeSDE.db");
        private readonly byte[] stored;

        public DrainageJobsTests()
        {
            stored = File.ReadAllBytes(sde);
            user.Ribbon("打开默认地图");
            user.ShowMap();
        }

        public override void Dispose()
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f != form).ToArray())
                f.Close();
            base.Dispose();
            File.WriteAllBytes(sde, stored);
        }

        /// <summary>The flow arrows on the map: each arrow's tip (its first vertex).</summary>
        private List<IPoint> ArrowTips()
        {
            List<IPoint> tips = new List<IPoint>();
            IGraphicsContainer g = user.Map.ActiveView.GraphicsContainer;
            g.Reset();
            for (IElement e = g.Next(); e != null; e = g.Next())
                if (((IElementProperties)e).Name == "SpaceFlow")
                    tips.Add(((IPointCollection)e.Geometry).get_Point(0));
            return tips;
        }

        [Fact]
        public void FullExtentFlow_DrawsAnArrowDownstreamOnEachRainPipe()
        {
            using (Dialogs dialogs = new Dialogs(null))
            {
                user.Ribbon("全图流向");
                Assert.Equal(new[] { "流向分析完成，已在排水类管线上添加流向符号！" }, dialogs.Messages);
            }

            // Y1-Y2 and Y4-Y2 flow as digitised (流向 0), Y3-Y2 is stored from the outfall with 流向 1: all point to the outfall
            // or to Y2, 2 m ahead of the middle of the pipe.
            List<IPoint> tips = ArrowTips().OrderBy(p => p.X).ToList();
            Assert.Equal(3, tips.Count);
            Assert.Equal(new[] { 40057.0, 40090.7, 40147.0 }, tips.Select(p => System.Math.Round(p.X, 1)));
            Assert.Equal(new[] { 30092.0, 30067.9, 30092.0 }, tips.Select(p => System.Math.Round(p.Y, 1)));
        }

        [Fact]
        public void FullExtentFlow_PointsAlongAPipeRunningNorth()
        {
            // The inlet Y4-Y2 laid straight north to Y2 (40100, 30092), from (40100, 30040).
            IFeatureClass lines = ZenroZo.FrameWork.Global.SdeFeatureWorkspace.OpenFeatureClass("YSLINE_QDGX");
            IFeature inlet = lines.GetFeature(3);
            IPolyline path = new PolylineClass();
            path.FromPoint = new PointClass { X = 40100, Y = 30040 };
            path.ToPoint = new PointClass { X = 40100, Y = 30092 };
            inlet.Shape = path;
            inlet.Store();

            using (new Dialogs(null))
                user.Ribbon("全图流向");

            // Its arrow (the others lie on 解放路's pipes at Y 30092) points north along the pipe, 2 m ahead of its middle.
            IPoint tip = ArrowTips().Single(p => p.Y < 30090);
            Assert.Equal(new[] { 40100.0, 30068.0 }, new[] { System.Math.Round(tip.X, 1), System.Math.Round(tip.Y, 1) });
        }

        [Fact]
        public void ExtentFlow_OnTheMapAsOpened()
        {
            using (Dialogs dialogs = new Dialogs(null))
            {
                user.Ribbon("当前范围流向");
                Assert.Equal(new[] { "流向分析完成，已在排水类管线上添加流向符号！" }, dialogs.Messages);
            }
            Assert.Equal(3, ArrowTips().Count);
        }

        [Fact]
        public void AreaFlow_OfTheWestPipeOnly()
        {
            user.Ribbon("区域流向");
            using (Dialogs dialogs = new Dialogs(null))
            {
                user.Polygon(40020, 30085, 40060, 30085, 40060, 30095, 40020, 30095);
                Assert.Equal(new[] { "流向分析完成，已在排水类管线上添加流向符号！" }, dialogs.Messages);
            }
            IPoint tip = ArrowTips().Single();
            Assert.Equal(40057.0, System.Math.Round(tip.X, 1));
        }

        [Fact]
        public void Ponding_ListsTheRainPipesOfTheDrawnArea()
        {
            user.Ribbon("排积水分析");
            using (new Dialogs(null))
                user.Polygon(40080, 30030, 40120, 30030, 40120, 30095, 40080, 30095);

            // The pipes meeting at Y2: Y1-Y2, Y3-Y2 and the inlet Y4-Y2; and their arrows.
            JSFXResult shown = Application.OpenForms.OfType<JSFXResult>().Single();
            DataGridView grid = shown.Controls.OfType<DataGridView>().Single();
            Assert.Equal(new[] { "Y1", "Y3", "Y4" }, grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["起点点号"].Value).OrderBy(s => s));
            Assert.Equal("雨水管线", grid.Rows[0].Cells["图层"].Value);
            Assert.Equal(3, ArrowTips().Count);
        }
    }
}
