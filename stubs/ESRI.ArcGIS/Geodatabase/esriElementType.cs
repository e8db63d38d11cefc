// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geodatabase.esriElementType): the kinds of network elements.
namespace ESRI.ArcGIS.Geodatabase
{
    public enum esriElementType
    {
        esriETNone = 0,
        esriETJunction = 1,
        esriETEdge = 2,
        esriETTurn = 3
    }
}
