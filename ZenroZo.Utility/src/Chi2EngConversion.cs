using System;
using System.Collections.Generic;
using System.Data;

namespace ZenroZo.Utility
{
    /// <summary>
    /// Name conversion between the English (database) and Chinese (display) names of layers and
    /// fields, and the layers' settings, read once from the system tables through DbUtil:
    /// layerlist (layers), subdatabaselist (sub-databases), IndexManageMent (index layers),
    /// AttCodeConversion (attribute codes), fieldlist (field names per layer) and pipekind (pipe
    /// kind of each pipe layer). A name that the tables don't know comes back unchanged.
    /// </summary>
    public class Chi2EngConversion
    {
        public static readonly Chi2EngConversion GetInstance = new Chi2EngConversion();

        private DataTable m_LayerNameTab;
        private DataTable m_SubDataBaseTab;
        private DataTable m_IndexManageMentTab;
        private DataTable m_AttCodeConversionTab;
        private DataTable m_FieldNameTab;
        private DataTable m_PipeKindTab;

        private static DataTable Load(string sql)
        {
            DataTable tab = DbUtil.GetInstance.GetDBTable(sql);
            return tab ?? new DataTable();
        }

        /// <summary>layerlist: LAYERFULLNAME, LAYERENGNAME, LAYERCHNNAME, DATABASEID, DATASETID, TYPE (P/L), ISMEET, FIELDINFO, ...</summary>
        public DataTable LayerNameTab
        {
            get { return m_LayerNameTab ?? (m_LayerNameTab = Load("select * from layerlist")); }
        }

        /// <summary>subdatabaselist: DATABASEID, SUBDATABASEDES, TYPE, DATACLASS_POSTFIX, DATABASESCALE.</summary>
        public DataTable SubDataBaseTab
        {
            get { return m_SubDataBaseTab ?? (m_SubDataBaseTab = Load("select * from subdatabaselist")); }
        }

        /// <summary>IndexManageMent: INDEXNAME, LAYERNAME, LAYERCHINAME, FIELDNAME, DATABASEID.</summary>
        public DataTable IndexManageMentTab
        {
            get { return m_IndexManageMentTab ?? (m_IndexManageMentTab = Load("select * from IndexManageMent")); }
        }

        /// <summary>AttCodeConversion: ATTNAME, DATABASEID, CODE, KIND. Callers reload it after editing the codes.</summary>
        public DataTable AttCodeConversionTab
        {
            get { return m_AttCodeConversionTab ?? (m_AttCodeConversionTab = Load("select * from AttCodeConversion")); }
            set { m_AttCodeConversionTab = value; }
        }

        /// <summary>fieldlist: LAYERENGNAME, DATABASEID, FIELDENGNAME, FIELDCHNNAME, STDFIELDNAME.</summary>
        private DataTable FieldNameTab
        {
            get { return m_FieldNameTab ?? (m_FieldNameTab = Load("select * from fieldlist")); }
        }

        /// <summary>pipekind: LAYERFULLNAME, PIPEKIND, PIPEKINDCODE, PARENTKINDE, PARENTCODE.</summary>
        private DataTable PipeKindTab
        {
            get { return m_PipeKindTab ?? (m_PipeKindTab = Load("select * from pipekind")); }
        }

        /// <summary>
        /// First row whose columns equal the given values (column, value, column, value, ...),
        /// ignoring case and outer blanks; a null value matches any row.
        /// </summary>
        private static DataRow FindRow(DataTable tab, params string[] colValues)
        {
            foreach (DataRow row in tab.Rows)
            {
                bool ok = true;
                for (int i = 0; i + 1 < colValues.Length && ok; i += 2)
                {
                    if (colValues[i + 1] == null)
                        continue;
                    if (!tab.Columns.Contains(colValues[i]))
                    {
                        ok = false;
                        break;
                    }
                    ok = string.Equals(row[colValues[i]].ToString().Trim(), colValues[i + 1].Trim(), StringComparison.OrdinalIgnoreCase);
                }
                if (ok)
                    return row;
            }
            return null;
        }

        /// <summary>An optional filter: null (any) when not given.</summary>
        private static string Opt(string value)
        {
            return string.IsNullOrEmpty(value) ? null : value;
        }

        private static string Value(DataRow row, string column)
        {
            if (row == null || !row.Table.Columns.Contains(column) || row[column] == DBNull.Value)
                return null;
            return row[column].ToString();
        }

        /// <summary>The layerlist row of a layer given by its full, English or Chinese name.</summary>
        private DataRow LayerRow(string layerName)
        {
            return FindRow(LayerNameTab, "LAYERFULLNAME", layerName ?? "")
                ?? FindRow(LayerNameTab, "LAYERENGNAME", layerName ?? "")
                ?? FindRow(LayerNameTab, "LAYERCHNNAME", layerName ?? "");
        }

