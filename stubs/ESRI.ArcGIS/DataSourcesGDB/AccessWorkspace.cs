// Stand-in for ArcGIS Engine (ESRI.ArcGIS.DataSourcesGDB personal geodatabase workspaces): a personal geodatabase (.mdb)
// kept in its file, which (like every .mdb of this program, see stubs/OleDb) is an SQLite file: each table or feature class
// is an SQLite table of its attribute columns, the OID column (INTEGER PRIMARY KEY, or the rowid when there is none) and,
// for a feature class, a geometry column of WKB blobs; the table GDB_GeomColumns names each feature class's geometry
// column, its shape type (esriGeometryType) and whether it has Z; the table GDB_FeatureDatasets (DatasetName, TableName)
// names the feature dataset each feature class of one sits in. The file is read when the workspace is opened; changes
// are written back at once, or inside an edit session when it is stopped with saving; rows that another writes to the file
// are read again before the tables are next read (Sync). The table GDB_GeometricNetworks
// (NetworkName, DatasetName, TableName, FeatureType: an esriFeatureType, edge or junction) names the classes of each
// geometric network stored in a feature dataset; the network is made of them when the file is read. The table
// GDB_ObjectClasses (Name, AliasName) gives a class its alias name (read with the file).
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using Mono.Data.Sqlite;
using NetTopologySuite.IO;

namespace ESRI.ArcGIS.DataSourcesGDB
{
    public class AccessWorkspace : MemoryWorkspace
    {
        const string Meta = "GDB_GeomColumns";
        const string Groups = "GDB_FeatureDatasets";
        const string Nets = "GDB_GeometricNetworks";
        const string Classes = "GDB_ObjectClasses";
        static readonly HashSet<AccessWorkspace> pending = new HashSet<AccessWorkspace>();
        readonly HashSet<MemoryTable> dirty = new HashSet<MemoryTable>();
        // Per table as the file holds it: its name, OID column, column layout and OIDs.
        readonly Dictionary<MemoryTable, string> fileName = new Dictionary<MemoryTable, string>();
        readonly Dictionary<MemoryTable, string> oidColumn = new Dictionary<MemoryTable, string>();
        readonly Dictionary<MemoryTable, string> layout = new Dictionary<MemoryTable, string>();
        readonly Dictionary<MemoryTable, HashSet<int>> savedOids = new Dictionary<MemoryTable, HashSet<int>>();
        DateTime stamp;
        long length = -1;
        bool dropped;

        static AccessWorkspace()
        {
            AppDomain.CurrentDomain.ProcessExit += (s, e) => { lock (pending) foreach (var ws in pending.ToList()) ws.SaveAll(); };
        }

        internal AccessWorkspace(MemoryWorkspaceFactory factory, string path, IPropertySet props) : base(factory, path, props)
        {
            Load();
        }

        // The SQLite file that holds the workspace: the .mdb itself (a file geodatabase keeps one inside its folder).
        internal virtual string DataFile { get { return Path; } }

        SqliteConnection Connect()
        {
            var b = new DbConnectionStringBuilder();
            b["Data Source"] = DataFile;
            b["Synchronous"] = "Off";
            var c = new SqliteConnection(b.ConnectionString);
            c.Open();
            return c;
        }

        static string Q(string name) { return "\"" + name.Replace("\"", "\"\"") + "\""; }

        static SqliteCommand Command(SqliteConnection c, string sql, params object[] values)
        {
            var cmd = c.CreateCommand();
            cmd.CommandText = sql;
            foreach (var v in values) cmd.Parameters.Add(new SqliteParameter { Value = v });
            return cmd;
        }

        static void Exec(SqliteConnection c, string sql, params object[] values)
        {
            using (var cmd = Command(c, sql, values)) cmd.ExecuteNonQuery();
        }

        void Stamp()
        {
            var fi = new FileInfo(DataFile);
            fi.Refresh();
            stamp = fi.Exists ? fi.LastWriteTimeUtc : DateTime.MinValue;
            length = fi.Exists ? fi.Length : -1;
        }

