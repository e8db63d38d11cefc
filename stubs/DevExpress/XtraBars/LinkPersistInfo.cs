// Stand-in for DevExpress WinForms (DevExpress.XtraBars.LinkPersistInfo): an item to be linked into a bar by a designer.
namespace DevExpress.XtraBars
{
    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item)
        {
            Item = item;
        }

        public BarItem Item { get; }
    }
}
