// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Controls.IMapControlEvents2_OnFullExtentUpdatedEvent): arguments of the map control event of that name.
namespace ESRI.ArcGIS.Controls
{
    public class IMapControlEvents2_OnFullExtentUpdatedEvent
    {
        public object displayTransformation;
        public object newEnvelope;
        public IMapControlEvents2_OnFullExtentUpdatedEvent(object displayTransformation, object newEnvelope)
        {
            this.displayTransformation = displayTransformation; this.newEnvelope = newEnvelope;
        }
    }
}
