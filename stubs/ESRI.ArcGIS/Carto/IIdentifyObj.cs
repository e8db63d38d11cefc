// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Carto.IIdentifyObj / IFeatureIdentifyObj / FeatureIdentifyObjectClass):
// one feature found by Identify: the feature, the layer it was found in and its name (the layer's display
// field value).
using ESRI.ArcGIS.Geodatabase;

namespace ESRI.ArcGIS.Carto
{
    public interface IIdentifyObj
    {
        ILayer Layer { get; }
        string Name { get; }
    }

    public interface IFeatureIdentifyObj
    {
        IFeature Feature { set; }
    }

    public class FeatureIdentifyObjectClass : IIdentifyObj, IFeatureIdentifyObj
    {
        private IFeature m_feature;

        internal FeatureIdentifyObjectClass(ILayer layer, IFeature feature)
        {
            Layer = layer;
            m_feature = feature;
        }

        public ILayer Layer { get; private set; }

        public IFeature Feature
        {
            set { m_feature = value; }
        }

        public string Name
        {
            get
            {
                if (m_feature == null)
                    return null;
                IFeatureLayer fl = Layer as IFeatureLayer;
                int i = fl == null || string.IsNullOrEmpty(fl.DisplayField) ? -1 : m_feature.Fields.FindField(fl.DisplayField);
                object v = i < 0 ? null : m_feature.get_Value(i);
                return v == null ? m_feature.OID.ToString() : v.ToString();
            }
        }
    }
}
