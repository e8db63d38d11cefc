// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geodatabase workspace factories): workspaces kept in memory by path (or by their
// connection properties) for the life of the process, or until their file or folder is gone.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.esriSystem;

namespace ESRI.ArcGIS.Geodatabase
{
    public abstract class MemoryWorkspaceFactory : IWorkspaceFactory
    {
        static readonly Dictionary<string, MemoryWorkspace> workspaces = new Dictionary<string, MemoryWorkspace>(StringComparer.OrdinalIgnoreCase);

        internal abstract string Kind { get; }
        internal abstract string Category { get; }
        // What a feature layer of this kind of workspace gives as its DataSourceType (null: none told).
        internal virtual string FeatureClassType { get { return null; } }
        public abstract esriWorkspaceType WorkspaceType { get; }
        internal virtual MemoryWorkspace NewWorkspace(string path, IPropertySet props) { return new MemoryWorkspace(this, path, props); }
        // Makes the workspace show on disk where the engine would make a file or folder (none for in-memory workspaces).
        internal virtual void MakeOnDisk(string path) { }

        // A path in full form; a key made of connection properties ("NAME=value;...") stays as it is.
        internal static string Normalize(string path)
        {
            if (path.Contains("=")) return path;
            if (Path.DirectorySeparatorChar == '/') path = path.Replace('\\', '/');
            try { return Path.GetFullPath(path).TrimEnd('\\', '/'); } catch { return path; }
        }

        string Key(string path) { return Kind + "|" + Normalize(path); }

        internal MemoryWorkspace Get(string path, IPropertySet props, bool create)
        {
            lock (workspaces)
            {
                MemoryWorkspace ws;
                if (workspaces.TryGetValue(Key(path), out ws) && ws.Gone)
                {
                    // A workspace whose file or folder is gone (deleted, to be made anew) is forgotten.
                    ws.Dropped();
                    workspaces.Remove(Key(path));
                }
                if (workspaces.TryGetValue(Key(path), out ws))
                {
                    // A workspace whose file was replaced on disk (copied over, say) is read again.
                    if (!ws.Stale) return ws;
                    ws.Dropped();
                }
                else if (!create) return null;
                ws = NewWorkspace(Normalize(path), props);
                workspaces[Key(path)] = ws;
                return ws;
            }
        }

        internal void Forget(MemoryWorkspace ws)
        {
            lock (workspaces) foreach (var k in workspaces.Where(kv => kv.Value == ws).Select(kv => kv.Key).ToList()) workspaces.Remove(k);
        }

        // A workspace made in this process, or one whose file or folder is on disk.
        public virtual IWorkspace OpenFromFile(string fileName, int hWnd)
        {
            var ws = Get(fileName, null, false);
            if (ws != null) return ws;
            if (!IsWorkspace(fileName)) throw new COMException("The workspace " + fileName + " cannot be opened.");
            return Get(fileName, null, true);
        }

        // A workspace named by its DATABASE property opens as that path; others are named by all their properties.
        public virtual IWorkspace Open(IPropertySet ConnectionProperties, int hWnd)
        {
            object names, values;
            ConnectionProperties.GetAllProperties(out names, out values);
            var n = ((Array)names).Cast<object>().Select(Convert.ToString).ToList();
            var v = ((Array)values).Cast<object>().Select(Convert.ToString).ToList();
            int db = n.FindIndex(x => string.Equals(x, "DATABASE", StringComparison.OrdinalIgnoreCase));
            if (db >= 0 && WorkspaceType != esriWorkspaceType.esriRemoteDatabaseWorkspace) return OpenFromFile(v[db], hWnd);
            string key = string.Join(";", n.Select((x, i) => x.ToUpperInvariant() + "=" + v[i]).Where(s => !s.StartsWith("PASSWORD=")).OrderBy(s => s));
            return Get(key, ConnectionProperties, true);
        }

        public virtual IWorkspaceName Create(string parentDirectory, string Name, IPropertySet ConnectionProperties, int hWnd)
        {
            string path = Path.Combine(parentDirectory, Name);
            if (Get(path, null, false) != null) throw new COMException("The workspace " + path + " already exists.");
            MakeOnDisk(Normalize(path));
            var ws = Get(path, ConnectionProperties, true);
            return new WorkspaceNameClass(ws);
        }

        public virtual bool IsWorkspace(string fileName)
        {
            return Get(fileName, null, false) != null || File.Exists(Normalize(fileName)) || Directory.Exists(Normalize(fileName));
        }
    }
}
