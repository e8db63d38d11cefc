// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Carto.MapDocumentClass): a map document, kept by this
// stand-in as an XML file (its own format): each map's name, extent and layers (name, visibility,
// scale range, the data source of a feature layer as workspace factory, workspace path and feature
// class name, the colour of a simple renderer's symbol). A data source that can't be opened leaves the
// layer without a feature class (invalid), as a broken link does.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Xml;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Carto
{
    public class MapDocumentClass : MapDocument, IMapDocument
    {
        private string m_path;
        private PageLayoutClass m_layout;
        private readonly List<IMap> m_maps = new List<IMap>();

        public string DocumentFilename
        {
            get { return m_path; }
        }

        public int MapCount
        {
            get { return m_maps.Count; }
        }

        public IMap get_Map(int mapIndex)
        {
            return m_maps[mapIndex];
        }

        public IPageLayout PageLayout
        {
            get { return m_layout; }
        }

        public IActiveView ActiveView
        {
            get { return m_layout; }
        }

        /// <summary>Whether a file is a map document of this stand-in.</summary>
        internal static bool IsMapDocument(string path)
        {
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
                return false;
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(path);
                return doc.DocumentElement != null && doc.DocumentElement.Name == "MapDocument";
            }
            catch (XmlException)
            {
                return false;
            }
        }

        private void SetMaps(IEnumerable<IMap> maps)
        {
            m_maps.Clear();
            m_maps.AddRange(maps);
            if (m_maps.Count == 0)
                m_maps.Add(new MapClass());
            m_layout = new PageLayoutClass();
            m_layout.FocusMap = m_maps[0];
        }

        public void New(string sDocument)
        {
            m_path = sDocument;
            SetMaps(new IMap[0]);
            Write();
        }

        /// <summary>
        /// Only files whose XML root is this stub's MapDocument open, so a binary .mxd that ArcGIS
        /// opens throws COMException here; bsPassword is ignored, where ArcGIS uses it for a
        /// protected document.
        /// </summary>
        public void Open(string sDocument, string bsPassword = "")
        {
            if (!IsMapDocument(sDocument))
                throw new COMException("The file " + sDocument + " is not a map document.");
            m_path = sDocument;
            XmlDocument doc = new XmlDocument();
            doc.Load(sDocument);
            List<IMap> maps = new List<IMap>();
            foreach (XmlElement m in doc.DocumentElement.SelectNodes("Map"))
            {
                MapClass map = new MapClass();
                map.Name = m.GetAttribute("name");
                List<ILayer> layers = new List<ILayer>();
                foreach (XmlElement l in m.SelectNodes("Layer"))
                    layers.Add(ReadLayer(l));
                for (int i = layers.Count - 1; i >= 0; i--)
                    map.AddLayer(layers[i]);
                XmlElement ext = m.SelectSingleNode("Extent") as XmlElement;
                if (ext != null)
                {
                    IEnvelope e = new EnvelopeClass();
                    e.PutCoords(Num(ext, "xmin"), Num(ext, "ymin"), Num(ext, "xmax"), Num(ext, "ymax"));
                    ((IActiveView)map).Extent = e;
                }
                maps.Add(map);
            }
            SetMaps(maps);
        }

        private static double Num(XmlElement e, string name)
        {
            string s = e.GetAttribute(name);
            return string.IsNullOrEmpty(s) ? 0 : double.Parse(s, CultureInfo.InvariantCulture);
        }

        private ILayer ReadLayer(XmlElement l)
        {
            LayerBase layer;
            if (l.GetAttribute("type") == "GroupLayer")
            {
                GroupLayerClass g = new GroupLayerClass();
                foreach (XmlElement c in l.SelectNodes("Layer"))
                    g.Add(ReadLayer(c));
                layer = g;
            }
            else
            {
                // A layer not marked GroupLayer comes back as a feature layer, so a saved raster
                // layer returns as a feature layer with no feature class, where ArcGIS keeps the
                // layer's type.
                FeatureLayerClass f = new FeatureLayerClass();
                f.FeatureClass = OpenSource(l.GetAttribute("factory"), l.GetAttribute("workspace"), l.GetAttribute("featureClass"));
                string rgb = l.GetAttribute("color");
                ISimpleRenderer r = f.Renderer as ISimpleRenderer;
                if (!string.IsNullOrEmpty(rgb) && r != null && f.FeatureClass != null)
                {
                    System.Drawing.Color c = System.Drawing.ColorTranslator.FromHtml(rgb);
                    // Only the colour is kept, and the symbol is rebuilt from it and the shape
                    // type; a renderer that isn't simple isn't saved at all, where ArcGIS stores
                    // the whole renderer.
                    r.Symbol = FeatureLayerClass.DefaultSymbol(f.FeatureClass.ShapeType, c);
                }
                f.DataSourceType = l.GetAttribute("dataSourceType");
                layer = f;
            }
            layer.Name = l.GetAttribute("name");
            layer.Visible = l.GetAttribute("visible") != "false";
            layer.MinimumScale = Num(l, "minScale");
            layer.MaximumScale = Num(l, "maxScale");
            return layer;
        }

        private IFeatureClass OpenSource(string factory, string workspace, string featureClass)
        {
            if (string.IsNullOrEmpty(factory) || string.IsNullOrEmpty(featureClass))
                return null;
            try
            {
                Type t = typeof(MapDocumentClass).Assembly.GetType(factory);
                IWorkspaceFactory wf = t == null ? null : (IWorkspaceFactory)Activator.CreateInstance(t);
                if (wf == null)
                    return null;
                // A relative workspace path is relative to the document's folder.
                string doc = Path.DirectorySeparatorChar == '/' ? m_path.Replace('\\', '/') : m_path;
                if (!string.IsNullOrEmpty(workspace) && !Path.IsPathRooted(Path.DirectorySeparatorChar == '/' ? workspace.Replace('\\', '/') : workspace))
                    workspace = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(doc)), workspace);
                IFeatureWorkspace fw = wf.OpenFromFile(workspace, 0) as IFeatureWorkspace;
                return fw == null ? null : fw.OpenFeatureClass(featureClass);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public void ReplaceContents(IMxdContents pObject)
        {
            IActiveView view = pObject.ActiveView;
            // Only the view's focus map is kept, inside a new page layout; ArcGIS, given a page
            // layout, takes that layout with all its maps.
            SetMaps(view == null || view.FocusMap == null ? new IMap[0] : new[] { view.FocusMap });
        }

        public void Save(bool bUseRelativePaths = true, bool bCreateThumnbail = true)
        {
            // Both flags are ignored, so workspace paths are written as each workspace gives them,
            // where ArcGIS can store them relative to the document and store a thumbnail.
            Write();
        }

        public void SaveAs(string sDocument, bool bUseRelativePaths = true, bool bCreateThumnbail = true)
        {
            m_path = sDocument;
            Write();
        }

        /// <summary>A 256 x 192 picture of the document's first map at its extent, drawn when asked.</summary>
        public stdole.IPictureDisp Thumbnail
        {
            get
            {
                // Drawn from the first map on each read, not read back from the file as in ArcGIS.
                System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(256, 192);
                using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bmp))
                {
                    g.Clear(System.Drawing.Color.White);
                    ESRI.ArcGIS.esriSystem.tagRECT rect = new ESRI.ArcGIS.esriSystem.tagRECT();
                    rect.right = 256;
                    rect.bottom = 192;
                    int hDC = DeviceContexts.Register(g);
                    try
                    {
                        ((IActiveView)m_maps[0]).Output(hDC, 96, ref rect, null, null);
                    }
                    finally
                    {
                        DeviceContexts.Release(hDC);
                    }
                }
                return new stdole.StdPictureClass(bmp);
            }
        }

        public void Close()
        {
            m_maps.Clear();
            m_layout = null;
        }

        private void Write()
        {
            // Only maps are written; the page layout and its elements aren't stored, so Open
            // starts a new layout, unlike an ArcGIS document.
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("MapDocument");
            doc.AppendChild(root);
            foreach (IMap map in m_maps)
            {
                XmlElement m = doc.CreateElement("Map");
                m.SetAttribute("name", map.Name);
                for (int i = 0; i < map.LayerCount; i++)
                    m.AppendChild(WriteLayer(doc, map.get_Layer(i)));
                IEnvelope e = ((IActiveView)map).Extent;
                if (e != null && !e.IsEmpty)
                {
                    XmlElement x = doc.CreateElement("Extent");
                    x.SetAttribute("xmin", e.XMin.ToString("R", CultureInfo.InvariantCulture));
                    x.SetAttribute("ymin", e.YMin.ToString("R", CultureInfo.InvariantCulture));
                    x.SetAttribute("xmax", e.XMax.ToString("R", CultureInfo.InvariantCulture));
                    x.SetAttribute("ymax", e.YMax.ToString("R", CultureInfo.InvariantCulture));
                    m.AppendChild(x);
                }
                root.AppendChild(m);
            }
            doc.Save(m_path);
        }

        private static XmlElement WriteLayer(XmlDocument doc, ILayer layer)
        {
            XmlElement l = doc.CreateElement("Layer");
            l.SetAttribute("name", layer.Name);
            l.SetAttribute("visible", layer.Visible ? "true" : "false");
            l.SetAttribute("minScale", layer.MinimumScale.ToString("R", CultureInfo.InvariantCulture));
            l.SetAttribute("maxScale", layer.MaximumScale.ToString("R", CultureInfo.InvariantCulture));
            ICompositeLayer c = layer as ICompositeLayer;
            IFeatureLayer f = layer as IFeatureLayer;
            if (c != null)
            {
                l.SetAttribute("type", "GroupLayer");
                for (int i = 0; i < c.Count; i++)
                    l.AppendChild(WriteLayer(doc, c.get_Layer(i)));
            }
            else if (f != null)
            {
                l.SetAttribute("type", "FeatureLayer");
                l.SetAttribute("dataSourceType", f.DataSourceType);
                IDataset ds = f.FeatureClass as IDataset;
                if (ds != null)
                {
                    l.SetAttribute("featureClass", ds.Name);
                    if (ds.Workspace != null)
                    {
                        l.SetAttribute("workspace", ds.Workspace.PathName);
                        if (ds.Workspace.WorkspaceFactory != null)
                            l.SetAttribute("factory", ds.Workspace.WorkspaceFactory.GetType().FullName);
                    }
                }
                ISimpleRenderer r = ((IGeoFeatureLayer)f).Renderer as ISimpleRenderer;
                IColor col = r == null ? null : SymbolColor(r.Symbol);
                if (col != null)
                    l.SetAttribute("color", System.Drawing.ColorTranslator.ToHtml(ColorUtil.ToColor(col, System.Drawing.Color.Black)));
            }
            return l;
        }

        private static IColor SymbolColor(ISymbol s)
        {
            if (s is IMarkerSymbol) return ((IMarkerSymbol)s).Color;
            if (s is ILineSymbol) return ((ILineSymbol)s).Color;
            if (s is IFillSymbol) return ((IFillSymbol)s).Outline != null ? ((IFillSymbol)s).Outline.Color : ((IFillSymbol)s).Color;
            return null;
        }
    }
}
