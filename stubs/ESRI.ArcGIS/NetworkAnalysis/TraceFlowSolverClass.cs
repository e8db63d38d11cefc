// Stand-in for ArcGIS Engine (ESRI.ArcGIS.NetworkAnalysis.TraceFlowSolverClass): traces over the plain network engine
// (GeometricNetworkClass) from edge flags. Barrier edges are not passed. No flow direction is kept, so the downstream and
// upstream methods trace as connected. A shortest path joins the flags in their order; each leg is the least sum of the
// edge weights (Dijkstra), the flag edges counted whole; a leg that can't be joined gives no elements and cost 0.
using System;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;

namespace ESRI.ArcGIS.NetworkAnalysis
{
    public class TraceFlowSolverClass : ITraceFlowSolverGEN, INetSolver, INetSolverWeights
    {
        IEdgeFlag[] origins = new IEdgeFlag[0];
        readonly Dictionary<esriElementType, INetElementBarriers> barriers = new Dictionary<esriElementType, INetElementBarriers>();

        public INetwork SourceNetwork { get; set; }
        public INetWeight FromToEdgeWeight { get; set; }
        public INetWeight ToFromEdgeWeight { get; set; }
        public INetElementBarriers get_ElementBarriers(esriElementType ElementType)
        {
            INetElementBarriers b;
            return barriers.TryGetValue(ElementType, out b) ? b : null;
        }
        public void set_ElementBarriers(esriElementType ElementType, INetElementBarriers Barriers) { barriers[ElementType] = Barriers; }

        public void PutEdgeOrigins(ref IEdgeFlag[] edgeOrigins) { origins = edgeOrigins ?? new IEdgeFlag[0]; }

        GeometricNetworkClass Net { get { return (GeometricNetworkClass)SourceNetwork; } }

        bool Barred(esriElementType type, int eid)
        {
            var b = get_ElementBarriers(type);
            return b != null && b.IsBarrier(eid);
        }

        List<int> OriginEdges()
        {
            return origins.Where(f => f != null).Select(f => Net.GetEID(f.UserClassID, f.UserID, f.UserSubID, esriElementType.esriETEdge)).Where(e => e > 0).ToList();
        }

        // Edges meeting at each junction.
        Dictionary<int, List<GeometricNetworkClass.Element>> Incident()
        {
            var at = Net.Junctions.ToDictionary(j => j.EID, j => new List<GeometricNetworkClass.Element>());
            foreach (var e in Net.Edges) { at[e.From].Add(e); at[e.To].Add(e); }
            return at;
        }

        void Reach(out HashSet<int> junctions, out HashSet<int> edges)
        {
            junctions = new HashSet<int>(); edges = new HashSet<int>();
            var at = Incident();
            var todo = new Queue<int>();
            foreach (int eid in OriginEdges())
            {
                if (Barred(esriElementType.esriETEdge, eid) || !edges.Add(eid)) continue;
                var e = Net.Edge(eid);
                todo.Enqueue(e.From); todo.Enqueue(e.To);
            }
            while (todo.Count > 0)
            {
                int j = todo.Dequeue();
                if (Barred(esriElementType.esriETJunction, j) || !junctions.Add(j)) continue;
                foreach (var e in at[j])
                {
                    if (Barred(esriElementType.esriETEdge, e.EID) || !edges.Add(e.EID)) continue;
                    todo.Enqueue(e.From == j ? e.To : e.From);
                }
            }
        }

        static IEnumNetEID Enum(IEnumerable<int> eids, esriElementType type) { return new EnumNetEIDClass(eids.OrderBy(e => e), type); }

        public void FindFlowElements(esriFlowMethod FlowMethod, esriFlowElements FlowElements, out IEnumNetEID junctionEIDs, out IEnumNetEID edgeEIDs)
        {
            HashSet<int> js, es;
            Reach(out js, out es);
            junctionEIDs = FlowElements == esriFlowElements.esriFEEdges ? Enum(new int[0], esriElementType.esriETJunction) : Enum(js, esriElementType.esriETJunction);
            edgeEIDs = FlowElements == esriFlowElements.esriFEJunctions ? Enum(new int[0], esriElementType.esriETEdge) : Enum(es, esriElementType.esriETEdge);
        }

