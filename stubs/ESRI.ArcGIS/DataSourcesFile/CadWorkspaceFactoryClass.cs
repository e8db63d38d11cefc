// Stand-in for ArcGIS Engine (ESRI.ArcGIS.DataSourcesFile.CadWorkspaceFactoryClass): folders of CAD drawings. The stand-in has no CAD
// engine: a folder opens as a workspace, but its drawings cannot be read as feature datasets.
using System.IO;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;

namespace ESRI.ArcGIS.DataSourcesFile
{
    public class CadWorkspaceFactoryClass : MemoryWorkspaceFactory
    {
        internal override string Kind { get { return "Cad"; } }
        internal override string Category { get { return "CAD Folder"; } }
        public override esriWorkspaceType WorkspaceType { get { return esriWorkspaceType.esriFileSystemWorkspace; } }
        internal override MemoryWorkspace NewWorkspace(string path, IPropertySet props) { return new CadWorkspace(this, path); }
        public override bool IsWorkspace(string fileName) { return Directory.Exists(Normalize(fileName)); }

        class CadWorkspace : MemoryWorkspace, IFeatureWorkspace
        {
            internal CadWorkspace(MemoryWorkspaceFactory f, string path) : base(f, path, null) { }
            public new IFeatureDataset OpenFeatureDataset(string Name)
            {
                if (!File.Exists(System.IO.Path.Combine(Path, Name))) throw new COMException("The CAD drawing " + Name + " was not found.");
                throw new COMException("The CAD drawing " + Name + " cannot be read: this stand-in has no CAD engine.");
            }
        }
    }
}
