using System;
using System.IO;
using System.Xml;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using Elredex.Framework;
using Elredex.GIS.Desktop.Framework;
using ESRI.ArcGIS.Controls;
using Xunit;

namespace Elredex.GIS.Desktop.Framework.Tests
{
    public class RibbonBuilderTests
    {
        /// <summary>The framework wired as the main form's PreLoad does it, over a ribbon.</summary>
        internal static FrameworkClass CreateFramework(RibbonControl ribbon)
        {
            ToolbarFactories.CreateFactory(ToolbarStyle.Ribbon);
            FrameworkClass fw = new FrameworkClass();
            BarManagerClass bm = new BarManagerClass();
            bm.ToolbarContainer = ribbon;
            fw.BarManager = bm;
            return fw;
        }

        internal static XmlDocument Xml(string text)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(text);
            return doc;
        }

        // The main form's job: the ribbon built from the XML loads 026's IdentifyTool by 路径/类名 with
        // the map control as its hook, and a click on its item makes it the map's current tool. (路径 is
        // absolute here: under the test host the startup folder is not the program folder.)
        [Fact]
        public void ClickOnARibbonItemRunsTheCommandLoadedByPathAndClassName()
        {
            RibbonControl ribbon = new RibbonControl();
            AxMapControl map = new AxMapControl();
            FrameworkClass fw = CreateFramework(ribbon);
            fw.Hook = map.Object;
            fw.ActiveMapControl = map;

            fw.BarManager.CreateToolBar(Xml(
                "<主界面><工具栏 名称=\"管线检查\" 显示=\"true\">" +
                "<工具 名称=\"IdentifyTool\" 标题=\"圆选\" 按钮类型=\"Check\" 按钮名称=\"true\" 分组=\"true\" 组名=\"地图浏览\" " +
                "路径=\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Elredex.Pipe.PipeCheck.Plugin.dll") + "\" 类名=\"Elredex.Pipe.PipeCheck.Plugin.IdentifyTool\" />" +
                "</工具栏></主界面>"));
            ribbon.Items["IdentifyTool"].PerformClick();

            Assert.Equal("Elredex.Pipe.PipeCheck.Plugin.IdentifyTool", fw.CurrentTool.GetType().FullName);
            Assert.Same(fw.CurrentTool, ((IMapControl2)map.Object).CurrentTool);
        }

        // 分组="true" closes a group holding every item piled up before it; a Menu takes its nested
        // 工具; items after the last 分组 are dropped. Each item names a missing plug-in, so each
        // created command is logged to the error log file instead.
        [Fact]
        public void GroupsCloseOnFenZuMenusNestAndTrailingItemsAreDropped()
        {
            string tag = Guid.NewGuid().ToString("N");
            RibbonControl ribbon = new RibbonControl();
            FrameworkClass fw = CreateFramework(ribbon);

            fw.BarManager.CreateToolBar(Xml(
                "<界面>" +
                "<工具栏 名称=\"页1\" 显示=\"true\">" +
                "<工具 名称=\"A\" 标题=\"A\" 按钮类型=\"Button\" 路径=\"A" + tag + ".dll\" 类名=\"X.A\"/>" +
                "<工具 名称=\"B\" 标题=\"B\" 按钮类型=\"Menu\">" +
                "<工具 名称=\"C\" 标题=\"C\" 按钮类型=\"Button\" 路径=\"C" + tag + ".dll\" 类名=\"X.C\"/>" +
                "</工具>" +
                "<工具 名称=\"D\" 标题=\"D\" 按钮类型=\"Button\" 分组=\"true\" 组名=\"组1\" 路径=\"D" + tag + ".dll\" 类名=\"X.D\"/>" +
                "<工具 名称=\"E\" 标题=\"E\" 按钮类型=\"Button\" 路径=\"E" + tag + ".dll\" 类名=\"X.E\"/>" +
                "</工具栏>" +
                "<工具栏 名称=\"页2\" 显示=\"true\">" +
                "<工具 名称=\"F\" 标题=\"F\" 按钮类型=\"Button\" 路径=\"F" + tag + ".dll\" 类名=\"X.F\"/>" +
                "</工具栏>" +
                "</界面>"));

            Assert.Equal(1, ribbon.Pages.Count);
            RibbonPage page = ribbon.Pages[0];
            Assert.Equal("页1", page.Text);
            Assert.Equal(1, page.Groups.Count);
            Assert.Equal("组1", page.Groups[0].Text);
            Assert.Equal(3, page.Groups[0].ItemLinks.Count);
            BarSubItem menu = page.Groups[0].ItemLinks[1].Item as BarSubItem;
            Assert.NotNull(menu);
            Assert.Equal(1, menu.ItemLinks.Count);

            string log = File.ReadAllText(ErrorLog.LogFile);
            Assert.Contains("A" + tag + ".dll文件不存在!", log);
            Assert.Contains("C" + tag + ".dll文件不存在!", log);
            Assert.Contains("D" + tag + ".dll文件不存在!", log);
            Assert.DoesNotContain("E" + tag + ".dll", log);
            Assert.DoesNotContain("F" + tag + ".dll", log);
        }

        // In the Xtra style the bars built from the XML are the toolbars whose state is recorded and
        // restored: a bar hidden after recording is shown again by the restore.
        [Fact]
        public void RecordedToolbarStateIsRestoredToTheBuiltBar()
        {
            ToolbarFactories.CreateFactory(ToolbarStyle.Xtra);
            BarManager barManager = new BarManager();
            FrameworkClass fw = new FrameworkClass();
            BarManagerClass bm = new BarManagerClass();
            bm.ToolbarContainer = barManager;
            fw.BarManager = bm;
            bm.CreateToolBar(Xml("<界面><工具栏 名称=\"管线检查\" 标题=\"管线检查\" 显示=\"true\"></工具栏></界面>"));
            string stateFile = Path.GetTempFileName();

            bm.RecordToolBarsState(stateFile, null);
            barManager.Bars["管线检查"].Visible = false;
            bm.InitialToolBarsState(stateFile, null);

            Assert.True(barManager.Bars["管线检查"].Visible);
            File.Delete(stateFile);
        }
    }
}
