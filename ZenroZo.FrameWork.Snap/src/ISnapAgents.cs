using System.Linq;


using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Controls;

using ZenroZo.FrameWork.Snap;

namespace ZenroZo.FrameWork.Snap
{
    //The delegate defines the signature of the method to be called when the snap environment need to reinitialize the agents from database
    //快照引擎重置快照代理
    public delegate void NeedReInitializeAgentsFromDBDelegate();


    /// <summary>
    /// Agents can be looked up and removed either by index or by ISnapAgent.Name.
    /// SnapToleranceUnit's UnitPixels returns the same instance.
    /// </summary>
    public interface ISnapAgentEnvironment
    {
        void AddSnapAgent(ISnapAgent agent);
        void ClearSnapAgent();
        ISnapAgent GetSnapAgent(int index);
        ISnapAgent GetSnapAgent(string name);
        void RemoveSnapAgent(string name);
        void RemoveSnapAgent(int index);
        bool SnapPoint(IPoint point);
        int SnapAgentCount { get; }
        double ConversionSize(double size);
        SnapToleranceUnit SnapToleranceUnit { get; set; }
        AxMapControl MapControl { get; set; }
        double SnapAgentTolerance { get; set; }
    }
}
