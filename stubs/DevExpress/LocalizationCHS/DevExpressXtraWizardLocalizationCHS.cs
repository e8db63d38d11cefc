// Stand-in for DevExpress WinForms (DevExpress.LocalizationCHS.DevExpressXtraWizardLocalizationCHS, a third-party Chinese resource pack for DevExpress): the Chinese localizer of the XtraWizard controls; plain.
namespace DevExpress.LocalizationCHS
{
    public class DevExpressXtraWizardLocalizationCHS : DevExpress.XtraWizard.Localization.WizardLocalizer
    {
    }
}
