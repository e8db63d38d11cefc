// Stand-in for ArcGIS Engine (ESRI.ArcGIS.DataSourcesGDB.InMemoryWorkspaceFactoryClass): In Memory Workspace workspaces kept in memory by path for the life of the process.
using System.IO;
using ESRI.ArcGIS.Geodatabase;

namespace ESRI.ArcGIS.DataSourcesGDB
{
    public class InMemoryWorkspaceFactoryClass : MemoryWorkspaceFactory
    {
        internal override string Kind { get { return "InMemory"; } }
        internal override string Category { get { return "In Memory Workspace"; } }
        public override esriWorkspaceType WorkspaceType { get { return esriWorkspaceType.esriLocalDatabaseWorkspace; } }
        // In-memory workspaces live only in this process.
        public override bool IsWorkspace(string fileName) { return Get(fileName, null, false) != null; }
    }
}
