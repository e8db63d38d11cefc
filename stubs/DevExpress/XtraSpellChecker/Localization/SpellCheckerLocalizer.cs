// Stand-in for DevExpress WinForms (DevExpress.XtraSpellChecker.Localization.SpellCheckerLocalizer): holds the localizer that the XtraSpellChecker controls take their strings from (Active).
namespace DevExpress.XtraSpellChecker.Localization
{
    public class SpellCheckerLocalizer
    {
        public static SpellCheckerLocalizer Active { get; set; }
    }
}
