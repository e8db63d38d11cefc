// Stand-in for ArcGIS Engine (ESRI.ArcGIS.GeoDatabaseDistributed.esriReplicaModelType): the replica model a description asks for.
namespace ESRI.ArcGIS.GeoDatabaseDistributed
{
    public enum esriReplicaModelType
    {
        esriModelTypeFullGeodatabase = 0,
        esriModelTypeSimple = 1,
        esriModelTypeCustom = 2
    }
}
