// Stand-in for DevExpress WinForms (DevExpress.LocalizationCHS.DevExpressXtraTreeListLocalizationCHS, a third-party Chinese resource pack for DevExpress): the Chinese localizer of the XtraTreeList controls; plain.
namespace DevExpress.LocalizationCHS
{
    public class DevExpressXtraTreeListLocalizationCHS : DevExpress.XtraTreeList.Localization.TreeListLocalizer
    {
    }
}
