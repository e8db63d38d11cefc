using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using System.Drawing;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;
using Elredex.Pipe.PipeCheck;
using Xunit;
using ZenroZo.FrameWork;

namespace ComDll.Tests
{
    /// <summary>
    /// The legend wizard (图例设置) from the program's start: on the sample's default map, switched to the print page
    /// (地图打印切换), the wizard puts a legend of the map's layers on the page, where the print view shows it.
    /// </summary>
    public class LegendJobTests : IDisposable
    {
        private readonly MainForm form = ProgramStart.Start("admin", "admin", "1");

        public void Dispose()
        {
            ProgramStart.Close(form);
        }

        private static IEnumerable<string> Texts(IElement e)
        {
            ITextElement t = e as ITextElement;
            if (t != null)
                return new[] { t.Text };
            IGroupElement g = e as IGroupElement;
            return g == null ? new string[0] : Enumerable.Range(0, g.ElementCount).SelectMany(i => Texts(g.get_Element(i)));
        }

        private static IPoint Point(double x, double y)
        {
            IPoint p = new PointClass();
            p.PutCoords(x, y);
            return p;
        }

        private void Click(string caption)
        {
            RibbonControl ribbon = (RibbonControl)typeof(MainForm).GetField("ribbon", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
            ribbon.Items.Cast<BarItem>().First(i => i.Caption == caption).PerformClick();
            Application.DoEvents();
        }

        [Fact]
        public void LegendWizard_PutsALegendOfTheMapsLayersOnThePrintPage()
        {
            Click("打开默认地图");
            Click("地图打印切换");
            bool done = false;
            using (new Dialogs(null, f =>
            {
                // (a user waits until the wizard has loaded: its layer lists, made while it loads, and then its style page)
                if (done || f.GetType().Name != "CustomLegendFrm" || f.GetType().GetField("m_LegendStyleUI", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f) == null) return;
                done = true;
                Button next = (Button)f.GetType().GetField("btnNext", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f);
                f.BeginInvoke((Action)(() => { next.PerformClick(); next.PerformClick(); }));
            }))
                Click("图例设置");

            IGraphicsContainer gc = Global.PageLayoutControl.GraphicsContainer;
            gc.Reset();
            List<string> texts = new List<string>();
            for (IElement e = gc.Next(); e != null; e = gc.Next())
                texts.AddRange(Texts(e));
            Assert.Contains("图  例", texts);
            Assert.Contains("给水管线", texts);
            Assert.Contains("燃气管点", texts);
            // Its frame (from 1 cm in from the page's lower left corner, a row for each layer with features in view: with the
            // points of interest a little taller than the A4 page's 29.7 cm) stands in the print view from its lower edge up,
            // more than half the view's height.
            gc.Reset();
            IEnvelope legend = gc.Next().Geometry.Envelope;
            IDisplayTransformation t = Global.PageLayoutControl.ActiveView.ScreenDisplay.DisplayTransformation;
            Rectangle view = ((Control)Global.PageLayoutControl.Object).ClientRectangle;
            int left, bottom, right, top;
            t.FromMapPoint(Point(legend.XMin, legend.YMin), out left, out bottom);
            t.FromMapPoint(Point(legend.XMax, legend.YMax), out right, out top);
            Assert.True(view.Contains(left, bottom) && view.Contains(right, bottom) && bottom - top > view.Height / 2, $"legend at {left},{top}-{right},{bottom} in {view}");
        }
    }
}
