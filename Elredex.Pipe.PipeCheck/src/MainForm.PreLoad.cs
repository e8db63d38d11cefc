/*
 * Prepares the main form before it is shown. It first loops until the attribute and SDE databases
 * connect, then hands the grids and pipe tree to the shared SystemHandler and publishes the map
 * control and form into static globals. Next it runs SetSharedState, and only then builds the
 * framework, the ribbon toolbar and the initial commands. The order matters because SetSharedState
 * must run before any command is created, and the framework is published to the globals only after
 * its initial commands have run.
 */
using Elredex.GIS.Desktop.Framework;
using Elredex.Pipe.BaseBusiness;
using Elredex.Pipe.PipeCheck.BusinessModules;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.SystemUI;

namespace Elredex.Pipe.PipeCheck
{
    public partial class MainForm : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// 界面预处理：属性库与SDE库连接、业务模块的表格与目录树、全局地图与框架、Ribbon 工具条（由配置的 XML 或登录用户的导航文档生成）。
        /// </summary>
        public void PreLoad()
        {
            //属性库与SDE库连接（命令创建时已要用到）；连接失败时打开系统参数设置，确定后重连，退出则结束程序（尚无窗体）
            while (!DB_SDE_ConnClass.Conn_DB_SDE())
            {
                // Each failed connection opens the settings dialog modally, and the loop retries
                // once the dialog closes without exit. ExitApplaction ends the process at once, so
                // PreLoad never returns in that case.
                using (FrmSystemSetting setting = new FrmSystemSetting())
                {
                    setting.ShowDialog();
                    if (setting.ExitApplaction)
                        System.Environment.Exit(0);
                }
            }

            //业务模块使用的表格、目录树与页签切换
            SystemHandler handler = SystemHandler.Instance;
            handler.GridBrowse = grdBrowse;
            handler.GridCheckStruct = gridCheckStruct;
            handler.GridCheckPoint = gridCheckPoint;
            handler.GridCheckLine = gridCheckLine;
            handler.GridCheckAssPoint = gridCheckAssPoint;
            handler.GridCheckAssLine = gridCheckAssLine;
            handler.GridCheckMark = gridCheckMark;
            handler.GridCheckText = gridCheckText;
            handler.gridCheckTopo = gridCheckTopo;
            handler.GridCollision = gridControlCollision;
            handler.PipeTreeView = trvPipe;
            // Both tab-page events are wired to this form's handlers, so the form reacts whenever
            // SystemHandler raises them.
            handler.OnTabPageIndexChanged += new SystemHandler.OnTabPageIndexChangedHandler(OnTabPageIndexChanged);
            handler.OnTabPageIndexChangedDown += new SystemHandler.OnTabPageIndexChangedHandlerDown(OnTabPageIndexChangedDown);

            //全局地图控件与主窗体
            ZenroZo.FrameWork.Global.MapControl = (IMapControlDefault)axMapControl1.Object;
            ZenroZo.FrameWork.Global.axMapControl = axMapControl1;
            ZenroZo.FrameWork.Global.SysMainFrm = this;

            //各模块共用的全局状态与事件
            SetSharedState();

            //框架：地图控件为命令的 Hook
            FrameworkClass fw = new FrameworkClass();
            // The command hook is the map control's underlying COM object, not the wrapper control
            // that ActiveMapControl holds.
            fw.Hook = axMapControl1.Object;
            fw.MdiForm = this;
            fw.ActiveMapControl = axMapControl1;
            BarManagerClass bm = new BarManagerClass();
            bm.ToolbarContainer = ribbon;
            fw.BarManager = bm;
            bm.StatusBar = new StatusBar { BarMessageItem = barStaticInfo, BarMousePositionItem = barStaticItem1 };

            //登录后按用户权限的导航文档生成，否则用配置的 XML 文件
            if (GlobalBusinessHandler.Instance.CurrentPerson != null)
                bm.CreateToolBar(GlobalBusinessHandler.Instance.GetBarDocument());
            else
                bm.CreateToolBar(string.Empty);

            //初始加载的命令
            foreach (ICommand command in fw.InitializeCommands)
                fw.ExecuteCommand(command);

            // While the initial commands ran, neither appFramework nor Global.Framework referred
            // to this framework. UpdateContent runs last, after both are set.
            appFramework = fw;
            ZenroZo.FrameWork.Global.Framework = fw;
            fw.UpdateContent();
        }
    }
}
