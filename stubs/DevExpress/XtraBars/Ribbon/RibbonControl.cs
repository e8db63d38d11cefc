// Stand-in for DevExpress WinForms (DevExpress.XtraBars.Ribbon.RibbonControl): a ribbon docked on its form: an application button with its menu, the quick-access toolbar and page header links in a top row, and the pages as tabs holding their groups' buttons; a click on any of its items raises ItemClick.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars.Ribbon
{
    public class RibbonControl : Control, ISupportInitialize
    {
        private readonly BarItems items;
        private readonly RibbonPageCollection pages;
        private readonly RibbonPageCategoryCollection pageCategories;
        private readonly RepositoryItemCollection repositoryItems = new RepositoryItemCollection();
        private readonly RibbonQuickAccessToolbar toolbar = new RibbonQuickAccessToolbar();
        private readonly BarItemLinkCollection pageHeaderItemLinks = new BarItemLinkCollection();
        private readonly Panel header = new Panel();
        private readonly FlowLayoutPanel headerLeft = new FlowLayoutPanel();
        private readonly FlowLayoutPanel headerRight = new FlowLayoutPanel();
        private readonly ToolStrip appStrip = new ToolStrip();
        private readonly ToolStripDropDownButton appButton = new ToolStripDropDownButton();
        private readonly ToolStrip quickStrip = new ToolStrip();
        private readonly ToolStrip pageHeaderStrip = new ToolStrip();
        private readonly TabControl tabs = new TabControl();
        private object applicationButtonDropDownControl;
        private RibbonStatusBar statusBar;
        private bool showingPages;

        public RibbonControl()
        {
            items = new BarItems(item => { item.Ribbon = this; if (item.Id == 0) item.Id = ++MaxItemId; });
            pages = new RibbonPageCollection(this);
            pageCategories = new RibbonPageCategoryCollection(new RibbonPageCategory(pages));

            foreach (ToolStrip s in new[] { appStrip, quickStrip, pageHeaderStrip })
            {
                s.GripStyle = ToolStripGripStyle.Hidden;
                s.AutoSize = true;
                s.CanOverflow = false;
                s.RenderMode = ToolStripRenderMode.System;
                s.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;
            }
            appButton.Text = "\u2630";
            appButton.ShowDropDownArrow = false;
            appStrip.Items.Add(appButton);
            LinkStrip.Bind(quickStrip.Items, toolbar.ItemLinks, false);
            LinkStrip.Bind(pageHeaderStrip.Items, pageHeaderItemLinks, false);
            toolbar.ItemLinks.CollectionChanged += (s, e) => AddLinkedItems(toolbar.ItemLinks);
            pageHeaderItemLinks.CollectionChanged += (s, e) => AddLinkedItems(pageHeaderItemLinks);

            // The top row: application button and quick-access links from the left, page header links from the right.
            header.Dock = DockStyle.Top;
            header.Height = 25;
            headerLeft.Dock = DockStyle.Fill;
            headerLeft.WrapContents = false;
            headerRight.Dock = DockStyle.Right;
            headerRight.AutoSize = true;
            headerRight.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            headerRight.WrapContents = false;
            foreach (ToolStrip s in new[] { appStrip, quickStrip, pageHeaderStrip })
            {
                s.Dock = DockStyle.None;
                s.Margin = new Padding(0);
            }
            headerLeft.Controls.Add(appStrip);
            headerLeft.Controls.Add(quickStrip);
            headerRight.Controls.Add(pageHeaderStrip);
            header.Controls.Add(headerLeft);
            header.Controls.Add(headerRight);

            tabs.Dock = DockStyle.Fill;
            tabs.SelectedIndexChanged += (s, e) =>
            {
                if (!showingPages) SelectedPageChanged?.Invoke(this, EventArgs.Empty);
            };
            Controls.Add(tabs);
            Controls.Add(header);
            Dock = DockStyle.Top;
            // The height stays fixed at 120 here, while the DevExpress ribbon sizes itself to its
            // pages and groups.
            Height = 120;
        }

        public BarItems Items { get { return items; } }
        public RibbonPageCollection Pages { get { return pages; } }
        public RibbonPageCategoryCollection PageCategories { get { return pageCategories; } }
        public RepositoryItemCollection RepositoryItems { get { return repositoryItems; } }
        public RibbonQuickAccessToolbar Toolbar { get { return toolbar; } }
        public BarItemLinkCollection PageHeaderItemLinks { get { return pageHeaderItemLinks; } }
        public int MaxItemId { get; set; }
        /// <summary>The menu the application button drops down (an ApplicationMenu or PopupMenu).</summary>
        public object ApplicationButtonDropDownControl
        {
            get { return applicationButtonDropDownControl; }
            set
            {
                applicationButtonDropDownControl = value;
                PopupMenu menu = value as PopupMenu;
                // Any value that is not a PopupMenu, such as a BackstageViewControl, leaves the
                // application button with no drop-down in this stub, while DevExpress shows it.
                if (menu != null)
                {
                    menu.Ribbon = this;
                    appButton.DropDown = menu.View;
                    menu.ItemLinks.CollectionChanged += (s, e) => AddLinkedItems(menu.ItemLinks);
                }
                else appButton.DropDown = null;
            }
        }

        public RibbonStatusBar StatusBar
        {
            get { return statusBar; }
            set { statusBar = value; if (value != null) value.Ribbon = this; }
        }

        public RibbonPage SelectedPage
        {
            get
            {
                TabPage tab = tabs.SelectedTab;
                foreach (RibbonPage p in pages) if (p.View == tab) return p;
                return null;
            }
            set { if (value != null && tabs.TabPages.Contains(value.View)) tabs.SelectedTab = value.View; }
        }

        public event ItemClickEventHandler ItemClick;
        public event EventHandler SelectedPageChanged;

        internal void RaiseItemClick(ItemClickEventArgs e)
        {
            ItemClick?.Invoke(this, e);
        }

        /// <summary>Shows the visible pages as tabs, in order.</summary>
        internal void ShowPages()
        {
            RibbonPage selected = SelectedPage;
            showingPages = true;
            try
            {
                tabs.SuspendLayout();
                tabs.TabPages.Clear();
                foreach (RibbonPage p in pages)
                {
                    p.Ribbon = this;
                    p.ShowGroups();
                    foreach (RibbonPageGroup g in p.Groups) AddLinkedItems(g.ItemLinks);
                    if (p.Visible) tabs.TabPages.Add(p.View);
                }
                tabs.ResumeLayout();
                if (selected != null && tabs.TabPages.Contains(selected.View)) tabs.SelectedTab = selected.View;
            }
            finally
            {
                showingPages = false;
            }
        }

        /// <summary>Items linked into the ribbon belong to it, so their clicks reach ItemClick.</summary>
        internal void AddLinkedItems(BarItemLinkCollection links)
        {
            foreach (BarItemLink l in links)
            {
                if (!items.Contains(l.Item)) items.Add(l.Item);
                BarSubItem sub = l.Item as BarSubItem;
                if (sub != null) AddLinkedItems(sub.ItemLinks);
                BarButtonGroup group = l.Item as BarButtonGroup;
                if (group != null) AddLinkedItems(group.ItemLinks);
            }
        }

        /// <summary>Shows menu when control is right-clicked.</summary>
        public void SetPopupContextMenu(Control control, PopupMenu menu)
        {
            if (menu != null && menu.Ribbon == null) menu.Ribbon = this;
            PopupMenu.Attach(control, menu);
        }

        /// <summary>
        /// BeginInit and EndInit do nothing in this stub, so changes made during initialization
        /// apply at once rather than being deferred until EndInit.
        /// </summary>
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
