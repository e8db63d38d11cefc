// Stand-in for Oracle's client (System.Data.OracleClient.OracleCommand): runs the statement, translated by OracleSql,
// on the connection's SQLite database (a write to an attached owner's table as OracleSql.WriteTarget finds it), with the
// parameters bound by name; SQLite errors come out as OracleException.
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.OracleClient
{
    public sealed class OracleCommand : DbCommand, ICloneable
    {
        private string commandText = "";
        private OracleConnection connection;
        private OracleTransaction transaction;
        private readonly OracleParameterCollection parameters = new OracleParameterCollection();

        public OracleCommand()
        {
            CommandType = CommandType.Text;
            UpdatedRowSource = UpdateRowSource.Both;
        }

        public OracleCommand(string commandText) : this()
        {
            CommandText = commandText;
        }

        public OracleCommand(string commandText, OracleConnection connection) : this(commandText)
        {
            this.connection = connection;
        }

        public OracleCommand(string commandText, OracleConnection connection, OracleTransaction tx) : this(commandText, connection)
        {
            transaction = tx;
        }

        public override string CommandText { get { return commandText; } set { commandText = value ?? ""; } }
        public override int CommandTimeout { get; set; }
        public override CommandType CommandType { get; set; }
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }

        public new OracleConnection Connection { get { return connection; } set { connection = value; } }
        protected override DbConnection DbConnection { get { return connection; } set { connection = (OracleConnection)value; } }

        public new OracleParameterCollection Parameters { get { return parameters; } }
        protected override DbParameterCollection DbParameterCollection { get { return parameters; } }

        public new OracleTransaction Transaction { get { return transaction; } set { transaction = value; } }
        protected override DbTransaction DbTransaction { get { return transaction; } set { transaction = (OracleTransaction)value; } }

        public new OracleParameter CreateParameter() { return new OracleParameter(); }
        protected override DbParameter CreateDbParameter() { return CreateParameter(); }

        /// <summary>
        /// Both do nothing here, whereas Oracle's client tries to cancel a running statement and
        /// prepares the statement on the server.
        /// </summary>
        public override void Cancel() { }
        public override void Prepare() { }

        public object Clone()
        {
            OracleCommand copy = new OracleCommand(commandText, connection, transaction);
            copy.CommandType = CommandType;
            foreach (OracleParameter p in parameters.Items) copy.Parameters.Add(new OracleParameter(p.ParameterName, p.Value) { OracleType = p.OracleType, Size = p.Size, SourceColumn = p.SourceColumn, Direction = p.Direction });
            return copy;
        }

        /// <summary>
        /// The exception carries SQLite's message and error code rather than the Oracle error
        /// number that Oracle's client reports.
        /// </summary>
        internal static OracleException Error(SqliteException ex)
        {
            return new OracleException(ex.Message, (int)ex.ErrorCode, ex);
        }

        private SqliteCommand Build()
        {
            if (connection == null || connection.Inner == null) throw new InvalidOperationException("Invalid operation. The connection is closed.");
            SqliteCommand cmd = connection.Inner.CreateCommand();
            cmd.CommandText = OracleSql.WriteTarget(OracleSql.Translate(CommandType == CommandType.TableDirect ? "select * from " + commandText : commandText), connection.Inner);
            if (CommandTimeout > 0) cmd.CommandTimeout = CommandTimeout;
            if (transaction != null) cmd.Transaction = transaction.Inner;
            // Every parameter is bound as an input, whatever its Direction, and nothing is written
            // back afterwards, so Output and ReturnValue parameters keep their old values here,
            // whereas Oracle's client fills them in.
            foreach (OracleParameter p in parameters.Items)
            {
                cmd.Parameters.Add(new SqliteParameter("@" + p.BareName, p.BoundValue()));
            }
            return cmd;
        }

        public override int ExecuteNonQuery()
        {
            using (SqliteCommand cmd = Build())
            {
                try
                {
                    return cmd.ExecuteNonQuery();
                }
                catch (SqliteException ex)
                {
                    throw Error(ex);
                }
            }
        }

        public override object ExecuteScalar()
        {
            using (SqliteCommand cmd = Build())
            {
                try
                {
                    return cmd.ExecuteScalar();
                }
                catch (SqliteException ex)
                {
                    throw Error(ex);
                }
            }
        }

        public new OracleDataReader ExecuteReader()
        {
            return ExecuteReader(CommandBehavior.Default);
        }

        public new OracleDataReader ExecuteReader(CommandBehavior behavior)
        {
            SqliteCommand cmd = Build();
            try
            {
                SqliteDataReader reader = cmd.ExecuteReader(behavior & ~CommandBehavior.CloseConnection);
                return new OracleDataReader(reader, cmd, (behavior & CommandBehavior.CloseConnection) != 0 ? connection : null);
            }
            catch (SqliteException ex)
            {
                cmd.Dispose();
                throw Error(ex);
            }
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            return ExecuteReader(behavior);
        }
    }
}
