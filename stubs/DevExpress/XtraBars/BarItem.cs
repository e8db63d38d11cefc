// Stand-in for DevExpress WinForms (DevExpress.XtraBars.BarItem): a command item (caption, hint, glyphs, tag, state) shown by the links that bars, ribbon groups and menus make to it; a click raises ItemClick on the item and on its manager or ribbon.
using System;
using System.ComponentModel;
using System.Drawing;

namespace DevExpress.XtraBars
{
    public class BarItem : Component
    {
        private string caption = "";
        private string hint = "";
        private Image glyph;
        private Image largeGlyph;
        private bool enabled = true;
        private BarItemVisibility visibility = BarItemVisibility.Always;

        public string Name { get; set; }
        public object Tag { get; set; }
        public int Id { get; set; }
        public string Description { get; set; }
        public DevExpress.XtraEditors.Controls.BorderStyles Border { get; set; }
        public BarManagerCategory Category { get; set; }
        public BarShortcut ItemShortcut { get; set; }
        public BarItemPaintStyle PaintStyle { get; set; }
        public int ImageIndex { get; set; } = -1;
        public int Width { get; set; }
        /// <summary>The bar manager or ribbon the item was added to (raises ItemClick too).</summary>
        public BarManager Manager { get; set; }
        public DevExpress.XtraBars.Ribbon.RibbonControl Ribbon { get; internal set; }

        public string Caption { get { return caption; } set { caption = value ?? ""; OnChanged(); } }
        public string Hint { get { return hint; } set { hint = value ?? ""; OnChanged(); } }
        public Image Glyph { get { return glyph; } set { glyph = value; OnChanged(); } }
        public Image LargeGlyph { get { return largeGlyph; } set { largeGlyph = value; OnChanged(); } }
        public bool Enabled { get { return enabled; } set { enabled = value; OnChanged(); } }
        public BarItemVisibility Visibility { get { return visibility; } set { visibility = value; OnChanged(); } }

        /// <summary>Every link made to this item, held or not.</summary>
        internal readonly System.Collections.Generic.List<BarItemLink> AllLinks = new System.Collections.Generic.List<BarItemLink>();

        /// <summary>The links that bars, ribbon groups and menus hold to this item.</summary>
        public BarItemLinkCollection Links
        {
            get
            {
                BarItemLinkCollection shown = new BarItemLinkCollection();
                foreach (BarItemLink l in AllLinks) if (l.Owner != null && l.Owner.Holds(l)) shown.AddShown(l);
                return shown;
            }
        }

        public event ItemClickEventHandler ItemClick;

        /// <summary>Raised when something shown by the links changes (caption, glyph, state...).</summary>
        internal event EventHandler Changed;

        protected internal void OnChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Clicks the item as its link would: the item's own handlers, then the manager's and the ribbon's.</summary>
        public virtual void PerformClick()
        {
            PerformClick(null);
        }

        internal virtual void PerformClick(BarItemLink link)
        {
            if (!enabled) return;
            OnClick(link);
            ItemClickEventArgs e = new ItemClickEventArgs(this, link);
            ItemClick?.Invoke(this, e);
            if (Manager != null) Manager.RaiseItemClick(e);
            if (Ribbon != null) Ribbon.RaiseItemClick(e);
        }

        /// <summary>What a click does to the item itself before ItemClick (a check item toggles).</summary>
        protected virtual void OnClick(BarItemLink link)
        {
        }

        /// <summary>Whether the item shows at run time.</summary>
        internal bool IsShown
        {
            get { return visibility == BarItemVisibility.Always || visibility == BarItemVisibility.OnlyInRuntime; }
        }

        /// <summary>A WinForms item that shows this item through a link: a button in a bar, a menu item in a menu.</summary>
        internal virtual System.Windows.Forms.ToolStripItem CreateView(BarItemLink link, bool inMenu)
        {
            System.Windows.Forms.ToolStripItem view;
            if (inMenu) view = new System.Windows.Forms.ToolStripMenuItem();
            else view = new System.Windows.Forms.ToolStripButton();
            view.Click += (s, e) => PerformClick(link);
            return view;
        }

        /// <summary>Copies caption, hint, glyph and state onto a view made by CreateView.</summary>
        internal virtual void UpdateView(System.Windows.Forms.ToolStripItem view)
        {
            view.Text = caption;
            view.ToolTipText = string.IsNullOrEmpty(hint) ? caption : hint;
            view.Image = glyph ?? largeGlyph;
            view.Enabled = enabled;
            view.Visible = IsShown;
            view.Name = Name;
            if (view.Image != null && caption.Length == 0) view.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            else if (view.Image != null) view.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.ImageAndText;
            else view.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
        }

        public override string ToString()
        {
            return string.IsNullOrEmpty(caption) ? (Name ?? base.ToString()) : caption;
        }
    }
}
