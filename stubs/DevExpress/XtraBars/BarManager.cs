// Stand-in for DevExpress WinForms (DevExpress.XtraBars.BarManager): owns the bars and items of a form, docks the bars on it as ToolStrips and raises ItemClick for any of its items.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    public class BarManager : Component, ISupportInitialize
    {
        private readonly Bars bars;
        private readonly BarItems items;
        private readonly BarManagerCategoryCollection categories = new BarManagerCategoryCollection();
        private readonly RepositoryItemCollection repositoryItems = new RepositoryItemCollection();
        private Control form;
        private Bar mainMenu;
        private Bar statusBar;

        public BarManager()
        {
            bars = new Bars(this);
            items = new BarItems(item => { item.Manager = this; if (item.Id == 0) item.Id = ++MaxItemId; });
        }

        public BarManager(IContainer container) : this()
        {
            if (container != null) container.Add(this);
        }

        public Bars Bars { get { return bars; } }
        public BarItems Items { get { return items; } }
        public BarManagerCategoryCollection Categories { get { return categories; } }
        public RepositoryItemCollection RepositoryItems { get { return repositoryItems; } }
        public int MaxItemId { get; set; }
        public bool AllowCustomization { get; set; } = true;
        public bool AllowQuickCustomization { get; set; } = true;
        public object Images { get; set; }
        public object LargeImages { get; set; }
        public DevExpress.XtraBars.Docking.DockManager DockManager { get; set; }
        /// <summary>The strips of the form where bars dock (kept as set: the stand-in docks its bars as ToolStrips).</summary>
        public List<BarDockControl> DockControls { get; } = new List<BarDockControl>();

        /// <summary>The form the bars dock on.</summary>
        public Control Form
        {
            get { return form; }
            set
            {
                form = value;
                foreach (Bar bar in bars) bar.Place();
            }
        }

        public Bar MainMenu
        {
            get { return mainMenu; }
            set { mainMenu = value; if (value != null) bars.Add(value); }
        }

        public Bar StatusBar
        {
            get { return statusBar; }
            set { statusBar = value; if (value != null) bars.Add(value); }
        }

        /// <summary>A bar name no bar of this manager has yet.</summary>
        public string GetNewBarName()
        {
            int n = bars.Count + 1;
            while (bars["Custom " + n] != null) n++;
            return "Custom " + n;
        }

        /// <summary>The next free item id.</summary>
        public int GetNewItemId()
        {
            return ++MaxItemId;
        }

        public event ItemClickEventHandler ItemClick;

        internal void RaiseItemClick(ItemClickEventArgs e)
        {
            ItemClick?.Invoke(this, e);
        }

        public void BeginUpdate()
        {
            if (form != null) form.SuspendLayout();
        }

        public void EndUpdate()
        {
            if (form != null) form.ResumeLayout();
        }

        public void BeginInit()
        {
        }

        /// <summary>The designer adds the form's other controls after setting Form: the bars' strips go back behind them,
        /// so that they dock at the form's edge and the filled content takes the rest.</summary>
        public void EndInit()
        {
            foreach (Bar bar in bars)
                if (form != null && bar.View.Parent == form) bar.View.SendToBack();
        }

        /// <summary>Shows menu when control is right-clicked.</summary>
        public void SetPopupContextMenu(Control control, PopupMenu menu)
        {
            PopupMenu.Attach(control, menu);
        }
    }
}
