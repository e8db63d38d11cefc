// Stand-in for ArcGIS Engine (ESRI.ArcGIS.GeoDatabaseDistributed.ReplicaDescriptionClass): the tables named by the source
// names (a feature dataset's name stands for each of its classes), each with its own filter, and the target workspace.
using System.Collections.Generic;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
namespace ESRI.ArcGIS.GeoDatabaseDistributed
{
    public class ReplicaDescriptionClass : IReplicaDescription, IReplicaFilterDescriptionEdit
    {
        internal class TableEntry
        {
            public IName Name;
            public bool Excluded;
            public string DefQuery;
            public bool UsesDefQuery;
            public esriRowsType RowsType = esriRowsType.esriRowsTypeFilter;
            public bool UsesSelection;
            public ISelectionSet Selection;
        }

        internal readonly List<TableEntry> Tables = new List<TableEntry>();
        public esriReplicaModelType ReplicaModelType { get; set; }
        public IWorkspaceName TargetWorkspaceName { get; private set; }
        public esriDataExtractionType ExtractionType { get; private set; }
        public IGeometry Geometry { get; set; }
        public esriSpatialRelEnum SpatialRelation { get; set; }

        // expandNames: the callers always pass true; a feature dataset's name is always expanded to its classes here.
        public void Init(IEnumName sourceNames, IWorkspaceName targetWorkspaceName, bool expandNames, esriDataExtractionType extractionType)
        {
            Tables.Clear();
            TargetWorkspaceName = targetWorkspaceName;
            ExtractionType = extractionType;
            sourceNames.Reset();
            for (IName name = sourceNames.Next(); name != null; name = sourceNames.Next())
            {
                IFeatureDataset fds = name.Open() as IFeatureDataset;
                if (fds == null) { Tables.Add(new TableEntry { Name = name }); continue; }
                IFeatureClassContainer classes = (IFeatureClassContainer)fds;
                for (int i = 0; i < classes.ClassCount; i++)
                    Tables.Add(new TableEntry { Name = ((IDataset)classes.get_Class(i)).FullName });
            }
        }

        public int TableNameCount { get { return Tables.Count; } }
        public IName get_TableName(int Index) { return Tables[Index].Name; }
        public bool get_TableExcluded(int Index) { return Tables[Index].Excluded; }
        public void set_TableExcluded(int Index, bool excluded) { Tables[Index].Excluded = excluded; }
        public void set_TableDefQuery(int Index, string query) { Tables[Index].DefQuery = query; }
        public void set_TableUsesDefQuery(int Index, bool uses) { Tables[Index].UsesDefQuery = uses; }
        public void set_RowsType(int Index, esriRowsType rowsType) { Tables[Index].RowsType = rowsType; }
        public void set_TableUsesSelection(int Index, bool uses) { Tables[Index].UsesSelection = uses; }
        public void set_TableSelection(int Index, ISelectionSet selection) { Tables[Index].Selection = selection; }
    }
}
