// Stand-in for ArcGIS Engine (ESRI.ArcGIS.DataSourcesFile shapefile workspaces): a folder of shapefiles, each read into an
// in-memory table when first opened and written back through NetTopologySuite.IO.Esri.Shapefile when its rows change.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using NetTopologySuite.IO.Esri;
using NetTopologySuite.IO.Esri.Dbf;
using NetTopologySuite.IO.Esri.Shapefiles.Writers;
using NtsShapefile = NetTopologySuite.IO.Esri.Shapefile;

namespace ESRI.ArcGIS.DataSourcesFile
{
    public class ShapefileWorkspace : MemoryWorkspace
    {
        static readonly HashSet<ShapefileWorkspace> pending = new HashSet<ShapefileWorkspace>();
        readonly HashSet<MemoryTable> unsaved = new HashSet<MemoryTable>();

        static ShapefileWorkspace()
        {
            AppDomain.CurrentDomain.ProcessExit += (s, e) => { lock (pending) foreach (var ws in pending.ToList()) ws.SaveAll(); };
        }

        internal ShapefileWorkspace(MemoryWorkspaceFactory factory, string path) : base(factory, path, null) { }

        static string Strip(string name)
        {
            string ext = System.IO.Path.GetExtension(name);
            return ext.Equals(".shp", StringComparison.OrdinalIgnoreCase) || ext.Equals(".dbf", StringComparison.OrdinalIgnoreCase) ? System.IO.Path.GetFileNameWithoutExtension(name) : name;
        }

        internal override bool Gone { get { return !Directory.Exists(Path); } }

        internal override MemoryTable Find(string name)
        {
            name = Strip(name);
            var t = base.Find(name);
            // A class whose shapefile was deleted from the folder (by the program, before writing it anew) is gone.
            if (t != null && t.IsFeatureClass && !File.Exists(System.IO.Path.Combine(Path, t.Name + ".shp"))) { Tables.Remove(t); unsaved.Remove(t); t = null; }
            if (t != null) return t;
            string shp = System.IO.Path.Combine(Path, name + ".shp");
            // Only shapefiles are opened here. A standalone dBASE table (a .dbf with no .shp)
            // gives null, and a table that is not a feature class is never written, since Save
            // returns at once for it. ArcGIS shapefile workspaces also hold dBASE tables.
            if (!File.Exists(shp)) return null;
            t = Load(name, shp);
            Tables.Add(t);
            return t;
        }

        public override IEnumDataset get_Datasets(esriDatasetType DatasetType)
        {
            if (Directory.Exists(Path))
                foreach (var f in Directory.GetFiles(Path, "*.shp")) Find(System.IO.Path.GetFileNameWithoutExtension(f));
            return base.get_Datasets(DatasetType);
        }

        MemoryTable Load(string name, string shp)
        {
            using (var reader = NtsShapefile.OpenRead(shp))
            {
                var fields = new FieldsClass();
                var oid = new FieldClass(); oid.Name_2 = "FID"; oid.Type_2 = esriFieldType.esriFieldTypeOID; fields.AddField(oid);
                var kind = KindOf(reader.ShapeType);
                var def = new GeometryDefClass();
                def.GeometryType_2 = kind; def.HasZ_2 = reader.ShapeType.HasZ(); def.HasM_2 = reader.ShapeType.HasM();
                // Of the .prj text, only its first quoted string and whether it starts with PROJCS
                // are passed on here, whereas ArcGIS reads the full coordinate system definition
                // from the .prj.
                if (!string.IsNullOrEmpty(reader.Projection)) def.SpatialReference_2 = new SpatialReferenceClass(ProjectionName(reader.Projection), 0, reader.Projection.TrimStart().StartsWith("PROJCS", StringComparison.OrdinalIgnoreCase));
                var shape = new FieldClass(); shape.Name_2 = "Shape"; shape.Type_2 = esriFieldType.esriFieldTypeGeometry; shape.GeometryDef_2 = def; fields.AddField(shape);
                foreach (var df in reader.Fields)
                {
                    var f = new FieldClass(); f.Name_2 = df.Name; f.Length_2 = df.Length; f.Scale_2 = df.NumericScale;
                    switch (df.FieldType)
                    {
                        case DbfType.Numeric: f.Type_2 = df.NumericScale == 0 && df.Length < 10 ? esriFieldType.esriFieldTypeInteger : esriFieldType.esriFieldTypeDouble; break;
                        case DbfType.Float: f.Type_2 = esriFieldType.esriFieldTypeDouble; break;
                        case DbfType.Date: f.Type_2 = esriFieldType.esriFieldTypeDate; break;
                        default: f.Type_2 = esriFieldType.esriFieldTypeString; break;
                    }
                    fields.AddField(f);
                }
                var t = new MemoryTable(this, name, fields, "Shape", esriFeatureType.esriFTSimple);
                t.NextOid = 0;
                int si = t.ShapeIndex;
                while (reader.Read())
                {
                    var dr = t.Data.NewRow();
                    dr[t.OidIndex] = t.NextOid++;
                    var g = (GeometryBase)NtsConvert.FromNts(reader.Geometry, kind);
                    g.SpatialReference = t.ShapeSpatialReference;
                    dr[si] = reader.Geometry == null || reader.Geometry.IsEmpty ? (object)DBNull.Value : g;
                    foreach (var df in reader.Fields)
                    {
                        int i = t.FindField(df.Name);
                        dr[i] = t.ToColumn(i, df.Value);
                    }
                    t.Data.Rows.Add(dr);
                }
                return t;
            }
        }

