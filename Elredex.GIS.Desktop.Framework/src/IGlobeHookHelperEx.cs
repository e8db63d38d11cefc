/*
 * Extends the ArcGIS globe hook helper with framework services: the style gallery, the current
 * tool and its reset, the application, the map document, content refresh, status messages, and
 * docking or hiding windows. ISceneHookHelperEx declares the same members for scenes.
 */
using System.Drawing;

using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.SystemUI;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.esriSystem;


namespace Elredex.GIS.Desktop.Framework
{
    public interface IGlobeHookHelperEx : IGlobeHookHelper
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
