// Stand-in for DevExpress WinForms (DevExpress.XtraBars.Ribbon.RibbonPageGroup): a captioned group of item links on a ribbon page, shown as a group box holding a tool strip.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraBars.Ribbon
{
    public class RibbonPageGroup : Component
    {
        private readonly RibbonPageGroupItemLinkCollection itemLinks;
        /// <summary>
        /// Each group is shown as a WinForms GroupBox holding a ToolStrip of its item links, unlike
        /// DevExpress, where the RibbonControl draws the groups itself.
        /// </summary>
        private readonly GroupBox view = new GroupBox();
        private readonly ToolStrip strip = new ToolStrip();
        private string text = "";
        private bool visible = true;

        public RibbonPageGroup()
        {
            itemLinks = new RibbonPageGroupItemLinkCollection(this);
            view.AutoSize = true;
            view.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            view.Padding = new Padding(3, 3, 3, 3);
            strip.GripStyle = ToolStripGripStyle.Hidden;
            strip.Dock = DockStyle.None;
            strip.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;
            strip.Location = new Point(3, 18);
            strip.AutoSize = true;
            strip.CanOverflow = false;
            strip.BackColor = SystemColors.Control;
            strip.RenderMode = ToolStripRenderMode.System;
            view.Controls.Add(strip);
            LinkStrip.Bind(strip.Items, itemLinks, false);
            itemLinks.CollectionChanged += (s, e) => { if (Page != null && Page.Ribbon != null) Page.Ribbon.AddLinkedItems(itemLinks); };
        }

        public RibbonPageGroup(string text) : this()
        {
            Text = text;
        }

        public string Name { get; set; }
        public object Tag { get; set; }
        /// <summary>
        /// Glyph is only stored here and never drawn, unlike DevExpress, which shows a group's
        /// image when the group is collapsed.
        /// </summary>
        public Image Glyph { get; set; }
        public RibbonPageGroupItemLinkCollection ItemLinks { get { return itemLinks; } }
        public RibbonPage Page { get; internal set; }
        public RibbonControl Ribbon { get { return Page == null ? null : Page.Ribbon; } }

        public string Text
        {
            get { return text; }
            set { text = value ?? ""; view.Text = text; }
        }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; if (Page != null) Page.ShowGroups(); }
        }

        internal Control View { get { return view; } }

        public override string ToString()
        {
            return text;
        }
    }
}
