// Stand-in for DevExpress WinForms (DevExpress.XtraBars.PopupMenu): a context menu of item links, shown as a WinForms ContextMenuStrip; clicks go through the items to their manager or ribbon.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    public class PopupMenu : Component
    {
        private static readonly Dictionary<Control, PopupMenu> attached = new Dictionary<Control, PopupMenu>();
        private readonly BarItemLinkCollection itemLinks = new BarItemLinkCollection();
        private ContextMenuStrip view;
        private BarManager manager;
        private DevExpress.XtraBars.Ribbon.RibbonControl ribbon;

        public PopupMenu()
        {
        }

        public PopupMenu(IContainer container) : this()
        {
            if (container != null) container.Add(this);
        }

        public PopupMenu(BarManager manager) : this()
        {
            Manager = manager;
        }

        public string Name { get; set; }
        public BarItemLinkCollection ItemLinks { get { return itemLinks; } }

        public BarManager Manager
        {
            get { return manager; }
            set { manager = value; if (value != null) foreach (BarItemLink l in itemLinks) value.Items.Add(l.Item); }
        }

        public DevExpress.XtraBars.Ribbon.RibbonControl Ribbon
        {
            get { return ribbon; }
            set { ribbon = value; if (value != null) foreach (BarItemLink l in itemLinks) value.Items.Add(l.Item); }
        }

        public bool Visible { get { return view != null && view.Visible; } }

        public event CancelEventHandler BeforePopup;
        public event EventHandler Popup;
        public event EventHandler CloseUp;

        public BarItemLink AddItem(BarItem item)
        {
            if (manager != null) manager.Items.Add(item);
            if (ribbon != null) ribbon.Items.Add(item);
            return itemLinks.Add(item);
        }

        public void AddItems(BarItem[] items)
        {
            foreach (BarItem item in items) AddItem(item);
        }

        public void ClearLinks()
        {
            itemLinks.Clear();
        }

        /// <summary>
        /// BeginUpdate and EndUpdate do nothing in this stub. Each link change reaches the menu at
        /// once, instead of being held back until EndUpdate as in DevExpress.
        /// </summary>
        public void BeginUpdate()
        {
        }

        public void EndUpdate()
        {
        }

        internal ContextMenuStrip View
        {
            get
            {
                if (view == null)
                {
                    view = new ContextMenuStrip();
                    LinkStrip.Bind(view.Items, itemLinks, true);
                    view.Opening += (s, e) =>
                    {
                        BeforePopup?.Invoke(this, e);
                        if (!e.Cancel) Popup?.Invoke(this, EventArgs.Empty);
                    };
                    view.Closed += (s, e) => CloseUp?.Invoke(this, EventArgs.Empty);
                }
                return view;
            }
        }

        /// <summary>Shows the menu at a screen point.</summary>
        public void ShowPopup(Point screenPoint)
        {
            View.Show(screenPoint);
        }

        public void HidePopup()
        {
            if (view != null) view.Close();
        }

        /// <summary>Shows menu on a right click on control (one menu per control; null detaches).</summary>
        internal static void Attach(Control control, PopupMenu menu)
        {
            if (control == null) return;
            if (!attached.ContainsKey(control))
            {
                control.MouseUp += (s, e) =>
                {
                    PopupMenu m;
                    if (e.Button == MouseButtons.Right && attached.TryGetValue(control, out m) && m != null)
                        m.ShowPopup(control.PointToScreen(e.Location));
                };
                control.Disposed += (s, e) => attached.Remove(control);
            }
            attached[control] = menu;
        }
    }
}
