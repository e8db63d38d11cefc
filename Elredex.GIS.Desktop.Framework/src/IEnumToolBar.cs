/*
 * A cursor over toolbars: Reset rewinds it and Next returns the next IToolBar.
 */
namespace Elredex.GIS.Desktop.Framework
{
    public interface IEnumToolBar
    {
        void Reset();
        IToolBar Next();
    }
}
