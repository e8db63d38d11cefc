using System;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;

namespace ZenroZo.ElementTools
{
    /// <summary>
    /// 线符号选择：lists the line symbols of the style file in pStyleGallery; on OK the chosen item is
    /// pSelectStyleGalleryItem, with the colour pColor and width Size picked here (starting from pLineElement's).
    /// </summary>
    public class SymbolSelector : Form
    {
        public ILineElement pLineElement;
        public string file;
        public IStyleGallery pStyleGallery;
        public IStyleGalleryItem pSelectStyleGalleryItem;
        public IColor pColor;
        public double Size;

        private readonly ListBox m_Items = new ListBox();
        private readonly NumericUpDown m_Size = new NumericUpDown { DecimalPlaces = 1, Increment = 0.5M, Maximum = 100 };
        private readonly Button m_Color = new Button { Text = "颜色..." };

        public SymbolSelector()
        {
            Text = "符号选择";
            ClientSize = new System.Drawing.Size(300, 300);
            StartPosition = FormStartPosition.CenterParent;
            m_Items.SetBounds(10, 10, 280, 200);
            m_Size.SetBounds(10, 220, 80, 25);
            m_Color.SetBounds(100, 220, 80, 25);
            m_Color.Click += delegate
            {
                using (ColorDialog dlg = new ColorDialog { Color = m_Color.BackColor })
                    if (dlg.ShowDialog(this) == DialogResult.OK)
                        m_Color.BackColor = dlg.Color;
            };
            Button ok = new Button { Text = "确定", DialogResult = DialogResult.OK };
            ok.SetBounds(130, 265, 75, 25);
            ok.Click += delegate
            {
                pSelectStyleGalleryItem = m_Items.SelectedItem as IStyleGalleryItem;
                IRgbColor color = new RgbColorClass();
                color.Red = m_Color.BackColor.R;
                color.Green = m_Color.BackColor.G;
                color.Blue = m_Color.BackColor.B;
                pColor = color;
                Size = (double)m_Size.Value;
            };
            Button cancel = new Button { Text = "取消", DialogResult = DialogResult.Cancel };
            cancel.SetBounds(215, 265, 75, 25);
            m_Items.DisplayMember = "Name";
            m_Items.SelectedIndexChanged += delegate { ok.Enabled = m_Items.SelectedItem != null; };
            ok.Enabled = false;
            Controls.AddRange(new Control[] { m_Items, m_Size, m_Color, ok, cancel });
            CancelButton = cancel;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            m_Items.Items.Clear();
            IEnumStyleGalleryItem items = pStyleGallery.get_Items("Line Symbols", file, "");
            items.Reset();
            for (IStyleGalleryItem item = items.Next(); item != null; item = items.Next())
                m_Items.Items.Add(item);
            ILineSymbol symbol = pLineElement.Symbol;
            IRgbColor color = symbol.Color as IRgbColor;
            if (color != null)
                m_Color.BackColor = System.Drawing.Color.FromArgb(color.Red, color.Green, color.Blue);
            m_Size.Value = (decimal)Math.Min(100, Math.Max(0, symbol.Width));
        }
    }
}
