// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Carto.MapClass): a map: its layers (index 0 on top), its
// graphics, its screen display and display transformation (extent, scale, units), its selection; it
// draws its layers, selection and graphics on its display.
using System;
using System.Collections.Generic;
using System.Drawing;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Carto
{
    public class MapClass : IMap, IActiveView, IGraphicsContainer, IGraphicsContainerSelect, IMapLayers, IBasicMap, ISelectionEvents, IMapClipOptions, IActiveViewEvents_Event
    {
        /// <summary>Raised by the map control after it has drawn the map (RaiseAfterDraw).</summary>
        public event IActiveViewEvents_AfterDrawEventHandler AfterDraw;

        internal void RaiseAfterDraw(IDisplay display, esriViewDrawPhase phase)
        {
            if (AfterDraw != null) AfterDraw(display, phase);
        }

        private readonly List<ILayer> m_layers = new List<ILayer>();
        private readonly GraphicsList m_graphics = new GraphicsList();
        private readonly ScreenDisplayClass m_display = new ScreenDisplayClass();
        private IEnvelope m_fullExtent;
        private ISpatialReference m_spatialReference;
        private ISelection m_selection;

        /// <summary>Raised when layers are added, removed or moved.</summary>
        internal event EventHandler LayersChanged;

        /// <summary>Raised when the feature selection changes.</summary>
        internal event EventHandler SelectionChanged;

        public MapClass()
        {
            Name = "Layers";
            m_selection = new MapSelection(this);
        }

        private DisplayTransformationClass Transformation
        {
            get { return (DisplayTransformationClass)m_display.DisplayTransformation; }
        }

        private void OnLayersChanged()
        {
            if (LayersChanged != null)
                LayersChanged(this, EventArgs.Empty);
        }

        // IMap / IBasicMap

        public string Name { get; set; }
        public string Description { get; set; }
        public bool Expanded { get; set; } = true;

        public int LayerCount
        {
            get { return m_layers.Count; }
        }

        public ILayer get_Layer(int Index)
        {
            return m_layers[Index];
        }

        public IEnumLayer get_Layers(UID uid = null, bool recursive = true)
        {
            return new EnumLayerClass(EnumLayerClass.Filter(m_layers, uid, recursive));
        }

        public void AddLayer(ILayer Layer)
        {
            if (Layer == null || m_layers.Contains(Layer))
                return;
            bool first = m_layers.Count == 0;
            m_layers.Insert(0, Layer);
            if (m_spatialReference == null)
            {
                IGeoDataset gds = (Layer as IFeatureLayer) != null ? ((IFeatureLayer)Layer).FeatureClass as IGeoDataset : null;
                if (gds != null && gds.SpatialReference != null)
                    SpatialReference = gds.SpatialReference;
            }
            Layer.SpatialReference = m_spatialReference;
            FeatureLayerClass fl = Layer as FeatureLayerClass;
            if (fl != null)
                fl.SelectionChangedEvent += OnLayerSelectionChanged;
            if (first)
            {
                IEnvelope aoi = Layer.AreaOfInterest;
                if (aoi != null && !aoi.IsEmpty)
                    Extent = aoi;
            }
            OnLayersChanged();
        }

        private void OnLayerSelectionChanged(object sender, EventArgs e)
        {
            if (SelectionChanged != null)
                SelectionChanged(this, EventArgs.Empty);
        }

        void ISelectionEvents.SelectionChanged()
        {
            OnLayerSelectionChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// autoArrange is ignored in this stub: the layers keep their enumeration order, with the
        /// first one on top. In ArcGIS, true lets the map order the added layers by type.
        /// </summary>
        public void AddLayers(IEnumLayer Layers, bool autoArrange)
        {
            if (Layers == null)
                return;
            Layers.Reset();
            List<ILayer> list = new List<ILayer>();
            for (ILayer l = Layers.Next(); l != null; l = Layers.Next())
                list.Add(l);
            for (int i = list.Count - 1; i >= 0; i--)
                AddLayer(list[i]);
        }

        public void DeleteLayer(ILayer Layer)
        {
            if (m_layers.Remove(Layer))
            {
                FeatureLayerClass fl = Layer as FeatureLayerClass;
                if (fl != null)
                    fl.SelectionChangedEvent -= OnLayerSelectionChanged;
                OnLayersChanged();
                return;
            }
            foreach (ILayer l in m_layers)
            {
                IGroupLayer g = l as IGroupLayer;
                if (g != null)
                    g.Delete(Layer);
            }
            OnLayersChanged();
        }

        public void ClearLayers()
        {
            m_layers.Clear();
            OnLayersChanged();
        }

        public void MoveLayer(ILayer Layer, int toIndex)
        {
            if (!m_layers.Remove(Layer))
                return;
            toIndex = Math.Max(0, Math.Min(toIndex, m_layers.Count));
            m_layers.Insert(toIndex, Layer);
            OnLayersChanged();
        }

        public ISpatialReference SpatialReference
        {
            get { return m_spatialReference; }
            set
            {
                m_spatialReference = value;
                Transformation.SpatialReference = value;
                foreach (ILayer l in m_layers)
                    l.SpatialReference = value;
            }
        }

        public esriUnits MapUnits
        {
            get { return Transformation.Units; }
            set { Transformation.Units = value; }
        }

        public esriUnits DistanceUnits { get; set; } = esriUnits.esriMeters;

        public double MapScale
        {
            get { return Transformation.ScaleRatio; }
            set { Transformation.ScaleRatio = value; }
        }

        public double ReferenceScale { get; set; }

        public IEnvelope AreaOfInterest
        {
            get { return FullExtent; }
        }

        public void ClearSelection()
        {
            foreach (ILayer l in EnumLayerClass.Filter(m_layers, null, true))
            {
                IFeatureSelection fs = l as IFeatureSelection;
                if (fs != null)
                    fs.Clear();
            }
        }

        public void SelectFeature(ILayer Layer, IFeature Feature)
        {
            IFeatureSelection fs = Layer as IFeatureSelection;
            if (fs != null)
                fs.Add(Feature);
        }

        /// <summary>Selects in every visible, selectable feature layer the features the shape touches
        /// (a point reaches as far as the environment's tolerance in pixels).</summary>
        public void SelectByShape(IGeometry Shape, ISelectionEnvironment env, bool justOne)
        {
            if (Shape == null)
                return;
            ISelectionEnvironment e = env ?? new SelectionEnvironmentClass();
            IGeometry search = Shape;
            if (Shape.GeometryType == esriGeometryType.esriGeometryPoint)
            {
                double tol = e.SearchTolerance * Transformation.Resolution;
                search = ((ITopologicalOperator)Shape).Buffer(tol > 0 ? tol : Transformation.Resolution);
            }
            foreach (ILayer l in EnumLayerClass.Filter(m_layers, null, true))
            {
                IFeatureLayer fl = l as IFeatureLayer;
                IFeatureSelection fs = l as IFeatureSelection;
                if (fl == null || fs == null || !fl.Visible || !fl.Selectable || fl.FeatureClass == null)
                    continue;
                ISpatialFilter f = new SpatialFilterClass();
                f.Geometry = search;
                f.GeometryField = fl.FeatureClass.ShapeFieldName;
                f.SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;
                fs.SelectFeatures(f, e.CombinationMethod, justOne);
                if (justOne && fs.SelectionSet != null && fs.SelectionSet.Count > 0)
                    break;
            }
            OnLayerSelectionChanged(this, EventArgs.Empty);
        }

        public ISelection FeatureSelection
        {
            get { return m_selection; }
            set { m_selection = value; }
        }

        public int SelectionCount
        {
            get
            {
                int n = 0;
                foreach (ILayer l in EnumLayerClass.Filter(m_layers, null, true))
                {
                    IFeatureSelection fs = l as IFeatureSelection;
                    if (fs != null && fs.SelectionSet != null)
                        n += fs.SelectionSet.Count;
                }
                return n;
            }
        }

        public IGraphicsContainer BasicGraphicsLayer
        {
            get { return m_graphics; }
        }

        /// <summary>
        /// This stays null until it is set in this stub; ArcGIS gives the basic graphics layer when
        /// no other graphics layer is active.
        /// </summary>
        public ILayer ActiveGraphicsLayer { get; set; }
        /// <summary>
        /// Clip geometry and type are only stored in this stub, and DrawAll never clips; ArcGIS
        /// clips the map's drawing to the clip geometry.
        /// </summary>
        public IGeometry ClipGeometry { get; set; }
        public esriMapClipType ClipType { get; set; }

        // IMapLayers

        public bool IsLayerVisible(ILayer Layer)
        {
            if (Layer == null || !Layer.Visible)
                return false;
            foreach (ILayer l in m_layers)
            {
                if (l == Layer)
                    return true;
                ICompositeLayer c = l as ICompositeLayer;
                if (c != null && l.Visible && EnumLayerClass.Filter(new[] { l }, null, true).Contains(Layer))
                    return true;
            }
            return false;
        }

        // IActiveView

        public IScreenDisplay ScreenDisplay
        {
            get { return m_display; }
        }

        public IEnvelope Extent
        {
            get { return Transformation.FittedBounds; }
            set
            {
                if (value != null && !value.IsEmpty)
                    Transformation.VisibleBounds = value;
            }
        }

        public IEnvelope FullExtent
        {
            get
            {
                if (m_fullExtent != null)
                    return m_fullExtent;
                IEnvelope all = null;
                foreach (ILayer l in m_layers)
                {
                    IEnvelope e = l.AreaOfInterest;
                    if (e == null || e.IsEmpty)
                        continue;
                    if (all == null)
                    {
                        all = new EnvelopeClass();
                        all.PutCoords(e.XMin, e.YMin, e.XMax, e.YMax);
                    }
                    else
                        all.Union(e);
                }
                return all ?? Transformation.VisibleBounds;
            }
            set { m_fullExtent = value; }
        }

        public IMap FocusMap
        {
            get { return this; }
            set { }
        }

        public IGraphicsContainer GraphicsContainer
        {
            get { return m_graphics; }
        }

        public bool IsActive()
        {
            return m_display.Window != null;
        }

        /// <summary>
        /// The body is empty in this stub, so the view takes no window; in ArcGIS, Activate gives
        /// the view control of the window with that handle.
        /// </summary>
        public void Activate(int hWnd)
        {
        }

        public void Deactivate()
        {
        }

        public void Refresh()
        {
            m_display.Invalidate(null, true, (short)esriScreenCache.esriAllScreenCaches);
        }

        /// <summary>
        /// The phase and data arguments are ignored in this stub, and every screen cache within the
        /// envelope is invalidated; ArcGIS redraws only the given phase.
        /// </summary>
        public void PartialRefresh(esriViewDrawPhase phase, object Data, IEnvelope envelope)
        {
            m_display.Invalidate(envelope, true, (short)esriScreenCache.esriAllScreenCaches);
        }

        private readonly IExtentStack m_extentStack = new ExtentStackClass();

        public IExtentStack ExtentStack
        {
            get { return m_extentStack; }
        }

        /// <summary>The contents changed: the view is drawn again.</summary>
        public void ContentsChanged()
        {
            // This stub only redraws; ArcGIS also raises the view's ContentsChanged event.
            Refresh();
        }

        /// <summary>Adds the layer and moves it to index pos (0 is on top).</summary>
        public void InsertLayer(ILayer Layer, bool autoArrange, int pos)
        {
            AddLayer(Layer);
            MoveLayer(Layer, pos);
        }

        /// <summary>Puts the layer into the group layer at index pos (0 is on top; past the end, last).</summary>
        public void InsertLayerInGroup(IGroupLayer pGroupLayer, ILayer Layer, bool autoArrange, int pos)
        {
            ((GroupLayerClass)pGroupLayer).Insert(Layer, pos);
            ContentsChanged();
        }

        public bool ShowScrollBars { get; set; }

        /// <summary>The map under a point of the view: a map view shows only itself.</summary>
        public IMap HitTestMap(IPoint Location)
        {
            return this;
        }

        /// <summary>Draws the view (the device context's Graphics) with the given bounds on the pixel bounds.</summary>
        public void Output(int hDC, int Dpi, ref tagRECT pixelBounds, IEnvelope VisibleBounds, ITrackCancel TrackCancel)
        {
            // Dpi is ignored in this stub; ArcGIS uses it to size symbols and text for the output
            // resolution.
            Graphics g = DeviceContexts.Get(hDC);
            if (g == null)
                return;
            ScreenDisplayClass sd = new ScreenDisplayClass();
            DisplayTransformationClass t = (DisplayTransformationClass)sd.DisplayTransformation;
            t.Units = Transformation.Units;
            t.DeviceFrame = pixelBounds;
            t.VisibleBounds = VisibleBounds ?? Extent;
            sd.StartDrawing(g);
            DrawAll(sd, TrackCancel);
            sd.FinishDrawing();
        }

        /// <summary>Draws the map on a Graphics through its own display transformation.</summary>
        internal void Draw(Graphics g)
        {
            m_display.StartDrawing(g);
            try
            {
                DrawAll(m_display, null);
            }
            finally
            {
                m_display.FinishDrawing();
            }
        }

        private void DrawAll(IDisplay display, ITrackCancel cancel)
        {
            double scale = ((DisplayTransformationClass)display.DisplayTransformation).ScaleRatio;
            for (int i = m_layers.Count - 1; i >= 0; i--)
            {
                LayerBase lb = m_layers[i] as LayerBase;
                if (lb != null && !lb.InScale(scale))
                    continue;
                m_layers[i].Draw(esriDrawPhase.esriDPGeography, display, cancel);
            }
            for (int i = m_layers.Count - 1; i >= 0; i--)
                if (m_layers[i].Visible)
                    m_layers[i].Draw(esriDrawPhase.esriDPSelection, display, cancel);
            m_graphics.DrawAll(display, cancel);
        }

        // IGraphicsContainer / IGraphicsContainerSelect: the map's basic graphics

        public void AddElement(IElement Element, int zorder) { m_graphics.AddElement(Element, zorder); }
        public void DeleteElement(IElement Element) { m_graphics.DeleteElement(Element); }
        public void DeleteAllElements() { m_graphics.DeleteAllElements(); }
        public void UpdateElement(IElement Element) { m_graphics.UpdateElement(Element); }
        public void Reset() { m_graphics.Reset(); }
        public IFrameElement FindFrame(object frameObject) { return m_graphics.FindFrame(frameObject); }
        public IElement Next() { return m_graphics.Next(); }
        public IEnumElement LocateElements(IPoint Point, double Tolerance) { return m_graphics.LocateElements(Point, Tolerance); }
        public IEnumElement LocateElementsByEnvelope(IEnvelope envelope) { return m_graphics.LocateElementsByEnvelope(envelope); }
        public void BringToFront(IEnumElement Elements) { m_graphics.BringToFront(Elements); }
        public void SendToBack(IEnumElement Elements) { m_graphics.SendToBack(Elements); }
        public void SelectElement(IElement Element) { m_graphics.SelectElement(Element); }
        public void SelectElements(IEnumElement Elements) { m_graphics.SelectElements(Elements); }
        public void SelectAllElements() { m_graphics.SelectAllElements(); }
        public void UnselectElement(IElement Element) { m_graphics.UnselectElement(Element); }
        public void UnselectAllElements() { m_graphics.UnselectAllElements(); }
        public int ElementSelectionCount { get { return m_graphics.ElementSelectionCount; } }
        public IEnumElement SelectedElements { get { return m_graphics.SelectedElements; } }
        public bool IsElementSelected(IElement Element) { return m_graphics.IsElementSelected(Element); }
        public IElement SelectedElement(int Index) { return m_graphics.SelectedElement(Index); }
    }
}
