// Stand-in for DevExpress WinForms (DevExpress.LocalizationCHS.DevExpressXtraSpellCheckerLocalizationCHS, a third-party Chinese resource pack for DevExpress): the Chinese localizer of the XtraSpellChecker controls; plain.
namespace DevExpress.LocalizationCHS
{
    public class DevExpressXtraSpellCheckerLocalizationCHS : DevExpress.XtraSpellChecker.Localization.SpellCheckerLocalizer
    {
    }
}
