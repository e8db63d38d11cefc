// Stand-in for ArcGIS Engine (ESRI.ArcGIS.GeoDatabaseDistributed.esriDataExtractionType): copy schema and rows, or schema only.
namespace ESRI.ArcGIS.GeoDatabaseDistributed
{
    public enum esriDataExtractionType
    {
        esriDataExtractionTypeAll = 0,
        esriDataExtraction = 0,
        esriExtractSchemaOnly = 1
    }
}
