// Stand-in for DevExpress WinForms (DevExpress.XtraBars.BarButtonGroup): a group of item links shown side by side where the group is linked.
namespace DevExpress.XtraBars
{
    public class BarButtonGroup : BarItem
    {
        private readonly BarItemLinkCollection itemLinks = new BarItemLinkCollection();

        public BarButtonGroup()
        {
            itemLinks.OwnerItem = this;
        }

        public BarItemLinkCollection ItemLinks { get { return itemLinks; } }

        public BarItemLink AddItem(BarItem item)
        {
            return itemLinks.Add(item);
        }
    }
}
