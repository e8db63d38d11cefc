// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geodatabase tables and feature classes): one in-memory table serving ITable and
// IFeatureClass. Attributes are kept in a System.Data.DataTable (where clauses through DataTable.Select); shapes are kept
// as geometries in their column and spatial filters go through NetTopologySuite. A line or polygon class of an SDE
// geodatabase also has ArcSDE's read-only shape measures, <shape>.LEN (and <shape>.AREA for polygons), last in its fields,
// worked out from each feature's shape; given with the fields of a new class, they are left to the geodatabase that makes it.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;
using NetTopologySuite.Geometries.Prepared;

namespace ESRI.ArcGIS.Geodatabase
{
    public class MemoryTable : ITable, IFeatureClass, IDataset, IGeoDataset, IClassSchemaEdit
    {
        internal readonly DataTable Data = new DataTable();
        internal readonly FieldsClass FieldList = new FieldsClass();
        internal readonly MemoryWorkspace Owner;
        internal FeatureDatasetClass Dataset;
        internal int NextOid = 1;
        string name;
        readonly string shapeField;
        readonly esriFeatureType featureType;
        readonly List<IField> measures = new List<IField>();
        static int classIds;
        /// <summary>
        /// Each class made in the process, in any workspace, takes the next number of this counter
        /// from 1, and it serves as both ObjectClassID and FeatureClassID; in ArcGIS these IDs come
        /// from the geodatabase, and classes it does not register, such as shapefiles, give -1.
        /// </summary>
        readonly int classId = ++classIds;

        internal MemoryTable(MemoryWorkspace owner, string name, IFields fields, string shapeFieldName, esriFeatureType featureType)
        {
            Owner = owner; this.name = name; this.featureType = featureType;
            for (int i = 0; i < fields.FieldCount; i++) if (!IsMeasure(fields.get_Field(i))) FieldList.AddField(fields.get_Field(i));
            if (!FieldList.List.Any(f => f.Type == esriFieldType.esriFieldTypeOID))
            {
                var oid = new FieldClass(); oid.Name_2 = "OBJECTID"; oid.Type_2 = esriFieldType.esriFieldTypeOID;
                FieldList.List.Insert(0, oid);
            }
            var geo = FieldList.List.FirstOrDefault(f => f.Type == esriFieldType.esriFieldTypeGeometry);
            if (geo != null) shapeField = geo.Name;
            if (geo != null && owner.Type == esriWorkspaceType.esriRemoteDatabaseWorkspace && (ShapeType == esriGeometryType.esriGeometryPolyline || ShapeType == esriGeometryType.esriGeometryPolygon))
                foreach (string m in ShapeType == esriGeometryType.esriGeometryPolygon ? new[] { ".AREA", ".LEN" } : new[] { ".LEN" })
                {
                    var f = new FieldClass(); f.Name_2 = shapeField + m; f.Type_2 = esriFieldType.esriFieldTypeDouble; f.Editable_2 = false;
                    measures.Add(f);
                }
            foreach (var f in FieldList.List) Data.Columns.Add(f.Name, ColumnType(f.Type));
            Data.PrimaryKey = new[] { Data.Columns[OIDFieldName] };
        }

        static Type ColumnType(esriFieldType t)
        {
            switch (t)
            {
                case esriFieldType.esriFieldTypeSmallInteger: return typeof(short);
                case esriFieldType.esriFieldTypeInteger:
                case esriFieldType.esriFieldTypeOID: return typeof(int);
                case esriFieldType.esriFieldTypeSingle: return typeof(float);
                case esriFieldType.esriFieldTypeDouble: return typeof(double);
                case esriFieldType.esriFieldTypeString:
                case esriFieldType.esriFieldTypeGUID:
                case esriFieldType.esriFieldTypeGlobalID:
                case esriFieldType.esriFieldTypeXML: return typeof(string);
                case esriFieldType.esriFieldTypeDate: return typeof(DateTime);
                default: return typeof(object);
            }
        }

        internal bool IsFeatureClass { get { return shapeField != null; } }
        internal int ShapeIndex { get { return shapeField == null ? -1 : FieldList.FindField(shapeField); } }
        internal int OidIndex { get { return FieldList.FindField(OIDFieldName); } }
        internal ISpatialReference ShapeSpatialReference
        {
            get { var f = ShapeIndex < 0 ? null : FieldList.get_Field(ShapeIndex); return f == null || f.GeometryDef == null ? null : f.GeometryDef.SpatialReference; }
        }

