// Stand-in for ArcGIS Engine (ESRI.ArcGIS.GeoDatabaseDistributed.esriRowsType): which rows of a table an extraction copies.
namespace ESRI.ArcGIS.GeoDatabaseDistributed
{
    public enum esriRowsType
    {
        esriRowsTypeNone = 0,
        esriRowsTypeAll = 1,
        esriRowsTypeFilter = 2
    }
}
