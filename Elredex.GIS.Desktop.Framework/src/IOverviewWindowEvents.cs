/*
 * ShowWindowEvent passes a bool that matches IOverviewWindow.Show(bool).
 */
namespace Elredex.GIS.Desktop.Framework
{
    public interface IOverviewWindowEvents
    {
        event OnShowWindowEventHandler ShowWindowEvent;
    }

    public delegate void OnShowWindowEventHandler(bool Show);
}
