// Stand-in for ArcGIS Engine (ESRI.ArcGIS.DataSourcesGDB.AccessWorkspaceFactoryClass): Personal Geodatabase workspaces kept in
// their .mdb files (SQLite files, see AccessWorkspace); a file opened again in this process gives the same workspace.
using System.IO;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;

namespace ESRI.ArcGIS.DataSourcesGDB
{
    public class AccessWorkspaceFactoryClass : MemoryWorkspaceFactory
    {
        internal override string Kind { get { return "Access"; } }
        internal override string Category { get { return "Personal Geodatabase"; } }
        internal override string FeatureClassType { get { return "Personal Geodatabase Feature Class"; } }
        public override esriWorkspaceType WorkspaceType { get { return esriWorkspaceType.esriLocalDatabaseWorkspace; } }
        internal override MemoryWorkspace NewWorkspace(string path, IPropertySet props) { return new AccessWorkspace(this, path, props); }
        // An Access database is made as a file on disk.
        internal override void MakeOnDisk(string path) { if (!File.Exists(path)) File.WriteAllBytes(path, new byte[0]); }
        // The file of a new personal geodatabase carries the .mdb extension, added when the name lacks it.
        public override IWorkspaceName Create(string parentDirectory, string Name, IPropertySet ConnectionProperties, int hWnd)
        {
            return base.Create(parentDirectory, Name.EndsWith(".mdb", System.StringComparison.OrdinalIgnoreCase) ? Name : Name + ".mdb", ConnectionProperties, hWnd);
        }
    }
}
