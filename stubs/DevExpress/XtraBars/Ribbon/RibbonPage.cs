// Stand-in for DevExpress WinForms (DevExpress.XtraBars.Ribbon.RibbonPage): one ribbon page (shown as a tab of the RibbonControl) holding page groups.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraBars.Ribbon
{
    public class RibbonPage : Component
    {
        private readonly RibbonPageGroupCollection groups;
        /// <summary>
        /// In this stub a page is a WinForms TabPage holding a FlowLayoutPanel of group boxes,
        /// unlike DevExpress, whose ribbon paints its pages itself.
        /// </summary>
        private readonly TabPage view = new TabPage();
        private readonly FlowLayoutPanel groupPanel = new FlowLayoutPanel();
        private string text = "";
        private bool visible = true;

        public RibbonPage()
        {
            groups = new RibbonPageGroupCollection(this);
            groupPanel.Dock = DockStyle.Fill;
            groupPanel.WrapContents = false;
            groupPanel.AutoScroll = true;
            view.Controls.Add(groupPanel);
        }

        public RibbonPage(string text) : this()
        {
            Text = text;
        }

        public string Name { get; set; }
        public object Tag { get; set; }
        public Image Image { get; set; }
        public RibbonPageGroupCollection Groups { get { return groups; } }
        public RibbonControl Ribbon { get; internal set; }

        public string Text
        {
            get { return text; }
            set { text = value ?? ""; view.Text = text; }
        }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; if (Ribbon != null) Ribbon.ShowPages(); }
        }

        internal TabPage View { get { return view; } }

        /// <summary>Lays the groups' boxes out on the page in order.</summary>
        internal void ShowGroups()
        {
            groupPanel.SuspendLayout();
            groupPanel.Controls.Clear();
            foreach (RibbonPageGroup g in groups)
            {
                g.Page = this;
                if (g.Visible) groupPanel.Controls.Add(g.View);
            }
            groupPanel.ResumeLayout();
        }

        public override string ToString()
        {
            return text;
        }
    }
}
