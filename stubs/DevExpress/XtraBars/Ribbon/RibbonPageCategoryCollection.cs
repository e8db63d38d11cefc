// Stand-in for DevExpress WinForms (DevExpress.XtraBars.Ribbon.RibbonPageCategoryCollection): the page categories of a RibbonControl, with the default one holding its ungrouped pages.
namespace DevExpress.XtraBars.Ribbon
{
    public class RibbonPageCategoryCollection
    {
        internal RibbonPageCategoryCollection(RibbonPageCategory defaultCategory)
        {
            DefaultCategory = defaultCategory;
        }

        public RibbonPageCategory DefaultCategory { get; private set; }
    }
}