        public void FindFlowUnreachedElements(esriFlowMethod FlowMethod, esriFlowElements FlowElements, ref IEnumNetEID junctionEIDs, ref IEnumNetEID edgeEIDs)
        {
            HashSet<int> js, es;
            Reach(out js, out es);
            var uj = Net.Junctions.Select(j => j.EID).Where(j => !js.Contains(j));
            var ue = Net.Edges.Select(e => e.EID).Where(e => !es.Contains(e));
            junctionEIDs = FlowElements == esriFlowElements.esriFEEdges ? Enum(new int[0], esriElementType.esriETJunction) : Enum(uj, esriElementType.esriETJunction);
            edgeEIDs = FlowElements == esriFlowElements.esriFEJunctions ? Enum(new int[0], esriElementType.esriETEdge) : Enum(ue, esriElementType.esriETEdge);
        }

        /// <summary>
        /// ShortestPathObjFn is not read, so every leg minimizes the summed weight, whereas
        /// ArcObjects can instead minimize the largest single edge weight (esriSPObjFnMinMax).
        /// </summary>
        public void FindPath(esriFlowMethod FlowMethod, esriShortestPathObjFn ShortestPathObjFn, out IEnumNetEID junctionEIDs, out IEnumNetEID edgeEIDs, int count, ref object[] segmentCosts)
        {
            var flags = OriginEdges();
            var allJ = new HashSet<int>(); var allE = new HashSet<int>();
            for (int leg = 0; leg < count && leg + 1 < flags.Count; leg++)
            {
                List<int> js, es;
                double cost = Leg(flags[leg], flags[leg + 1], out js, out es);
                if (segmentCosts != null && leg < segmentCosts.Length) segmentCosts[leg] = cost;
                allJ.UnionWith(js); allE.UnionWith(es);
            }
            if (segmentCosts != null)
                for (int i = 0; i < segmentCosts.Length; i++) if (segmentCosts[i] == null) segmentCosts[i] = 0.0;
            junctionEIDs = Enum(allJ, esriElementType.esriETJunction);
            edgeEIDs = Enum(allE, esriElementType.esriETEdge);
        }

        /// <summary>
        /// One weight serves both ways along an edge: the from-to weight, else the to-from one.
        /// ArcObjects applies each only for travel in its own direction.
        /// </summary>
        double W(GeometricNetworkClass.Element e) { return Net.WeightOf(e, FromToEdgeWeight ?? ToFromEdgeWeight); }

        // The least-weight way from edge a to edge b: the junctions and edges on it and its cost.
        double Leg(int a, int b, out List<int> js, out List<int> es)
        {
            js = new List<int>(); es = new List<int>();
            var ea = Net.Edge(a); var eb = Net.Edge(b);
            if (Barred(esriElementType.esriETEdge, a) || Barred(esriElementType.esriETEdge, b)) return 0;
            if (a == b) { es.Add(a); return W(ea); }
            var at = Incident();
            var dist = new Dictionary<int, double>(); var via = new Dictionary<int, GeometricNetworkClass.Element>();
            var open = new HashSet<int>();
            foreach (int j in new[] { ea.From, ea.To }) { dist[j] = 0; open.Add(j); }
            var done = new HashSet<int>();
            while (open.Count > 0)
            {
                int j = open.OrderBy(o => dist[o]).First();
                open.Remove(j);
                done.Add(j);
                if (j == eb.From || j == eb.To)
                {
                    es.Add(b);
                    for (int k = j; via.ContainsKey(k); )
                    {
                        var e = via[k];
                        es.Add(e.EID); js.Add(k);
                        k = e.From == k ? e.To : e.From;
                        if (!via.ContainsKey(k)) js.Add(k);
                    }
                    if (js.Count == 0) js.Add(j);
                    es.Add(a);
                    es = es.Distinct().ToList();
                    return es.Sum(e => W(Net.Edge(e)));
                }
                if (Barred(esriElementType.esriETJunction, j)) continue;
                foreach (var e in at[j])
                {
                    if (e.EID == a || e.EID == b || Barred(esriElementType.esriETEdge, e.EID)) continue;
                    int k = e.From == j ? e.To : e.From;
                    if (done.Contains(k)) continue;
                    double d = dist[j] + W(e);
                    double old;
                    if (!dist.TryGetValue(k, out old) || d < old) { dist[k] = d; via[k] = e; open.Add(k); }
                }
            }
            return 0;
        }
    }
}
