// Stand-in for DevExpress WinForms (DevExpress.XtraEditors.PanelControl): a WinForms panel.
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class PanelControl : Panel, ISupportInitialize
    {
        private DevExpress.Utils.AppearanceObject appearance;

        /// <summary>The panel's colours and font (the panel's own).</summary>
        public DevExpress.Utils.AppearanceObject Appearance { get { return appearance ?? (appearance = new DevExpress.Utils.AppearanceObject(this)); } }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
