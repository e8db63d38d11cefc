// Stand-in for DevExpress WinForms (DevExpress.XtraBars.Docking.DockManager): creates and keeps the dock panels of a form and docks them on it, inside its bars and ribbon and outside its filled content.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraBars.Docking
{
    /// <summary>
    /// Keeps every panel in Panels and the root ones in RootPanels. Adding a root panel also adds
    /// it to Panels and puts it on the form, unless it floats or already has a parent. Each control
    /// added to the form, and each EndInit, re-sorts the form's child indices through Arrange.
    /// </summary>
    public class DockManager : Component, ISupportInitialize
    {
        private readonly DockPanelCollection panels;
        private readonly DockPanelCollection rootPanels;
        private readonly List<string> topZIndexControls = new List<string>();
        private ContainerControl form;

        public DockManager()
        {
            panels = new DockPanelCollection(p => p.DockManager = this);
            rootPanels = new DockPanelCollection(p => { panels.Add(p); Place(p); });
        }

        public DockManager(IContainer container) : this()
        {
            if (container != null) container.Add(this);
        }

        public DockPanelCollection Panels { get { return panels; } }
        public DockPanelCollection RootPanels { get { return rootPanels; } }
        public List<string> TopZIndexControls { get { return topZIndexControls; } }

        public ContainerControl Form
        {
            get { return form; }
            set
            {
                if (form != null) form.ControlAdded -= Form_ControlAdded;
                form = value;
                if (form == null) return;
                form.ControlAdded += Form_ControlAdded;
                foreach (DockPanel p in rootPanels) Place(p);
            }
        }

        /// <summary>A new panel docked on the given side of the form.</summary>
        public DockPanel AddPanel(DockingStyle dock)
        {
            DockPanel panel = new DockPanel();
            panel.Name = "dockPanel" + (panels.Count + 1);
            rootPanels.Add(panel);
            panel.Dock = dock;
            Place(panel);
            return panel;
        }

        internal void RemovePanel(DockPanel panel)
        {
            panels.Remove(panel);
            rootPanels.Remove(panel);
        }

        private void Place(DockPanel panel)
        {
            // A floating panel is never put on any form or window in this stub, unlike DevExpress,
            // which shows floating panels in their own floating window.
            if (form == null || panel.Parent != null || panel.Dock == DockingStyle.Float) return;
            form.Controls.Add(panel);
        }

        private void Form_ControlAdded(object sender, ControlEventArgs e)
        {
            Arrange();
        }

        /// <summary>Docking goes from the last control to the first: bars, status bar and ribbon outermost, then the root panels (the first outermost), then the rest, with filled content innermost.</summary>
        private void Arrange()
        {
            if (form == null || arranging) return;
            arranging = true;
            form.SuspendLayout();
            try
            {
                List<Control> fills = new List<Control>();
                List<Control> others = new List<Control>();
                List<Control> bars = new List<Control>();
                foreach (Control c in form.Controls)
                {
                    if (c is DockPanel && rootPanels.Contains((DockPanel)c)) continue;
                    if (c is ToolStrip || c is DevExpress.XtraBars.Ribbon.RibbonControl) bars.Add(c);
                    else if (c.Dock == DockStyle.Fill) fills.Add(c);
                    else others.Add(c);
                }
                List<Control> order = new List<Control>(fills);
                order.AddRange(others);
                for (int i = rootPanels.Count - 1; i >= 0; i--)
                    if (rootPanels[i].Parent == form) order.Add(rootPanels[i]);
                order.AddRange(bars);
                for (int i = 0; i < order.Count; i++) form.Controls.SetChildIndex(order[i], i);
            }
            finally
            {
                form.ResumeLayout();
                arranging = false;
            }
        }

        private bool arranging;

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            Arrange();
        }
    }
}
