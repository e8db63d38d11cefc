using System;
using System.Collections.Generic;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.SystemUI;
using System.Collections;
using ESRI.ArcGIS.Display;


namespace Elredex.GIS.Desktop.Framework
{
    #region IApplication 接口
    /// <summary>
    /// The host contract commands work against. It exposes the focus map, views, dockable windows,
    /// tools, command lines and status bar.
    /// </summary>
    public interface IApplication
    {
        #region 属性

        IStyleGallery StyleGallery
        {
            get;
            set;
        }
        
        ISelectionEnvironment SelectionEnvironment
        {
            get;
            set;
        }
        IFramework Framework
        {
            get;
        }

        /// <summary>
        /// Typed as object, so callers cast it to the type they expect.
        /// </summary>
        object GxApplication
        {
            get;
            set;
        }

        ///<summary>
        ///Arcengine中AxContorl的控件
        ///例如：axMapControl或者axLayoutControl
        ///</summary>
        object Hook
        {
            get;
            set;
        }

        /// <summary>
        /// 编辑交互
        /// </summary>
        object Editor
        {
            get;
            set;
        }

        /// <summary>
        /// 当前地图文档(arcmap,arceditor)
        /// </summary>
        string MapDocumentPath
        {
            get;
            set;
        }

        /// <summary>
        /// 当前地图文档是否改变
        /// </summary>
        bool MapDocumentChanged
        {
            get;
            set;
        }

        /// <summary>
        /// Read-only here; the interface gives no way to change the focus map.
        /// </summary>
        IMap FocusMap
        {
            get;
        }

        ///<summary>The Overview Window of the application.</summary>
        ///<remarks>
        ///Provides zoomed out view of the DataView with main extent polygon.
        ///This extent polygon show the current view extent locations.
        ///Clicking on the DataView updates the Overview extent with the new DataView extent,
        ///and another mouse click will navigate  to the new Overview extent.
        ///</remarks>
        IOverviewWindow OverviewWindow { get; }

        ///<summary>The Table Of Contents (TOC) Window of the application.</summary>
        ///<remarks>
        ///The TOC window displays the data layers participating in the current active view
        ///(PageLayoutView or DataView), presented in a hierarchical tree structure.
        ///Clicking on a layer in the TOC window results in access to a context sensitive
        ///application menu bar, giving the user options specific to the currently selected
        ///layer.
        ///</remarks>
        ITocWindow TocWindow { get; }

        /// <summary>
        /// 命令行管理窗口
        /// </summary>
        ICommandLineWindow CommandLineWindow { get; }

        /// <summary>
        /// 状态条管理
        /// </summary>
        IStatusBar StatusBar
        {
            get;
        }

        /// <summary>
        /// Active View, either DataView or PageLayoutView.
        /// </summary>
        IActiveView ActiveView { get;}

        ///<summary>The current layout view (page layout and data within the page layout)</summary>
        ///<remarks>
        ///The Layout View is a display of the current PageLayout, displaying any DataViews, graphic elements,
        ///legends, and cartographic elements.
        ///</remarks>
        IPageLayout PageLayout { get;}

        ///<summary>The current IOperationStack object</summary>
        ///<remarks>
        ///This property is really only used internally, however, you may wish to create a command to undo
        ///or redo other commands.  The 'Undo' operation on the generic Edit menu is a good example
        ///of a command that uses the Operation Stack.
        ///</remarks>
        IOperationStack OperationStack { get; }

        /// <summary>
        /// CurrentTool can be set, but PreviousTool has no setter, so only the implementation keeps
        /// it.
        /// </summary>
        ESRI.ArcGIS.SystemUI.ITool CurrentTool
        {
            get;
            set;
        }

        ESRI.ArcGIS.SystemUI.ITool PreviousTool
        {
            get;
        }
        #endregion

        #region  方法

        ICommand FindCommand(string commandName);


        /// <summary>
        /// 重新显示主程序窗口内容
        /// </summary>
        void UpdateContent();

        /// <summary>
        /// 更新指定的命令项
        /// </summary>
        void UpdateCommand(string sCommandName);

        /// <summary>
        /// Counterpart of the OnDelayEvents event in IApplicationEvents.
        /// </summary>
        void DelayEvents(bool delay);

        /// <summary>
        /// 显示主程序的可停靠窗口
        /// </summary>
        /// <param name="sWindow"></param>
        void DockWindow(object pWindow, System.Drawing.Point screenPoint);

        /// <summary>
        /// 隐藏主程序的可停靠窗口
        /// </summary>
        /// <param name="sWindow"></param>
        void HideWindow(object pWindow);

        /// <summary>
        /// 在主程序的状态条上，显示一条提示语
        /// </summary>
        /// <param name="sInfo"></param>
        void DisplayStatusInfo(string sInfo);

        /// <summary>
        /// 主程序的停靠窗口关闭时
        /// </summary>
        void ClosingWindow(object pWindow);

        /// <summary>
        /// 更改地图文档
        /// </summary>
        /// <param name="sMapDocument"></param>
        void ChangeMapDocument(string sMapDocument);

        /// <summary>
        /// /定义应用程序使用的工具箱
        /// </summary>
        Object ToolboxWorkspace
        {
            get;
            set;
        }

        /// <summary>
        /// Returns a list because a name can match several command lines. Use
        /// FindCommandLineByFullPath when exactly one is needed.
        /// </summary>
        IList<ICommandLine> FindCommandLine(string commandLineName);

        /// <summary>
        /// Matches the OnCurrentCommandLineChanged event in IApplicationEvents.
        /// </summary>
        ICommandLine CurrentCommandLine
        {
            get;
            set;
        }

        /// <summary>
        /// Returns a single command line, unlike FindCommandLine.
        /// </summary>
        ICommandLine FindCommandLineByFullPath(string fullPath);

        IList<ICommandCommandLine> GetAllCommandCommandLine();
        #endregion

        /// <summary>
        /// Keep this spelling; it pairs with the FoucsMapContentsChanged event in
        /// IApplicationEvents.
        /// </summary>
        void OnFoucsMapContentsChanged();
    }
    #endregion

}
