// Stand-in for DevExpress WinForms (DevExpress.XtraVerticalGrid.Localization.VGridLocalizer): holds the localizer that the XtraVerticalGrid controls take their strings from (Active).
namespace DevExpress.XtraVerticalGrid.Localization
{
    public class VGridLocalizer
    {
        public static VGridLocalizer Active { get; set; }
    }
}
