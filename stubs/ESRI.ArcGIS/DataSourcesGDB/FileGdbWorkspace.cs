// Stand-in for ArcGIS Engine (a file geodatabase workspace): the folder (name.gdb) holds its tables and feature classes in
// one SQLite file, gdb.sqlite, kept as a personal geodatabase is (AccessWorkspace), so a file geodatabase outlives the process.
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;

namespace ESRI.ArcGIS.DataSourcesGDB
{
    public class FileGdbWorkspace : AccessWorkspace
    {
        internal FileGdbWorkspace(MemoryWorkspaceFactory factory, string path, IPropertySet props) : base(factory, path, props)
        {
        }

        internal override string DataFile { get { return System.IO.Path.Combine(Path, "gdb.sqlite"); } }
    }
}
