// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geodatabase geometric networks): a plain network engine. The edges are the
// features of the network's line classes; the junctions are their end points (end points within the snap tolerance are
// one junction), and a feature of a point class lying on a junction is that junction's feature. The topology is read
// from the classes' features when the network is opened (INetworkCollection), so it follows the data as it is then.
// No flow direction is kept: every trace follows the edges both ways.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Geodatabase
{
    public class GeometricNetworkClass : IGeometricNetwork, INetwork, INetElements, INetSchema, IFeatureClassContainer
    {
        internal class Element
        {
            public int EID;
            public int ClassID;
            public int UserID;
            public IFeature Feature;
            public double X, Y;           // a junction's place
            public int From, To;          // an edge's junctions (EIDs)
        }

        readonly string name;
        readonly List<IFeatureClass> edgeClasses;
        readonly List<IFeatureClass> junctionClasses;
        readonly double snap;
        internal readonly List<Element> Edges = new List<Element>();
        internal readonly List<Element> Junctions = new List<Element>();

        internal GeometricNetworkClass(string name, IEnumerable<IFeatureClass> edgeClasses, IEnumerable<IFeatureClass> junctionClasses, double snap)
        {
            this.name = name;
            this.edgeClasses = edgeClasses.ToList();
            this.junctionClasses = junctionClasses.ToList();
            this.snap = snap;
        }

        // Reads the edges and junctions from the classes' features.
        internal void Build()
        {
            Edges.Clear();
            Junctions.Clear();
            foreach (var fc in edgeClasses)
            {
                var cursor = fc.Search(null, false);
                for (var f = cursor.NextFeature(); f != null; f = cursor.NextFeature())
                {
                    var line = f.Shape as IPolyline;
                    if (line == null || line.IsEmpty) continue;
                    var e = new Element { EID = Edges.Count + 1, ClassID = fc.FeatureClassID, UserID = f.OID, Feature = f };
                    e.From = JunctionAt(line.FromPoint.X, line.FromPoint.Y).EID;
                    e.To = JunctionAt(line.ToPoint.X, line.ToPoint.Y).EID;
                    Edges.Add(e);
                }
            }
            foreach (var fc in junctionClasses)
            {
                var cursor = fc.Search(null, false);
                for (var f = cursor.NextFeature(); f != null; f = cursor.NextFeature())
                {
                    var p = f.Shape as IPoint;
                    if (p == null || p.IsEmpty) continue;
                    var j = JunctionAt(p.X, p.Y);
                    j.ClassID = fc.FeatureClassID;
                    j.UserID = f.OID;
                    j.Feature = f;
                }
            }
        }

        Element JunctionAt(double x, double y)
        {
            var j = Junctions.FirstOrDefault(o => Math.Abs(o.X - x) <= snap && Math.Abs(o.Y - y) <= snap);
            if (j == null)
            {
                j = new Element { EID = Junctions.Count + 1, X = x, Y = y };
                Junctions.Add(j);
            }
            return j;
        }

        internal Element Edge(int eid) { return eid >= 1 && eid <= Edges.Count ? Edges[eid - 1] : null; }
        internal Element Junction(int eid) { return eid >= 1 && eid <= Junctions.Count ? Junctions[eid - 1] : null; }

        // The value of an edge for a weight: the edge feature's numeric field of the weight's name, else its length.
        internal double WeightOf(Element edge, INetWeight weight)
        {
            if (weight != null)
            {
                int i = edge.Feature.Fields.FindField(weight.WeightName);
                double v;
                if (i >= 0 && double.TryParse(Convert.ToString(edge.Feature.get_Value(i)), out v)) return v;
            }
            return ((IPolyline)edge.Feature.Shape).Length;
        }

        // IGeometricNetwork
        public INetwork Network { get { return this; } }
        public string Name { get { return name; } }

        // INetwork
        public int EdgeCount { get { return Edges.Count; } }
        public int JunctionCount { get { return Junctions.Count; } }

        // INetElements
        public void QueryIDs(int EID, esriElementType ElementType, out int userClassID, out int userID, out int userSubID)
        {
            var e = ElementType == esriElementType.esriETEdge ? Edge(EID) : Junction(EID);
            if (e == null) throw new COMException("The network element " + EID + " does not exist.");
            userClassID = e.ClassID; userID = e.UserID; userSubID = 0;
        }
        public int GetEID(int userClassID, int userID, int userSubID, esriElementType ElementType)
        {
            var list = ElementType == esriElementType.esriETEdge ? Edges : Junctions;
            var e = list.FirstOrDefault(o => o.ClassID == userClassID && o.UserID == userID);
            return e == null ? 0 : e.EID;
        }

        // INetSchema
        public INetWeight get_WeightByName(string WeightName) { return new NetWeightClass(WeightName); }

        // IFeatureClassContainer
        List<IFeatureClass> Classes_ { get { return edgeClasses.Concat(junctionClasses).ToList(); } }
        public int ClassCount { get { return Classes_.Count; } }
        public IFeatureClass get_Class(int Index) { return Classes_[Index]; }
        public IFeatureClass get_ClassByName(string Name) { return Classes_.FirstOrDefault(c => string.Equals(((IDataset)c).Name, Name, StringComparison.OrdinalIgnoreCase)); }
        public IFeatureClass get_ClassByID(int ID) { return Classes_.FirstOrDefault(c => c.FeatureClassID == ID); }
        public IEnumFeatureClass Classes { get { return new EnumFeatureClassClass(Classes_); } }
    }
}
