// Stand-in for Oracle's client (System.Data.OracleClient.OracleException): the error a failed open or statement raises, carrying the SQLite engine's message.
using System.Data.Common;

namespace System.Data.OracleClient
{
    public sealed class OracleException : DbException
    {
        private readonly int code;

        internal OracleException(string message, int code, Exception inner) : base(message, inner)
        {
            this.code = code;
        }

        public int Code { get { return code; } }
    }
}
