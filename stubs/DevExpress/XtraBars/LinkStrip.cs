// Stand-in for DevExpress WinForms (part of the DevExpress.XtraBars stand-in, no DevExpress type): shows a BarItemLinkCollection as WinForms ToolStrip items (buttons, menu items, labels, edits, drop-downs, separators) and keeps them in step with the links and items.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    internal sealed class LinkStrip
    {
        private readonly ToolStripItemCollection target;
        private readonly BarItemLinkCollection links;
        private readonly bool inMenu;
        private readonly List<Action> unhook = new List<Action>();

        private LinkStrip(ToolStripItemCollection target, BarItemLinkCollection links, bool inMenu)
        {
            this.target = target;
            this.links = links;
            this.inMenu = inMenu;
        }

        /// <summary>Fills target with the links and refills it whenever the links change.</summary>
        public static void Bind(ToolStripItemCollection target, BarItemLinkCollection links, bool inMenu)
        {
            LinkStrip strip = new LinkStrip(target, links, inMenu);
            links.CollectionChanged += (s, e) => strip.Refill();
            strip.Refill();
        }

        private void Refill()
        {
            foreach (Action a in unhook) a();
            unhook.Clear();
            List<ToolStripItem> old = new List<ToolStripItem>();
            foreach (ToolStripItem i in target) old.Add(i);
            target.Clear();
            foreach (ToolStripItem i in old) i.Dispose();
            AddLinks(links);
        }

        private void AddLinks(BarItemLinkCollection source)
        {
            foreach (BarItemLink link in source)
            {
                if (link.BeginGroup && target.Count > 0)
                {
                    if (inMenu) target.Add(new ToolStripSeparator());
                    else target.Add(new ToolStripSeparator());
                }
                BarButtonGroup group = link.Item as BarButtonGroup;
                if (group != null)
                {
                    // A button group shows its own links in line; a change to them redraws this strip.
                    EventHandler h = (s, e) => Refill();
                    group.ItemLinks.CollectionChanged += h;
                    unhook.Add(() => group.ItemLinks.CollectionChanged -= h);
                    AddLinks(group.ItemLinks);
                    continue;
                }
                ToolStripItem view = link.Item.CreateView(link, inMenu);
                if (view == null) continue;
                BarItem item = link.Item;
                Action update = () => item.UpdateView(view);
                EventHandler changed = (s, e) => update();
                item.Changed += changed;
                unhook.Add(() => item.Changed -= changed);
                update();
                target.Add(view);
            }
        }
    }
}
