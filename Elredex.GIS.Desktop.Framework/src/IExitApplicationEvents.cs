/*
 * Raises CancelExitApplicationEvent with a bool that reports whether the application exit was
 * canceled.
 */
namespace Elredex.GIS.Desktop.Framework
{
    public interface IExitApplicationEvents
    {
        event OnCancelExitApplicationEventHandler CancelExitApplicationEvent;
    }

    public delegate void OnCancelExitApplicationEventHandler(bool bCanceledExit);
}
