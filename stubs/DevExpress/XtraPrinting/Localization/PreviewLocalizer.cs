// Stand-in for DevExpress WinForms (DevExpress.XtraPrinting.Localization.PreviewLocalizer): holds the localizer that the XtraPrinting controls take their strings from (Active).
namespace DevExpress.XtraPrinting.Localization
{
    public class PreviewLocalizer
    {
        public static PreviewLocalizer Active { get; set; }
    }
}
