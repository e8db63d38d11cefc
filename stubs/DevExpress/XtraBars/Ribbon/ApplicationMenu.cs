// Stand-in for DevExpress WinForms (DevExpress.XtraBars.Ribbon.ApplicationMenu): the menu dropped down by a ribbon's application button.
using System.ComponentModel;

namespace DevExpress.XtraBars.Ribbon
{
    public class ApplicationMenu : PopupMenu
    {
        public ApplicationMenu()
        {
        }

        public ApplicationMenu(IContainer container) : base(container)
        {
        }

    }
}
