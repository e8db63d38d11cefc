// Stand-in for Oracle's client (System.Data.OracleClient.OracleConnection): an Oracle database of this program is an
// SQLite file, opened through Mono.Data.Sqlite.
//
// Which file: the connection string's "data source" (the Oracle service name, e.g. from the registry value
// HKLM\SOFTWARE\DCIGX\SysSetting\DBname) is looked up in the program's configuration file, appSettings key
// "OracleDataSource.<data source>" (letter case free); its value is the SQLite file's path, relative to the
// program's folder (AppDomain base directory) or absolute. For example, in Elredex.Pipe.PipeCheck.exe.config:
//     <appSettings><add key="OracleDataSource.PIPECHECK" value="oracle/PipeCheck.db" /></appSettings>
// A data source with no such setting is refused as Oracle refuses an unknown service name (ORA-12154).
// "user id" and "password" are kept in the connection string as given; SQLite has no accounts to check them against.
// Other owners' schemas in the same instance (as SDE's feature class tables, SDE.SSLINE_QDGX): appSettings key
// "OracleSchema.<data source>.<owner>" names an SQLite file that a connection to that data source attaches (when it
// exists) under the owner's name, e.g.
//     <add key="OracleSchema.PIPECHECK.SDE" value="sde/PipeSDE.db" />
using System.Configuration;
using System.Data.Common;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.OracleClient
{
    public sealed class OracleConnection : DbConnection, ICloneable
    {
        private string connectionString = "";
        private SqliteConnection inner;

        static OracleConnection()
        {
            OracleFunctions.Register();
        }

        public OracleConnection()
        {
        }

        public OracleConnection(string connectionString)
        {
            this.connectionString = connectionString ?? "";
        }

        internal SqliteConnection Inner { get { return inner; } }

        public override string ConnectionString
        {
            get { return connectionString; }
            set
            {
                if (inner != null) throw new InvalidOperationException("Not allowed to change the 'ConnectionString' property while the connection (state=Open).");
                connectionString = value ?? "";
            }
        }

        public override string DataSource { get { return new OracleConnectionStringBuilder(connectionString).DataSource.Trim(); } }
        public override string Database { get { return ""; } }
        public override string ServerVersion { get { return inner == null ? null : inner.ServerVersion; } }
        public override ConnectionState State { get { return inner == null ? ConnectionState.Closed : ConnectionState.Open; } }

        // The SQLite file the configuration names for a data source, or null when none is set.
        internal static string DatabaseFile(string dataSource)
        {
            string key = "OracleDataSource." + (dataSource ?? "").Trim();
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

        public override void Open()
        {
            if (inner != null) throw new InvalidOperationException("The connection is already Open (state=Open).");
            string dataSource = DataSource;
            string path = DatabaseFile(dataSource);
            if (path == null) throw new OracleException("ORA-12154: TNS:could not resolve the connect identifier specified", 12154, null);
            if (!File.Exists(path)) throw new OracleException("ORA-12545: Connect failed because target host or object does not exist", 12545, null);
            DbConnectionStringBuilder b = new DbConnectionStringBuilder();
            b["Data Source"] = path;
            b["FailIfMissing"] = "True";
            SqliteConnection conn = new SqliteConnection(b.ConnectionString);
            try
            {
                conn.Open();
                using (SqliteCommand check = conn.CreateCommand())
                {
                    check.CommandText = "select count(*) from sqlite_master";
                    check.ExecuteScalar();
                }
                foreach (string k in ConfigurationManager.AppSettings.AllKeys)
                {
                    string prefix = "OracleSchema." + dataSource.Trim() + ".";
                    if (!k.StartsWith(prefix, StringComparison.OrdinalIgnoreCase)) continue;
                    string file = ConfigurationManager.AppSettings[k].Replace('\\', Path.DirectorySeparatorChar);
                    file = Path.IsPathRooted(file) ? file : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file);
                    if (!File.Exists(file)) continue;
                    using (SqliteCommand attach = conn.CreateCommand())
                    {
                        attach.CommandText = "attach database @file as \"" + k.Substring(prefix.Length).Replace("\"", "\"\"") + "\"";
                        attach.Parameters.Add(new SqliteParameter("@file", file));
                        attach.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                conn.Dispose();
                throw new OracleException("ORA-12545: Connect failed because target host or object does not exist", 12545, ex);
            }
            inner = conn;
            OnStateChange(new StateChangeEventArgs(ConnectionState.Closed, ConnectionState.Open));
        }

        public override void Close()
        {
            if (inner == null) return;
            SqliteConnection conn = inner;
            inner = null;
            conn.Close();
            conn.Dispose();
            OnStateChange(new StateChangeEventArgs(ConnectionState.Open, ConnectionState.Closed));
        }

        public new OracleTransaction BeginTransaction()
        {
            return BeginTransaction(IsolationLevel.Unspecified);
        }

        public new OracleTransaction BeginTransaction(IsolationLevel isolationLevel)
        {
            if (inner == null) throw new InvalidOperationException("Invalid operation. The connection is closed.");
            return new OracleTransaction(this, isolationLevel == IsolationLevel.Unspecified ? inner.BeginTransaction() : inner.BeginTransaction(isolationLevel));
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            return BeginTransaction(isolationLevel);
        }

        public override void ChangeDatabase(string value)
        {
            throw new NotSupportedException("An Oracle connection has no other database to change to.");
        }

        public new OracleCommand CreateCommand()
        {
            OracleCommand cmd = new OracleCommand();
            cmd.Connection = this;
            return cmd;
        }

        protected override DbCommand CreateDbCommand()
        {
            return CreateCommand();
        }

        public object Clone()
        {
            return new OracleConnection(connectionString);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Close();
            base.Dispose(disposing);
        }
    }
}