        private DataRow PipeKindRow(string layerName)
        {
            if (string.IsNullOrEmpty(layerName))
                return null;
            DataRow row = FindRow(PipeKindTab, "LAYERFULLNAME", layerName);
            if (row == null)
            {
                // The layer may be named by its English or Chinese name.
                string full = Value(LayerRow(layerName), "LAYERFULLNAME");
                if (!string.IsNullOrEmpty(full))
                    row = FindRow(PipeKindTab, "LAYERFULLNAME", full);
            }
            return row;
        }

        /// <summary>Chinese name of a layer given by its full or English name.</summary>
        public string GetChiLayerName(string engName)
        {
            if (string.IsNullOrEmpty(engName))
                return engName;
            DataRow row = FindRow(LayerNameTab, "LAYERFULLNAME", engName) ?? FindRow(LayerNameTab, "LAYERENGNAME", engName);
            return Value(row, "LAYERCHNNAME") ?? engName;
        }

        /// <summary>Full (database) name of a layer given by its Chinese name, within a sub-database when dbId is given.</summary>
        public string GetEngLayerName(string chiName, string dbId)
        {
            if (string.IsNullOrEmpty(chiName))
                return chiName;
            DataRow row = FindRow(LayerNameTab, "LAYERCHNNAME", chiName, "DATABASEID", Opt(dbId));
            return Value(row, "LAYERFULLNAME") ?? chiName;
        }

        /// <summary>Layer (map) name of the layer whose database name is given: its Chinese name.</summary>
        public string GetLayerNameFromEngName(string engName)
        {
            return GetChiLayerName(engName);
        }

        /// <summary>Sub-database id of a layer.</summary>
        public string GetDatabaseIdFromLayerFullName(string layerFullName)
        {
            return Value(LayerRow(layerFullName), "DATABASEID") ?? "";
        }

        /// <summary>A column of a layer's layerlist row (LAYERENGNAME, DATASETID, FIELDINFO, ISHATCH, TYPE, ...); "" if none.</summary>
        public string GetLayerCustomInfo(string layerName, string columnName)
        {
            return Value(LayerRow(layerName), columnName) ?? "";
        }

        /// <summary>A column of a sub-database's subdatabaselist row (DATABASESCALE, ...); "" if none.</summary>
        public string GetSubBaseCustomInfo(string dbId, string columnName)
        {
            return Value(FindRow(SubDataBaseTab, "DATABASEID", dbId ?? ""), columnName) ?? "";
        }

        /// <summary>Layer of an index (e.g. 路名索引定位) in a sub-database.</summary>
        public string GetIndexManageLayer(string indexName, string dbId)
        {
            return Value(FindRow(IndexManageMentTab, "INDEXNAME", indexName ?? "", "DATABASEID", Opt(dbId)), "LAYERNAME") ?? "";
        }

        /// <summary>Key field of an index in a sub-database.</summary>
        public string GetIndexManageField(string indexName, string dbId)
        {
            return Value(FindRow(IndexManageMentTab, "INDEXNAME", indexName ?? "", "DATABASEID", Opt(dbId)), "FIELDNAME") ?? "";
        }

        /// <summary>Full names of the layers whose layerlist flag column (ISNETPIPE, ISYSBM, ...) is TRUE.</summary>
        public List<string> GetFilterCheckLayerName(string flagColumn)
        {
            List<string> names = new List<string>();
            if (!LayerNameTab.Columns.Contains(flagColumn))
                return names;
            foreach (DataRow row in LayerNameTab.Rows)
            {
                if (string.Equals(row[flagColumn].ToString().Trim(), "TRUE", StringComparison.OrdinalIgnoreCase))
                    names.Add(row["LAYERFULLNAME"].ToString());
            }
            return names;
        }

        /// <summary>Full names of the pipe layers (those with a pipe kind).</summary>
        public List<string> GetPipeCheckLayerName()
        {
            List<string> names = new List<string>();
            if (!PipeKindTab.Columns.Contains("LAYERFULLNAME"))
                return names;
            foreach (DataRow row in PipeKindTab.Rows)
            {
                string name = row["LAYERFULLNAME"].ToString();
                if (!names.Contains(name))
                    names.Add(name);
            }
            return names;
        }

        /// <summary>A column of a pipe layer's pipe kind (PIPEKIND, PIPEKINDCODE, PARENTKINDE); "" if none.</summary>
        public string GetPipeKindCustomInfo(string layerName, string columnName)
        {
            return Value(PipeKindRow(layerName), columnName) ?? "";
        }

