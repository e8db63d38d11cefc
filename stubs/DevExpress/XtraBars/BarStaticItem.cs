// Stand-in for DevExpress WinForms (DevExpress.XtraBars.BarStaticItem): a text (and glyph) shown in a bar or status bar; no command.
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    public class BarStaticItem : BarItem
    {
        public StringAlignment TextAlignment { get; set; } = StringAlignment.Near;
        public bool AutoSize { get; set; } = true;
        /// <summary>
        /// This stub stores AutoSizeMode but never reads it, so a Spring mode does not stretch the
        /// label over the free space as it does in DevExpress.
        /// </summary>
        public BarStaticItemSize AutoSizeMode { get; set; }
        internal override ToolStripItem CreateView(BarItemLink link, bool inMenu)
        {
            ToolStripLabel view = new ToolStripLabel();
            view.Click += (s, e) => PerformClick(link);
            return view;
        }

        internal override void UpdateView(ToolStripItem view)
        {
            base.UpdateView(view);
            if (TextAlignment == StringAlignment.Center) view.TextAlign = ContentAlignment.MiddleCenter;
            else if (TextAlignment == StringAlignment.Far) view.TextAlign = ContentAlignment.MiddleRight;
            else view.TextAlign = ContentAlignment.MiddleLeft;
            if (!AutoSize && Width > 0)
            {
                view.AutoSize = false;
                view.Width = Width;
            }
        }
    }
}
