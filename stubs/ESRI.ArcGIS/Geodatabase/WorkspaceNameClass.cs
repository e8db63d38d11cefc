// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geodatabase.WorkspaceNameClass): the name of a workspace, opened through its factory.
using System;
using ESRI.ArcGIS.esriSystem;

namespace ESRI.ArcGIS.Geodatabase
{
    public class WorkspaceNameClass : IWorkspaceName
    {
        public WorkspaceNameClass() { }
        internal WorkspaceNameClass(MemoryWorkspace ws)
        {
            PathName = ws.Path; factory = ws.Factory; ConnectionProperties = ws.ConnectionProperties; BrowseName = ws.Name;
        }

        IWorkspaceFactory factory;
        string progId;
        public string PathName { get; set; }
        public IPropertySet ConnectionProperties { get; set; }
        public string BrowseName { get; set; }
        public string WorkspaceFactoryProgID
        {
            get { return progId; }
            set { progId = value; factory = null; }
        }
        // The factory the ProgID names ("esriDataSourcesGDB.AccessWorkspaceFactory" and the like).
        public IWorkspaceFactory WorkspaceFactory
        {
            get
            {
                if (factory != null) return factory;
                string p = (progId ?? "").ToLowerInvariant();
                // Unlike ArcGIS, which creates the factory that the ProgID registers with COM,
                // this stub picks one of five factories by a word in the lowercased ProgID, the
                // first match winning, and throws for any other ProgID.
                if (p.Contains("access")) factory = new DataSourcesGDB.AccessWorkspaceFactoryClass();
                else if (p.Contains("filegdb")) factory = new DataSourcesGDB.FileGDBWorkspaceFactoryClass();
                else if (p.Contains("sde")) factory = new DataSourcesGDB.SdeWorkspaceFactoryClass();
                else if (p.Contains("inmemory")) factory = new DataSourcesGDB.InMemoryWorkspaceFactoryClass();
                else if (p.Contains("shapefile")) factory = new DataSourcesFile.ShapefileWorkspaceFactoryClass();
                else throw new InvalidOperationException("No workspace factory is known for " + progId + ".");
                return factory;
            }
        }
        public esriWorkspaceType Type { get { return WorkspaceFactory.WorkspaceType; } }
        public object Open()
        {
            return string.IsNullOrEmpty(PathName) && ConnectionProperties != null ? WorkspaceFactory.Open(ConnectionProperties, 0) : WorkspaceFactory.OpenFromFile(PathName, 0);
        }
    }
}
