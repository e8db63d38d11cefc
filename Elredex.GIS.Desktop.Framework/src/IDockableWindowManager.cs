/*
 * Finds one dockable window by UID or enumerates all of them.
 */
using ESRI.ArcGIS.esriSystem;

namespace Elredex.GIS.Desktop.Framework
{
    public interface IDockableWindowManager
    {
        IDockableWindow GetDockableWindow(UID dockWnd);
        IEnumDockableWindow EnumDockableWindow();
    }
}
