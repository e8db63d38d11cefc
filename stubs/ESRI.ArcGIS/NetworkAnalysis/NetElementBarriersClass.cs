// Stand-in for ArcGIS Engine (ESRI.ArcGIS.NetworkAnalysis.NetElementBarriersClass): barrier elements of one kind, given by
// their user class and feature IDs; a trace does not pass them.
using System.Collections.Generic;
using ESRI.ArcGIS.Geodatabase;

namespace ESRI.ArcGIS.NetworkAnalysis
{
    public class NetElementBarriersClass : INetElementBarriersGEN, INetElementBarriers
    {
        readonly HashSet<int> eids = new HashSet<int>();
        public INetwork Network { get; set; }
        public esriElementType ElementType { get; set; }

        public void SetBarriers(int userClassID, ref int[] userIDs)
        {
            var elements = Network as INetElements;
            foreach (int id in userIDs)
            {
                int eid = elements.GetEID(userClassID, id, 0, ElementType);
                if (eid > 0) eids.Add(eid);
            }
        }

        public bool IsBarrier(int EID) { return eids.Contains(EID); }
    }
}