        // A value as the column keeps it: null for DBNull, numbers and dates converted, geometries copied.
        internal object ToColumn(int index, object value)
        {
            if (value == null || value is DBNull) return DBNull.Value;
            var col = Data.Columns[index];
            if (index == ShapeIndex)
            {
                var g = (GeometryBase)((IClone)value).Clone();
                g.SpatialReference = ShapeSpatialReference ?? g.SpatialReference;
                return g;
            }
            if (col.DataType == typeof(object) || col.DataType.IsInstanceOfType(value)) return value;
            if (value is string && ((string)value).Trim().Length == 0 && col.DataType != typeof(string)) return DBNull.Value;
            try { return Convert.ChangeType(value, col.DataType, CultureInfo.CurrentCulture); }
            catch (Exception e) { throw new COMException("The value type is incompatible with the field type (" + col.ColumnName + "): " + e.Message); }
        }

        static bool IsMeasure(IField f)
        {
            return f.Type == esriFieldType.esriFieldTypeDouble && !f.Editable && (f.Name.EndsWith(".LEN", StringComparison.OrdinalIgnoreCase) || f.Name.EndsWith(".AREA", StringComparison.OrdinalIgnoreCase));
        }

        // The value of the shape measure at this index after the stored fields.
        internal object Measure(int index, IGeometry shape)
        {
            var g = shape as GeometryBase;
            if (g == null) return DBNull.Value;
            return measures[index].Name.EndsWith(".AREA") ? g.ToNts().Area : g.ToNts().Length;
        }

        internal object FromColumn(int index, object value)
        {
            if (index == ShapeIndex && value is GeometryBase) return ((IClone)value).Clone();
            return value;
        }

        internal MemoryRow Fetch(int oid)
        {
            var dr = Data.Rows.Find(oid);
            if (dr == null) return null;
            var row = new MemoryRow(this) { Oid = oid };
            for (int i = 0; i < Data.Columns.Count; i++) row.Values[i] = FromColumn(i, dr[i]);
            return row;
        }

        internal void StoreRow(MemoryRow row)
        {
            DataRow dr;
            if (row.Oid < 0)
            {
                row.Oid = NextOid++;
                dr = Data.NewRow();
                Fill(dr, row);
                Data.Rows.Add(dr);
            }
            else
            {
                dr = Data.Rows.Find(row.Oid);
                if (dr == null) throw new COMException("The row " + row.Oid + " is not in " + name + ".");
                Fill(dr, row);
            }
            row.Values[OidIndex] = row.Oid;
        }

        void Fill(DataRow dr, MemoryRow row)
        {
            int oidIndex = OidIndex;
            for (int i = 0; i < Data.Columns.Count; i++)
                dr[i] = i == oidIndex ? (object)row.Oid : ToColumn(i, row.Values[i]);
        }

        internal void DeleteOid(int oid)
        {
            var dr = Data.Rows.Find(oid);
            if (dr != null) { Data.Rows.Remove(dr); Owner.Changed(this); }
        }

        // Inserts a buffer's values as a new row and gives its OID.
        internal int InsertValues(IRowBuffer buffer)
        {
            var row = new MemoryRow(this);
            for (int i = 0; i < FieldList.FieldCount; i++)
            {
                int j = buffer.Fields.FindField(FieldList.get_Field(i).Name);
                if (j >= 0 && i != OidIndex) row.Values[i] = buffer.get_Value(j);
            }
            StoreRow(row);
            return row.Oid;
        }

        // The OIDs of the rows a filter takes, in OID order or in the filter's ORDER BY order.
        internal List<int> Query(IQueryFilter filter)
        {
            Owner.Sync();
            // The filter's SubFields are not read, so every row comes back with all its values,
            // where ArcGIS fetches only the listed subfields.
            string where = filter == null ? "" : Translate(filter.WhereClause);
            string sort = "";
            var def = filter as IQueryFilterDefinition;
            if (def != null && !string.IsNullOrEmpty(def.PostfixClause))
            {
                string p = def.PostfixClause.Trim();
                // Only an ORDER BY postfix is kept; any other postfix clause is dropped, where
                // ArcGIS hands the clause on to the database's SQL.
                if (p.StartsWith("ORDER BY", StringComparison.OrdinalIgnoreCase)) sort = Translate(p.Substring(8).Trim());
            }
            DataRow[] rows;
            // The translated clause is read as a DataTable expression, not as the database's SQL,
            // so SQL that the database takes but DataTable.Select does not, such as functions
            // other than those Translate rewrites, fails here.
            try { rows = Data.Select(where, sort); }
            catch (Exception e) { throw new COMException("An invalid SQL statement was used: " + filter.WhereClause + " (" + e.Message + ")"); }
            IEnumerable<DataRow> result = rows;
            var sf = filter as ISpatialFilter;
            if (sf != null && sf.Geometry != null && ShapeIndex >= 0)
            {
                var test = Relation(sf);
                int si = ShapeIndex;
                result = rows.Where(r => r[si] is GeometryBase && test((GeometryBase)r[si]));
            }
            int oi = OidIndex;
            return result.Select(r => (int)r[oi]).ToList();
        }

