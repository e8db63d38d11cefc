// Stand-in for Steema TeeChart (Steema.TeeChart.Drawing.ImageMode): a setting the designer sets; the plain chart keeps it only.
namespace Steema.TeeChart.Drawing
{
    public enum ImageMode { Normal, Stretch, Tile, Center }
}
