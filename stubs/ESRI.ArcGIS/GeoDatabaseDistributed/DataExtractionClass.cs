// Stand-in for ArcGIS Engine (ESRI.ArcGIS.GeoDatabaseDistributed.DataExtractionClass): copies each table a replica
// description keeps into its target workspace (in a feature dataset of the same name when the source sits in one),
// creating it when absent, then copies the rows its filter lets through in place of the rows it held (a schema-only
// extraction leaves it as it is). A table or feature dataset is named in the target without its owner (SDE.JS is JS), as
// the target geodatabase names its own.
using System.Collections.Generic;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
namespace ESRI.ArcGIS.GeoDatabaseDistributed
{
    public class DataExtractionClass : IDataExtraction
    {
        // reuseSchema: the callers always pass true; a table that exists in the target takes the rows in place of its own.
        public void Extract(IReplicaDescription replicaDescription, bool reuseSchema)
        {
            ReplicaDescriptionClass desc = replicaDescription as ReplicaDescriptionClass;
            if (desc == null) throw new COMException("The replica description was not made by ReplicaDescriptionClass.");
            IFeatureWorkspace target = (IFeatureWorkspace)desc.TargetWorkspaceName.Open();
            foreach (ReplicaDescriptionClass.TableEntry entry in desc.Tables)
            {
                if (entry.Excluded) continue;
                ITable source = (ITable)entry.Name.Open();
                ITable copy = TargetTable(target, source);
                if (desc.ExtractionType == esriDataExtractionType.esriExtractSchemaOnly || entry.RowsType == esriRowsType.esriRowsTypeNone) continue;
                copy.DeleteSearchedRows(null);
                CopyRows(desc, entry, source, copy);
            }
        }

        static ITable TargetTable(IFeatureWorkspace target, ITable source)
        {
            string name = MemoryWorkspace.Bare(((IDataset)source).Name);
            foreach (IDataset existing in Datasets((IWorkspace)target))
                if (string.Equals(MemoryWorkspace.Bare(existing.Name), name, System.StringComparison.OrdinalIgnoreCase)) return (ITable)existing;
            IFeatureClass fc = source as IFeatureClass;
            if (fc == null) return target.CreateTable(name, source.Fields, null, null, "");
            IFeatureDataset sourceFds = fc.FeatureDataset;
            if (sourceFds == null) return (ITable)target.CreateFeatureClass(name, source.Fields, null, null, fc.FeatureType, fc.ShapeFieldName, "");
            IFeatureDataset fds = null;
            foreach (IDataset d in Enumerate(((IWorkspace)target).get_Datasets(esriDatasetType.esriDTFeatureDataset)))
                if (string.Equals(MemoryWorkspace.Bare(d.Name), MemoryWorkspace.Bare(sourceFds.Name), System.StringComparison.OrdinalIgnoreCase)) fds = (IFeatureDataset)d;
            if (fds == null) fds = target.CreateFeatureDataset(MemoryWorkspace.Bare(sourceFds.Name), ((IGeoDataset)sourceFds).SpatialReference);
            return (ITable)fds.CreateFeatureClass(name, source.Fields, null, null, fc.FeatureType, fc.ShapeFieldName, "");
        }

        static IEnumerable<IDataset> Datasets(IWorkspace ws)
        {
            foreach (IDataset d in Enumerate(ws.get_Datasets(esriDatasetType.esriDTFeatureClass))) yield return d;
            foreach (IDataset d in Enumerate(ws.get_Datasets(esriDatasetType.esriDTTable))) yield return d;
            foreach (IDataset fds in Enumerate(ws.get_Datasets(esriDatasetType.esriDTFeatureDataset)))
                foreach (IDataset d in Enumerate(fds.Subsets)) yield return d;
        }

        static IEnumerable<IDataset> Enumerate(IEnumDataset e)
        {
            if (e == null) yield break;
            e.Reset();
            for (IDataset d = e.Next(); d != null; d = e.Next()) yield return d;
        }

        static void CopyRows(ReplicaDescriptionClass desc, ReplicaDescriptionClass.TableEntry entry, ITable source, ITable copy)
        {
            IQueryFilter filter;
            if (desc.Geometry != null && source is IFeatureClass && !entry.UsesSelection)
            {
                ISpatialFilter sf = new SpatialFilterClass();
                sf.Geometry = desc.Geometry;
                sf.GeometryField = ((IFeatureClass)source).ShapeFieldName;
                sf.SpatialRel = desc.SpatialRelation;
                filter = sf;
            }
            else filter = new QueryFilterClass();
            if (entry.UsesDefQuery || entry.UsesSelection) filter.WhereClause = entry.DefQuery ?? "";
            HashSet<int> selected = null;
            if (entry.UsesSelection && entry.Selection != null)
            {
                selected = new HashSet<int>();
                IEnumIDs ids = entry.Selection.IDs;
                ids.Reset();
                for (int id = ids.Next(); id != -1; id = ids.Next()) selected.Add(id);
            }
            ICursor cursor = source.Search(filter, false);
            for (IRow row = cursor.NextRow(); row != null; row = cursor.NextRow())
            {
                if (selected != null && !selected.Contains(row.OID)) continue;
                IRow added = copy.CreateRow();
                for (int i = 0; i < row.Fields.FieldCount; i++)
                {
                    IField field = row.Fields.get_Field(i);
                    if (field.Type == esriFieldType.esriFieldTypeOID || !field.Editable) continue;
                    int at = added.Fields.FindField(field.Name);
                    if (at < 0) continue;
                    object value = row.get_Value(i);
                    if (value is IClone) value = ((IClone)value).Clone();
                    added.set_Value(at, value);
                }
                added.Store();
            }
        }
    }
}
