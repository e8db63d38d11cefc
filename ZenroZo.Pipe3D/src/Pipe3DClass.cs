/*
 * Opens a 3D pipe view through static helpers. Each helper builds a new frmPipeScene2, gives it
 * the map control, and starts one of two display paths: an extent with a layer list and a cut-line
 * flag, or a feature list with or without a layer name. No form instance is kept between calls.
 */
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Geometry;

namespace ZenroZo.Pipe3D
{
    public class Pipe3DClass
    {
        public Pipe3DClass()
        {
        }

        public static void Show3D(ESRI.ArcGIS.Controls.IMapControlDefault pMapControl, ESRI.ArcGIS.Geometry.IGeometry pGeometry, bool bDrawCutLine, System.Collections.ArrayList arrLayers)
        {
            var f = new frmPipeScene2();
            f.MapControl = pMapControl;
            f.Extent = pGeometry;
            f.DrawLayersArray = arrLayers;
            // All view settings are assigned before Show3DView runs, so the view starts with the
            // extent, layers and cut-line flag already in place.
            f.DrawCutLine = bDrawCutLine;
            f.Show3DView();
        }

        public static void Show3D2(IMapControlDefault pMapControl, string strLyrName, System.Collections.ArrayList arrFeatures)
        {
            var f = new frmPipeScene2();
            f.MapControl = pMapControl;
            f.ShowFeatures3DView(strLyrName, arrFeatures);
        }

        public static void Show3D3(IMapControlDefault pMapControl, System.Collections.ArrayList arrFeatures)
        {
            var f = new frmPipeScene2();
            f.MapControl = pMapControl;
            f.ShowFeatures3DView(arrFeatures);
        }
    }
}
