// Stand-in for DevExpress WinForms (DevExpress.XtraBars.Helpers.SkinHelper): fills a gallery with one item per registered skin; clicking one makes it the application's skin.
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.XtraBars.Ribbon;

namespace DevExpress.XtraBars.Helpers
{
    public static class SkinHelper
    {
        public static void InitSkinGalleryDropDown(GalleryDropDown galleryDropDown)
        {
            foreach (SkinContainer skin in SkinManager.Default.Skins)
            {
                GalleryItem item = new GalleryItem(null, skin.SkinName, skin.SkinName);
                item.Tag = skin.SkinName;
                galleryDropDown.GalleryItems.Add(item);
            }
            galleryDropDown.GalleryItemClick += (s, e) =>
            {
                string name = e.Item.Tag as string;
                if (name != null) UserLookAndFeel.Default.SetSkinStyle(name);
            };
        }
    }
}
