using System;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;

namespace MarkerLib.Classes
{
    public partial class SymbolService
    {
        /// <summary>
        /// A display transformation for drawing a preview on an image of width x height pixels:
        /// one map unit per pixel, the map extent 0..width by 0..height filling the device frame.
        /// </summary>
        public static ITransformation CreateTranformationFromHDC(IntPtr hdc, int width, int height)
        {
            IEnvelope env = new EnvelopeClass();
            env.PutCoords(0, 0, width, height);
            tagRECT frame = new tagRECT();
            frame.left = 0;
            frame.top = 0;
            frame.right = width;
            frame.bottom = height;
            IDisplayTransformation trans = new DisplayTransformationClass();
            trans.VisibleBounds = env;
            trans.Bounds = env;
            trans.DeviceFrame = frame;
            return trans as ITransformation;
        }
    }
}
