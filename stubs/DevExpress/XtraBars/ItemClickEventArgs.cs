// Stand-in for DevExpress WinForms (DevExpress.XtraBars.ItemClickEventArgs): the clicked item and the link it was clicked through.
using System;

namespace DevExpress.XtraBars
{
    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item, BarItemLink link)
        {
            Item = item;
            Link = link;
        }

        public BarItem Item { get; private set; }
        public BarItemLink Link { get; private set; }
    }
}
