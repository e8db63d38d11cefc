// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geodatabase rows and features): a row of an in-memory table, its values held
// until Store writes them to the table.
using System;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Geodatabase
{
    public class MemoryRow : IFeature, IFeatureBuffer
    {
        internal readonly MemoryTable T;
        internal readonly object[] Values;
        internal int Oid = -1;

        internal MemoryRow(MemoryTable table)
        {
            T = table;
            Values = new object[table.FieldList.FieldCount];
            for (int i = 0; i < Values.Length; i++)
            {
                var d = table.FieldList.get_Field(i).DefaultValue;
                Values[i] = d ?? DBNull.Value;
            }
        }

        public object this[int Index]
        {
            get { return get_Value(Index); }
            set { set_Value(Index, value); }
        }

        public object get_Value(int Index)
        {
            if (Index == T.OidIndex) return Oid < 0 ? (object)DBNull.Value : Oid;
            if (Index >= Values.Length) return T.Measure(Index - Values.Length, Shape);
            return Values[Index] ?? DBNull.Value;
        }
        public void set_Value(int Index, object Value)
        {
            if (Index < 0 || Index >= Values.Length) throw new ArgumentOutOfRangeException("Index");
            Values[Index] = T.ToColumn(Index, Value);
        }
        public IFields Fields { get { return T.Fields; } }
        public bool HasOID { get { return true; } }
        public int OID { get { return Oid; } }
        public ITable Table { get { return T; } }
        public IObjectClass Class { get { return T; } }
        /// <summary>
        /// Buffers from CreateRowBuffer or CreateFeatureBuffer are this class, so Store on one adds
        /// a row with the next OID; an ArcGIS row buffer has no Store and is written through a
        /// cursor or UpdateSearchedRows.
        /// </summary>
        public void Store() { T.StoreRow(this); T.Owner.Changed(T); }
        public void Delete() { T.DeleteOid(Oid); }

        public IGeometry Shape
        {
            get { int i = T.ShapeIndex; return i < 0 ? null : Values[i] as IGeometry; }
            set { int i = T.ShapeIndex; if (i >= 0) Values[i] = T.ToColumn(i, value); }
        }
        public IGeometry ShapeCopy { get { var s = Shape as IClone; return s == null ? null : (IGeometry)s.Clone(); } }
        public IEnvelope Extent { get { var s = Shape; return s == null ? new EnvelopeClass() : s.Envelope; } }
        public esriFeatureType FeatureType { get { return T.FeatureType; } }
    }
}
