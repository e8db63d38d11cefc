// Stand-in for DevExpress WinForms (DevExpress.XtraBars.Ribbon.GalleryDropDown): a popup menu showing gallery items; a click on one raises GalleryItemClick.
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraBars.Ribbon
{
    public class GalleryDropDown : PopupMenu
    {
        /// <summary>
        /// Gallery items here are a flat list shown as plain menu entries after the menu's links,
        /// rebuilt at each opening. DevExpress shows them inside the drop-down as a gallery,
        /// grouped under Gallery.Groups.
        /// </summary>
        private readonly List<GalleryItem> items = new List<GalleryItem>();

        public GalleryDropDown()
        {
            View.Opening += (s, e) => ShowItems();
        }

        public GalleryDropDown(IContainer container) : this()
        {
            if (container != null) container.Add(this);
        }

        /// <summary>The gallery's items, in order.</summary>
        public List<GalleryItem> GalleryItems { get { return items; } }

        public event GalleryItemClickEventHandler GalleryItemClick;

        /// <summary>Raises GalleryItemClick for item.</summary>
        private void PerformGalleryItemClick(GalleryItem item)
        {
            GalleryItemClick?.Invoke(this, new GalleryItemClickEventArgs(item));
        }

        private void ShowItems()
        {
            for (int i = View.Items.Count - 1; i >= 0; i--)
                if (View.Items[i].Tag is GalleryItem) View.Items.RemoveAt(i);
            foreach (GalleryItem item in items)
            {
                GalleryItem clicked = item;
                ToolStripMenuItem menuItem = new ToolStripMenuItem(item.Caption, item.Image, (s, e) => PerformGalleryItemClick(clicked));
                menuItem.ToolTipText = item.Hint;
                menuItem.Tag = item;
                View.Items.Add(menuItem);
            }
        }
    }
}
