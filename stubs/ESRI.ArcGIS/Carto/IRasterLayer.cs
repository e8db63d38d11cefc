// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Carto.IRasterLayer / RasterLayerClass): a layer showing an image
// file (jpg, png, bmp, tif, ...): its extent comes from the image's size and its world file (pixel units
// when it has none), and it draws the image over that extent.
using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Carto
{
    public interface IRasterLayer : ILayer
    {
        string FilePath { get; }
        void CreateFromFilePath(string FilePath);
        void CreateFromDataset(IRasterDataset rasterDataset);
    }

    public class RasterLayerClass : LayerBase, IRasterLayer
    {
        private string m_path;
        private Image m_image;
        private IEnvelope m_extent;

        public string FilePath
        {
            get { return m_path; }
        }

        public override bool Valid
        {
            get { return m_image != null; }
        }

        public override IEnvelope AreaOfInterest
        {
            get { return m_extent; }
        }

        public void CreateFromFilePath(string FilePath)
        {
            if (!File.Exists(FilePath))
                throw new COMException("The raster file " + FilePath + " was not found.");
            using (FileStream fs = File.OpenRead(FilePath))
            using (Image img = Image.FromStream(fs))
                m_image = new Bitmap(img);
            m_path = FilePath;
            if (string.IsNullOrEmpty(Name))
                Name = Path.GetFileName(FilePath);

            // World file: pixel width, rotation, rotation, pixel height (negative), x and y of the
            // centre of the top left pixel.
            double a = 1, e = -1, c = 0.5, f = m_image.Height - 0.5;
            string world = WorldFile(FilePath);
            if (world != null)
            {
                string[] lines = File.ReadAllLines(world);
                a = double.Parse(lines[0].Trim(), System.Globalization.CultureInfo.InvariantCulture);
                e = double.Parse(lines[3].Trim(), System.Globalization.CultureInfo.InvariantCulture);
                c = double.Parse(lines[4].Trim(), System.Globalization.CultureInfo.InvariantCulture);
                f = double.Parse(lines[5].Trim(), System.Globalization.CultureInfo.InvariantCulture);
            }
            double xmin = c - a / 2, ymax = f - e / 2;
            double xmax = xmin + a * m_image.Width, ymin = ymax + e * m_image.Height;
            m_extent = new EnvelopeClass();
            m_extent.PutCoords(Math.Min(xmin, xmax), Math.Min(ymin, ymax), Math.Max(xmin, xmax), Math.Max(ymin, ymax));
        }

        /// <summary>The world file beside an image (x.jgw, x.jpgw, x.wld), or null.</summary>
        private static string WorldFile(string path)
        {
            string ext = Path.GetExtension(path);
            string[] candidates = new string[0];
            if (ext.Length >= 3)
                candidates = new[] { Path.ChangeExtension(path, ext.Substring(1, 1) + ext.Substring(ext.Length - 1) + "w"), path + "w", Path.ChangeExtension(path, "wld") };
            foreach (string w in candidates)
                if (File.Exists(w))
                    return w;
            return null;
        }

        /// <summary>Opens the file a dataset stands for (its workspace folder and name).</summary>
        public void CreateFromDataset(IRasterDataset rasterDataset)
        {
            IDataset ds = rasterDataset as IDataset;
            if (ds == null || ds.Workspace == null)
                throw new COMException("The raster dataset names no file.");
            CreateFromFilePath(Path.Combine(ds.Workspace.PathName, ds.Name));
        }

        public override void Draw(esriDrawPhase DrawPhase, IDisplay Display, ITrackCancel TrackCancel)
        {
            if (!Visible || m_image == null || Display == null || DrawPhase != esriDrawPhase.esriDPGeography)
                return;
            Graphics g = DeviceContexts.Get(Display.hDC);
            if (g == null)
                return;
            PointF tl = GeometryPainter.ToScreen(Display.DisplayTransformation, m_extent.XMin, m_extent.YMax);
            PointF br = GeometryPainter.ToScreen(Display.DisplayTransformation, m_extent.XMax, m_extent.YMin);
            g.DrawImage(m_image, RectangleF.FromLTRB(Math.Min(tl.X, br.X), Math.Min(tl.Y, br.Y), Math.Max(tl.X, br.X), Math.Max(tl.Y, br.Y)));
        }
    }
}
