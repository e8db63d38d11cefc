// Stand-in for the ColorPicker control library (ColorPicker.ColorButton): a button showing its centre
// colour; a click picks another through the WinForms ColorDialog and raises CenterColorChanged (a colour
// set in code raises nothing).
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ColorPicker
{
    public class ColorButton : Button
    {
        public delegate void CenterColorChangedEventHandler(object sender, EventArgs e);

        public event CenterColorChangedEventHandler CenterColorChanged;

        private Color m_centerColor = Color.Empty;

        public Color CenterColor
        {
            get { return m_centerColor; }
            set
            {
                m_centerColor = value;
                Invalidate();
            }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            using (ColorDialog dlg = new ColorDialog())
            {
                dlg.Color = m_centerColor;
                if (dlg.ShowDialog(FindForm()) == DialogResult.OK && dlg.Color != m_centerColor)
                {
                    CenterColor = dlg.Color;
                    if (CenterColorChanged != null)
                        CenterColorChanged(this, EventArgs.Empty);
                }
            }
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);
            if (m_centerColor.IsEmpty)
                return;
            Rectangle r = ClientRectangle;
            r.Inflate(-5, -5);
            using (SolidBrush b = new SolidBrush(m_centerColor))
                pevent.Graphics.FillRectangle(b, r);
        }
    }
}