        internal override bool Stale
        {
            get
            {
                var fi = new FileInfo(DataFile);
                return fi.Exists && (fi.LastWriteTimeUtc != stamp || fi.Length != length);
            }
        }

        // The .mdb (or a file geodatabase's folder) deleted.
        internal override bool Gone { get { return !File.Exists(Path) && !Directory.Exists(Path); } }

        internal override void Dropped()
        {
            dropped = true;
            lock (pending) pending.Remove(this);
        }

        // Reads every table and feature class of the file.
        void Load()
        {
            if (!File.Exists(DataFile) || new FileInfo(DataFile).Length == 0) { Stamp(); return; }
            try
            {
                using (var c = Connect())
                {
                    var geo = new Dictionary<string, Tuple<string, esriGeometryType, bool>>(StringComparer.OrdinalIgnoreCase);
                    var names = new List<string>();
                    using (var cmd = Command(c, "SELECT name FROM sqlite_master WHERE type='table' AND name NOT LIKE 'sqlite_%'"))
                    using (var r = cmd.ExecuteReader())
                        while (r.Read()) names.Add(r.GetString(0));
                    if (names.Any(n => string.Equals(n, Meta, StringComparison.OrdinalIgnoreCase)))
                    {
                        using (var cmd = Command(c, "SELECT TableName, FieldName, ShapeType, HasZ FROM " + Meta))
                        using (var r = cmd.ExecuteReader())
                            while (r.Read())
                                geo[Convert.ToString(r.GetValue(0))] = Tuple.Create(Convert.ToString(r.GetValue(1)), (esriGeometryType)Convert.ToInt32(r.GetValue(2)),
                                    !(r.GetValue(3) is DBNull) && Convert.ToInt32(r.GetValue(3)) != 0);
                    }
                    // Only these four GDB_ tables are kept out, and every other table of the file,
                    // whatever its name, is read as a user table or feature class. ArcGIS never
                    // lists its personal geodatabase system tables as datasets.
                    foreach (var n in names.Where(n => !string.Equals(n, Meta, StringComparison.OrdinalIgnoreCase) && !string.Equals(n, Groups, StringComparison.OrdinalIgnoreCase) && !string.Equals(n, Nets, StringComparison.OrdinalIgnoreCase) && !string.Equals(n, Classes, StringComparison.OrdinalIgnoreCase)))
                    {
                        Tuple<string, esriGeometryType, bool> g;
                        Tables.Add(LoadTable(c, n, geo.TryGetValue(n, out g) ? g : null));
                    }
                    if (names.Any(n => string.Equals(n, Groups, StringComparison.OrdinalIgnoreCase)))
                        using (var cmd = Command(c, "SELECT DatasetName, TableName FROM " + Groups))
                        using (var r = cmd.ExecuteReader())
                            while (r.Read())
                            {
                                string d = Convert.ToString(r.GetValue(0)), n = Convert.ToString(r.GetValue(1));
                                var t = Tables.FirstOrDefault(x => string.Equals(x.Name, n, StringComparison.OrdinalIgnoreCase));
                                if (t == null) continue;
                                t.Dataset = FeatureDatasets.FirstOrDefault(f => string.Equals(f.Name, d, StringComparison.OrdinalIgnoreCase));
                                if (t.Dataset == null) FeatureDatasets.Add(t.Dataset = new FeatureDatasetClass(this, d, null));
                            }
                    if (names.Any(n => string.Equals(n, Classes, StringComparison.OrdinalIgnoreCase)))
                        using (var cmd = Command(c, "SELECT Name, AliasName FROM " + Classes))
                        using (var r = cmd.ExecuteReader())
                            while (r.Read())
                            {
                                var t = Tables.FirstOrDefault(x => string.Equals(x.Name, Convert.ToString(r.GetValue(0)), StringComparison.OrdinalIgnoreCase));
                                if (t != null && !r.IsDBNull(1)) t.AlterAliasName(r.GetString(1));
                            }
                    if (names.Any(n => string.Equals(n, Nets, StringComparison.OrdinalIgnoreCase)))
                    {
                        var nets = new List<Tuple<string, string, string, int>>();
                        using (var cmd = Command(c, "SELECT NetworkName, DatasetName, TableName, FeatureType FROM " + Nets))
                        using (var r = cmd.ExecuteReader())
                            while (r.Read())
                                nets.Add(Tuple.Create(Convert.ToString(r.GetValue(0)), Convert.ToString(r.GetValue(1)), Convert.ToString(r.GetValue(2)), Convert.ToInt32(r.GetValue(3))));
                        foreach (var g in nets.GroupBy(x => x.Item1 + "\n" + x.Item2))
                        {
                            var ds = FeatureDatasets.FirstOrDefault(f => string.Equals(f.Name, g.First().Item2, StringComparison.OrdinalIgnoreCase));
                            if (ds == null) continue;
                            Func<bool, IEnumerable<IFeatureClass>> classes = edge => g.Where(x => ((esriFeatureType)x.Item4 == esriFeatureType.esriFTSimpleEdge || (esriFeatureType)x.Item4 == esriFeatureType.esriFTComplexEdge) == edge)
                                .Select(x => Tables.FirstOrDefault(t => string.Equals(t.Name, x.Item3, StringComparison.OrdinalIgnoreCase))).Where(t => t != null).Cast<IFeatureClass>();
                            ds.Networks.Add(new GeometricNetworkClass(g.First().Item1, classes(true).ToList(), classes(false).ToList(), 0));
                        }
                    }
                }
            }
            catch (SqliteException e)
            {
                // A COMException built from a message alone carries the generic E_FAIL HResult,
                // unlike ArcGIS, whose geodatabase errors carry their own error codes.
                throw new COMException("The personal geodatabase " + DataFile + " cannot be opened: " + e.Message);
            }
            Stamp();
        }

