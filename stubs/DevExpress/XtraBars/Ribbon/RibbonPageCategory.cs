// Stand-in for DevExpress WinForms (DevExpress.XtraBars.Ribbon.RibbonPageCategory): a set of ribbon pages; a ribbon's default category holds the ribbon's own pages.
using System.ComponentModel;

namespace DevExpress.XtraBars.Ribbon
{
    public class RibbonPageCategory : Component
    {
        private readonly RibbonPageCollection pages;

        public RibbonPageCategory()
        {
            pages = new RibbonPageCollection(null);
        }

        internal RibbonPageCategory(RibbonPageCollection pages)
        {
            this.pages = pages;
        }

        public string Text { get; set; }
        public RibbonPageCollection Pages { get { return pages; } }
    }
}
