using System;
using ESRI.ArcGIS.Geometry;
using Elredex.Pipe.PipeCheck;
using Xunit;

namespace ZenroZo.RalveDex.Tests
{
    /// <summary>
    /// 011's map clipping on the shipped sample SDE data, from the program's own start (README: admin admin 1): the
    /// default map opened, the tool picked on the ribbon and clicked on the map as a user does.
    /// </summary>
    public class SdeSampleJobsTests : StartedProgram
    {
        [Fact]
        public void PointClip_ClipsTheMapToTheClickedSheet()
        {
            user.Ribbon("打开默认地图");
            user.ShowMap();
            user.Ribbon("点调图");

            user.Click(40100, 30050);

            // The 1:500 sheet 30.00-40.00 of the index layer INDEX500 holds the click.
            IEnvelope clip = ((IGeometry)user.Map.Map.ClipGeometry).Envelope;
            Assert.Equal(new[] { 40000.0, 30000.0, 40250.0, 30250.0 }, new[] { clip.XMin, clip.YMin, clip.XMax, clip.YMax });
        }
    }
}
