/*
 * A TOC window with a contents-view manager and visibility; the Toc object and the dock manager
 * can only be set.
 */
namespace Elredex.GIS.Desktop.Framework
{
    public interface ITocWindow
    {
        IContentsViewManager ContentsViewManager { get; set; }

        //显示内容视图
        bool Visible { get; set; }

        object Toc { set; }

        object DockManager { set; }
    }
}
