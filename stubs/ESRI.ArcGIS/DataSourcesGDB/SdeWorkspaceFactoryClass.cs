// Stand-in for ArcGIS Engine (ESRI.ArcGIS.DataSourcesGDB.SdeWorkspaceFactoryClass): Spatial Database Connection workspaces kept in memory by path for the life of the process.
using System.IO;
using ESRI.ArcGIS.Geodatabase;

namespace ESRI.ArcGIS.DataSourcesGDB
{
    public class SdeWorkspaceFactoryClass : MemoryWorkspaceFactory
    {
        internal override string Kind { get { return "Sde"; } }
        internal override string Category { get { return "Spatial Database Connection"; } }
        public override esriWorkspaceType WorkspaceType { get { return esriWorkspaceType.esriRemoteDatabaseWorkspace; } }
    }
}
