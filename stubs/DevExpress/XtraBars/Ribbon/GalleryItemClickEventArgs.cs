// Stand-in for DevExpress WinForms (DevExpress.XtraBars.Ribbon.GalleryItemClickEventArgs): the clicked gallery item.
using System;

namespace DevExpress.XtraBars.Ribbon
{
    public class GalleryItemClickEventArgs : EventArgs
    {
        public GalleryItemClickEventArgs(GalleryItem item)
        {
            Item = item;
        }

        public GalleryItem Item { get; private set; }
    }
}