        // The test of a spatial filter: the filter's geometry related to each row's shape as esriSpatialRelEnum says.
        static Func<GeometryBase, bool> Relation(ISpatialFilter sf)
        {
            // The filter geometry's coordinates are used as they are, with no projection into the
            // class's spatial reference, which ArcGIS does when the two differ.
            var q = NtsConvert.ToNts(sf.Geometry);
            var pq = PreparedGeometryFactory.Prepare(q);
            var qe = q.EnvelopeInternal;
            switch (sf.SpatialRel)
            {
                case esriSpatialRelEnum.esriSpatialRelEnvelopeIntersects:
                case esriSpatialRelEnum.esriSpatialRelIndexIntersects:
                    return g => qe.Intersects(g.ToNts().EnvelopeInternal);
                case esriSpatialRelEnum.esriSpatialRelTouches: return g => pq.Touches(g.ToNts());
                case esriSpatialRelEnum.esriSpatialRelOverlaps: return g => pq.Overlaps(g.ToNts());
                case esriSpatialRelEnum.esriSpatialRelCrosses: return g => pq.Crosses(g.ToNts());
                case esriSpatialRelEnum.esriSpatialRelWithin: return g => pq.Within(g.ToNts());
                case esriSpatialRelEnum.esriSpatialRelContains: return g => pq.Contains(g.ToNts());
                case esriSpatialRelEnum.esriSpatialRelRelation:
                {
                    string pattern = sf.SpatialRelDescription ?? "";
                    int q1 = pattern.IndexOf('\''), q2 = pattern.LastIndexOf('\'');
                    if (q1 >= 0 && q2 > q1) pattern = pattern.Substring(q1 + 1, q2 - q1 - 1);
                    return g => q.Relate(g.ToNts(), pattern.Trim());
                }
                default: return g => pq.Intersects(g.ToNts());
            }
        }

        // Oracle's TO_DATE(<field>, '<format>') and cast('<text>' as date), as ArcSDE hands them to Oracle.
        static readonly Regex OracleDate = new Regex(@"\G(?:to_date\s*\(\s*([^,()']+?)\s*,\s*'[^']*'\s*\)|cast\s*\(\s*'([^']*)'\s*as\s+date\s*\))", RegexOptions.IgnoreCase);

        // A where clause in the form DataTable.Select reads: "quoted" field names become [bracketed] ones, length() becomes LEN(),
        // TO_DATE(<field>, ...) the field's text as a date, cast('<text>' as date) a #date# literal (see CastDate).
        internal static string Translate(string where)
        {
            if (string.IsNullOrEmpty(where)) return "";
            var sb = new StringBuilder();
            bool inString = false;
            Match m;
            for (int i = 0; i < where.Length; i++)
            {
                char c = where[i];
                if (!inString && (i == 0 || !(char.IsLetterOrDigit(where[i - 1]) || where[i - 1] == '_')) && (m = OracleDate.Match(where, i)).Success)
                {
                    sb.Append(m.Groups[1].Success ? "CONVERT(" + Translate(m.Groups[1].Value) + ", 'System.DateTime')" : CastDate(m));
                    i += m.Length - 1;
                    continue;
                }
                if (c == '\'') { inString = !inString; sb.Append(c); }
                else if (c == '"' && !inString)
                {
                    int end = where.IndexOf('"', i + 1);
                    if (end < 0) { sb.Append(c); continue; }
                    sb.Append('[').Append(where, i + 1, end - i - 1).Append(']');
                    i = end;
                }
                else if (!inString && string.Compare(where, i, "length(", 0, 7, StringComparison.OrdinalIgnoreCase) == 0 && (i == 0 || !(char.IsLetterOrDigit(where[i - 1]) || where[i - 1] == '_')))
                {
                    // SQL's length() is LEN() in DataTable expressions.
                    sb.Append("LEN(");
                    i += 6;
                }
                else sb.Append(c);
            }
            return sb.ToString();
        }

