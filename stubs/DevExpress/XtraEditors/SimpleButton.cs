// Stand-in for DevExpress WinForms (DevExpress.XtraEditors.SimpleButton): a WinForms button.
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class SimpleButton : Button
    {
        private readonly DevExpress.Utils.AppearanceObject appearance;

        public SimpleButton()
        {
            appearance = new DevExpress.Utils.AppearanceObject(this);
        }

        public DevExpress.Utils.AppearanceObject Appearance { get { return appearance; } }
    }
}
