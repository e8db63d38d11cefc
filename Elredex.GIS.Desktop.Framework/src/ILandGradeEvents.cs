/*
 * Declares land-grade layer notifications. Both events carry an enumLandGradeGroupLayerType and an
 * IFeatureLayer, and the refresh event also passes a layer name.
 */
using ESRI.ArcGIS.Carto;

namespace Elredex.GIS.Desktop.Framework
{
    public interface ILandGradeEvents
    {
        event OnRefreshLandGradeLayerEventHandler OnRefreshLandGradeLayerEvent;
        event OnLandGradeLayerAddedEventHandler OnLandGradeLayerAddedEvent;
    }

    public delegate void OnRefreshLandGradeLayerEventHandler(enumLandGradeGroupLayerType LandGradeLayerType, string sLayerName, IFeatureLayer pFeatureLayer);
    public delegate void OnLandGradeLayerAddedEventHandler(enumLandGradeGroupLayerType LandGradeLayerType,IFeatureLayer pFeatureLayer);
}
