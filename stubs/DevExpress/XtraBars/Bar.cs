// Stand-in for DevExpress WinForms (DevExpress.XtraBars.Bar): a toolbar, main menu or status bar of a BarManager, shown as a WinForms ToolStrip docked on the manager's form.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    public class Bar
    {
        private readonly BarItemLinkCollection itemLinks = new BarItemLinkCollection();
        private readonly BarOptions optionsBar = new BarOptions();
        private BarDockStyle dockStyle = BarDockStyle.None;
        private bool visible = true;
        private string text = "";
        private ToolStrip view;

        public Bar()
        {
        }

        public Bar(BarManager manager)
        {
            if (manager != null) manager.Bars.Add(this);
        }

        public Bar(BarManager manager, string name) : this(manager)
        {
            BarName = name;
        }

        public string BarName { get; set; }
        public int DockCol { get; set; }
        public int DockRow { get; set; }
        public Point FloatLocation { get; set; }
        public Size FloatSize { get; set; }
        public int Offset { get; set; }
        public BarOptions OptionsBar { get { return optionsBar; } }
        public BarItemLinkCollection ItemLinks { get { return itemLinks; } }
        public LinksInfo LinksPersistInfo { get { return new LinksInfo(this); } }
        public BarManager Manager { get; set; }

        public string Text
        {
            get { return text; }
            set { text = value ?? ""; if (view != null) view.Text = text; }
        }

        public BarDockStyle DockStyle
        {
            get { return dockStyle; }
            set { dockStyle = value; Place(); }
        }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; if (view != null) view.Visible = value; }
        }

        public BarItemLink AddItem(BarItem item)
        {
            if (Manager != null) Manager.Items.Add(item);
            return itemLinks.Add(item);
        }

        public void AddItems(BarItem[] items)
        {
            foreach (BarItem item in items) AddItem(item);
        }

        /// <summary>The ToolStrip that shows the bar on its manager's form.</summary>
        internal ToolStrip View
        {
            get
            {
                if (view == null)
                {
                    if (Manager != null && Manager.StatusBar == this) view = new StatusStrip();
                    else if (Manager != null && Manager.MainMenu == this) view = new MenuStrip();
                    else view = new ToolStrip();
                    view.Text = text;
                    view.Visible = visible;
                    LinkStrip.Bind(view.Items, itemLinks, view is MenuStrip);
                }
                return view;
            }
        }

        /// <summary>Docks the bar's strip on the manager's form as DockStyle says.</summary>
        internal void Place()
        {
            if (Manager == null || Manager.Form == null) return;
            ToolStrip strip = View;
            // Only DockStyle places the strip, and every other style, None included, docks at the
            // top. DockCol, DockRow and Offset are never read here, while DevExpress orders and
            // shifts docked bars by them.
            switch (dockStyle)
            {
                case BarDockStyle.Left: strip.Dock = System.Windows.Forms.DockStyle.Left; break;
                case BarDockStyle.Right: strip.Dock = System.Windows.Forms.DockStyle.Right; break;
                case BarDockStyle.Bottom: strip.Dock = System.Windows.Forms.DockStyle.Bottom; break;
                default: strip.Dock = System.Windows.Forms.DockStyle.Top; break;
            }
            if (strip.Parent != Manager.Form)
            {
                Manager.Form.Controls.Add(strip);
                // Bars dock outside of whatever the form already holds.
                strip.SendToBack();
            }
        }
    }
}
