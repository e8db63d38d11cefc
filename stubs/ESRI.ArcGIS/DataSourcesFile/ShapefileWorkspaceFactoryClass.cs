// Stand-in for ArcGIS Engine (ESRI.ArcGIS.DataSourcesFile.ShapefileWorkspaceFactoryClass): folders of real shapefiles, read and
// written through NetTopologySuite.IO.Esri.Shapefile; a folder opened again in this process gives the same workspace.
using System.IO;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;

namespace ESRI.ArcGIS.DataSourcesFile
{
    public class ShapefileWorkspaceFactoryClass : MemoryWorkspaceFactory
    {
        internal override string Kind { get { return "Shapefile"; } }
        internal override string Category { get { return "Shapefiles"; } }
        public override esriWorkspaceType WorkspaceType { get { return esriWorkspaceType.esriFileSystemWorkspace; } }
        internal override MemoryWorkspace NewWorkspace(string path, IPropertySet props) { return new ShapefileWorkspace(this, path); }
        internal override void MakeOnDisk(string path) { Directory.CreateDirectory(path); }
        public override bool IsWorkspace(string fileName) { return Directory.Exists(Normalize(fileName)); }
    }
}
