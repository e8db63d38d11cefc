/*
 * Declares the base snap agent contract, with a name, working state, on and off switches and a
 * Snap call, and a separate contract exposing feedback text.
 */
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Controls;

using ZenroZo.FrameWork.Snap;
namespace ZenroZo.FrameWork.Snap
{
    public interface ISnapAgent
    {
        string Name { get; }
        bool IsWorking { get; }
        bool Snap(IGeometry metry, IPoint snapPoint, double tolerance, double size);
        void TurnOn();
        void TurnOff();
    }

    public interface ISnapAgentFeedback
    {
        string SnapText { get; }
    }
}