        // The cast's text as Oracle reads it: the server's default date format DD-MON-RR (months 1月 … 12月; two-digit years as
        // RR reads them: this century's 00-49, the next's once the year ends in 50-99, and the 50-99 before them), or a plain
        // date text (yyyy-mm-dd). Other text is left as it is, and the statement fails as Oracle's does.
        static string CastDate(Match m)
        {
            var zh = (CultureInfo)new CultureInfo("zh-CN").Clone();
            int y = DateTime.Today.Year;
            zh.DateTimeFormat.Calendar.TwoDigitYearMax = y / 100 * 100 + (y % 100 < 50 ? 49 : 149);
            DateTime d;
            string text = m.Groups[2].Value.Trim();
            if (!DateTime.TryParseExact(text, "dd-MMM-yy", zh, DateTimeStyles.None, out d) && !DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out d)) return m.Value;
            return "#" + d.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "#";
        }

        // IClass
        public IFields Fields
        {
            get
            {
                if (measures.Count == 0) return FieldList;
                var all = new FieldsClass(); all.List.AddRange(FieldList.List); all.List.AddRange(measures);
                return all;
            }
        }
        public int FindField(string Name) { return Fields.FindField(Name); }
        public bool HasOID { get { return true; } }
        public string OIDFieldName { get { return FieldList.List.First(f => f.Type == esriFieldType.esriFieldTypeOID).Name; } }
        public void AddField(IField Field)
        {
            if (FieldList.FindField(Field.Name) >= 0) throw new COMException("The field " + Field.Name + " already exists.");
            FieldList.AddField(Field);
            Data.Columns.Add(Field.Name, ColumnType(Field.Type));
            Owner.Changed(this);
        }
        public void DeleteField(IField Field)
        {
            int i = FieldList.FindField(Field.Name);
            if (i < 0) return;
            FieldList.List.RemoveAt(i);
            Data.Columns.RemoveAt(i);
            Owner.Changed(this);
        }

        // ITable
        public IRow CreateRow() { var r = new MemoryRow(this); StoreRow(r); Owner.Changed(this); return r; }
        public IRow GetRow(int OID)
        {
            Owner.Sync();
            var r = Fetch(OID);
            if (r == null) throw new COMException("A row with this OID (" + OID + ") cannot be found.");
            return r;
        }
        /// <summary>
        /// Recycling is not passed to the cursor here or in any other Search, Update or GetFeatures
        /// method, where an ArcGIS recycling cursor hands back the same row object on each NextRow
        /// with new values.
        /// </summary>
        public ICursor GetRows(object oids, bool Recycling) { return new MemoryCursor(this, ((Array)oids).Cast<object>().Select(Convert.ToInt32).ToList()); }
        public IRowBuffer CreateRowBuffer() { return new MemoryRow(this); }
        public void UpdateSearchedRows(IQueryFilter QueryFilter, IRowBuffer buffer)
        {
            foreach (var oid in Query(QueryFilter))
            {
                var row = Fetch(oid);
                for (int i = 0; i < buffer.Fields.FieldCount; i++)
                {
                    var v = buffer.get_Value(i);
                    int j = FindField(buffer.Fields.get_Field(i).Name);
                    if (j >= 0 && j != OidIndex && !(v is DBNull) && v != null) row.Values[j] = v;
                }
                StoreRow(row);
            }
            Owner.Changed(this);
        }
        public void DeleteSearchedRows(IQueryFilter QueryFilter)
        {
            foreach (var oid in Query(QueryFilter)) Data.Rows.Remove(Data.Rows.Find(oid));
            Owner.Changed(this);
        }
        public int RowCount(IQueryFilter QueryFilter) { return Query(QueryFilter).Count; }
        public ICursor Search(IQueryFilter QueryFilter, bool Recycling) { return new MemoryCursor(this, Query(QueryFilter)); }
        public ICursor Update(IQueryFilter QueryFilter, bool Recycling) { return new MemoryCursor(this, Query(QueryFilter)); }
        /// <summary>
        /// useBuffering is not passed to the cursor, where an ArcGIS buffered insert cursor may
        /// hold rows until Flush.
        /// </summary>
        public ICursor Insert(bool useBuffering) { return new MemoryCursor(this, new List<int>()); }
        /// <summary>
        /// Only selOption is read: selType and selectionContainer are ignored, where ArcGIS uses
        /// selType to choose an ID set, a snapshot or a hybrid selection.
        /// </summary>
        public ISelectionSet Select(IQueryFilter QueryFilter, esriSelectionType selType, esriSelectionOption selOption, IWorkspace selectionContainer)
        {
            var oids = selOption == esriSelectionOption.esriSelectionOptionEmpty ? new List<int>() : Query(QueryFilter);
            if (selOption == esriSelectionOption.esriSelectionOptionOnlyOne && oids.Count > 1) oids = oids.Take(1).ToList();
            return new MemorySelectionSet(this, oids);
        }

