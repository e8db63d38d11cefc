// Stand-in for DevExpress WinForms (DevExpress.XtraBars.Ribbon.RibbonForm): a form that carries a ribbon and its status bar.
using DevExpress.XtraEditors;

namespace DevExpress.XtraBars.Ribbon
{
    public class RibbonForm : XtraForm
    {
        public RibbonControl Ribbon { get; set; }
        public RibbonStatusBar StatusBar { get; set; }
    }
}
