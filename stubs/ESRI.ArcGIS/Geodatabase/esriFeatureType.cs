// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geodatabase.esriFeatureType): kinds of feature.
namespace ESRI.ArcGIS.Geodatabase
{
    public enum esriFeatureType
    {
        esriFTSimple = 1,
        esriFTSimpleJunction = 7,
        esriFTSimpleEdge = 8,
        esriFTComplexJunction = 9,
        esriFTComplexEdge = 10,
        esriFTAnnotation = 11,
        esriFTCoverageAnnotation = 12,
        esriFTDimension = 13,
        esriFTRasterCatalogItem = 14
    }
}
