/*
 * Describes the overview window. It holds the main active view, a style gallery, a fill symbol and
 * its layers as an ArcGIS IArray. It can be shown, refreshed and have its events delayed, and its
 * Framework is write-only, so it is injected and never read back.
 */
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.SystemUI;
using ESRI.ArcGIS.esriSystem;

namespace Elredex.GIS.Desktop.Framework
{
    public interface IOverviewWindow
    {
        ESRI.ArcGIS.Display.IStyleGallery StyleGallery { get; set; }

        ESRI.ArcGIS.Display.IFillSymbol FillSymbol { get; set; }
        IArray LayerArray { get; }

        object Hook { get; }

        IActiveView MainActiveView { get; set; }

        void DelayEvents(bool delay);

        bool IsDockable { get; }

        bool IsVisible { get; }
        /// <summary>
        /// 冲洗地图文档
        /// </summary>
        void RefreshWindow();
        void Show(bool Show);

        IFramework Framework { set; }
    }
}
