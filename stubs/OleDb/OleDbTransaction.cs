// Stand-in for the Jet OLE DB provider (System.Data.OleDb.OleDbTransaction): a transaction of the SQLite connection underneath.
using System.Data;
using System.Data.Common;
using Mono.Data.Sqlite;

/// <summary>
/// Unlike System.Data.OleDb's OleDbTransaction, this stub has no Begin method for starting a nested
/// transaction.
/// </summary>
public sealed class OleDbTransaction : DbTransaction
{
    private readonly OleDbConnection connection;
    internal readonly SqliteTransaction Inner;

    internal OleDbTransaction(OleDbConnection connection, SqliteTransaction inner)
    {
        this.connection = connection;
        this.Inner = inner;
    }

    public new OleDbConnection Connection { get { return connection; } }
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
