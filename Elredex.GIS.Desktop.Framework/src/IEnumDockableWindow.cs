/*
 * A cursor over dockable windows: Reset rewinds it and Next returns the next window.
 */
namespace Elredex.GIS.Desktop.Framework
{
    public interface IEnumDockableWindow
    {
        IDockableWindow Next();
        void Reset();
    }
}
