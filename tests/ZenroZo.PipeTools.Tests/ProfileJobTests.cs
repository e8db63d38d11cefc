using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Geometry;
using Xunit;

namespace ZenroZo.PipeTools.Tests
{
    /// <summary>029's 纵断面分析 on the shipped sample SDE data, from the program's start (README: admin admin 1).</summary>
    public class ProfileJobTests : StartedProgram
    {
        /// <summary>On the default map, 纵断面分析 of the pipe clicked at (x, y): the elements of the profile that frmDM shows.</summary>
        private List<IElement> ProfileOfPipeAt(double x, double y)
        {
            user.Ribbon("打开默认地图");
            user.ShowMap();
            user.Ribbon("纵断面分析");
            user.Click(x, y);

            frmDM view = Application.OpenForms.OfType<frmDM>().Last();
            var map = (AxMapControl)typeof(frmDM).GetField("axMapControl1", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(view);
            IGraphicsContainer graphics = (IGraphicsContainer)map.ActiveView;
            graphics.Reset();
            IGroupElement profile = (IGroupElement)graphics.Next();
            var elements = Enumerable.Range(0, profile.ElementCount).Select(profile.get_Element).ToList();
            view.Close();
            return elements;
        }

        [Fact]
        public void Profile_OfTheWaterMainJ2J3_DrawsItsAxisGroundAndPipeAtTheirHeights()
        {
            var elements = ProfileOfPipeAt(40150, 30098);
            Func<string, double> tick = label => ((IPoint)((IElement)elements.OfType<ITextElement>().Single(t => t.Text == label)).Geometry).Y;
            var lines = elements.OfType<ILineElement>().Select(l => ((IElement)l).Geometry.Envelope).ToList();

            // The Y axis through its ticks 8..10 m, the ground line at 10.00 m and the DN300 pipe at 8.5 m along J2-J3.
            Assert.Contains(lines, l => l.Width == 0 && l.YMin <= tick("8") && l.YMax >= tick("10"));
            Assert.Contains(lines, l => l.Width > 70 && Math.Abs(l.YMin - tick("10")) < 1e-6 && l.Height == 0);
            Assert.Contains(lines, l => l.Width > 70 && Math.Abs(l.YMin - (tick("8") + tick("9")) / 2) < 1e-6 && l.Height == 0);
        }

        [Fact]
        public void Profile_OfTheWaterBranchJ3J6RunningNorth_ShowsTheGasMainCrossingIt()
        {
            // J3 (40197, 30098) to J6 (40197, 30200): its ends share their X.
            var texts = ProfileOfPipeAt(40197, 30150).OfType<ITextElement>().Select(t => t.Text).ToList();

            // The gas main Q2-Q3 crosses the branch at (40197, 30102), 4 m from J3: the crossing is marked with its kind.
            Assert.Contains("燃", texts);
        }

        [Fact]
        public void Profile_OfTheRainPipeY4Y2_GivesItsSlope()
        {
            var texts = ProfileOfPipeAt(40090, 30066).OfType<ITextElement>().Select(t => t.Text).ToList();

            // From 9.0 m at Y4 down to 8.6 m at Y2 over its 55.71 m: a slope of 0.4 / 55.71.
            Assert.Contains("55.71", texts);
            Assert.Contains("0.007", texts);
        }
    }
}
