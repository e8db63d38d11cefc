// Stand-in for ArcGIS Engine (ESRI.ArcGIS.DataSourcesGDB.FileGDBWorkspaceFactoryClass): File Geodatabase workspaces, folders
// whose tables are kept in one SQLite file inside (FileGdbWorkspace); a folder opened again in this process gives the same workspace.
using System.IO;
using ESRI.ArcGIS.Geodatabase;

namespace ESRI.ArcGIS.DataSourcesGDB
{
    public class FileGDBWorkspaceFactoryClass : MemoryWorkspaceFactory
    {
        internal override string Kind { get { return "FileGDB"; } }
        internal override string Category { get { return "File Geodatabase"; } }
        public override esriWorkspaceType WorkspaceType { get { return esriWorkspaceType.esriLocalDatabaseWorkspace; } }
        internal override MemoryWorkspace NewWorkspace(string path, ESRI.ArcGIS.esriSystem.IPropertySet props) { return new FileGdbWorkspace(this, path, props); }
        // A file geodatabase is made as a folder on disk.
        internal override void MakeOnDisk(string path) { Directory.CreateDirectory(path); }
        // The folder of a new file geodatabase carries the .gdb extension, added when the name lacks it.
        public override IWorkspaceName Create(string parentDirectory, string Name, ESRI.ArcGIS.esriSystem.IPropertySet ConnectionProperties, int hWnd)
        {
            return base.Create(parentDirectory, Name.EndsWith(".gdb", System.StringComparison.OrdinalIgnoreCase) ? Name : Name + ".gdb", ConnectionProperties, hWnd);
        }
    }
}
