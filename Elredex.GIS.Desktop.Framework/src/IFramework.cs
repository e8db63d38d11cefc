/*
 * The central application contract. It finds and runs commands and tracks the current and previous
 * tools. It also holds the shared hosts: the bar and dock managers, the MDI form, the active map
 * control, the style gallery, and the overview, TOC and status windows. DelayEvents takes a bool,
 * like IOverviewWindow.DelayEvents.
 */
using ESRI.ArcGIS.SystemUI;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Controls;

namespace Elredex.GIS.Desktop.Framework
{
    public interface IFramework
    {
        void ExecuteCommand(ESRI.ArcGIS.SystemUI.ICommand pCommand);

        ESRI.ArcGIS.SystemUI.ICommand FindCommand(string commandName);

        void DelayEvents(bool delay);

        //冲洗
        void UpdateContent();

        System.Windows.Forms.Control ActiveMapControl { get; set; }

        void ResetCurrentTool();

        IApplication Application { get; }

        IBarManager BarManager { get; set; }

        IDockManager DockManager { get; set; }

        object Hook { get; set; }

        ITool CurrentTool{ get; set;}
        ITool PreviousTool { get; }

        ICommand[] InitializeCommands { get; }
        void AddInitializeCommand(ICommand pCommand);

        System.Windows.Forms.Form MdiForm { get; set; }

        //样式库系统
        IStyleGallery StyleGallery { get; set; }

        //视图窗体
        IOverviewWindow OverviewWindow { get; set; }
        //目录窗体
        ITocWindow TocWindow { get; set; }

        //状态窗体
        IStatusBar StatusBar { get; }

        /// <summary>
        /// This flag can be read and set here, while IDragLayerCausedItemAddedOrDeletedEvent only
        /// lets it be set.
        /// </summary>
        bool IsDragLayerCausedItemAddedOrDeletedEvent { get; set; }
        
        //编辑属性窗体
        bool EditPropertiesWindow { get; set; }

        object ToolboxWorkspace { get; set; }
    }
}
