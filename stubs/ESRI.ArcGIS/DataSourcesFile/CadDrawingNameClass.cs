// Stand-in for ArcGIS Engine (ESRI.ArcGIS.DataSourcesFile.CadDrawingNameClass): the name of a CAD drawing in a folder. The stand-in
// has no CAD engine: Open finds the file but cannot read it.
using System.IO;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;

namespace ESRI.ArcGIS.DataSourcesFile
{
    public class CadDrawingNameClass : IDatasetName, IName
    {
        public string Name { get; set; }
        public IWorkspaceName WorkspaceName { get; set; }

        public object Open()
        {
            string file = Path.Combine(WorkspaceName == null ? "" : WorkspaceName.PathName ?? "", Name ?? "");
            if (!File.Exists(file)) throw new COMException("The CAD drawing " + Name + " was not found.");
            throw new COMException("The CAD drawing " + Name + " cannot be read: this stand-in has no CAD engine.");
        }
    }
}
