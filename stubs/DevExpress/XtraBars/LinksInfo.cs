// Stand-in for DevExpress WinForms (DevExpress.XtraBars.LinksInfo): a designer's list of a bar's links; adding them links the items into the bar.
namespace DevExpress.XtraBars
{
    public class LinksInfo
    {
        private readonly Bar bar;

        internal LinksInfo(Bar bar)
        {
            this.bar = bar;
        }

        public void AddRange(LinkPersistInfo[] links)
        {
            foreach (LinkPersistInfo link in links) bar.AddItem(link.Item);
        }
    }
}
