// Stand-in for the Jet OLE DB provider (System.Data.OleDb.OleDbCommand): runs the statement, translated by JetSql,
// on the connection's SQLite database, with the parameters bound in order; SQLite errors come out as OleDbException.
using System;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using Mono.Data.Sqlite;

public sealed class OleDbCommand : DbCommand, ICloneable
{
    private string commandText = "";
    private OleDbConnection connection;
    private OleDbTransaction transaction;
    private readonly OleDbParameterCollection parameters = new OleDbParameterCollection();

    public OleDbCommand()
    {
        CommandTimeout = 30;
        CommandType = CommandType.Text;
        UpdatedRowSource = UpdateRowSource.Both;
    }

    public OleDbCommand(string cmdText) : this()
    {
        CommandText = cmdText;
    }

    public OleDbCommand(string cmdText, OleDbConnection connection) : this(cmdText)
    {
        this.connection = connection;
    }

    public OleDbCommand(string cmdText, OleDbConnection connection, OleDbTransaction transaction) : this(cmdText, connection)
    {
        this.transaction = transaction;
    }

    public override string CommandText { get { return commandText; } set { commandText = value ?? ""; } }
    public override int CommandTimeout { get; set; }
    public override CommandType CommandType { get; set; }
    public override bool DesignTimeVisible { get; set; }
    public override UpdateRowSource UpdatedRowSource { get; set; }

    public new OleDbConnection Connection { get { return connection; } set { connection = value; } }
    protected override DbConnection DbConnection { get { return connection; } set { connection = (OleDbConnection)value; } }

    public new OleDbParameterCollection Parameters { get { return parameters; } }
    protected override DbParameterCollection DbParameterCollection { get { return parameters; } }

    public new OleDbTransaction Transaction { get { return transaction; } set { transaction = value; } }
    protected override DbTransaction DbTransaction { get { return transaction; } set { transaction = (OleDbTransaction)value; } }

    public new OleDbParameter CreateParameter() { return new OleDbParameter(); }
    protected override DbParameter CreateDbParameter() { return CreateParameter(); }

    public override void Cancel() { }
    public override void Prepare() { }

    public object Clone()
    {
        OleDbCommand copy = new OleDbCommand(commandText, connection, transaction);
        copy.CommandType = CommandType;
        copy.CommandTimeout = CommandTimeout;
        foreach (OleDbParameter p in parameters.Items) copy.Parameters.Add(new OleDbParameter(p.ParameterName, p.Value) { OleDbType = p.OleDbType, Size = p.Size, SourceColumn = p.SourceColumn, Direction = p.Direction });
        return copy;
    }

    private SqliteCommand Build(string method)
    {
        if (connection == null) throw new InvalidOperationException(method + ": Connection property has not been initialized.");
        if (connection.Inner == null) throw new InvalidOperationException(method + " requires an open and available Connection. The connection's current state is closed.");
        string text = CommandType == CommandType.TableDirect ? "select * from [" + commandText + "]" : commandText;
        int marks;
        string sql = JetSql.Translate(text, out marks);
        SqliteCommand cmd = connection.Inner.CreateCommand();
        cmd.CommandText = sql;
        cmd.CommandTimeout = CommandTimeout;
        // Nothing is checked when the connection has a transaction pending and this command has
        // none, whereas OleDbCommand throws InvalidOperationException in that case.
        if (transaction != null) cmd.Transaction = transaction.Inner;
        for (int i = 0; i < marks; i++)
        {
            if (i >= parameters.Count)
            {
                cmd.Dispose();
                throw new OleDbException("No value given for one or more required parameters.");
            }
            cmd.Parameters.Add(new SqliteParameter("@p" + i, parameters[i].BoundValue()));
        }
        return cmd;
    }

    public override int ExecuteNonQuery()
    {
        using (SqliteCommand cmd = Build("ExecuteNonQuery"))
        {
            try
            {
                return cmd.ExecuteNonQuery();
            }
            catch (SqliteException ex)
            {
                throw new OleDbException(ex.Message, ex);
            }
        }
    }

    public override object ExecuteScalar()
    {
        using (SqliteCommand cmd = Build("ExecuteScalar"))
        {
            try
            {
                return OleDbDataReader.JetValue(cmd.ExecuteScalar());
            }
            catch (SqliteException ex)
            {
                throw new OleDbException(ex.Message, ex);
            }
        }
    }

    public new OleDbDataReader ExecuteReader()
    {
        return ExecuteReader(CommandBehavior.Default);
    }

    public new OleDbDataReader ExecuteReader(CommandBehavior behavior)
    {
        SqliteCommand cmd = Build("ExecuteReader");
        try
        {
            SqliteDataReader reader = cmd.ExecuteReader(behavior & ~CommandBehavior.CloseConnection);
            return new OleDbDataReader(reader, cmd, (behavior & CommandBehavior.CloseConnection) != 0 ? connection : null);
        }
        catch (SqliteException ex)
        {
            cmd.Dispose();
            throw new OleDbException(ex.Message, ex);
        }
    }

    protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
    {
        return ExecuteReader(behavior);
    }
}
