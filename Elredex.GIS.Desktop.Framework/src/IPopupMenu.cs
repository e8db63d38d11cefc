/*
 * Wraps an untyped, write-only popup menu; items are added by name with a group flag, and the menu
 * can be cleared, updated and shown or hidden.
 */
namespace Elredex.GIS.Desktop.Framework
{
    public interface IPopupMenu
    {
        object PopupMenu { set; }
        void AddItem(string sName, bool bGroup);
        void Clear();
        void Update();
        bool Visible { get; set; }
    }
}
