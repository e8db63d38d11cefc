// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geodatabase.QueryFilterClass): which rows a search takes (where clause, fields, order).
using System.Collections.Generic;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Geodatabase
{
    public class QueryFilterClass : IQueryFilter, IQueryFilterDefinition
    {
        readonly Dictionary<string, ISpatialReference> outputSR = new Dictionary<string, ISpatialReference>();
        public QueryFilterClass() { SubFields = "*"; WhereClause = ""; }
        public string WhereClause { get; set; }
        public string SubFields { get; set; }
        public string PostfixClause { get; set; }
        public void AddField(string subField)
        {
            if (string.IsNullOrEmpty(SubFields) || SubFields == "*") SubFields = subField; else SubFields += "," + subField;
        }
        public ISpatialReference get_OutputSpatialReference(string FieldName) { ISpatialReference sr; outputSR.TryGetValue(FieldName ?? "", out sr); return sr; }
        public void set_OutputSpatialReference(string FieldName, ISpatialReference OutputSpatialReference) { outputSR[FieldName ?? ""] = OutputSpatialReference; }
    }
}
