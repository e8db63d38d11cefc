// Stand-in for DevExpress WinForms (DevExpress.XtraBars.BarSubItem): a sub-menu item whose own links drop down from it.
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    public class BarSubItem : BarItem
    {
        private readonly BarItemLinkCollection itemLinks = new BarItemLinkCollection();

        public BarSubItem()
        {
            itemLinks.OwnerItem = this;
        }

        public BarSubItem(BarManager manager, string caption) : this()
        {
            Caption = caption;
            if (manager != null) manager.Items.Add(this);
        }

        public BarItemLinkCollection ItemLinks { get { return itemLinks; } }

        public BarItemLink AddItem(BarItem item)
        {
            return itemLinks.Add(item);
        }

        public void AddItems(BarItem[] items)
        {
            itemLinks.AddRange(items);
        }

        /// <summary>
        /// This stub drops the sub-menu down as a WinForms ToolStrip item, unlike DevExpress, which
        /// shows its own popup.
        /// </summary>
        internal override ToolStripItem CreateView(BarItemLink link, bool inMenu)
        {
            ToolStripDropDownItem view;
            if (inMenu) view = new ToolStripMenuItem();
            else view = new ToolStripDropDownButton();
            LinkStrip.Bind(view.DropDownItems, itemLinks, true);
            return view;
        }
    }
}
