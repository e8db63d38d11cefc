// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geodatabase.INetElements): the user class and feature of a network element.
namespace ESRI.ArcGIS.Geodatabase
{
    public interface INetElements
    {
        void QueryIDs(int EID, esriElementType ElementType, out int userClassID, out int userID, out int userSubID);
        int GetEID(int userClassID, int userID, int userSubID, esriElementType ElementType);
    }
}
