/*
 * Declares the events an application object raises: window docking, hiding and closing, content
 * and command updates, status text, tool and command-line changes, event delaying, map-document
 * changes and focus-map content changes. The last one reuses the ArcGIS Carto active-view handler
 * type, which is why that namespace is imported.
 */
using System.Drawing;
using ESRI.ArcGIS.Carto;

namespace Elredex.GIS.Desktop.Framework
{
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
        /// This event name lacks the Event suffix that most of its siblings carry, so search by
        /// OnDelayEventsChangedEventHandler when tracing subscribers.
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
