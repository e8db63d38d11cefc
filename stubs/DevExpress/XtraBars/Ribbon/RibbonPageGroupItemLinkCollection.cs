// Stand-in for DevExpress WinForms (DevExpress.XtraBars.Ribbon.RibbonPageGroupItemLinkCollection): the item links of one ribbon page group, knowing that group.
namespace DevExpress.XtraBars.Ribbon
{
    public class RibbonPageGroupItemLinkCollection : BarItemLinkCollection
    {
        internal RibbonPageGroupItemLinkCollection(RibbonPageGroup pageGroup)
        {
            PageGroup = pageGroup;
        }

        public RibbonPageGroup PageGroup { get; private set; }
    }
}
