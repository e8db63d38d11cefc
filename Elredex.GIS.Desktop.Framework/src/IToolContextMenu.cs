/*
 * Receives a popup menu through a setter and prepares it in Init, like IControlContextMenu but
 * without a control.
 */
namespace Elredex.GIS.Desktop.Framework
{
    public interface IToolContextMenu
    {
        void Init();
        IPopupMenu PopupMenu { set; }
    }
}
