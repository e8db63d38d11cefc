/*
 * Extends the ArcGIS map hook helper with the services commands use: the style gallery, selection
 * environment, overview, status, TOC and command-line windows, the current tool, command lookup,
 * the editor object and the map document path. It also covers docking lookups, pixel-to-map-unit
 * conversion and a step progressor. Here MapDocumentChanged is a read-only bool, unlike the method
 * of the same name in the globe and scene helpers, and ChangeMapDocument takes a document string.
 */
using System.Collections.Generic;
using System.Drawing;

using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.SystemUI;
using ESRI.ArcGIS.esriSystem;

namespace Elredex.GIS.Desktop.Framework
{
    public interface IHookHelperEx : IHookHelper
    {
        ESRI.ArcGIS.Display.IStyleGallery StyleGallery { get; }


        ISelectionEnvironment SelectionEnvironment { get; set; }

        //视图窗体
        IOverviewWindow OverviewWindow { get; }

        //状态窗体
        IStatusBar StatusBar { get; }

        //目录窗体
        ITocWindow TocWindow { get; }

        //命令行窗体
        ICommandLineWindow CommandLineWindow { get; }

        ESRI.ArcGIS.SystemUI.ITool CurrentTool { get; set; }

        ESRI.ArcGIS.SystemUI.ICommand FindCommand(string commandName);

        IApplication Application { get; }


        //是否改喽地图文档
        bool MapDocumentChanged { get; }

        //当前编辑对象
        object Editor { get; }

        //重置工具
        void ResetTool();

        //地图路径
        string MapDocumentPath { get; }

        //冲洗
        void UpdateContent();

        void UpdateCommand(string sCommandName);

        /// <summary>
        /// 显示状态消息
        /// </summary>
        void DisplayStatusInfo(string sMessage);


        void DockWindow(object pWindow, Point screenPoint);
        void HideWindow(object pWindow);

        /// <summary>
        /// These two lookups repeat the IDockableWindowManager signatures, so a helper can forward
        /// them.
        /// </summary>
        IDockableWindow GetDockableWindow(UID dockWnd);
        IEnumDockableWindow EnumDockableWindow();
        void ChangeMapDocument(string sMapDoc);

        double ConvertPixelsToMapUnits(IActiveView pActiveView, double pixels);

        /// <summary>
        /// Uses the same IStepProgressor type as IStatusBar.ProgressBar.
        /// </summary>
        IStepProgressor StepProgressor { get; }

        /// <summary>
        /// A name lookup returns a list because a name may match several command lines, while the
        /// full-path lookup returns a single one.
        /// </summary>
        System.Collections.Generic.IList<ICommandLine> FindCommandLine(string commandLineName);
        ICommandLine FindCommandLineByFullPath(string fullPath);

        System.Collections.Generic.IList<ICommandCommandLine> GetAllCommandCommandLine();
    }
}
