// Stand-in for the Jet OLE DB provider (System.Data.OleDb.OleDbException): the error a failed open or statement raises, carrying the SQLite engine's message.
using System;
using System.Data.Common;

public sealed class OleDbException : DbException
{
    internal OleDbException(string message, Exception inner) : base(message, inner)
    {
    }

    internal OleDbException(string message) : base(message)
    {
    }
}
