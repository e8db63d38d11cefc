// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Display.ICallout): a text background with a leader to an anchor
// point; the leader is left out when the text is within LeaderTolerance (points) of the anchor.
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Display
{
    public interface ICallout
    {
        IPoint AnchorPoint { get; set; }
        double LeaderTolerance { get; set; }
    }
}
