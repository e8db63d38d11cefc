// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Carto.FeatureLayerClass): a layer showing a feature class: draws
// its features with the renderer's symbols, keeps a selection set of its features.
using System;
using System.Drawing;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Carto
{
    public class FeatureLayerClass : LayerBase, IFeatureLayer, IGeoFeatureLayer, IFeatureSelection, FeatureLayer, ITableDefinition, IFeatureLayerDefinition, IIdentify, IIdentify2, IDataset, ILayerEffects, IGeoDataset
    {
        private IFeatureClass m_featureClass;
        private ISelectionSet m_selection;

        public FeatureLayerClass()
        {
            Selectable = true;
            SelectionColor = ColorUtil.FromColor(Color.Cyan);
            // A new layer has one label class, labelling every feature.
            AnnotationProperties = new AnnotateLayerPropertiesCollectionClass();
            AnnotationProperties.Add(new LabelEngineLayerPropertiesClass());
        }

        public IAnnotateLayerPropertiesCollection AnnotationProperties { get; set; }

        /// <summary>The definition query: only rows meeting it are drawn, searched and selected.</summary>
        public string DefinitionExpression { get; set; }

        /// <summary>The filter with the definition query joined to its where clause (a copy; the caller's filter is left as it is).</summary>
        private IQueryFilter Defined(IQueryFilter filter)
        {
            if (string.IsNullOrEmpty(DefinitionExpression))
                return filter;
            IQueryFilter result;
            ISpatialFilter sf = filter as ISpatialFilter;
            if (sf != null)
            {
                ISpatialFilter copy = new SpatialFilterClass();
                copy.Geometry = sf.Geometry;
                copy.GeometryField = sf.GeometryField;
                copy.SpatialRel = sf.SpatialRel;
                copy.SpatialRelDescription = sf.SpatialRelDescription;
                copy.SearchOrder = sf.SearchOrder;
                result = copy;
            }
            else
                result = new QueryFilterClass();
            string where = filter == null ? null : filter.WhereClause;
            if (filter != null)
                result.SubFields = filter.SubFields;
            result.WhereClause = string.IsNullOrEmpty(where) ? DefinitionExpression : "(" + DefinitionExpression + ") AND (" + where + ")";
            return result;
        }

        public override bool Valid
        {
            get { return m_featureClass != null; }
        }

        public IFeatureClass FeatureClass
        {
            get { return m_featureClass; }
            set
            {
                m_featureClass = value;
                m_selection = null;
                if (value != null && string.IsNullOrEmpty(Name))
                {
                    IDataset ds = value as IDataset;
                    Name = ds != null ? ds.Name : value.AliasName;
                }
                if (value != null && string.IsNullOrEmpty(DisplayField))
                    DisplayField = DefaultDisplayField(value);
                if (value != null && Renderer == null)
                {
                    SimpleRendererClass r = new SimpleRendererClass();
                    r.Symbol = DefaultSymbol(value.ShapeType, Color.FromArgb(80, 120, 200));
                    Renderer = r;
                }
            }
        }

        /// <summary>As ArcGIS picks it: the first text field named like "name", else the first text field, else the object ID.</summary>
        private static string DefaultDisplayField(IFeatureClass fc)
        {
            string first = null;
            for (int i = 0; fc.Fields != null && i < fc.Fields.FieldCount; i++)
            {
                IField f = fc.Fields.get_Field(i);
                if (f.Type != esriFieldType.esriFieldTypeString)
                    continue;
                if (f.Name.IndexOf("NAME", StringComparison.OrdinalIgnoreCase) >= 0)
                    return f.Name;
                if (first == null)
                    first = f.Name;
            }
            return first ?? fc.OIDFieldName;
        }

        private string m_dataSourceType;
        // As set, else the kind of its feature class's workspace ("SDE Feature Class").
        public string DataSourceType
        {
            get
            {
                MemoryTable t = m_featureClass as MemoryTable;
                string kind = t != null && t.Owner != null ? t.Owner.Factory.FeatureClassType : null;
                return string.IsNullOrEmpty(m_dataSourceType) && kind != null ? kind : m_dataSourceType;
            }
            set { m_dataSourceType = value; }
        }
        public bool Selectable { get; set; }
        public bool ScaleSymbols { get; set; }
        public string DisplayField { get; set; }
        public IFeatureRenderer Renderer { get; set; }
        public bool DisplayAnnotation { get; set; }

        public IFeatureClass DisplayFeatureClass
        {
            get { return m_featureClass; }
        }

        public override IEnvelope AreaOfInterest
        {
            get
            {
                IGeoDataset gds = m_featureClass as IGeoDataset;
                return gds == null ? null : gds.Extent;
            }
        }

        // IGeoDataset: the place of the layer's feature class.
        IEnvelope IGeoDataset.Extent { get { return AreaOfInterest; } }
        ISpatialReference IGeoDataset.SpatialReference
        {
            get { IGeoDataset gds = m_featureClass as IGeoDataset; return gds == null ? null : gds.SpatialReference; }
        }

        public IFeatureCursor Search(IQueryFilter QueryFilter, bool Recycling)
        {
            return m_featureClass == null ? null : m_featureClass.Search(Defined(QueryFilter), Recycling);
        }

        internal static ISymbol DefaultSymbol(esriGeometryType shapeType, Color color)
        {
            switch (shapeType)
            {
                case esriGeometryType.esriGeometryPoint:
                case esriGeometryType.esriGeometryMultipoint:
                    ISimpleMarkerSymbol m = new SimpleMarkerSymbolClass();
                    m.Color = ColorUtil.FromColor(color);
                    m.Size = 5;
                    return (ISymbol)m;
                case esriGeometryType.esriGeometryPolygon:
                case esriGeometryType.esriGeometryEnvelope:
                    ISimpleFillSymbol f = new SimpleFillSymbolClass();
                    f.Color = ColorUtil.FromColor(Color.FromArgb(color.R / 2 + 127, color.G / 2 + 127, color.B / 2 + 127));
                    ISimpleLineSymbol o = new SimpleLineSymbolClass();
                    o.Color = ColorUtil.FromColor(color);
                    f.Outline = o;
                    return (ISymbol)f;
                default:
                    ISimpleLineSymbol l = new SimpleLineSymbolClass();
                    l.Color = ColorUtil.FromColor(color);
                    l.Width = 1;
                    return (ISymbol)l;
            }
        }

        public override void Draw(esriDrawPhase DrawPhase, IDisplay Display, ITrackCancel TrackCancel)
        {
            if (!Visible || m_featureClass == null || Display == null)
                return;
            if (DrawPhase == esriDrawPhase.esriDPGeography)
            {
                IFeatureCursor cursor = m_featureClass.Search(Defined(VisibleFilter(Display)), false);
                Graphics target = DeviceContexts.Get(Display.hDC);
                // Transparency takes effect only when DeviceContexts gives a Graphics for the
                // display's hDC. Otherwise the features are drawn fully opaque, whatever
                // Transparency is, whereas in ArcGIS setting a layer's Transparency makes it draw
                // see-through.
                if (Transparency > 0 && target != null)
                    DrawTransparent(cursor, Display, TrackCancel, target);
                else
                    DrawFeatures(cursor, Display, TrackCancel, null);
                // Labels are drawn right after this layer's own features, in the geography phase,
                // so the features of any layer drawn later can cover them. In ArcGIS, the map's
                // label engine places the labels of all layers together, after the layers are
                // drawn.
                if (DisplayAnnotation)
                    DrawLabels(Display);
            }
            else if (DrawPhase == esriDrawPhase.esriDPSelection && m_selection != null && m_selection.Count > 0)
            {
                ICursor cursor;
                m_selection.Search(null, false, out cursor);
                ISymbol sym = SetSelectionSymbol && SelectionSymbol != null ? SelectionSymbol : DefaultSymbol(m_featureClass.ShapeType, ColorUtil.ToColor(SelectionColor, Color.Cyan));
                DrawFeatures(cursor as IFeatureCursor, Display, TrackCancel, sym);
            }
        }

        private IQueryFilter VisibleFilter(IDisplay display)
        {
            IDisplayTransformation t = display.DisplayTransformation;
            IEnvelope visible = t == null ? null : t.FittedBounds;
            if (visible == null || visible.IsEmpty || string.IsNullOrEmpty(m_featureClass.ShapeFieldName))
                return null;
            ISpatialFilter f = new SpatialFilterClass();
            f.Geometry = visible;
            f.GeometryField = m_featureClass.ShapeFieldName;
            f.SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;
            return f;
        }

        // The labels of the first label class: its expression ([field], "text", chr(n) joined by &) over each
        // feature shown, written at the feature with the class's text symbol.
        private void DrawLabels(IDisplay display)
        {
            IAnnotateLayerProperties item;
            IElementCollection placed, unplaced;
            if (AnnotationProperties == null || AnnotationProperties.Count == 0)
                return;
            // ArcGIS labels with every label class of the layer, each limited by its own
            // WhereClause. This stub never reads the WhereClause or the placement settings.
            AnnotationProperties.QueryItem(0, out item, out placed, out unplaced);
            ILabelEngineLayerProperties label = item as ILabelEngineLayerProperties;
            if (label == null || string.IsNullOrEmpty(label.Expression))
                return;
            IFeatureCursor cursor = m_featureClass.Search(Defined(VisibleFilter(display)), false);
            IFeature feature;
            while ((feature = cursor.NextFeature()) != null)
            {
                if (feature.Shape == null || feature.Shape.IsEmpty)
                    continue;
                System.Text.StringBuilder text = new System.Text.StringBuilder();
                // The pattern splits at each & that has an even number of double quotes after it,
                // so an & inside a quoted string stays as text: [NAME] & " & " & [ID] splits into
                // [NAME], " & " and [ID]. A part in none of the three forms, such as a VBScript
                // function or constant that ArcGIS would evaluate in a label expression, adds
                // nothing here.
                foreach (string part in System.Text.RegularExpressions.Regex.Split(label.Expression, "&(?=(?:[^\"]*\"[^\"]*\")*[^\"]*$)"))
                {
                    string t = part.Trim();
                    if (t.StartsWith("[") && t.EndsWith("]"))
                    {
                        int index = feature.Fields.FindField(t.Substring(1, t.Length - 2));
                        text.Append(index < 0 ? "" : Convert.ToString(feature.get_Value(index)));
                    }
                    else if (t.StartsWith("\"") && t.EndsWith("\"") && t.Length >= 2)
                        text.Append(t.Substring(1, t.Length - 2));
                    else if (t.StartsWith("chr(", StringComparison.OrdinalIgnoreCase) && t.EndsWith(")"))
                        text.Append((char)int.Parse(t.Substring(4, t.Length - 5)));
                }
                display.SetSymbol((ISymbol)(label.Symbol ?? new TextSymbolClass()));
                // Each label is written at its feature's shape with no conflict detection, so
                // labels may overlap one another, unlike ArcGIS's label engine, which leaves out
                // labels that would collide.
                display.DrawText(feature.Shape, text.ToString().Replace("\r", "\n"));
            }
        }

        // ILayerEffects: the features are drawn on an overlay of the device frame, laid on the display
        // with the opacity left by the transparency.
        public bool SupportsTransparency { get { return true; } }
        public short Transparency { get; set; }

        private void DrawTransparent(IFeatureCursor cursor, IDisplay display, ITrackCancel cancel, Graphics target)
        {
            ESRI.ArcGIS.esriSystem.tagRECT f = display.DisplayTransformation.DeviceFrame;
            int w = Math.Max(1, f.right - f.left), h = Math.Max(1, f.bottom - f.top);
            using (Bitmap overlay = new Bitmap(w, h))
            {
                ScreenDisplayClass d = new ScreenDisplayClass { DisplayTransformation = display.DisplayTransformation };
                using (Graphics og = Graphics.FromImage(overlay))
                {
                    d.StartDrawing(og);
                    DrawFeatures(cursor, d, cancel, null);
                    d.FinishDrawing();
                }
                System.Drawing.Imaging.ColorMatrix m = new System.Drawing.Imaging.ColorMatrix();
                m.Matrix33 = 1f - Math.Min((short)100, Transparency) / 100f;
                using (System.Drawing.Imaging.ImageAttributes a = new System.Drawing.Imaging.ImageAttributes())
                {
                    a.SetColorMatrix(m);
                    target.DrawImage(overlay, new Rectangle(f.left, f.top, w, h), 0, 0, w, h, GraphicsUnit.Pixel, a);
                }
            }
        }

        private void DrawFeatures(IFeatureCursor cursor, IDisplay display, ITrackCancel cancel, ISymbol fixedSymbol)
        {
            if (cursor == null)
                return;
            IFeature feature;
            while ((feature = cursor.NextFeature()) != null)
            {
                if (cancel != null && !cancel.Continue())
                    break;
                IGeometry shape = feature.Shape;
                if (shape == null || shape.IsEmpty)
                    continue;
                ISymbol sym = fixedSymbol ?? (Renderer != null ? Renderer.get_SymbolByFeature(feature) : null) ?? DefaultSymbol(shape.GeometryType, Color.Gray);
                display.SetSymbol(sym);
                switch (shape.GeometryType)
                {
                    case esriGeometryType.esriGeometryPoint:
                        display.DrawPoint(shape);
                        break;
                    case esriGeometryType.esriGeometryMultipoint:
                        display.DrawMultipoint(shape);
                        break;
                    case esriGeometryType.esriGeometryPolygon:
                    case esriGeometryType.esriGeometryEnvelope:
                        display.DrawPolygon(shape);
                        break;
                    default:
                        display.DrawPolyline(shape);
                        break;
                }
            }
        }

        // IIdentify: the features (within the definition query) meeting the geometry.

        public IArray Identify(IGeometry pGeom)
        {
            return Identify(pGeom, null);
        }

        public IArray Identify(IGeometry pGeom, ITrackCancel pTrackCancel)
        {
            if (m_featureClass == null || pGeom == null || pGeom.IsEmpty)
                return null;
            ISpatialFilter f = new SpatialFilterClass();
            f.Geometry = pGeom;
            f.GeometryField = m_featureClass.ShapeFieldName;
            f.SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;
            IFeatureCursor cursor = Search(f, false);
            IArray found = new ArrayClass();
            IFeature feature;
            while ((feature = cursor.NextFeature()) != null)
            {
                if (pTrackCancel != null && !pTrackCancel.Continue())
                    break;
                found.Add(new FeatureIdentifyObjectClass(this, feature));
            }
            return found.Count == 0 ? null : found;
        }

        // IFeatureSelection

        private ISelectionSet EmptySet()
        {
            return m_featureClass.Select(null, esriSelectionType.esriSelectionTypeHybrid, esriSelectionOption.esriSelectionOptionEmpty, null);
        }

        public ISelectionSet SelectionSet
        {
            get
            {
                if (m_selection == null && m_featureClass != null)
                    m_selection = EmptySet();
                return m_selection;
            }
            set { m_selection = value; }
        }

        public void SelectFeatures(IQueryFilter Filter, esriSelectionResultEnum Method, bool justOne)
        {
            if (m_featureClass == null)
                return;
            ISelectionSet found = m_featureClass.Select(Defined(Filter), esriSelectionType.esriSelectionTypeHybrid,
                justOne ? esriSelectionOption.esriSelectionOptionOnlyOne : esriSelectionOption.esriSelectionOptionNormal, null);
            ISelectionSet old = SelectionSet;
            ISelectionSet result;
            switch (Method)
            {
                case esriSelectionResultEnum.esriSelectionResultAdd:
                    old.Combine(found, esriSetOperation.esriSetUnion, out result);
                    break;
                case esriSelectionResultEnum.esriSelectionResultSubtract:
                    old.Combine(found, esriSetOperation.esriSetDifference, out result);
                    break;
                case esriSelectionResultEnum.esriSelectionResultAnd:
                    old.Combine(found, esriSetOperation.esriSetIntersection, out result);
                    break;
                case esriSelectionResultEnum.esriSelectionResultXOR:
                    old.Combine(found, esriSetOperation.esriSetSymDifference, out result);
                    break;
                default:
                    result = found;
                    break;
            }
            m_selection = result;
        }

        public void Clear()
        {
            m_selection = m_featureClass == null ? null : EmptySet();
        }

        public void Add(IFeature Feature)
        {
            if (Feature != null && SelectionSet != null)
                m_selection.Add(Feature.OID);
        }

        /// <summary>Raised by SelectionChanged, for the map that holds the layer.</summary>
        internal event EventHandler SelectionChangedEvent;

        public void SelectionChanged()
        {
            if (SelectionChangedEvent != null)
                SelectionChangedEvent(this, EventArgs.Empty);
        }

        public IColor SelectionColor { get; set; }
        public ISymbol SelectionSymbol { get; set; }
        public bool SetSelectionSymbol { get; set; }
        public double BufferDistance { get; set; }
        public esriSelectionResultEnum CombinationMethod { get; set; }

        // IDataset: the dataset of the layer's feature class.
        private IDataset Source { get { return m_featureClass as IDataset; } }
        string IDataset.Name { get { return Source == null ? null : Source.Name; } }
        IName IDataset.FullName { get { return Source == null ? null : Source.FullName; } }
        string IDataset.BrowseName { get { return Source == null ? null : Source.BrowseName; } set { if (Source != null) Source.BrowseName = value; } }
        esriDatasetType IDataset.Type { get { return Source == null ? esriDatasetType.esriDTAny : Source.Type; } }
        string IDataset.Category { get { return Source == null ? null : Source.Category; } }
        IEnumDataset IDataset.Subsets { get { return Source == null ? null : Source.Subsets; } }
        IWorkspace IDataset.Workspace { get { return Source == null ? null : Source.Workspace; } }
        IPropertySet IDataset.PropertySet { get { return Source == null ? null : Source.PropertySet; } }
        bool IDataset.CanCopy() { return false; }
        IDataset IDataset.Copy(string copyName, IWorkspace copyWorkspace) { return Source.Copy(copyName, copyWorkspace); }
        bool IDataset.CanDelete() { return false; }
        void IDataset.Delete() { Source.Delete(); }
        bool IDataset.CanRename() { return false; }
        void IDataset.Rename(string Name) { Source.Rename(Name); }
    }
}
