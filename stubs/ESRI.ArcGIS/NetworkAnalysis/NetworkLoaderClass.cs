// Stand-in for ArcGIS Engine (ESRI.ArcGIS.NetworkAnalysis.NetworkLoaderClass): makes a geometric network in a feature
// dataset from the line classes added as edges and the point classes added as junctions (see GeometricNetworkClass).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.NetworkAnalysis
{
    public class NetworkLoaderClass : INetworkLoader2, INetworkLoaderProps
    {
        readonly List<IFeatureClass> edges = new List<IFeatureClass>();
        readonly List<IFeatureClass> junctions = new List<IFeatureClass>();

        public string NetworkName { get; set; }
        public esriNetworkType NetworkType { get; set; }
        public IDatasetName FeatureDatasetName { get; set; }
        public bool PreserveEnabledValues { get; set; }
        public double SnapTolerance { get; set; }
        public string DefaultEnabledField { get { return "Enabled"; } }

        FeatureDatasetClass Dataset
        {
            get
            {
                var name = FeatureDatasetName as IName;
                var ds = name == null ? null : name.Open() as FeatureDatasetClass;
                if (ds == null) throw new COMException("The feature dataset of the new network is not set.");
                return ds;
            }
        }

        // The class by its name, with or without the owner prefix on either side (an extraction keeps the source's).
        static IFeatureClass Find(FeatureDatasetClass ds, string name)
        {
            return ds.get_ClassByName(name) ?? Enumerable.Range(0, ds.ClassCount).Select(ds.get_Class)
                .FirstOrDefault(c => string.Equals(MemoryWorkspace.Bare(((IDataset)c).Name), MemoryWorkspace.Bare(name), StringComparison.OrdinalIgnoreCase));
        }

        public esriNetworkLoaderFeatureClassCheck CanUseFeatureClass(string FeatureClassName)
        {
            var ds = Dataset;
            var fc = Find(ds, FeatureClassName);
            if (fc == null) return esriNetworkLoaderFeatureClassCheck.esriNLFCCNotInFeatureDataset;
            if (fc.ShapeType != esriGeometryType.esriGeometryPolyline && fc.ShapeType != esriGeometryType.esriGeometryPoint)
                return esriNetworkLoaderFeatureClassCheck.esriNLFCCInvalidShapeType;
            if (ds.Networks.Any(n => n.get_ClassByID(fc.FeatureClassID) != null))
                return esriNetworkLoaderFeatureClassCheck.esriNLFCCInAnotherNetwork;
            return esriNetworkLoaderFeatureClassCheck.esriNLFCCValid;
        }

        /// <summary>
        /// SourceSinkTable and SnapFeatureClass are not read here; in ArcObjects the latter decides
        /// whether this class's features may be moved by snapping.
        /// </summary>
        public void AddFeatureClass(string FeatureClassName, esriFeatureType FeatureType, object SourceSinkTable, bool SnapFeatureClass)
        {
            if (CanUseFeatureClass(FeatureClassName) != esriNetworkLoaderFeatureClassCheck.esriNLFCCValid)
                throw new COMException("The feature class " + FeatureClassName + " cannot join the network.");
            var ds = Dataset;
            var fc = Find(ds, FeatureClassName);
            if (FeatureType == esriFeatureType.esriFTSimpleEdge || FeatureType == esriFeatureType.esriFTComplexEdge) edges.Add(fc);
            else junctions.Add(fc);
        }

        /// <summary>
        /// NetworkType and PreserveEnabledValues are not read here, although ArcObjects builds the
        /// network according to them.
        /// </summary>
        public void LoadNetwork()
        {
            var ds = Dataset;
            if (string.IsNullOrEmpty(NetworkName)) throw new COMException("The new network has no name.");
            if (ds.Networks.Any(n => string.Equals(n.Name, NetworkName, StringComparison.OrdinalIgnoreCase)))
                throw new COMException("The network " + NetworkName + " already exists.");
            if (edges.Count == 0) throw new COMException("The network has no edge feature class.");
            ds.Networks.Add(new GeometricNetworkClass(NetworkName, edges, junctions, SnapTolerance));
        }
    }
}
