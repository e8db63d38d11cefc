/*
 * Describes a window that hosts a map control, with a hook and an editable title.
 */
using System.Windows.Forms;

namespace Elredex.GIS.Desktop.Framework
{
    public interface IDockableMapWindow
    {
        object Hook { get; }
        string Title { get; set; }

        //地图控件
        Control ActiveMapControl { get; }
    }
}
