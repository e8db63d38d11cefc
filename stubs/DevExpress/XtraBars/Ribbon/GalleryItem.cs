// Stand-in for DevExpress WinForms (DevExpress.XtraBars.Ribbon.GalleryItem): one item of a gallery (caption, hint, image, tag).
using System.Drawing;

namespace DevExpress.XtraBars.Ribbon
{
    public class GalleryItem
    {
        public GalleryItem()
        {
        }

        public GalleryItem(Image image, string caption, string hint)
        {
            Image = image;
            Caption = caption;
            Hint = hint;
        }

        public string Caption { get; set; } = "";
        public string Hint { get; set; } = "";
        public Image Image { get; set; }
        public object Tag { get; set; }
    }
}
