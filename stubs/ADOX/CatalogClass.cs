// Stand-in for ADOX (ADOX.CatalogClass): Create makes the new, empty database named by the connection string's Data Source
// as an SQLite file (the form an .mdb of this program takes; the OleDb stand-in opens it), failing like Jet if it exists.
using System;
using System.Data.Common;
using System.IO;
using Mono.Data.Sqlite;

namespace ADOX
{
    public class CatalogClass
    {
        public void Create(string ConnectString)
        {
            DbConnectionStringBuilder b = new DbConnectionStringBuilder();
            b.ConnectionString = ConnectString;
            object v;
            string path = b.TryGetValue("Data Source", out v) ? Convert.ToString(v) : "";
            if (path.Length == 0)
                throw new ArgumentException("Data Source missing in the connection string", "ConnectString");
            if (Path.DirectorySeparatorChar != '\\')
                path = path.Replace('\\', '/');
            if (File.Exists(path))
                throw new IOException("Database already exists: " + path);
            SqliteConnection.CreateFile(path);
        }
    }
}
