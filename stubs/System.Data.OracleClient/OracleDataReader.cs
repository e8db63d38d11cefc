// Stand-in for Oracle's client (System.Data.OracleClient.OracleDataReader): reads the SQLite rows of a statement.
using System.Collections;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.OracleClient
{
    public sealed class OracleDataReader : DbDataReader
    {
        private readonly SqliteDataReader inner;
        private readonly SqliteCommand command;
        private readonly OracleConnection closeWith;
        private bool closed;

        internal OracleDataReader(SqliteDataReader inner, SqliteCommand command, OracleConnection closeWith)
        {
            this.inner = inner;
            this.command = command;
            this.closeWith = closeWith;
        }

        public override int Depth { get { return inner.Depth; } }
        public override int FieldCount { get { return inner.FieldCount; } }
        public override bool HasRows { get { return inner.HasRows; } }
        public override bool IsClosed { get { return closed; } }
        public override int RecordsAffected { get { return inner.RecordsAffected; } }
        public override object this[int ordinal] { get { return GetValue(ordinal); } }
        public override object this[string name] { get { return GetValue(GetOrdinal(name)); } }

        public override bool Read()
        {
            try
            {
                return inner.Read();
            }
            catch (SqliteException ex)
            {
                throw OracleCommand.Error(ex);
            }
        }

        public override bool NextResult() { return inner.NextResult(); }

        public override void Close()
        {
            if (closed) return;
            closed = true;
            inner.Close();
            command.Dispose();
            if (closeWith != null) closeWith.Close();
        }

        // The LOB of a column of the current row, read from its bytes.
        public OracleLob GetOracleLob(int i)
        {
            object v = inner.GetValue(i);
            // Here any column gives a LOB: text becomes its UTF-8 bytes and NULL becomes an empty
            // LOB, whereas Oracle's reader gives LOBs only for LOB columns.
            byte[] data = v is byte[] ? (byte[])v : v is DBNull ? new byte[0] : System.Text.Encoding.UTF8.GetBytes(Convert.ToString(v));
            return new OracleLob(data);
        }

        public override DataTable GetSchemaTable() { return inner.GetSchemaTable(); }
        public override object GetValue(int ordinal) { return inner.GetValue(ordinal); }
        public override int GetValues(object[] values) { return inner.GetValues(values); }
        public override Type GetFieldType(int ordinal) { return inner.GetFieldType(ordinal); }
        public override string GetDataTypeName(int ordinal) { return inner.GetDataTypeName(ordinal); }
        public override string GetName(int ordinal) { return inner.GetName(ordinal); }

        public override int GetOrdinal(string name)
        {
            for (int i = 0; i < inner.FieldCount; i++)
            {
                if (string.Equals(inner.GetName(i), name, StringComparison.OrdinalIgnoreCase)) return i;
            }
            throw new IndexOutOfRangeException(name);
        }

        public override bool IsDBNull(int ordinal) { return inner.IsDBNull(ordinal); }
        /// <summary>
        /// The typed getters convert whatever SQLite holds with Convert, so a number read as a
        /// string, or a string read as a number, succeeds here, whereas Oracle's reader does no
        /// conversion and throws InvalidCastException; GetString on NULL also gives an empty string
        /// here instead of throwing.
        /// </summary>
        public override bool GetBoolean(int ordinal) { return Convert.ToBoolean(GetValue(ordinal)); }
        public override byte GetByte(int ordinal) { return Convert.ToByte(GetValue(ordinal)); }
        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length) { return inner.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length); }
        public override char GetChar(int ordinal) { return Convert.ToChar(GetValue(ordinal)); }
        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length) { return inner.GetChars(ordinal, dataOffset, buffer, bufferOffset, length); }
        public override DateTime GetDateTime(int ordinal) { return inner.GetDateTime(ordinal); }
        public override decimal GetDecimal(int ordinal) { return Convert.ToDecimal(GetValue(ordinal)); }
        public override double GetDouble(int ordinal) { return Convert.ToDouble(GetValue(ordinal)); }
        public override float GetFloat(int ordinal) { return Convert.ToSingle(GetValue(ordinal)); }
        public override Guid GetGuid(int ordinal) { return inner.GetGuid(ordinal); }
        public override short GetInt16(int ordinal) { return Convert.ToInt16(GetValue(ordinal)); }
        public override int GetInt32(int ordinal) { return Convert.ToInt32(GetValue(ordinal)); }
        public override long GetInt64(int ordinal) { return Convert.ToInt64(GetValue(ordinal)); }
        public override string GetString(int ordinal) { return Convert.ToString(GetValue(ordinal)); }
        public override IEnumerator GetEnumerator() { return new DbEnumerator(this); }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Close();
            base.Dispose(disposing);
        }
    }
}