        static esriFieldType TypeOf(string declared, out int length)
        {
            length = 0;
            string d = (declared ?? "").ToUpperInvariant();
            int p = d.IndexOf('(');
            if (p >= 0)
            {
                int.TryParse(new string(d.Substring(p + 1).TakeWhile(char.IsDigit).ToArray()), out length);
                d = d.Substring(0, p).Trim();
            }
            if (d.Contains("SMALLINT") || d.Contains("BIT") || d.Contains("BOOL") || d == "BYTE") return esriFieldType.esriFieldTypeSmallInteger;
            if (d.Contains("INT") || d == "COUNTER" || d == "LONG") return esriFieldType.esriFieldTypeInteger;
            if (d.Contains("CHAR") || d.Contains("TEXT") || d.Contains("CLOB") || d == "MEMO" || d == "") { if (length == 0) length = 255; return esriFieldType.esriFieldTypeString; }
            if (d == "FLOAT" || d == "SINGLE") return esriFieldType.esriFieldTypeSingle;
            if (d.Contains("REAL") || d.Contains("DOUB") || d.Contains("NUMERIC") || d.Contains("DECIMAL") || d.Contains("CURRENCY")) return esriFieldType.esriFieldTypeDouble;
            if (d.Contains("DATE") || d.Contains("TIME")) return esriFieldType.esriFieldTypeDate;
            if (d.Contains("GUID")) return esriFieldType.esriFieldTypeGUID;
            return esriFieldType.esriFieldTypeBlob;
        }

