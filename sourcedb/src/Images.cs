using System.Drawing;
using System.IO;
using System.Reflection;

namespace sourcedb
{
    /// <summary>The BH symbol thumbnails embedded in this assembly, found by file name.</summary>
    public static class Images
    {
        /// <summary>
        /// The embedded image whose resource name ends with the file name (e.g. "xx.bmp"), or null
        /// when this assembly holds none of that name.
        /// </summary>
        public static Image GetBHImage(string fileName)
        {
            Assembly asm = typeof(Images).Assembly;
            foreach (string name in asm.GetManifestResourceNames())
            {
                if (name == fileName || name.EndsWith("." + fileName))
                {
                    using (Stream s = asm.GetManifestResourceStream(name))
                        return new Bitmap(Image.FromStream(s));
                }
            }
            return null;
        }
    }
}