        static string ProjectionName(string wkt)
        {
            int q1 = wkt.IndexOf('"'), q2 = q1 < 0 ? -1 : wkt.IndexOf('"', q1 + 1);
            return q2 > q1 ? wkt.Substring(q1 + 1, q2 - q1 - 1) : wkt;
        }

        static esriGeometryType KindOf(ShapeType st)
        {
            if (st.IsPoint()) return esriGeometryType.esriGeometryPoint;
            if (st.IsMultiPoint()) return esriGeometryType.esriGeometryMultipoint;
            if (st.IsPolyLine()) return esriGeometryType.esriGeometryPolyline;
            // A MultiPatch shapefile also comes out as polygons here, whereas ArcGIS reads it as a
            // multipatch class.
            return esriGeometryType.esriGeometryPolygon;
        }

        static ShapeType ShapeTypeOf(esriGeometryType kind, bool z)
        {
            switch (kind)
            {
                case esriGeometryType.esriGeometryPoint: return z ? ShapeType.PointZM : ShapeType.Point;
                case esriGeometryType.esriGeometryMultipoint: return z ? ShapeType.MultiPointZM : ShapeType.MultiPoint;
                case esriGeometryType.esriGeometryPolyline: return z ? ShapeType.PolyLineZM : ShapeType.PolyLine;
                default: return z ? ShapeType.PolygonZM : ShapeType.Polygon;
            }
        }

        // Shapefile FIDs count from 0.
        internal override void Created(MemoryTable t) { t.NextOid = 0; Save(t); }
        internal override void Changed(MemoryTable t) { Save(t); }

        // Rows inserted through an insert cursor are written at its Flush, at the next change or when the process ends.
        internal override void Inserted(MemoryTable t) { unsaved.Add(t); lock (pending) pending.Add(this); }
        void SaveAll() { foreach (var t in unsaved.ToList()) Save(t); }

        internal override void DeleteTable(MemoryTable t)
        {
            base.DeleteTable(t);
            unsaved.Remove(t);
            foreach (var ext in new[] { ".shp", ".shx", ".dbf", ".prj", ".cpg", ".sbn", ".sbx" })
            {
                string f = System.IO.Path.Combine(Path, t.Name + ext);
                if (File.Exists(f)) File.Delete(f);
            }
        }

        internal override void RenameTable(MemoryTable t, string newName)
        {
            foreach (var ext in new[] { ".shp", ".shx", ".dbf", ".prj", ".cpg" })
            {
                string f = System.IO.Path.Combine(Path, t.Name + ext);
                if (File.Exists(f)) File.Move(f, System.IO.Path.Combine(Path, newName + ext));
            }
        }

        // A row without a shape is written as an empty shape of the class's kind.
        static NetTopologySuite.Geometries.Geometry Empty(esriGeometryType kind)
        {
            var f = NtsConvert.Factory;
            switch (kind)
            {
                case esriGeometryType.esriGeometryPoint: return f.CreatePoint();
                case esriGeometryType.esriGeometryMultipoint: return f.CreateMultiPoint();
                case esriGeometryType.esriGeometryPolyline: return f.CreateMultiLineString();
                default: return f.CreateMultiPolygon();
            }
        }

        void Save(MemoryTable t)
        {
            unsaved.Remove(t);
            if (!t.IsFeatureClass) return;
            var def = t.FieldList.get_Field(t.ShapeIndex).GeometryDef;
            var kind = def == null ? esriGeometryType.esriGeometryPolygon : def.GeometryType;
            // The shape type here follows only HasZ, and a class with Z is written as ZM. A class
            // with M but no Z therefore loses its measures, whereas ArcGIS writes M-aware shape
            // types. The options are also given no projection, whereas ArcGIS writes the class's
            // spatial reference to a .prj beside the shapefile.
            var options = new ShapefileWriterOptions(ShapeTypeOf(kind, def != null && def.HasZ));
            var columns = new List<Tuple<int, string>>();
            var used = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            for (int i = 0; i < t.FieldList.FieldCount; i++)
            {
                var f = t.FieldList.get_Field(i);
                if (f.Type == esriFieldType.esriFieldTypeOID || f.Type == esriFieldType.esriFieldTypeGeometry) continue;
                string n = f.Name.Length > 10 ? f.Name.Substring(0, 10) : f.Name;
                if (!used.Add(n)) continue;
                switch (f.Type)
                {
                    case esriFieldType.esriFieldTypeSmallInteger:
                    case esriFieldType.esriFieldTypeInteger: options.AddNumericInt32Field(n); break;
                    case esriFieldType.esriFieldTypeSingle:
                    case esriFieldType.esriFieldTypeDouble: options.AddNumericDoubleField(n); break;
                    case esriFieldType.esriFieldTypeDate: options.AddDateField(n); break;
                    default: options.AddCharacterField(n, Math.Max(1, Math.Min(254, f.Length > 0 ? f.Length : 254))); break;
                }
                columns.Add(Tuple.Create(i, n));
            }
            options.Encoding = System.Text.Encoding.UTF8;
            Directory.CreateDirectory(Path);
            using (var writer = NtsShapefile.OpenWrite(System.IO.Path.Combine(Path, t.Name + ".shp"), options))
            {
                int si = t.ShapeIndex;
                foreach (DataRow r in t.Data.Rows)
                {
                    writer.Geometry = r[si] is GeometryBase ? ((GeometryBase)r[si]).ToNts() : Empty(kind);
                    foreach (var c in columns)
                    {
                        var v = r[c.Item1];
                        writer.Fields[c.Item2].Value = v is DBNull ? null : v is float ? (double)(float)v : v is short ? (int)(short)v : v;
                    }
                    writer.Write();
                }
            }
        }
    }
}