        /// <summary>Code of the pipe group a layer belongs to (JS, PS, RQ, RL, DL, DX, GY, ...).</summary>
        public string GetPipeParentCode(string layerName)
        {
            return GetPipeKindCustomInfo(layerName, "PARENTCODE");
        }

        /// <summary>Full name of the pipe layer of a pipe kind (its Chinese name or its code).</summary>
        public string GetLayerFullNameFromKind(string pipeKind)
        {
            if (string.IsNullOrEmpty(pipeKind))
                return "";
            DataRow row = FindRow(PipeKindTab, "PIPEKIND", pipeKind) ?? FindRow(PipeKindTab, "PIPEKINDCODE", pipeKind);
            return Value(row, "LAYERFULLNAME") ?? "";
        }

        /// <summary>Whether a layer is a pipe line layer (a pipe layer of type L).</summary>
        public bool isPipeLine(string layerName)
        {
            return PipeKindRow(layerName) != null
                && string.Equals(GetLayerCustomInfo(layerName, "TYPE").Trim(), "L", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>Whether a layer is a drain (排水, PS) pipe layer.</summary>
        public bool isdrain(string layerName)
        {
            return GetPipeParentCode(layerName) == "PS";
        }

        /// <summary>Whether a layer is a gas (燃气, RQ) pipe layer.</summary>
        public bool isRQ(string layerName)
        {
            return GetPipeParentCode(layerName) == "RQ";
        }

        /// <summary>Whether a layer is a street-light (路灯, LD) pipe layer.</summary>
        public bool isLD(string layerName)
        {
            return GetPipeKindCustomInfo(layerName, "PIPEKINDCODE") == "LD";
        }

        /// <summary>The fieldlist row of a layer's field, the layer given by its English name and sub-database or by its full name.</summary>
        private DataRow FieldRow(string column, string value, string layerName, string dbId, bool byFullName)
        {
            if (string.IsNullOrEmpty(value))
                return null;
            if (byFullName)
            {
                DataRow layer = LayerRow(layerName);
                if (layer != null)
                {
                    layerName = Value(layer, "LAYERENGNAME");
                    dbId = Value(layer, "DATABASEID");
                }
            }
            return FindRow(FieldNameTab, column, value, "LAYERENGNAME", layerName ?? "", "DATABASEID", Opt(dbId));
        }

        /// <summary>Field name in the user's data of a standard field (e.g. 起点高程) of a layer given by its full name.</summary>
        public string GetS2UserDataFieldName(string stdFieldName, string layerFullName)
        {
            return Value(FieldRow("STDFIELDNAME", stdFieldName, layerFullName, null, true), "FIELDENGNAME") ?? stdFieldName;
        }

        /// <summary>Field name in the user's data of a standard field of a layer given by its English name in a sub-database.</summary>
        public string GetS2UserDataFieldName(string stdFieldName, string layerEngName, string dbId)
        {
            return Value(FieldRow("STDFIELDNAME", stdFieldName, layerEngName, dbId, false), "FIELDENGNAME") ?? stdFieldName;
        }

        /// <summary>Chinese name of a field of a layer given by its full name.</summary>
        public string GetChiFieldName(string engFieldName, string layerFullName)
        {
            return Value(FieldRow("FIELDENGNAME", engFieldName, layerFullName, null, true), "FIELDCHNNAME") ?? engFieldName;
        }

        /// <summary>Chinese name of a field of a layer given by its English name in a sub-database.</summary>
        public string GetChiFieldName(string engFieldName, string layerEngName, string dbId)
        {
            return Value(FieldRow("FIELDENGNAME", engFieldName, layerEngName, dbId, false), "FIELDCHNNAME") ?? engFieldName;
        }

        /// <summary>Field name of a field given by its Chinese name, of a layer given by its full name.</summary>
        public string GetEngFieldName(string chiFieldName, string layerFullName)
        {
            return Value(FieldRow("FIELDCHNNAME", chiFieldName, layerFullName, null, true), "FIELDENGNAME") ?? chiFieldName;
        }

        /// <summary>Field name of a field given by its Chinese name, of a layer given by its English name in a sub-database.</summary>
        public string GetEngFieldName(string chiFieldName, string layerEngName, string dbId)
        {
            return Value(FieldRow("FIELDCHNNAME", chiFieldName, layerEngName, dbId, false), "FIELDENGNAME") ?? chiFieldName;
        }

        /// <summary>Name (KIND) of a coded value of an attribute in a sub-database, e.g. a unit's short name; the value itself if it has none.</summary>
        public string GetArrUnitCSimpleKind(string attName, string code, string dbId)
        {
            DataRow row = FindRow(AttCodeConversionTab, "ATTNAME", attName ?? "", "DATABASEID", Opt(dbId), "CODE", code ?? "");
            return Value(row, "KIND") ?? code;
        }
    }
}
