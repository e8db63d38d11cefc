// Stand-in for ArcGIS Engine (ESRI.ArcGIS.DataSourcesRaster.RasterWorkspaceFactoryClass): folders of raster files. The stand-in
// has no raster engine: a folder opens as a workspace, but its raster files cannot be read.
using System.IO;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;

namespace ESRI.ArcGIS.DataSourcesRaster
{
    public class RasterWorkspaceFactoryClass : MemoryWorkspaceFactory
    {
        internal override string Kind { get { return "Raster"; } }
        internal override string Category { get { return "Raster Folder"; } }
        public override esriWorkspaceType WorkspaceType { get { return esriWorkspaceType.esriFileSystemWorkspace; } }
        internal override MemoryWorkspace NewWorkspace(string path, IPropertySet props) { return new RasterWorkspace(this, path); }
        public override bool IsWorkspace(string fileName) { return Directory.Exists(Normalize(fileName)); }

        class RasterWorkspace : MemoryWorkspace, IRasterWorkspace
        {
            internal RasterWorkspace(MemoryWorkspaceFactory f, string path) : base(f, path, null) { }
            public IRasterDataset OpenRasterDataset(string Name)
            {
                string file = System.IO.Path.Combine(Path, Name);
                // Even an existing file throws here, whereas ArcGIS Engine returns a dataset for
                // any raster format it supports.
                if (!File.Exists(file)) throw new COMException("The raster dataset " + Name + " was not found.");
                throw new COMException("The raster dataset " + Name + " cannot be read: this stand-in has no raster engine.");
            }
        }
    }
}
