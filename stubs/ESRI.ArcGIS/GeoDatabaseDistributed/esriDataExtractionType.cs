// Stand-in for ArcGIS Engine (ESRI.ArcGIS.GeoDatabaseDistributed.esriDataExtractionType): copy schema and rows, or schema only.
namespace ESRI.ArcGIS.GeoDatabaseDistributed
{
    public enum esriDataExtractionType
    {
        esriDataExtractionTypeAll = 0,
        esriExtractSchemaOnly = 1,
        // A data extraction and a filtered extraction: schema and the rows each table's filter lets through.
        esriDataExtraction = 2,
        esriDataExtractionTypeFilter = 3
    }
}
