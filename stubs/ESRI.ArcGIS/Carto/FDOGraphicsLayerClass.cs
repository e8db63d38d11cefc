// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Carto.FDOGraphicsLayerClass): an annotation layer: shows the
// features of an annotation feature class (their shapes, drawn plainly) and searches them; not a plain
// FeatureLayer.
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Carto
{
    public class FDOGraphicsLayerClass : LayerBase, IAnnotationLayer, IFeatureLayer
    {
        // The features are drawn and searched through a plain feature layer of the same class.
        private readonly FeatureLayerClass m_features = new FeatureLayerClass();

        public override bool Valid
        {
            get { return m_features.Valid; }
        }

        public IFeatureClass FeatureClass
        {
            get { return m_features.FeatureClass; }
            set
            {
                m_features.FeatureClass = value;
                if (string.IsNullOrEmpty(Name))
                    Name = m_features.Name;
            }
        }

        public string DataSourceType { get; set; }
        public bool Selectable { get; set; }
        public bool ScaleSymbols { get; set; }
        public string DisplayField { get; set; }

        public override IEnvelope AreaOfInterest
        {
            get { return m_features.AreaOfInterest; }
        }

        public IFeatureCursor Search(IQueryFilter QueryFilter, bool Recycling)
        {
            return m_features.Search(QueryFilter, Recycling);
        }

        public override void Draw(esriDrawPhase DrawPhase, IDisplay Display, ITrackCancel TrackCancel)
        {
            m_features.Visible = Visible;
            m_features.Draw(DrawPhase, Display, TrackCancel);
        }
    }
}