        // IObjectClass
        public int ObjectClassID { get { return classId; } }
        string alias;
        public string AliasName { get { return alias ?? name; } }
        public void AlterAliasName(string aliasName) { alias = aliasName; }
        // The class extension: the stand-in keeps none, so every class is a plain one.
        public object Extension { get { return null; } }
        // No relationship classes are kept in these workspaces.
        public IEnumRelationshipClass get_RelationshipClasses(esriRelRole role) { return new EnumRelationshipClassClass(new IRelationshipClass[0]); }

        // IFeatureClass
        public esriGeometryType ShapeType
        {
            get { var f = ShapeIndex < 0 ? null : FieldList.get_Field(ShapeIndex); return f == null || f.GeometryDef == null ? esriGeometryType.esriGeometryNull : f.GeometryDef.GeometryType; }
        }
        public esriFeatureType FeatureType { get { return featureType; } }
        public string ShapeFieldName { get { return shapeField; } }
        /// <summary>
        /// Only the SDE measures are found, so outside a remote database workspace this is null
        /// even for a class with Shape_Area or Shape_Length fields, which ArcGIS file and personal
        /// geodatabases give as the area and length fields.
        /// </summary>
        public IField AreaField { get { return measures.FirstOrDefault(f => f.Name.EndsWith(".AREA")); } }
        public IField LengthField { get { return measures.FirstOrDefault(f => f.Name.EndsWith(".LEN")); } }
        public IFeatureDataset FeatureDataset { get { return Dataset; } }
        public IFeature CreateFeature() { return (IFeature)CreateRow(); }
        public IFeature GetFeature(int ID) { return (IFeature)GetRow(ID); }
        public IFeatureCursor GetFeatures(object fids, bool Recycling) { return (IFeatureCursor)GetRows(fids, Recycling); }
        public IFeatureBuffer CreateFeatureBuffer() { return new MemoryRow(this); }
        public int FeatureCount(IQueryFilter QueryFilter) { return RowCount(QueryFilter); }
        IFeatureCursor IFeatureClass.Search(IQueryFilter filter, bool Recycling) { return new MemoryCursor(this, Query(filter)); }
        IFeatureCursor IFeatureClass.Update(IQueryFilter filter, bool Recycling) { return new MemoryCursor(this, Query(filter)); }
        IFeatureCursor IFeatureClass.Insert(bool useBuffering) { return new MemoryCursor(this, new List<int>()); }
        public int FeatureClassID { get { return classId; } }

        // IDataset
        public string Name { get { return name; } }
        public IName FullName { get { return new FeatureClassNameClass(this); } }
        public string BrowseName { get { return name; } set { name = value; } }
        public esriDatasetType Type { get { return IsFeatureClass ? esriDatasetType.esriDTFeatureClass : esriDatasetType.esriDTTable; } }
        public string Category { get { return IsFeatureClass ? "Feature Class" : "Table"; } }
        public IEnumDataset Subsets { get { return new EnumDatasetClass(new List<IDataset>()); } }
        public IWorkspace Workspace { get { return Owner; } }
        public IPropertySet PropertySet { get { return null; } }
        public bool CanCopy() { return false; }
        public IDataset Copy(string copyName, IWorkspace copyWorkspace) { throw new COMException("Copy is not supported."); }
        public bool CanDelete() { return true; }
        public void Delete() { Owner.DeleteTable(this); }
        public bool CanRename() { return true; }
        public void Rename(string Name) { Owner.RenameTable(this, Name); name = Name; }

        // IGeoDataset
        public ISpatialReference SpatialReference { get { return ShapeSpatialReference; } }
        public IEnvelope Extent
        {
            get
            {
                var env = new EnvelopeClass();
                int si = ShapeIndex;
                if (si >= 0) foreach (DataRow r in Data.Rows) if (r[si] is GeometryBase) env.Union(((GeometryBase)r[si]).Envelope);
                env.SpatialReference = SpatialReference;
                return env;
            }
        }
    }
}
