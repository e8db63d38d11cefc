/*
 * Replaces the active DevExpress localizer of each UI suite listed below with the matching class
 * from the DevExpress.LocalizationCHS namespace, so built-in control text comes from those
 * classes. CN takes no input and only assigns static Active properties, one per suite. Nothing is
 * read back or undone; earlier assignments are overwritten.
 */
using DevExpress.LocalizationCHS;

namespace Elredex.Pipe.BaseBusiness
{
    public class DevExpressLocalization
    {
        /// <summary>
        /// Each Active setter is static, so one call affects every later string lookup in the
        /// process. Calling it again only swaps in fresh instances of the same classes.
        /// </summary>
        public static void CN()
        {
            DevExpress.Accessibility.AccLocalizer.Active = new DevExpressUtilsLocalizationCHS();//Utils
            DevExpress.XtraBars.Localization.BarLocalizer.Active = new DevExpressXtraBarsLocalizationCHS();//Bars
            // Charts and RichEdit get no dedicated localizer class here, so the generic
            // XtraLocalizer is closed over their string-id enum and that Active property is set
            // instead.
            DevExpress.Utils.Localization.XtraLocalizer<DevExpress.XtraCharts.Localization.ChartStringId>.Active = new DevExpressXtraChartsLocalizationCHS();//Charts
            DevExpress.XtraEditors.Controls.Localizer.Active = new DevExpressXtraEditorsLocalizationCHS();//Editors
            DevExpress.XtraGrid.Localization.GridLocalizer.Active = new DevExpressXtraGridLocalizationCHS();//Grid
            DevExpress.XtraLayout.Localization.LayoutLocalizer.Active = new DevExpressXtraLayoutLocalizationCHS();//Layout
            DevExpress.XtraNavBar.NavBarLocalizer.Active = new DevExpressXtraNavBarLocalizationCHS();//Navigation
            DevExpress.XtraPrinting.Localization.PreviewLocalizer.Active = new DevExpressXtraPrintingLocalizationCHS();//Printing
            DevExpress.XtraReports.Localization.ReportLocalizer.Active = new DevExpressXtraReportsLocalizationCHS();//Reports
            DevExpress.Utils.Localization.XtraLocalizer<DevExpress.XtraRichEdit.Localization.RichEditExtensionsStringId>.Active = new DevExpressXtraRichEditExtensionsLocalizationCHS();//RichEdit
            DevExpress.XtraScheduler.Localization.SchedulerLocalizer.Active = new DevExpressXtraSchedulerLocalizationCHS();//Scheduler
            DevExpress.XtraScheduler.Localization.SchedulerExtensionsLocalizer.Active = new DevExpressXtraSchedulerExtensionsLocalizationCHS();//Scheduler.Extensions
            DevExpress.XtraSpellChecker.Localization.SpellCheckerLocalizer.Active = new DevExpressXtraSpellCheckerLocalizationCHS();//SpellChecker
            DevExpress.XtraTreeList.Localization.TreeListLocalizer.Active = new DevExpressXtraTreeListLocalizationCHS();//TreeList
            DevExpress.XtraVerticalGrid.Localization.VGridLocalizer.Active = new DevExpressXtraVerticalGridLocalizationCHS();//VGrid
            DevExpress.XtraWizard.Localization.WizardLocalizer.Active = new DevExpressXtraWizardLocalizationCHS();//Wizard
        }
    }

}
