// Stand-in for Oracle's client (System.Data.OracleClient.OracleTransaction): a transaction of the SQLite connection underneath.
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.OracleClient
{
    public sealed class OracleTransaction : DbTransaction
    {
        private readonly OracleConnection connection;
        internal readonly SqliteTransaction Inner;

        internal OracleTransaction(OracleConnection connection, SqliteTransaction inner)
        {
            this.connection = connection;
            this.Inner = inner;
        }

        public new OracleConnection Connection { get { return connection; } }
        protected override DbConnection DbConnection { get { return connection; } }
        public override IsolationLevel IsolationLevel { get { return Inner.IsolationLevel; } }

        public override void Commit()
        {
            Inner.Commit();
        }

        public override void Rollback()
        {
            Inner.Rollback();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Inner.Dispose();
            base.Dispose(disposing);
        }
    }
}