        static string Declared(IField f)
        {
            switch (f.Type)
            {
                case esriFieldType.esriFieldTypeOID: return "INTEGER PRIMARY KEY";
                case esriFieldType.esriFieldTypeSmallInteger: return "SMALLINT";
                case esriFieldType.esriFieldTypeInteger: return "INTEGER";
                case esriFieldType.esriFieldTypeSingle: return "FLOAT";
                case esriFieldType.esriFieldTypeDouble: return "DOUBLE";
                case esriFieldType.esriFieldTypeDate: return "DATETIME";
                case esriFieldType.esriFieldTypeString:
                // An XML field is stored as TEXT and a GlobalID as GUID, and TypeOf maps these
                // back to String and GUID. A raster or other field falls to BLOB and comes back as
                // Blob. After the file is read again these fields have other types, whereas ArcGIS
                // keeps each field's type.
                case esriFieldType.esriFieldTypeXML: return "TEXT(" + (f.Length > 0 ? f.Length : 255) + ")";
                case esriFieldType.esriFieldTypeGUID:
                case esriFieldType.esriFieldTypeGlobalID: return "GUID";
                default: return "BLOB";
            }
        }

        MemoryTable LoadTable(SqliteConnection c, string name, Tuple<string, esriGeometryType, bool> geo)
        {
            var fields = new FieldsClass();
            string oidCol = null;
            var columns = new List<string>();
            using (var cmd = Command(c, "PRAGMA table_info(" + Q(name) + ")"))
            using (var r = cmd.ExecuteReader())
                while (r.Read())
                {
                    string col = Convert.ToString(r["name"]), decl = Convert.ToString(r["type"]);
                    int len;
                    var type = TypeOf(decl, out len);
                    var f = new FieldClass(); f.Name_2 = col; f.Length_2 = len;
                    if (geo != null && string.Equals(col, geo.Item1, StringComparison.OrdinalIgnoreCase))
                    {
                        var def = new GeometryDefClass(); def.GeometryType_2 = geo.Item2; def.HasZ_2 = geo.Item3;
                        f.Type_2 = esriFieldType.esriFieldTypeGeometry; f.GeometryDef_2 = def;
                    }
                    else if (oidCol == null && Convert.ToInt32(r["pk"]) == 1 && decl.ToUpperInvariant() == "INTEGER")
                    {
                        f.Type_2 = esriFieldType.esriFieldTypeOID; oidCol = col;
                    }
                    else f.Type_2 = type;
                    fields.AddField(f);
                    columns.Add(col);
                }
            if (oidCol == null)
            {
                // No INTEGER PRIMARY KEY column: the rowid serves as the OID.
                var oid = new FieldClass(); oid.Name_2 = "OBJECTID"; oid.Type_2 = esriFieldType.esriFieldTypeOID;
                fields.List.Insert(0, oid);
                columns.Insert(0, "rowid");
                oidCol = "rowid";
            }
            var t = new MemoryTable(this, name, fields, geo == null ? null : geo.Item1, esriFeatureType.esriFTSimple);
            fileName[t] = name;
            oidColumn[t] = oidCol;
            ReadRows(c, t, columns);
            layout[t] = Layout(t);
            return t;
        }

        // Reads a table's rows from the file (its columns, in the order of the table's fields) in place of those it held.
        void ReadRows(SqliteConnection c, MemoryTable t, List<string> columns)
        {
            int si = t.ShapeIndex, oi = t.OidIndex;
            var wkb = new WKBReader();
            var rows = new List<object[]>();
            using (var cmd = Command(c, "SELECT " + string.Join(", ", columns.Select(Q)) + " FROM " + Q(fileName[t])))
            using (var r = cmd.ExecuteReader())
                while (r.Read())
                {
                    var row = new object[columns.Count];
                    for (int i = 0; i < columns.Count; i++)
                    {
                        object v = r.IsDBNull(i) ? DBNull.Value : r.GetValue(i);
                        if (i == si)
                            row[i] = v is byte[] ? (object)(GeometryBase)NtsConvert.FromNts(wkb.Read((byte[])v), t.ShapeType) : DBNull.Value;
                        else if (i == oi)
                            row[i] = Convert.ToInt32(v);
                        else
                            row[i] = t.ToColumn(i, v);
                    }
                    rows.Add(row);
                    t.NextOid = Math.Max(t.NextOid, (int)row[oi] + 1);
                }
            t.Data.Clear();
            foreach (var dr in rows) t.Data.Rows.Add(dr);
            t.Data.AcceptChanges();
            savedOids[t] = new HashSet<int>(rows.Select(d => (int)d[oi]));
        }

