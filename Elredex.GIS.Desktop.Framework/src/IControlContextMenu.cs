/*
 * Pairs a WinForms control with a write-only popup menu; Init prepares it.
 */
using System.Windows.Forms;

namespace Elredex.GIS.Desktop.Framework
{
    public interface IControlContextMenu
    {
        IPopupMenu PopupMenu { set; }
        Control ContextMenuControl { get; }
        void Init();
    }
}
