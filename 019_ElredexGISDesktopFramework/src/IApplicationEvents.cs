using System.Drawing;
using ESRI.ArcGIS.Carto;

namespace Elredex.GIS.Desktop.Framework
{
    /// <summary>
    /// 打开或者关闭窗口委托
    /// </summary>
    /// <param name="pWindow">委托参数：窗口</param>
    /// <param name="screenPoint">委托参数：窗口打开的位置</param>
    public delegate void OnDockWindowEventHandler(object pWindow, Point screenPoint);

    /// <summary>
    /// 隐藏窗口委托
    /// </summary>
    /// <param name="pWindow">委托参数：窗口</param>
    public delegate void OnHideWindowEventHandler(object pWindow);

    /// <summary>
    /// 更改地图文档委托（arcmap）
    /// </summary>
    /// <param name="sMapDocument">委托参数：地图文档</param>
    public delegate void OnMapDocumentChangedEventHandler(string sMapDocument);

    /// <summary>
    /// 命令行交互步骤改变委托
    /// </summary>
    /// <param name="commandLine">命令行对象</param>
    /// <param name="currentStep">步骤</param>
    /// <param name="object">输入参数</param>
    /// <param name="ByTool">是否命令行触发</param>
    /// <returns>响应是否成功</returns>
    public delegate bool OnCommandLineStepChangedHandler(ICommandLine commandLine, int currentStep, object @object, bool ByTool);

    /// <summary>
    /// These handlers return bool. When a multicast delegate is invoked, only the last handler's
    /// return value reaches the caller.
    /// </summary>
    public delegate bool OnCommandLineFinishedHandler(ICommandLine commdLine);

    public delegate bool OnCommandLineCanceledStepHandler(ICommandLine commandLine);

    public delegate bool OnCommandLineStartedHandler(ICommandLine commandLine);

    /// <summary>
    /// Passes only the step. OnCommandLineStepChangedHandler also passes the input object and the
    /// ByTool flag.
    /// </summary>
    public delegate bool OnCommandLineStepChangingHandler(ICommandLine commandLine, int currentStep);

    public delegate bool OnCurrentCommandLineChangedHandler(ICommandLine commandLine);

    /// <summary>
    /// FoucsMapContentsChanged reuses the ArcGIS content-changed handler type, so subscribers use
    /// that signature.
    /// </summary>
    public interface IApplicationEvents
    {
        event OnDockWindowEventHandler OnDockWindowEvent;

        event OnHideWindowEventHandler OnHideDockWindowEvent;

        event OnUpdateContentEventHandler OnUpdateContentEvent;

        event OnUpdateCommandEventHandler OnUpdateCommandEvent;

        /// <summary>
        /// 显示状态条信息Event
        /// </summary>
        event OnDisplayStatusInfoEventHandler OnDisplayStatusInfoEvent;

        /// <summary>
        /// 当前工具改变Event
        /// </summary>
        event OnCurrentToolChangedEventHandler OnCurrentToolChangedEvent;

        /// <summary>
        /// 停靠窗口关闭Event
        /// </summary>
        event OnWindowClosingEventHandler OnWindowClosingEvent;

        /// <summary>
        /// Counterpart of IApplication.DelayEvents. Unlike its neighbours, the name has no Event
        /// suffix.
        /// </summary>
        event OnDelayEventsChangedEventHandler OnDelayEvents;

        /// <summary>
        /// 连接地图文件改变Event
        /// </summary>
        event OnMapDocumentChangedEventHandler OnMapDocumentChangedEvent;

        /// <summary>
        /// 交互命令行改变的Event
        /// </summary>
        event OnCurrentCommandLineChangedHandler OnCurrentCommandLineChanged;

        /// <summary>
        /// 焦点地图内容改变的Event
        /// </summary>
        event IActiveViewEvents_ContentsChangedEventHandler FoucsMapContentsChanged;
    }
}
