// Stand-in for ArcGIS Engine (ESRI.ArcGIS.DataSourcesGDB.AccessWorkspaceFactoryClass): Personal Geodatabase workspaces kept in memory by path for the life of the process.
using System.IO;
using ESRI.ArcGIS.Geodatabase;

namespace ESRI.ArcGIS.DataSourcesGDB
{
    public class AccessWorkspaceFactoryClass : MemoryWorkspaceFactory
    {
        internal override string Kind { get { return "Access"; } }
        internal override string Category { get { return "Personal Geodatabase"; } }
        public override esriWorkspaceType WorkspaceType { get { return esriWorkspaceType.esriLocalDatabaseWorkspace; } }
        // An Access database is made as a file on disk.
        internal override void MakeOnDisk(string path) { if (!File.Exists(path)) File.WriteAllBytes(path, new byte[0]); }
    }
}
