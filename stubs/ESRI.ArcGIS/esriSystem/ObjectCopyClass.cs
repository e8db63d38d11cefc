// Stand-in for ArcGIS Engine (ESRI.ArcGIS.esriSystem.ObjectCopyClass): a deep copy of an object. Clonable
// objects are cloned; a feature layer is copied with a copy of its renderer and the same feature class (its
// data source, as a persisted layer reconnects to it); anything else goes through the stand-in's persistence.
using System;
using System.IO;
using ESRI.ArcGIS.Carto;

namespace ESRI.ArcGIS.esriSystem
{
    public class ObjectCopyClass : IObjectCopy
    {
        public object Copy(object pInObject)
        {
            if (pInObject == null)
                return null;
            IClone clone = pInObject as IClone;
            if (clone != null)
                return clone.Clone();
            FeatureLayerClass layer = pInObject as FeatureLayerClass;
            if (layer != null)
            {
                FeatureLayerClass copy = (FeatureLayerClass)Activator.CreateInstance(layer.GetType());
                copy.Name = layer.Name;
                copy.Visible = layer.Visible;
                copy.MinimumScale = layer.MinimumScale;
                copy.MaximumScale = layer.MaximumScale;
                copy.DefinitionExpression = layer.DefinitionExpression;
                copy.DisplayField = layer.DisplayField;
                copy.Selectable = layer.Selectable;
                copy.ScaleSymbols = layer.ScaleSymbols;
                copy.DisplayAnnotation = layer.DisplayAnnotation;
                copy.DataSourceType = layer.DataSourceType;
                copy.Renderer = (IFeatureRenderer)Copy(layer.Renderer);
                copy.FeatureClass = layer.FeatureClass;
                return copy;
            }
            using (MemoryStream stream = new MemoryStream())
            {
                ObjectStreamer.Write(stream, pInObject);
                stream.Position = 0;
                return ObjectStreamer.Read(stream);
            }
        }
    }
}
