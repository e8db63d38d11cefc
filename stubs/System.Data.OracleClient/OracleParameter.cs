// Stand-in for Oracle's client (System.Data.OracleClient.OracleParameter): a named statement parameter (:name in the SQL).
using System.Data.Common;

namespace System.Data.OracleClient
{
    public sealed class OracleParameter : DbParameter
    {
        private OracleType oracleType = OracleType.VarChar;
        private bool typeSet;
        private string parameterName = "";
        private string sourceColumn = "";
        private object value;

        public OracleParameter()
        {
            Direction = ParameterDirection.Input;
            SourceVersion = DataRowVersion.Current;
        }

        public OracleParameter(string name, object value) : this()
        {
            parameterName = name ?? "";
            Value = value;
        }

        public OracleParameter(string name, OracleType oracleType) : this()
        {
            parameterName = name ?? "";
            OracleType = oracleType;
        }

        public OracleParameter(string name, OracleType oracleType, int size) : this(name, oracleType)
        {
            Size = size;
        }

        public OracleParameter(string name, OracleType oracleType, int size, string srcColumn) : this(name, oracleType, size)
        {
            sourceColumn = srcColumn ?? "";
        }

        public OracleType OracleType
        {
            get { return oracleType; }
            set { oracleType = value; typeSet = true; }
        }

        public override DbType DbType
        {
            get
            {
                switch (oracleType)
                {
                    case OracleType.Number: return DbType.VarNumeric;
                    case OracleType.DateTime:
                    case OracleType.Timestamp:
                    case OracleType.TimestampLocal:
                    case OracleType.TimestampWithTZ: return DbType.DateTime;
                    case OracleType.Int16: return DbType.Int16;
                    case OracleType.Int32: return DbType.Int32;
                    case OracleType.Float: return DbType.Single;
                    case OracleType.Double: return DbType.Double;
                    case OracleType.Blob:
                    case OracleType.Raw:
                    case OracleType.LongRaw: return DbType.Binary;
                    // Every other type, including NVarChar, NChar, Char and the byte and unsigned
                    // types, reads back as AnsiString here, whereas Oracle's client gives each its
                    // own DbType, such as String for NVarChar.
                    default: return DbType.AnsiString;
                }
            }
            set
            {
                switch (value)
                {
                    case DbType.Int16: OracleType = OracleType.Int16; break;
                    case DbType.Int32: OracleType = OracleType.Int32; break;
                    case DbType.Int64:
                    case DbType.Decimal:
                    case DbType.VarNumeric: OracleType = OracleType.Number; break;
                    case DbType.Single: OracleType = OracleType.Float; break;
                    case DbType.Double: OracleType = OracleType.Double; break;
                    case DbType.Date:
                    case DbType.DateTime: OracleType = OracleType.DateTime; break;
                    case DbType.Binary: OracleType = OracleType.Blob; break;
                    // Any other DbType, String included, becomes VarChar here, whereas Oracle's
                    // client sets NVarChar for String.
                    default: OracleType = OracleType.VarChar; break;
                }
            }
        }

        public override ParameterDirection Direction { get; set; }
        public override bool IsNullable { get; set; }
        public override string ParameterName { get { return parameterName; } set { parameterName = value ?? ""; } }
        public override int Size { get; set; }
        public override string SourceColumn { get { return sourceColumn; } set { sourceColumn = value ?? ""; } }
        public override bool SourceColumnNullMapping { get; set; }
        public override DataRowVersion SourceVersion { get; set; }

        public override object Value
        {
            get { return value; }
            set
            {
                this.value = value;
                if (!typeSet && value != null && !(value is DBNull))
                {
                    switch (Type.GetTypeCode(value.GetType()))
                    {
                        case TypeCode.Int16:
                        case TypeCode.Int32:
                        case TypeCode.Int64:
                        case TypeCode.Decimal:
                        case TypeCode.Single:
                        case TypeCode.Double: oracleType = OracleType.Number; break;
                        case TypeCode.DateTime: oracleType = OracleType.DateTime; break;
                        default: oracleType = value is byte[] ? OracleType.Blob : OracleType.VarChar; break;
                    }
                }
            }
        }

        public override void ResetDbType()
        {
            typeSet = false;
            oracleType = OracleType.VarChar;
            Value = value;
        }

        // The name as the SQL marks it (":name" and "name" are one parameter).
        internal string BareName { get { return parameterName.TrimStart(':', '@'); } }

        // The value as SQLite takes it, converted to the parameter's Oracle type (an empty string is NULL in Oracle); a date as
        // the stand-in's date text (OracleFunctions.DateText).
        internal object BoundValue()
        {
            object v = value;
            if (v == null || v is DBNull) return DBNull.Value;
            if (v is OracleNumber) v = ((OracleNumber)v).Value;
            if (v is OracleDateTime) v = ((OracleDateTime)v).Value;
            if (v is string && ((string)v).Length == 0) return DBNull.Value;
            if (v is DateTime) return OracleFunctions.DateText((DateTime)v);
            if (!typeSet || v is byte[]) return v;
            try
            {
                switch (oracleType)
                {
                    case OracleType.Number: return Convert.ToDecimal(v);
                    case OracleType.Int16:
                    case OracleType.Int32: return Convert.ToInt64(v);
                    case OracleType.Float:
                    case OracleType.Double: return Convert.ToDouble(v);
                    case OracleType.DateTime:
                    case OracleType.Timestamp: return OracleFunctions.DateText(Convert.ToDateTime(v));
                    case OracleType.VarChar:
                    case OracleType.NVarChar:
                    case OracleType.Char:
                    case OracleType.NChar:
                    case OracleType.Clob:
                    case OracleType.NClob:
                    case OracleType.LongVarChar:
                        return Convert.ToString(v);
                }
            }
            catch (FormatException ex)
            {
                throw new OracleException("ORA-01722: invalid number", 1722, ex);
            }
            return v;
        }
    }
}
