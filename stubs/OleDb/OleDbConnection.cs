// Stand-in for the Jet OLE DB provider (System.Data.OleDb.OleDbConnection): a Jet database (.mdb) of this program is an
// SQLite file, opened through Mono.Data.Sqlite at the connection string's Data Source; a connection string whose
// Extended Properties name Excel reads the workbook's sheets (see ExcelWorkbook) into an in-memory SQLite database.
using System;
using System.Data;
using System.Data.Common;
using System.IO;
using Mono.Data.Sqlite;

public sealed class OleDbConnection : DbConnection, ICloneable
{
    private string connectionString = "";
    private SqliteConnection inner;

    static OleDbConnection()
    {
        JetFunctions.Register();
    }

    public OleDbConnection()
    {
    }

    public OleDbConnection(string connectionString)
    {
        this.connectionString = connectionString ?? "";
    }

    internal SqliteConnection Inner { get { return inner; } }

    public override string ConnectionString
    {
        get { return connectionString; }
        set
        {
            if (inner != null) throw new InvalidOperationException("Not allowed to change the 'ConnectionString' property. The connection's current state is open.");
            connectionString = value ?? "";
        }
    }

    private string Setting(string key)
    {
        DbConnectionStringBuilder b = new DbConnectionStringBuilder();
        b.ConnectionString = connectionString;
        object v;
        return b.TryGetValue(key, out v) ? Convert.ToString(v) : "";
    }

    public string Provider { get { return Setting("Provider"); } }
    public override string DataSource { get { return Setting("Data Source"); } }
    /// <summary>
    /// Always 15 here, whatever Connect Timeout the connection string sets; OleDbConnection reports
    /// that setting instead.
    /// </summary>
    public override string Database { get { return ""; } }
    public override int ConnectionTimeout { get { return 15; } }
    public override string ServerVersion { get { return inner == null ? null : inner.ServerVersion; } }
    public override ConnectionState State { get { return inner == null ? ConnectionState.Closed : ConnectionState.Open; } }

