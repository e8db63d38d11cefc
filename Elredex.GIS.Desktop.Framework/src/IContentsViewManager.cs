/*
 * Holds an index-addressed collection of contents views with a settable current view and an
 * overview window; SetBuddyControl links them to a hook and the framework.
 */
namespace Elredex.GIS.Desktop.Framework
{
    public interface IContentsViewManager
    {
        int Count { get; }
        IContentsView CurrentView { get; set; }
        IContentsView ContentsView(int index);

        void AddContentsView(IContentsView pContentsView);


        void RemoveContentsView(IContentsView pContentsView);


        void RemoveContentsViewAt(int index);

        IOverviewWindow OverviewWindow { get; set; }
        void SetBuddyControl(object hook, IFramework framework);
    }
}
