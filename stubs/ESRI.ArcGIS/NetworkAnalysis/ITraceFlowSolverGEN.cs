// Stand-in for ArcGIS Engine (ESRI.ArcGIS.NetworkAnalysis.ITraceFlowSolverGEN): traces and shortest paths from edge flags.
using ESRI.ArcGIS.Geodatabase;

namespace ESRI.ArcGIS.NetworkAnalysis
{
    public interface ITraceFlowSolverGEN
    {
        /// <summary>
        /// Only edge origins can be set here; ArcGIS also has PutJunctionOrigins for junction
        /// flags.
        /// </summary>
        void PutEdgeOrigins(ref IEdgeFlag[] edgeOrigins);
        void FindFlowElements(esriFlowMethod FlowMethod, esriFlowElements FlowElements, out IEnumNetEID junctionEIDs, out IEnumNetEID edgeEIDs);
        void FindFlowUnreachedElements(esriFlowMethod FlowMethod, esriFlowElements FlowElements, ref IEnumNetEID junctionEIDs, ref IEnumNetEID edgeEIDs);
        void FindPath(esriFlowMethod FlowMethod, esriShortestPathObjFn ShortestPathObjFn, out IEnumNetEID junctionEIDs, out IEnumNetEID edgeEIDs, int count, ref object[] segmentCosts);
    }
}
