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

        private System.Windows.Forms.ToolTip toolTip;

        /// <summary>Hint shown while the mouse rests on the button.</summary>
        public string ToolTip
        {
            get { return toolTip == null ? "" : toolTip.GetToolTip(this); }
            set { if (toolTip == null) toolTip = new System.Windows.Forms.ToolTip(); toolTip.SetToolTip(this, value); }
        }

        /// <summary>Title of the hint.</summary>
        public string ToolTipTitle
        {
            get { return toolTip == null ? "" : toolTip.ToolTipTitle; }
            set { if (toolTip == null) toolTip = new System.Windows.Forms.ToolTip(); toolTip.ToolTipTitle = value; }
        }

        /// <summary>The button's border kind (drawn as a plain WinForms button).</summary>
        public DevExpress.XtraEditors.Controls.BorderStyles ButtonStyle { get; set; }
    }
}
