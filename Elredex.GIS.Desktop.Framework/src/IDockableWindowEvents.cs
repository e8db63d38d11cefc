/*
 * Lets a dockable window report closing through a parameterless CloseWindowEvent.
 */
namespace Elredex.GIS.Desktop.Framework
{
    public delegate void OnCloseWindowEventHandler();
    public interface IDockableWindowEvents
    {
        event OnCloseWindowEventHandler CloseWindowEvent;
    }
}
