/*
 * Docks dockable windows, optionally at a screen point, and hides or closes them. Windows can be
 * looked up by UID or enumerated, and the underlying docking component is held as an untyped
 * object.
 */
using System.Drawing;

using ESRI.ArcGIS.esriSystem;

namespace Elredex.GIS.Desktop.Framework
{
    public interface IDockManager
    {
        object DockManager { get; set; }
        void DockWindow(IDockableWindow pDockableWindow);
        void DockWindowAtLocation(IDockableWindow pDockableWindow, Point screenPoint);
        void HideWindow(IDockableWindow pDockableWindow);
        void CloseWindow(IDockableWindow pDockableWindow);
        IDockableWindow GetDockableWindow(UID dockWnd);
        IEnumDockableWindow DockableWindows();
    }
}
