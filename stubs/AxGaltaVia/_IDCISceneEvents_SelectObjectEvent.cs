// Stand-in for the GaltaVia scene ActiveX wrapper (AxGaltaVia._IDCISceneEvents_SelectObjectEvent): the arguments of a pick.
namespace AxGaltaVia
{
    public class _IDCISceneEvents_SelectObjectEvent
    {
        public string layerName;

        public int objectID;

        public _IDCISceneEvents_SelectObjectEvent(string layerName, int objectID)
        {
            this.layerName = layerName;
            this.objectID = objectID;
        }
    }
}
