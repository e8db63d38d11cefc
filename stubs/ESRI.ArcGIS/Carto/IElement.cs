// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Carto.IElement): a graphic element: a geometry drawn with the
// element's own symbol.
using System.Runtime.InteropServices;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Carto
{
    [ComImport, Guid("8D9F0F1A-3C8F-11D1-87F2-0000F8751720"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IElement
    {
        IGeometry Geometry { get; set; }
        bool Locked { get; set; }
        void Draw(IDisplay Display, ITrackCancel TrackCancel);
        void QueryBounds(IDisplay Display, IEnvelope Bounds);
        bool HitTest(double X, double Y, double Tolerance);
        void Activate(IDisplay Display);
        void Deactivate();
        ITracker SelectionTracker { get; }
    }
}
