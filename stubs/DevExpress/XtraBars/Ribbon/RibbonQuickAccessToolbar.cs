// Stand-in for DevExpress WinForms (DevExpress.XtraBars.Ribbon.RibbonQuickAccessToolbar): the item links shown beside the application button of a ribbon.
namespace DevExpress.XtraBars.Ribbon
{
    public class RibbonQuickAccessToolbar
    {
        private readonly BarItemLinkCollection itemLinks = new BarItemLinkCollection();

        public BarItemLinkCollection ItemLinks { get { return itemLinks; } }
    }
}
