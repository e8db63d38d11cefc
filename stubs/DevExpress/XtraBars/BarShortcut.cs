// Stand-in for DevExpress WinForms (DevExpress.XtraBars.BarShortcut): the key combination of an item.
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    public class BarShortcut
    {
        public BarShortcut()
        {
        }

        public BarShortcut(Keys key)
        {
            Key = key;
        }

        public BarShortcut(Shortcut shortcut)
        {
            Key = (Keys)shortcut;
        }

        public Keys Key { get; private set; }
        public bool IsExist { get { return Key != Keys.None; } }

        public override string ToString()
        {
            return Key == Keys.None ? "" : new KeysConverter().ConvertToString(Key);
        }
    }
}
