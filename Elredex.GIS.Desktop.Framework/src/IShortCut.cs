/*
 * Exposes a read-only Keys value, which can combine modifier flags with a key code.
 */
using System.Windows.Forms;

namespace Elredex.GIS.Desktop.Framework
{
    //使之有快捷键

    public interface IShortCut
    {
        Keys Keys { get;}
    }
}
