// Stand-in for DevExpress WinForms (DevExpress.XtraGrid.Localization.GridLocalizer): holds the localizer that the XtraGrid controls take their strings from (Active).
namespace DevExpress.XtraGrid.Localization
{
    public class GridLocalizer
    {
        public static GridLocalizer Active { get; set; }
    }
}
