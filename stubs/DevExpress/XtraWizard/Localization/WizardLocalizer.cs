// Stand-in for DevExpress WinForms (DevExpress.XtraWizard.Localization.WizardLocalizer): holds the localizer that the XtraWizard controls take their strings from (Active).
namespace DevExpress.XtraWizard.Localization
{
    public class WizardLocalizer
    {
        public static WizardLocalizer Active { get; set; }
    }
}
