// Stand-in for DevExpress WinForms (DevExpress.XtraEditors.LabelControl): a WinForms label with appearance settings.
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class LabelControl : Label
    {
        private readonly DevExpress.Utils.AppearanceObject appearance;

        public LabelControl()
        {
            AutoSize = true;
            appearance = new DevExpress.Utils.AppearanceObject(this);
        }

        public DevExpress.Utils.AppearanceObject Appearance { get { return appearance; } }

        /// <summary>Whether a line is drawn beside the text (kept; the label draws plainly).</summary>
        public bool LineVisible { get; set; }

        /// <summary>None keeps the set size; the other modes size the label to its text.</summary>
        public LabelAutoSizeMode AutoSizeMode
        {
            get { return AutoSize ? LabelAutoSizeMode.Default : LabelAutoSizeMode.None; }
            set { AutoSize = value != LabelAutoSizeMode.None; }
        }
    }
}
