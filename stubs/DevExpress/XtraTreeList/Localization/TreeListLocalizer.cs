// Stand-in for DevExpress WinForms (DevExpress.XtraTreeList.Localization.TreeListLocalizer): holds the localizer that the XtraTreeList controls take their strings from (Active).
namespace DevExpress.XtraTreeList.Localization
{
    public class TreeListLocalizer
    {
        public static TreeListLocalizer Active { get; set; }
    }
}
