// Stand-in for ArcGIS Engine (ESRI.ArcGIS.DataSourcesGDB.SdeWorkspaceFactoryClass): an SDE connection opens the geodatabase
// file that the program's configuration maps its SERVER to, kept like a personal geodatabase (an SQLite file, see
// AccessWorkspace), so what is written to it lasts; opened again in this process it gives the same workspace.
//
// Which file: appSettings key "SdeDataSource.<SERVER>" (letter case free) of the program's configuration file; its value is
// the file's path, relative to the program's folder (AppDomain base directory) or absolute. For example, in
// Elredex.Pipe.PipeCheck.exe.config:
//     <appSettings><add key="SdeDataSource.pipesde" value="sde/PipeSDE.db" /></appSettings>
// A server with no such setting, or whose file is missing, is refused as SDE refuses a server it cannot reach.
// INSTANCE, USER, PASSWORD and VERSION are kept in the connection properties as given; USER is the owner of the
// unqualified names (see SdeWorkspace).
using System;
using System.Configuration;
using System.IO;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;

namespace ESRI.ArcGIS.DataSourcesGDB
{
    public class SdeWorkspaceFactoryClass : MemoryWorkspaceFactory
    {
        internal override string Kind { get { return "Sde"; } }
        internal override string Category { get { return "Spatial Database Connection"; } }
        internal override string FeatureClassType { get { return "SDE Feature Class"; } }
        public override esriWorkspaceType WorkspaceType { get { return esriWorkspaceType.esriRemoteDatabaseWorkspace; } }
        internal override MemoryWorkspace NewWorkspace(string path, IPropertySet props) { return new SdeWorkspace(this, path, props); }

        // The geodatabase file the configuration names for a server, or null when none is set.
        internal static string DatabaseFile(string server)
        {
            string key = "SdeDataSource." + (server ?? "").Trim();
            foreach (string k in ConfigurationManager.AppSettings.AllKeys)
            {
                if (string.Equals(k, key, StringComparison.OrdinalIgnoreCase))
                {
                    string path = ConfigurationManager.AppSettings[k].Replace('\\', Path.DirectorySeparatorChar);
                    return Path.IsPathRooted(path) ? path : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path);
                }
            }
            return null;
        }

        public override IWorkspace Open(IPropertySet ConnectionProperties, int hWnd)
        {
            object names, values;
            ConnectionProperties.GetAllProperties(out names, out values);
            string server = null;
            for (int i = 0; i < ((Array)names).Length; i++)
                if (string.Equals(Convert.ToString(((Array)names).GetValue(i)), "SERVER", StringComparison.OrdinalIgnoreCase))
                    server = Convert.ToString(((Array)values).GetValue(i));
            string path = DatabaseFile(server);
            if (path == null || !File.Exists(path))
                throw new COMException("Failure to connect to database server \"" + server + "\" (no SDE geodatabase is set up for it).");
            SdeWorkspace ws = (SdeWorkspace)Get(path, ConnectionProperties, true);
            ws.Connect(ConnectionProperties);
            return ws;
        }
    }
}