        // The file written by another (an SQL update through the Oracle-side connection, which attaches it): the rows of
        // the tables read from it and not changed here since are read again, as a geodatabase shows what was committed. A file
        // whose tables are others than those read (a file copied over it) stays stale, to be read anew (MemoryWorkspaceFactory).
        internal override void Sync()
        {
            if (dropped || IsBeingEdited() || !Stale) return;
            using (var c = Connect())
            {
                var names = new List<string>();
                using (var cmd = Command(c, "SELECT name FROM sqlite_master WHERE type='table' AND name NOT LIKE 'sqlite_%' AND name NOT IN (?, ?, ?, ?)", Meta, Groups, Nets, Classes))
                using (var r = cmd.ExecuteReader())
                    while (r.Read()) names.Add(r.GetString(0));
                if (!new HashSet<string>(names, StringComparer.OrdinalIgnoreCase).SetEquals(fileName.Values)) return;
                foreach (var t in Tables.Where(x => fileName.ContainsKey(x) && !dirty.Contains(x)).ToList())
                {
                    int oi = t.OidIndex;
                    try { ReadRows(c, t, t.FieldList.List.Select((f, i) => i == oi ? oidColumn[t] : f.Name).ToList()); }
                    catch (SqliteException) { return; } // its columns are others than those read: read anew
                }
            }
            Stamp();
        }

        // The columns of a table as the file keeps them (a table whose fields changed is written anew).
        static string Layout(MemoryTable t)
        {
            return string.Join("|", t.FieldList.List.Select(f => f.Name + ":" + Declared(f)));
        }

        // Schema changes are written at once; row changes at once outside an edit session, else when it is stopped with
        // saving (or when the process ends, for rows an insert cursor added and never flushed).
        internal override void Created(MemoryTable t) { Save(t); }
        internal override void Changed(MemoryTable t)
        {
            dirty.Add(t);
            if (!IsBeingEdited()) Save(t);
        }
        internal override void Grouped(MemoryTable t)
        {
            using (var c = Connect())
            {
                Exec(c, "CREATE TABLE IF NOT EXISTS " + Groups + " (DatasetName TEXT(255), TableName TEXT(255))");
                Exec(c, "INSERT INTO " + Groups + " (DatasetName, TableName) VALUES (?, ?)", t.Dataset.Name, t.Name);
            }
            Stamp();
        }
        internal override void Inserted(MemoryTable t) { dirty.Add(t); lock (pending) pending.Add(this); }
        internal override void EditsSaved() { SaveAll(); }

        void SaveAll()
        {
            if (dropped || IsBeingEdited()) return;
            foreach (var t in dirty.ToList()) Save(t);
        }

        internal override void DeleteTable(MemoryTable t)
        {
            base.DeleteTable(t);
            dirty.Remove(t);
            string n;
            if (!fileName.TryGetValue(t, out n)) return;
            using (var c = Connect())
            {
                Exec(c, "DROP TABLE IF EXISTS " + Q(n));
                DropMeta(c, n);
            }
            fileName.Remove(t); layout.Remove(t); savedOids.Remove(t); oidColumn.Remove(t);
            Stamp();
        }

        internal override void RenameTable(MemoryTable t, string newName)
        {
            string n;
            if (!fileName.TryGetValue(t, out n)) return;
            using (var c = Connect())
            {
                Exec(c, "ALTER TABLE " + Q(n) + " RENAME TO " + Q(newName));
                if (HasMeta(c)) Exec(c, "UPDATE " + Meta + " SET TableName = ? WHERE TableName = ?", newName, n);
            }
            fileName[t] = newName;
            Stamp();
        }

