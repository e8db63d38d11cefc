// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Controls.IMapControlEvents2_OnExtentUpdatedEvent): arguments of the map control event of that name.
namespace ESRI.ArcGIS.Controls
{
    public class IMapControlEvents2_OnExtentUpdatedEvent
    {
        public object displayTransformation;
        public bool sizeChanged;
        public object newEnvelope;
        public IMapControlEvents2_OnExtentUpdatedEvent(object displayTransformation, bool sizeChanged, object newEnvelope)
        {
            this.displayTransformation = displayTransformation; this.sizeChanged = sizeChanged; this.newEnvelope = newEnvelope;
        }
    }
}
