// Stand-in for DevExpress WinForms (DevExpress.XtraEditors.Controls.EditorButton): one button of a button editor.
using System.Drawing;

namespace DevExpress.XtraEditors.Controls
{
    public class EditorButton
    {
        public EditorButton()
        {
            Kind = ButtonPredefines.Ellipsis;
        }

        public EditorButton(ButtonPredefines kind)
        {
            Kind = kind;
        }

        public EditorButton(ButtonPredefines kind, string caption)
        {
            Kind = kind;
            Caption = caption;
        }

        public ButtonPredefines Kind { get; set; }
        public string Caption { get; set; } = "";
        public Image Image { get; set; }
        public bool Enabled { get; set; } = true;
        public bool Visible { get; set; } = true;
        public object Tag { get; set; }
        public int Index { get; internal set; }
    }
}
