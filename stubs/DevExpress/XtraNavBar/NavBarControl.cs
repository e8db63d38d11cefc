// Stand-in for DevExpress WinForms (DevExpress.XtraNavBar.NavBarControl): a scrolling WinForms panel that shows each group as a caption
// with, when expanded, its item links below (link label with the item's image); clicking a link raises the item's LinkClicked.
using System.Windows.Forms;

namespace DevExpress.XtraNavBar
{
    public class NavBarControl : Panel
    {
        private readonly NavBarGroupCollection groups = new NavBarGroupCollection();
        private int updating;

        public NavBarControl()
        {
            AutoScroll = true;
            groups.Changed += (s, e) => { if (updating == 0) Rebuild(); };
        }

        public NavBarGroupCollection Groups { get { return groups; } }

        public void BeginUpdate()
        {
            updating++;
        }

        public void EndUpdate()
        {
            if (updating > 0) updating--;
            if (updating == 0) Rebuild();
        }

        /// <summary>
        /// Each change clears the panel and rebuilds it from child Label and LinkLabel controls in
        /// this stub, unlike the DevExpress control, which paints its groups and links itself and
        /// has no such child controls.
        /// </summary>
        private void Rebuild()
        {
            SuspendLayout();
            Controls.Clear();
            int y = 0;
            foreach (NavBarGroup group in groups)
            {
                Label caption = new Label { Text = group.Caption, Left = 0, Top = y, Width = ClientSize.Width, Height = 22, Font = new System.Drawing.Font(Font, System.Drawing.FontStyle.Bold) };
                NavBarGroup g = group;
                caption.Click += (s, e) => g.Expanded = !g.Expanded;
                Controls.Add(caption);
                y += caption.Height;
                if (!group.Expanded) continue;
                foreach (NavBarItemLink link in group.ItemLinks)
                {
                    LinkLabel label = new LinkLabel { Text = link.Item.Caption, Left = 8, Top = y, Width = ClientSize.Width - 8, Height = 20 };
                    if (link.Item.SmallImage != null)
                    {
                        label.Image = link.Item.SmallImage;
                        label.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
                        label.Padding = new Padding(link.Item.SmallImage.Width + 2, 0, 0, 0);
                    }
                    NavBarItemLink l = link;
                    label.LinkClicked += (s, e) => l.Item.RaiseLinkClicked(l);
                    Controls.Add(label);
                    y += label.Height;
                }
            }
            ResumeLayout();
        }
    }
}
