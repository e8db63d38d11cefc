// Stand-in for DevExpress WinForms (DevExpress.XtraEditors.XtraForm): a WinForms form with a look-and-feel setting.
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class XtraForm : Form
    {
        private readonly DevExpress.LookAndFeel.UserLookAndFeel lookAndFeel = new DevExpress.LookAndFeel.UserLookAndFeel();

        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get { return lookAndFeel; } }

        private DevExpress.Utils.AppearanceObject appearance;

        /// <summary>The form's colours and font (set on the form itself).</summary>
        public DevExpress.Utils.AppearanceObject Appearance { get { return appearance ?? (appearance = new DevExpress.Utils.AppearanceObject(this)); } }

        /// <summary>The layout of the form's background image.</summary>
        public ImageLayout BackgroundImageLayoutStore
        {
            get { return BackgroundImageLayout; }
            set { BackgroundImageLayout = value; }
        }
    }
}
