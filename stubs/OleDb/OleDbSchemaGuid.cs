// Stand-in for the Jet OLE DB provider (System.Data.OleDb.OleDbSchemaGuid): the schema row sets GetOleDbSchemaTable answers (the OLE DB DBSCHEMA_* identifiers).
using System;

public sealed class OleDbSchemaGuid
{
    public static readonly Guid Tables = new Guid("c8b52229-5cf3-11ce-ade5-00aa0044773d");
    public static readonly Guid Columns = new Guid("c8b52214-5cf3-11ce-ade5-00aa0044773d");
}
