// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geodatabase.esriDatasetType): kinds of dataset.
namespace ESRI.ArcGIS.Geodatabase
{
    /// <summary>
    /// The engine's enum has more kinds after esriDTLocator, such as esriDTMosaicDataset.
    /// </summary>
    public enum esriDatasetType
    {
        esriDTAny = 1,
        esriDTContainer = 2,
        esriDTGeo = 3,
        esriDTFeatureDataset = 4,
        esriDTFeatureClass = 5,
        esriDTPlanarGraph = 6,
        esriDTGeometricNetwork = 7,
        esriDTTopology = 8,
        esriDTText = 9,
        esriDTTable = 10,
        esriDTRelationshipClass = 11,
        esriDTRasterDataset = 12,
        esriDTRasterBand = 13,
        esriDTTin = 14,
        esriDTCadDrawing = 15,
        esriDTRasterCatalog = 16,
        esriDTToolbox = 17,
        esriDTTool = 18,
        esriDTNetworkDataset = 19,
        esriDTTerrain = 20,
        esriDTRepresentationClass = 21,
        esriDTCadastralFabric = 22,
        esriDTSchematicDataset = 23,
        esriDTLocator = 24
    }
}
