// Stand-in for DevExpress WinForms (DevExpress.XtraBars.Ribbon.RibbonStatusBar): the status bar of a ribbon form, a StatusStrip showing its item links.
using System.Windows.Forms;

namespace DevExpress.XtraBars.Ribbon
{
    public class RibbonStatusBar : StatusStrip
    {
        private readonly BarItemLinkCollection itemLinks = new BarItemLinkCollection();
        private RibbonControl ribbon;

        public RibbonStatusBar()
        {
            Dock = DockStyle.Bottom;
            // A fixed height, as the skin gives it: a text shown in it doesn't move the docked controls above.
            AutoSize = false;
            Height = 24;
            LinkStrip.Bind(Items, itemLinks, false);
            itemLinks.CollectionChanged += (s, e) => { if (ribbon != null) ribbon.AddLinkedItems(itemLinks); };
        }

        public BarItemLinkCollection ItemLinks { get { return itemLinks; } }

        public RibbonControl Ribbon
        {
            get { return ribbon; }
            set { ribbon = value; if (value != null) value.AddLinkedItems(itemLinks); }
        }
    }
}
