/*
 * Wraps one untyped bar object with a caption, get and set visibility methods, main-menu and
 * TOC-menu flags, and a readable and writable ToolBarState layout snapshot.
 */
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;

namespace Elredex.GIS.Desktop.Framework
{
    public interface IToolBar
    {
        bool IsMainMenu { get; set; }
        bool IsTocMenu { get; set; }
        //显示内容视图
        bool get_Visible();
        void set_Visible(bool visible);

        object Bar { get;set;}
        //XtraToolbarBar/RibbonControlBar

        string Caption { get; }

        ToolBarState State { get; set;}
    }
}
