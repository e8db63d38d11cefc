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
            // A DevExpress button draws its caption clipped when it is taller than the button's text area; Mono's
            // button (its TextBoxControl text flag) leaves such a caption out (a CJK caption in a button under 23 px).
            System.Reflection.FieldInfo flags = typeof(ButtonBase).GetField("text_format_flags", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            if (flags != null) flags.SetValue(this, (TextFormatFlags)flags.GetValue(this) & ~TextFormatFlags.TextBoxControl);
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
