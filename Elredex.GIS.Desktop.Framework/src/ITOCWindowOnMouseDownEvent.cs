/*
 * Exposes mouse-down on the TOC as a standard WinForms MouseEventHandler event.
 */
using System.Windows.Forms;

namespace Elredex.GIS.Desktop.Framework
{
    public interface ITOCWindowOnMouseDownEvent
    {
        event MouseEventHandler TOCOnMouseDown;
    }
}