        static bool HasMeta(SqliteConnection c)
        {
            using (var cmd = Command(c, "SELECT COUNT(*) FROM sqlite_master WHERE type='table' AND name=?", Meta)) return Convert.ToInt32(cmd.ExecuteScalar()) > 0;
        }

        static void DropMeta(SqliteConnection c, string table)
        {
            if (HasMeta(c)) Exec(c, "DELETE FROM " + Meta + " WHERE TableName = ?", table);
        }

        object FileValue(MemoryTable t, int i, object v)
        {
            if (v == null || v is DBNull) return DBNull.Value;
            if (i == t.ShapeIndex)
            {
                var def = t.FieldList.get_Field(i).GeometryDef;
                // Shapes go into the file as little-endian WKB with Z only when the class has Z,
                // and never with M. ArcGIS personal geodatabases keep shapes in the Esri shape
                // format and keep M values, so a measured class loses its measures here.
                return new WKBWriter(ByteOrder.LittleEndian, false, def != null && def.HasZ).Write(((GeometryBase)v).ToNts());
            }
            return v;
        }

        void Save(MemoryTable t)
        {
            if (dropped) return;
            dirty.Remove(t);
            int oi = t.OidIndex;
            string name = t.Name, lay = Layout(t), old;
            bool anew = !layout.TryGetValue(t, out old) || old != lay;
            using (var c = Connect())
            using (var tx = c.BeginTransaction())
            {
                if (anew)
                {
                    string was;
                    if (fileName.TryGetValue(t, out was)) { Exec(c, "DROP TABLE IF EXISTS " + Q(was)); DropMeta(c, was); }
                    Exec(c, "DROP TABLE IF EXISTS " + Q(name));
                    Exec(c, "CREATE TABLE " + Q(name) + " (" + string.Join(", ", t.FieldList.List.Select(f => Q(f.Name) + " " + Declared(f))) + ")");
                    DropMeta(c, name);
                    if (t.IsFeatureClass)
                    {
                        Exec(c, "CREATE TABLE IF NOT EXISTS " + Meta + " (TableName TEXT(255), FieldName TEXT(255), ShapeType INTEGER, HasZ INTEGER)");
                        var def = t.FieldList.get_Field(t.ShapeIndex).GeometryDef;
                        // Only the table, the shape column, the geometry type and a Z flag are
                        // recorded. No M flag and no spatial reference are stored or read back in
                        // this stub, whereas ArcGIS stores both for each feature class of a
                        // personal geodatabase.
                        Exec(c, "INSERT INTO " + Meta + " (TableName, FieldName, ShapeType, HasZ) VALUES (?, ?, ?, ?)", name, t.ShapeFieldName,
                            (int)t.ShapeType, def != null && def.HasZ ? 1 : 0);
                    }
                    fileName[t] = name;
                    oidColumn[t] = t.OIDFieldName;
                    savedOids[t] = new HashSet<int>();
                }
                var saved = savedOids[t];
                var cols = t.FieldList.List.Select((f, i) => i == oi ? oidColumn[t] : f.Name).ToList();
                string insert = "INSERT OR REPLACE INTO " + Q(name) + " (" + string.Join(", ", cols.Select(Q)) + ") VALUES (" + string.Join(", ", cols.Select(x => "?")) + ")";
                var now = new HashSet<int>();
                foreach (DataRow dr in t.Data.Rows)
                {
                    int oid = (int)dr[oi];
                    now.Add(oid);
                    if (anew || dr.RowState != DataRowState.Unchanged || !saved.Contains(oid))
                        Exec(c, insert, cols.Select((x, i) => FileValue(t, i, dr[i])).ToArray());
                }
                foreach (var gone in saved.Where(o => !now.Contains(o)))
                    Exec(c, "DELETE FROM " + Q(name) + " WHERE " + Q(oidColumn[t]) + " = ?", gone);
                tx.Commit();
                t.Data.AcceptChanges();
                savedOids[t] = now;
                layout[t] = lay;
            }
            Stamp();
        }
    }
}
