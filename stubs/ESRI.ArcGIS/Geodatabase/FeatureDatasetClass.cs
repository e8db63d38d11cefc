// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geodatabase feature datasets): a named group of feature classes of a workspace.
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Geodatabase
{
    public class FeatureDatasetClass : IFeatureDataset, IFeatureClassContainer, IGeoDataset, INetworkCollection
    {
        readonly MemoryWorkspace ws;
        string name;
        readonly ISpatialReference sr;
        internal FeatureDatasetClass(MemoryWorkspace ws, string name, ISpatialReference sr) { this.ws = ws; this.name = name; this.sr = sr; }

        List<MemoryTable> Members { get { return ws.Tables.Where(t => t.Dataset == this).ToList(); } }

        public IFeatureClass CreateFeatureClass(string Name, IFields Fields, UID CLSID, UID EXTCLSID, esriFeatureType FeatureType, string ShapeFieldName, string ConfigKeyword)
        {
            var t = (MemoryTable)ws.CreateFeatureClass(Name, Fields, CLSID, EXTCLSID, FeatureType, ShapeFieldName, ConfigKeyword);
            t.Dataset = this;
            ws.Grouped(t);
            return t;
        }
        public int ClassCount { get { return Members.Count; } }
        public IFeatureClass get_Class(int Index) { return Members[Index]; }
        public IFeatureClass get_ClassByName(string Name) { return Members.FirstOrDefault(t => string.Equals(t.Name, Name, System.StringComparison.OrdinalIgnoreCase)); }
        public IFeatureClass get_ClassByID(int ID) { return Members.FirstOrDefault(t => t.ObjectClassID == ID); }
        public IEnumFeatureClass Classes { get { return new EnumFeatureClassClass(Members.Cast<IFeatureClass>()); } }

        public string Name { get { return name; } }
        public IName FullName { get { return new FeatureDatasetNameClass(this); } }
        public string BrowseName { get { return name; } set { name = value; } }
        public esriDatasetType Type { get { return esriDatasetType.esriDTFeatureDataset; } }
        public string Category { get { return "Feature Dataset"; } }
        public IEnumDataset Subsets { get { return new EnumDatasetClass(Members.Cast<IDataset>()); } }
        public IWorkspace Workspace { get { return ws; } }
        public IPropertySet PropertySet { get { return null; } }
        public bool CanCopy() { return false; }
        public IDataset Copy(string copyName, IWorkspace copyWorkspace) { throw new COMException("Copy is not supported."); }
        public bool CanDelete() { return true; }
        public void Delete() { foreach (var t in Members) ws.DeleteTable(t); ws.FeatureDatasets.Remove(this); }
        public bool CanRename() { return true; }
        public void Rename(string Name) { name = Name; }
        public ISpatialReference SpatialReference { get { return sr; } }

        // INetworkCollection: the geometric networks loaded into the dataset (NetworkLoaderClass); opening one reads its
        // edges and junctions from the data as it is.
        internal readonly List<GeometricNetworkClass> Networks = new List<GeometricNetworkClass>();
        public int GeometricNetworkCount { get { return Networks.Count; } }
        public IGeometricNetwork get_GeometricNetwork(int Index) { var n = Networks[Index]; n.Build(); return n; }
        public IGeometricNetwork get_GeometricNetworkByName(string Name)
        {
            var n = Networks.FirstOrDefault(o => string.Equals(o.Name, Name, System.StringComparison.OrdinalIgnoreCase));
            if (n != null) n.Build();
            return n;
        }
        public IEnvelope Extent
        {
            get { var e = new EnvelopeClass(); foreach (var t in Members) e.Union(t.Extent); e.SpatialReference = sr; return e; }
        }
    }
}