    public override void Open()
    {
        if (inner != null) throw new InvalidOperationException("The connection was not closed. The connection's current state is open.");
        string dataSource = DataSource;
        string extended = Setting("Extended Properties");
        string path = ResolvePath(dataSource);
        if (!File.Exists(path)) throw new OleDbException("Could not find file '" + dataSource + "'.");
        SqliteConnection conn;
        try
        {
            if (extended.IndexOf("Excel", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                conn = new SqliteConnection("Data Source=:memory:");
                conn.Open();
                bool header = extended.Replace(" ", "").IndexOf("HDR=NO", StringComparison.OrdinalIgnoreCase) < 0;
                ExcelWorkbook.Load(conn, path, header);
            }
            else
            {
                DbConnectionStringBuilder b = new DbConnectionStringBuilder();
                b["Data Source"] = path;
                b["FailIfMissing"] = "True";
                conn = new SqliteConnection(b.ConnectionString);
                conn.Open();
                using (SqliteCommand check = conn.CreateCommand())
                {
                    check.CommandText = "select count(*) from sqlite_master";
                    check.ExecuteScalar();
                }
            }
        }
        catch (OleDbException)
        {
            throw;
        }
        catch (Exception ex)
        {
            throw new OleDbException("Unrecognized database format '" + dataSource + "'.", ex);
        }
        inner = conn;
        OnStateChange(new StateChangeEventArgs(ConnectionState.Closed, ConnectionState.Open));
    }

    // Windows paths (backslashes, any letter case) as the program writes them, made into this machine's path.
    internal static string ResolvePath(string path)
    {
        if (string.IsNullOrEmpty(path) || Path.DirectorySeparatorChar == '\\') return path ?? "";
        path = path.Replace('\\', '/');
        string[] parts = Path.GetFullPath(path).Split('/');
        string current = "/";
        for (int i = 1; i < parts.Length; i++)
        {
            if (parts[i].Length == 0) continue;
            string next = null;
            if (Directory.Exists(current))
            {
                foreach (string entry in Directory.GetFileSystemEntries(current))
                {
                    string entryName = Path.GetFileName(entry);
                    if (entryName == parts[i]) { next = entry; break; }
                    if (next == null && string.Equals(entryName, parts[i], StringComparison.OrdinalIgnoreCase)) next = entry;
                }
            }
            current = next ?? Path.Combine(current, parts[i]);
        }
        return current;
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

    public new OleDbTransaction BeginTransaction()
    {
        return BeginTransaction(IsolationLevel.Unspecified);
    }

    public new OleDbTransaction BeginTransaction(IsolationLevel isolationLevel)
    {
        if (inner == null) throw new InvalidOperationException("BeginTransaction requires an open and available Connection. The connection's current state is closed.");
        return new OleDbTransaction(this, isolationLevel == IsolationLevel.Unspecified ? inner.BeginTransaction() : inner.BeginTransaction(isolationLevel));
    }

    protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
    {
        return BeginTransaction(isolationLevel);
    }

    public override void ChangeDatabase(string value)
    {
        throw new NotSupportedException("A Jet database has no other database to change to.");
    }

    public new OleDbCommand CreateCommand()
    {
        return new OleDbCommand("", this);
    }

    protected override DbCommand CreateDbCommand()
    {
        return CreateCommand();
    }

    public object Clone()
    {
        return new OleDbConnection(connectionString);
    }

    // Tables: TABLE_NAME, TABLE_TYPE ("TABLE" or "VIEW"), restrictions {catalog, schema, table name, table type}.
    // Columns: TABLE_NAME, COLUMN_NAME, ORDINAL_POSITION, DATA_TYPE (OleDbType code), CHARACTER_MAXIMUM_LENGTH, ...,
    // restrictions {catalog, schema, table name, column name}. Names and types match regardless of letter case.
    public DataTable GetOleDbSchemaTable(Guid schema, object[] restrictions)
    {
        if (inner == null) throw new InvalidOperationException("GetOleDbSchemaTable requires an open and available Connection. The connection's current state is closed.");
        string tableName = Restriction(restrictions, 2);
        if (schema == OleDbSchemaGuid.Tables)
        {
            string tableType = Restriction(restrictions, 3);
            DataTable t = new DataTable("Tables");
            t.Columns.Add("TABLE_CATALOG", typeof(string));
            t.Columns.Add("TABLE_SCHEMA", typeof(string));
            t.Columns.Add("TABLE_NAME", typeof(string));
            t.Columns.Add("TABLE_TYPE", typeof(string));
            t.Columns.Add("TABLE_GUID", typeof(Guid));
            t.Columns.Add("DESCRIPTION", typeof(string));
            t.Columns.Add("TABLE_PROPID", typeof(long));
            t.Columns.Add("DATE_CREATED", typeof(DateTime));
            t.Columns.Add("DATE_MODIFIED", typeof(DateTime));
            foreach (string[] entry in Tables())
            {
                // Every entry that is not a view is reported as TABLE here, and DATE_CREATED,
                // DATE_MODIFIED and DESCRIPTION stay null, whereas the Jet provider also reports
                // SYSTEM TABLE and ACCESS TABLE types and fills in the dates.
                string type = entry[1] == "view" ? "VIEW" : "TABLE";
                if (tableName != null && !string.Equals(tableName, entry[0], StringComparison.OrdinalIgnoreCase)) continue;
                if (tableType != null && !string.Equals(tableType, type, StringComparison.OrdinalIgnoreCase)) continue;
                DataRow row = t.NewRow();
                row["TABLE_NAME"] = entry[0];
                row["TABLE_TYPE"] = type;
                t.Rows.Add(row);
            }
            return t;
        }
        if (schema == OleDbSchemaGuid.Columns)
        {
            string columnName = Restriction(restrictions, 3);
            DataTable t = new DataTable("Columns");
            t.Columns.Add("TABLE_CATALOG", typeof(string));
            t.Columns.Add("TABLE_SCHEMA", typeof(string));
            t.Columns.Add("TABLE_NAME", typeof(string));
            t.Columns.Add("COLUMN_NAME", typeof(string));
            t.Columns.Add("ORDINAL_POSITION", typeof(long));
            t.Columns.Add("COLUMN_HASDEFAULT", typeof(bool));
            t.Columns.Add("COLUMN_DEFAULT", typeof(string));
            t.Columns.Add("IS_NULLABLE", typeof(bool));
            t.Columns.Add("DATA_TYPE", typeof(int));
            t.Columns.Add("CHARACTER_MAXIMUM_LENGTH", typeof(long));
            t.Columns.Add("CHARACTER_OCTET_LENGTH", typeof(long));
            t.Columns.Add("NUMERIC_PRECISION", typeof(int));
            t.Columns.Add("NUMERIC_SCALE", typeof(short));
            t.Columns.Add("DESCRIPTION", typeof(string));
            foreach (string[] entry in Tables())
            {
                if (tableName != null && !string.Equals(tableName, entry[0], StringComparison.OrdinalIgnoreCase)) continue;
                using (SqliteCommand cmd = inner.CreateCommand())
                {
                    cmd.CommandText = "PRAGMA table_info(\"" + entry[0].Replace("\"", "\"\"") + "\")";
                    using (SqliteDataReader r = cmd.ExecuteReader())
                    {
                        while (r.Read())
                        {
                            string name = Convert.ToString(r["name"]);
                            if (columnName != null && !string.Equals(columnName, name, StringComparison.OrdinalIgnoreCase)) continue;
                            string declared = Convert.ToString(r["type"]);
                            long length;
                            OleDbType type = JetType(declared, out length);
                            DataRow row = t.NewRow();
                            row["TABLE_NAME"] = entry[0];
                            row["COLUMN_NAME"] = name;
                            row["ORDINAL_POSITION"] = Convert.ToInt64(r["cid"]) + 1;
                            row["COLUMN_HASDEFAULT"] = !(r["dflt_value"] is DBNull);
                            if (!(r["dflt_value"] is DBNull)) row["COLUMN_DEFAULT"] = Convert.ToString(r["dflt_value"]);
                            row["IS_NULLABLE"] = Convert.ToInt64(r["notnull"]) == 0;
                            row["DATA_TYPE"] = (int)type;
                            if (length >= 0)
                            {
                                row["CHARACTER_MAXIMUM_LENGTH"] = length;
                                row["CHARACTER_OCTET_LENGTH"] = length * 2;
                            }
                            t.Rows.Add(row);
                        }
                    }
                }
            }
            return t;
        }
        // Only the Tables and Columns schemas are answered here, and any other schema GUID throws
        // ArgumentException, whereas the Jet provider also returns schemas such as Indexes,
        // Primary_Keys and Procedures.
        throw new ArgumentException("The schema " + schema + " is not supported by this provider.");
    }

    private static string Restriction(object[] restrictions, int index)
    {
        if (restrictions == null || restrictions.Length <= index || restrictions[index] == null || restrictions[index] is DBNull) return null;
        return Convert.ToString(restrictions[index]);
    }

    private System.Collections.Generic.List<string[]> Tables()
    {
        System.Collections.Generic.List<string[]> list = new System.Collections.Generic.List<string[]>();
        using (SqliteCommand cmd = inner.CreateCommand())
        {
            cmd.CommandText = "select name, type from sqlite_master where type in ('table','view') and name not like 'sqlite\\_%' escape '\\' order by name";
            using (SqliteDataReader r = cmd.ExecuteReader())
            {
                while (r.Read()) list.Add(new string[] { r.GetString(0), r.GetString(1) });
            }
        }
        return list;
    }

    // Jet's type for a column declared in the SQLite file; length is the text length (-1 for no text).
    // TEXT(n)/VARCHAR(n)/CHAR(n): text of n (TEXT alone: 255); MEMO/LONGTEXT: text of 0 (no limit).
    internal static OleDbType JetType(string declared, out long length)
    {
        length = -1;
        string d = (declared ?? "").Trim().ToUpperInvariant();
        string name = d;
        int paren = d.IndexOf('(');
        if (paren >= 0)
        {
            name = d.Substring(0, paren).Trim();
            string arg = d.Substring(paren + 1).TrimEnd(')', ' ').Split(',')[0];
            long.TryParse(arg, out length);
        }
        switch (name)
        {
            case "TEXT":
            case "VARCHAR":
            case "NVARCHAR":
            case "CHAR":
            case "NCHAR":
            case "STRING":
                if (paren < 0) length = 255;
                return OleDbType.WChar;
            case "MEMO":
            case "LONGTEXT":
            case "NOTE":
            case "CLOB":
            case "":
                length = 0;
                return OleDbType.WChar;
        }
        length = -1;
        switch (name)
        {
            case "INT":
            case "INTEGER":
            case "LONG":
            case "COUNTER":
            case "AUTOINCREMENT":
                return OleDbType.Integer;
            case "SMALLINT":
            case "SHORT":
                return OleDbType.SmallInt;
            case "BYTE":
            case "TINYINT":
                return OleDbType.UnsignedTinyInt;
            case "SINGLE":
                return OleDbType.Single;
            case "DOUBLE":
            case "FLOAT":
            case "REAL":
                return OleDbType.Double;
            case "CURRENCY":
            case "MONEY":
                return OleDbType.Currency;
            case "DECIMAL":
            case "NUMERIC":
                return OleDbType.Numeric;
            case "DATETIME":
            case "DATE":
            case "TIME":
                return OleDbType.Date;
            case "BIT":
            case "YESNO":
            case "BOOLEAN":
            case "LOGICAL":
                return OleDbType.Boolean;
            case "GUID":
                return OleDbType.Guid;
            default:
                return OleDbType.Binary;
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing) Close();
        base.Dispose(disposing);
    }
}
