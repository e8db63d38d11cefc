// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geodatabase network weights): a weight by name; an edge's value is its feature's
// numeric field of that name, or its length when it has none (GeometricNetworkClass.WeightOf).
namespace ESRI.ArcGIS.Geodatabase
{
    public class NetWeightClass : INetWeight
    {
        readonly string name;
        internal NetWeightClass(string name) { this.name = name; }
        public string WeightName { get { return name; } }
    }
}
