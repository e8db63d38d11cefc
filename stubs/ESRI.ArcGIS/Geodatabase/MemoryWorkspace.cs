// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geodatabase workspaces): a workspace whose tables, feature classes and feature
// datasets are kept in memory; edit sessions and edit operations keep a copy of the rows to go back to.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Geodatabase
{
    public class MemoryWorkspace : IWorkspace, IFeatureWorkspace, IWorkspaceEdit, IDataset
    {
        internal readonly MemoryWorkspaceFactory Factory;
        internal readonly string Path;
        readonly IPropertySet props;
        internal readonly List<MemoryTable> Tables = new List<MemoryTable>();
        internal readonly List<FeatureDatasetClass> FeatureDatasets = new List<FeatureDatasetClass>();

        internal MemoryWorkspace(MemoryWorkspaceFactory factory, string path, IPropertySet props)
        {
            Factory = factory; Path = path; this.props = props;
        }

        // A name as given or qualified with an owner ("owner.name").
        internal static string Bare(string name)
        {
            int dot = name.LastIndexOf('.');
            return dot >= 0 && !name.EndsWith(".shp", StringComparison.OrdinalIgnoreCase) && !name.EndsWith(".dbf", StringComparison.OrdinalIgnoreCase) ? name.Substring(dot + 1) : name;
        }

        internal virtual MemoryTable Find(string name)
        {
            return Tables.FirstOrDefault(t => string.Equals(t.Name, name, StringComparison.OrdinalIgnoreCase))
                ?? Tables.FirstOrDefault(t => string.Equals(t.Name, Bare(name), StringComparison.OrdinalIgnoreCase));
        }

        // Called after the rows or fields of a table change (a shapefile workspace writes the file).
        internal virtual void Changed(MemoryTable t) { }
        internal virtual void Created(MemoryTable t) { }
        // Called after an insert cursor adds a row (written at the cursor's Flush).
        internal virtual void Inserted(MemoryTable t) { }
        // A feature class was put in a feature dataset.
        internal virtual void Grouped(MemoryTable t) { }
        internal virtual void DeleteTable(MemoryTable t) { Tables.Remove(t); }
        internal virtual void RenameTable(MemoryTable t, string newName) { }
        // A workspace kept in a file: whether the file changed on disk since it was read or written (Stale) or is gone (Gone);
        // Dropped when it is read again into a new workspace or forgotten. EditsSaved: after StopEditing(true).
        internal virtual bool Stale { get { return false; } }
        internal virtual bool Gone { get { return false; } }
        internal virtual void Dropped() { }
        // Before its rows are read: a workspace kept in a file that another wrote reads the rows again.
        internal virtual void Sync() { }
        internal virtual void EditsSaved() { }

        // IFeatureWorkspace
        public ITable OpenTable(string Name)
        {
            var t = Find(Name);
            if (t == null) throw new COMException("The table " + Name + " was not found.");
            return t;
        }
        public IFeatureClass OpenFeatureClass(string Name)
        {
            var t = Find(Name);
            if (t == null || !t.IsFeatureClass) throw new COMException("The feature class " + Name + " was not found.");
            return t;
        }
        public ITable CreateTable(string Name, IFields Fields, UID CLSID, UID EXTCLSID, string ConfigKeyword)
        {
            return Add(new MemoryTable(this, Name, Fields, null, esriFeatureType.esriFTSimple));
        }
        public IFeatureClass CreateFeatureClass(string Name, IFields Fields, UID CLSID, UID EXTCLSID, esriFeatureType FeatureType, string ShapeFieldName, string ConfigKeyword)
        {
            return Add(new MemoryTable(this, Name, Fields, ShapeFieldName, FeatureType));
        }
        MemoryTable Add(MemoryTable t)
        {
            if (Find(t.Name) != null) throw new COMException("The table " + t.Name + " already exists.");
            Tables.Add(t);
            Created(t);
            return t;
        }
        public IFeatureDataset OpenFeatureDataset(string Name)
        {
            var d = FeatureDatasets.FirstOrDefault(f => string.Equals(f.Name, Name, StringComparison.OrdinalIgnoreCase) || string.Equals(Bare(f.Name), Bare(Name), StringComparison.OrdinalIgnoreCase));
            if (d == null) throw new COMException("The feature dataset " + Name + " was not found.");
            return d;
        }
        public IFeatureDataset CreateFeatureDataset(string Name, ISpatialReference SpatialReference)
        {
            if (FeatureDatasets.Any(f => string.Equals(f.Name, Name, StringComparison.OrdinalIgnoreCase))) throw new COMException("The feature dataset " + Name + " already exists.");
            var d = new FeatureDatasetClass(this, Name, SpatialReference);
            FeatureDatasets.Add(d);
            return d;
        }

        // IWorkspace
        public IPropertySet ConnectionProperties { get { return props; } }
        public IWorkspaceFactory WorkspaceFactory { get { return Factory; } }
        public virtual IEnumDataset get_Datasets(esriDatasetType DatasetType)
        {
            var list = new List<IDataset>();
            if (DatasetType == esriDatasetType.esriDTAny || DatasetType == esriDatasetType.esriDTFeatureDataset) list.AddRange(FeatureDatasets);
            foreach (var t in Tables.Where(t => t.Dataset == null))
                if (DatasetType == esriDatasetType.esriDTAny || DatasetType == t.Type) list.Add(t);
            return new EnumDatasetClass(list);
        }
        public string PathName { get { return Path; } }
        public esriWorkspaceType Type { get { return Factory.WorkspaceType; } }
        public bool IsDirectory() { return Factory.WorkspaceType == esriWorkspaceType.esriFileSystemWorkspace; }
        public bool Exists() { return true; }

        // IWorkspaceEdit: the rows at the start of the session and of the operation are kept to go back to.
        Dictionary<MemoryTable, Tuple<DataTable, int>> sessionCopy, operationCopy;
        bool edited;
        Dictionary<MemoryTable, Tuple<DataTable, int>> Snapshot() { return Tables.ToDictionary(t => t, t => Tuple.Create(t.Data.Copy(), t.NextOid)); }
        void Restore(Dictionary<MemoryTable, Tuple<DataTable, int>> copy)
        {
            foreach (var kv in copy)
            {
                kv.Key.Data.Clear();
                foreach (DataRow r in kv.Value.Item1.Rows) kv.Key.Data.ImportRow(r);
                kv.Key.NextOid = kv.Value.Item2;
                Changed(kv.Key);
            }
        }
        public void StartEditing(bool withUndoRedo) { sessionCopy = Snapshot(); edited = false; }
        public void StopEditing(bool saveEdits)
        {
            if (!saveEdits && sessionCopy != null) Restore(sessionCopy);
            sessionCopy = null; operationCopy = null; edited = false;
            if (saveEdits) EditsSaved();
        }
        public bool IsBeingEdited() { return sessionCopy != null; }
        public void StartEditOperation() { operationCopy = Snapshot(); }
        public void StopEditOperation() { operationCopy = null; edited = true; }
        public void AbortEditOperation() { if (operationCopy != null) Restore(operationCopy); operationCopy = null; }
        public void HasEdits(ref bool pHasEdits) { pHasEdits = edited || operationCopy != null; }
        public void EnableUndoRedo() { }
        public void DisableUndoRedo() { }

        // IDataset
        public string Name { get { return System.IO.Path.GetFileName(Path.TrimEnd('\\', '/')); } }
        public IName FullName { get { return new WorkspaceNameClass(this); } }
        public string BrowseName { get { return Name; } set { } }
        esriDatasetType IDataset.Type { get { return esriDatasetType.esriDTContainer; } }
        public string Category { get { return Factory.Category; } }
        public IEnumDataset Subsets { get { return get_Datasets(esriDatasetType.esriDTAny); } }
        public IWorkspace Workspace { get { return this; } }
        public IPropertySet PropertySet { get { return props; } }
        public bool CanCopy() { return false; }
        public IDataset Copy(string copyName, IWorkspace copyWorkspace) { throw new COMException("Copy is not supported."); }
        public bool CanDelete() { return true; }
        public void Delete() { Factory.Forget(this); }
        public bool CanRename() { return false; }
        public void Rename(string Name) { throw new COMException("Rename is not supported."); }
    }
}
