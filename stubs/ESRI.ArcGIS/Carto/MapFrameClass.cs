// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Carto.MapFrameClass): the page element showing a map: its
// geometry is its place on the page, its map bounds the part of the map it shows (the map's extent).
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Carto
{
    public class MapFrameClass : ElementBase, IMapFrame, IFrameElement
    {
        public IMap Map { get; set; }

        public object Object
        {
            get { return Map; }
        }

        public IEnvelope MapBounds
        {
            get
            {
                IActiveView view = Map as IActiveView;
                IEnvelope extent = view == null ? null : view.Extent;
                return extent == null ? null : ((IClone)extent).Clone() as IEnvelope;
            }
        }

        protected override ISymbol DrawSymbol
        {
            get { return null; }
        }

        /// <summary>The page layout draws the map itself on its frame.</summary>
        public override void Draw(IDisplay Display, ITrackCancel TrackCancel)
        {
        }
    }
}
