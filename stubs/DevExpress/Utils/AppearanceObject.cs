// Stand-in for DevExpress WinForms (DevExpress.Utils.AppearanceObject): colours and font of a control or element; on a control they are the control's own.
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public class AppearanceObject
    {
        private readonly Control owner;
        private Color backColor = Color.Empty;
        private Color foreColor = Color.Empty;
        private Font font;
        private readonly AppearanceOptions options = new AppearanceOptions();

        public AppearanceObject()
        {
        }

        internal AppearanceObject(Control owner)
        {
            this.owner = owner;
        }

        public AppearanceOptions Options { get { return options; } }
        public Color BorderColor { get; set; } = Color.Empty;
        public Color BackColor2 { get; set; } = Color.Empty;
        public TextOptions TextOptions { get; } = new TextOptions();

        /// <summary>
        /// Setting this leaves Options.UseBackColor as it was, unlike DevExpress, where assigning
        /// BackColor turns UseBackColor on.
        /// </summary>
        public Color BackColor
        {
            get { return owner != null ? owner.BackColor : backColor; }
            set { backColor = value; if (owner != null) owner.BackColor = value; }
        }

        public Color ForeColor
        {
            get { return owner != null ? owner.ForeColor : foreColor; }
            set { foreColor = value; if (owner != null) owner.ForeColor = value; }
        }

        public Font Font
        {
            get { return owner != null ? owner.Font : font; }
            set { font = value; if (owner != null && value != null) owner.Font = value; }
        }

    }
}
