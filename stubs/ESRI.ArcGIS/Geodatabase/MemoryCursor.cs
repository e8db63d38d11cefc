// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geodatabase cursors): search, update and insert cursors over an in-memory table.
using System.Collections.Generic;

namespace ESRI.ArcGIS.Geodatabase
{
    public class MemoryCursor : ICursor, IFeatureCursor
    {
        readonly MemoryTable t;
        readonly List<int> oids;
        int pos;
        MemoryRow current;
        bool inserted;

        internal MemoryCursor(MemoryTable table, List<int> oids) { t = table; this.oids = oids; }

        public IFields Fields { get { return t.FieldList; } }
        public int FindField(string Name) { return t.FindField(Name); }
        public IRow NextRow()
        {
            while (pos < oids.Count)
            {
                current = t.Fetch(oids[pos++]);
                if (current != null) return current;
            }
            current = null;
            return null;
        }
        public IFeature NextFeature() { return (IFeature)NextRow(); }
        public void UpdateRow(IRow Row) { Row.Store(); }
        public void UpdateFeature(IFeature Object) { Object.Store(); }
        public void DeleteRow() { if (current != null) current.Delete(); }
        public void DeleteFeature() { DeleteRow(); }
        /// <summary>
        /// InsertRow writes the row into the table at once, whatever useBuffering the cursor was
        /// made with. ArcGIS can hold a buffering insert cursor's rows until Flush or until the
        /// cursor is released. Here Flush only calls the owner's Changed for the table, and only
        /// when rows went in since the last flush.
        /// </summary>
        public object InsertRow(IRowBuffer buffer) { inserted = true; int oid = t.InsertValues(buffer); t.Owner.Inserted(t); return oid; }
        public object InsertFeature(IFeatureBuffer buffer) { return InsertRow(buffer); }
        public void Flush() { if (inserted) t.Owner.Changed(t); inserted = false; }
    }
}
