// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geometry.GeometryBagClass): a bag of geometries.
using System;
using System.Collections.Generic;
using System.Linq;
using NtsGeometry = NetTopologySuite.Geometries.Geometry;

namespace ESRI.ArcGIS.Geometry
{
    public class GeometryBagClass : GeometryBase, IGeometryBag, IGeometryCollection, IEnumGeometry
    {
        internal readonly List<GeometryBase> Items = new List<GeometryBase>();
        int next;
        // IEnumGeometry: the geometries one by one, null at the end.
        public int Count { get { return Items.Count; } }
        public IGeometry Next() { return next < Items.Count ? Items[next++] : null; }
        public void Reset() { next = 0; }
        public override esriGeometryType GeometryType { get { return esriGeometryType.esriGeometryBag; } }
        public override esriGeometryDimension Dimension
        {
            get { return Items.Count == 0 ? esriGeometryDimension.esriGeometryNoDimension : Items.Max(i => i.Dimension); }
        }
        public override void SetEmpty() { Items.Clear(); }
        internal override IEnumerable<PointClass> Vertices { get { return Items.SelectMany(i => i.Vertices); } }
        internal override NtsGeometry ToNts() { return NtsConvert.Factory.CreateGeometryCollection(Items.Select(i => i.ToNts()).ToArray()); }
        internal override GeometryBase Copy() { var g = CopyCommon(new GeometryBagClass()); g.Assign(this); return g; }
        internal override void Assign(GeometryBase other) { Items.Clear(); Items.AddRange(((GeometryBagClass)other).Items.Select(i => i.Copy())); }
        public int GeometryCount { get { return Items.Count; } }
        public IGeometry get_Geometry(int index) { return Items[index]; }
        public void AddGeometry(IGeometry inGeometry, ref object before, ref object after)
        {
            var g = (GeometryBase)inGeometry;
            if (before is int) Items.Insert((int)before, g); else if (after is int) Items.Insert((int)after + 1, g); else Items.Add(g);
        }
        public void AddGeometryCollection(IGeometryCollection newGeometries)
        {
            object missing = Type.Missing;
            for (int i = 0; i < newGeometries.GeometryCount; i++) AddGeometry(newGeometries.get_Geometry(i), ref missing, ref missing);
        }
        public void RemoveGeometries(int index, int count) { Items.RemoveRange(index, count); }
        /// <summary>
        /// This is an empty body because the stub caches nothing, whereas in ArcGIS the call tells
        /// the collection that its members were altered so that derived state such as its envelope
        /// is refreshed.
        /// </summary>
        public void GeometriesChanged() { }
    }
}
