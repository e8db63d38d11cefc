// Stand-in for ArcGIS Engine ADF (ESRI.ArcGIS.ADF.COMSupport.OLE): converts a System.Drawing font to the
// OLE font (stdole.IFontDisp) that text symbols take.
using System.Drawing;

namespace ESRI.ArcGIS.ADF.COMSupport
{
    public static class OLE
    {
        public static stdole.IFontDisp GetIFontDispFromFont(Font font)
        {
            return Converter.ToStdFont(font);
        }
    }
}
