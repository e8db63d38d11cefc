// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Controls.ISymbologyStyleClass / SymbologyStyleClass): the items of
// one style class shown by a symbology control (from its style files, plus items added in code), one of
// them selected; previews an item as a picture.
using System;
using System.Collections.Generic;
using System.Drawing;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Controls
{
    public interface ISymbologyStyleClass
    {
        esriSymbologyStyleClass StyleClass { get; }
        int get_ItemCount(string Category);
        IStyleGalleryItem GetItem(int index);
        void AddItem(IStyleGalleryItem item, int index);
        void SelectItem(int index);
        IStyleGalleryItem GetSelectedItem();
        stdole.IPictureDisp PreviewItem(IStyleGalleryItem item, int width, int height);
    }

    public class SymbologyStyleClass : ISymbologyStyleClass
    {
        private readonly List<IStyleGalleryItem> m_items = new List<IStyleGalleryItem>();
        private int m_selected = -1;

        /// <summary>Raised when an item is selected.</summary>
        internal event EventHandler Selected;

        internal SymbologyStyleClass(esriSymbologyStyleClass styleClass, IEnumerable<IStyleGalleryItem> items)
        {
            StyleClass = styleClass;
            m_items.AddRange(items);
        }

        public esriSymbologyStyleClass StyleClass { get; private set; }

        internal IList<IStyleGalleryItem> Items
        {
            get { return m_items; }
        }

        /// <summary>The number of items in a category (all items for an empty or null category).</summary>
        public int get_ItemCount(string Category)
        {
            return string.IsNullOrEmpty(Category) ? m_items.Count : m_items.FindAll(i => i.Category == Category).Count;
        }

        public IStyleGalleryItem GetItem(int index)
        {
            return m_items[index];
        }

        /// <summary>Inserts an item at index (-1 appends).</summary>
        public void AddItem(IStyleGalleryItem item, int index)
        {
            if (index < 0 || index > m_items.Count)
                m_items.Add(item);
            else
                m_items.Insert(index, item);
        }

        public void SelectItem(int index)
        {
            if (index < 0 || index >= m_items.Count)
                throw new ArgumentOutOfRangeException("index");
            m_selected = index;
            if (Selected != null)
                Selected(this, EventArgs.Empty);
        }

        public IStyleGalleryItem GetSelectedItem()
        {
            return m_selected < 0 || m_selected >= m_items.Count ? null : m_items[m_selected];
        }

        /// <summary>The item's symbol drawn on a white picture: a marker in the middle, a line across, or a filled box.</summary>
        public stdole.IPictureDisp PreviewItem(IStyleGalleryItem item, int width, int height)
        {
            Bitmap bmp = new Bitmap(Math.Max(1, width), Math.Max(1, height));
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
                // An item whose Item is not an ISymbol (a north arrow, scale bar or other map
                // surround style), or a null item, gives a blank white picture in this stub,
                // whereas ArcGIS draws a preview of map surround items too.
                ISymbol sym = item == null ? null : item.Item as ISymbol;
                if (sym != null)
                {
                    DisplayTransformationClass t = new DisplayTransformationClass();
                    IEnvelope env = new EnvelopeClass();
                    env.PutCoords(0, 0, bmp.Width, bmp.Height);
                    t.VisibleBounds = env;
                    t.SetFrame(bmp.Size);
                    IGeometry geom;
                    if (sym is IMarkerSymbol)
                    {
                        IPoint p = new PointClass();
                        p.PutCoords(bmp.Width / 2.0, bmp.Height / 2.0);
                        geom = p;
                    }
                    else
                    {
                        IPointCollection pc = sym is IFillSymbol ? (IPointCollection)new PolygonClass() : new PolylineClass();
                        object missing = Type.Missing;
                        double[,] xy = sym is IFillSymbol
                            ? new double[,] { { width * 0.2, height * 0.2 }, { width * 0.2, height * 0.8 }, { width * 0.8, height * 0.8 }, { width * 0.8, height * 0.2 }, { width * 0.2, height * 0.2 } }
                            : new double[,] { { width * 0.1, height * 0.5 }, { width * 0.9, height * 0.5 } };
                        for (int i = 0; i < xy.GetLength(0); i++)
                        {
                            IPoint p = new PointClass();
                            p.PutCoords(xy[i, 0], xy[i, 1]);
                            pc.AddPoint(p, ref missing, ref missing);
                        }
                        geom = (IGeometry)pc;
                    }
                    int hDC = DeviceContexts.Register(g);
                    try
                    {
                        sym.SetupDC(hDC, t);
                        sym.Draw(geom);
                        sym.ResetDC();
                    }
                    finally
                    {
                        DeviceContexts.Release(hDC);
                    }
                }
            }
            return new stdole.StdPictureClass(bmp);
        }
    }
}
