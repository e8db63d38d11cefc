/*
 * Extends the ArcGIS scene hook helper with the style gallery, current tool and reset,
 * application, map document, content refresh, status messages, and window docking and hiding. Its
 * member set matches IGlobeHookHelperEx exactly.
 */
using System.Drawing;

using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.SystemUI;
using ESRI.ArcGIS.Controls;


namespace Elredex.GIS.Desktop.Framework
{
    public interface ISceneHookHelperEx : ISceneHookHelper
    {
        ESRI.ArcGIS.Display.IStyleGallery StyleGallery { get; }


        //当前工具
        ITool CurrentTool { get; set; }

        //重置工具
        void ResetTool();

        IApplication Application { get; }


        //地图文档选用
        IMapDocument MapDocument { get; set; }

        //冲洗
        void UpdateContent();

        /// <summary>
        /// 显示状态消息
        /// </summary>
        void DisplayStatusInfo(string sMessage);

        void DockWindow(object pWindow, Point screenPoint);
        void HideWindow(object pWindow);

        void MapDocumentChanged();
    }
}
