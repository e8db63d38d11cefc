// Stand-in for DevExpress WinForms (DevExpress.XtraEditors.PanelControl.Appearance): the panel's colours and font, its own.
namespace DevExpress.XtraEditors
{
    public partial class PanelControl
    {
        private DevExpress.Utils.AppearanceObject appearance;

        public DevExpress.Utils.AppearanceObject Appearance
        {
            get { return appearance ?? (appearance = new DevExpress.Utils.AppearanceObject(this)); }
        }
    }
}
