// Stand-in for the Jet OLE DB provider (System.Data.OleDb.OleDbParameter): a positional statement parameter; its value is bound in order to the `?`/`@name` marks of the SQL.
using System;
using System.Data;
using System.Data.Common;

public sealed class OleDbParameter : DbParameter
{
    private OleDbType oleDbType = OleDbType.VarWChar;
    private bool typeSet;
    private string parameterName = "";
    private string sourceColumn = "";
    private object value;

    public OleDbParameter()
    {
        Direction = ParameterDirection.Input;
        SourceVersion = DataRowVersion.Current;
    }

    public OleDbParameter(string name, object value) : this()
    {
        parameterName = name;
        Value = value;
    }

    public OleDbParameter(string name, OleDbType dataType) : this()
    {
        parameterName = name;
        OleDbType = dataType;
    }

    public OleDbParameter(string name, OleDbType dataType, int size) : this(name, dataType)
    {
        Size = size;
    }

    public OleDbParameter(string name, OleDbType dataType, int size, string srcColumn) : this(name, dataType, size)
    {
        sourceColumn = srcColumn;
    }

    public OleDbType OleDbType
    {
        get { return oleDbType; }
        set { oleDbType = value; typeSet = true; }
    }

    public override DbType DbType
    {
        get
        {
            switch (oleDbType)
            {
                case OleDbType.SmallInt: return DbType.Int16;
                case OleDbType.Integer: return DbType.Int32;
                case OleDbType.BigInt: return DbType.Int64;
                case OleDbType.Single: return DbType.Single;
                case OleDbType.Double: return DbType.Double;
                case OleDbType.Currency: return DbType.Currency;
                case OleDbType.Decimal:
                case OleDbType.Numeric: return DbType.Decimal;
                case OleDbType.Date:
                case OleDbType.DBDate: return DbType.DateTime;
                case OleDbType.Boolean: return DbType.Boolean;
                case OleDbType.UnsignedTinyInt: return DbType.Byte;
                case OleDbType.TinyInt: return DbType.SByte;
                case OleDbType.Guid: return DbType.Guid;
                case OleDbType.Binary:
                case OleDbType.VarBinary:
                case OleDbType.LongVarBinary: return DbType.Binary;
                case OleDbType.Char:
                case OleDbType.VarChar:
                case OleDbType.LongVarChar: return DbType.AnsiString;
                default: return DbType.String;
            }
        }
        set
        {
            // DbType values not listed, such as SByte, UInt16 or StringFixedLength, all become
            // VarWChar here, and Date becomes Date rather than DBDate. The OleDb provider maps
            // each of these to its own OleDbType, for example SByte to TinyInt and UInt16 to
            // UnsignedSmallInt.
            switch (value)
            {
                case DbType.Int16: OleDbType = OleDbType.SmallInt; break;
                case DbType.Int32: OleDbType = OleDbType.Integer; break;
                case DbType.Int64: OleDbType = OleDbType.BigInt; break;
                case DbType.Single: OleDbType = OleDbType.Single; break;
                case DbType.Double: OleDbType = OleDbType.Double; break;
                case DbType.Currency: OleDbType = OleDbType.Currency; break;
                case DbType.Decimal: OleDbType = OleDbType.Decimal; break;
                case DbType.Date:
                case DbType.DateTime: OleDbType = OleDbType.Date; break;
                case DbType.Boolean: OleDbType = OleDbType.Boolean; break;
                case DbType.Byte: OleDbType = OleDbType.UnsignedTinyInt; break;
                case DbType.Guid: OleDbType = OleDbType.Guid; break;
                case DbType.Binary: OleDbType = OleDbType.VarBinary; break;
                case DbType.AnsiString: OleDbType = OleDbType.VarChar; break;
                default: OleDbType = OleDbType.VarWChar; break;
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
            // When a value infers the type, DateTime gives Date here, whereas the OleDb provider
            // infers DBTimeStamp. Guid, SByte, Char and unsigned values all fall to VarWChar here,
            // whereas the provider gives Guid, TinyInt and the matching types.
            if (!typeSet && value != null && !(value is DBNull))
            {
                TypeCode code = Type.GetTypeCode(value.GetType());
                switch (code)
                {
                    case TypeCode.Int16: oleDbType = OleDbType.SmallInt; break;
                    case TypeCode.Int32: oleDbType = OleDbType.Integer; break;
                    case TypeCode.Int64: oleDbType = OleDbType.BigInt; break;
                    case TypeCode.Single: oleDbType = OleDbType.Single; break;
                    case TypeCode.Double: oleDbType = OleDbType.Double; break;
                    case TypeCode.Decimal: oleDbType = OleDbType.Decimal; break;
                    case TypeCode.DateTime: oleDbType = OleDbType.Date; break;
                    case TypeCode.Boolean: oleDbType = OleDbType.Boolean; break;
                    case TypeCode.Byte: oleDbType = OleDbType.UnsignedTinyInt; break;
                    default: oleDbType = value is byte[] ? OleDbType.VarBinary : OleDbType.VarWChar; break;
                }
            }
        }
    }

    public override void ResetDbType()
    {
        typeSet = false;
        oleDbType = OleDbType.VarWChar;
        Value = value;
    }

    // The value as SQLite takes it: the parameter's type decides, as the provider converts it.
    internal object BoundValue()
    {
        if (value == null || value is DBNull) return DBNull.Value;
        if (!typeSet || value is byte[]) return value;
        try
        {
            switch (oleDbType)
            {
                case OleDbType.SmallInt:
                case OleDbType.Integer:
                case OleDbType.BigInt:
                case OleDbType.TinyInt:
                case OleDbType.UnsignedTinyInt: return Convert.ToInt64(value);
                case OleDbType.Single:
                case OleDbType.Double: return Convert.ToDouble(value);
                case OleDbType.Currency:
                case OleDbType.Decimal:
                case OleDbType.Numeric: return Convert.ToDecimal(value);
                case OleDbType.Date:
                case OleDbType.DBDate: return Convert.ToDateTime(value);
                case OleDbType.Boolean: return Convert.ToBoolean(value);
                case OleDbType.Char:
                case OleDbType.VarChar:
                case OleDbType.LongVarChar:
                case OleDbType.WChar:
                case OleDbType.VarWChar:
                case OleDbType.LongVarWChar:
                case OleDbType.BSTR: return Convert.ToString(value);
            }
        }
        catch (Exception ex)
        {
            throw new OleDbException("Data type mismatch in criteria expression.", ex);
        }
        return value;
    }
}
