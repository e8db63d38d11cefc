// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Carto.ICadLayer / CadLayerClass): a layer showing a whole CAD drawing. The stand-in has no
// CAD engine, so no drawing dataset can be opened for it: it stays invalid and draws nothing.
using ESRI.ArcGIS.DataSourcesFile;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Carto
{
    public interface ICadLayer : ILayer
    {
        ICadDrawingDataset CadDrawingDataset { get; set; }
    }

    public class CadLayerClass : LayerBase, ICadLayer
    {
        public ICadDrawingDataset CadDrawingDataset { get; set; }

        public override bool Valid { get { return CadDrawingDataset != null; } }

        public override IEnvelope AreaOfInterest { get { return null; } }

        public override void Draw(esriDrawPhase DrawPhase, IDisplay Display, ITrackCancel TrackCancel)
        {
        }
    }
}
