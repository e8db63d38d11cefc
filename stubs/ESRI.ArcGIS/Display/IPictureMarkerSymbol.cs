// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Display.IPictureMarkerSymbol / PictureMarkerSymbolClass): a
// marker showing a picture read from a file; drawn plainly as a marker of its size.
using System.IO;

namespace ESRI.ArcGIS.Display
{
    public interface IPictureMarkerSymbol : IMarkerSymbol
    {
        void CreateMarkerSymbolFromFile(esriIPictureType type, string Filename);
        IColor BitmapTransparencyColor { get; set; }
    }

    public class PictureMarkerSymbolClass : SymbolBase, IPictureMarkerSymbol, IMarkerSymbol
    {
        public PictureMarkerSymbolClass()
        {
            Color = ColorUtil.FromColor(System.Drawing.Color.Black);
            Size = 8;
        }

        /// <summary>The picture read by CreateMarkerSymbolFromFile.</summary>
        public System.Drawing.Image Picture { get; private set; }

        /// <summary>Reads the picture; a missing or unreadable file throws.</summary>
        public void CreateMarkerSymbolFromFile(esriIPictureType type, string Filename)
        {
            if (!File.Exists(Filename))
                throw new System.Runtime.InteropServices.COMException("The picture file " + Filename + " does not exist.");
            using (System.Drawing.Image img = System.Drawing.Image.FromFile(Filename))
                Picture = new System.Drawing.Bitmap(img);
        }

        public IColor BitmapTransparencyColor { get; set; }
        public IColor Color { get; set; }
        public double Size { get; set; }
        public double Angle { get; set; }
        public double XOffset { get; set; }
        public double YOffset { get; set; }

        protected override SymbolBase CloneSymbol()
        {
            return (SymbolBase)MemberwiseClone();
        }
    }
}
