// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Display.DisplayTransformationClass): maps between map
// coordinates and the pixels of a device frame: the visible bounds are fitted to the frame's shape,
// keeping their centre, with one resolution (map units per pixel) for both axes.
using System;
using System.Drawing;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Display
{
    public class DisplayTransformationClass : IDisplayTransformation, ITransformation
    {
        private IEnvelope m_bounds;
        private IEnvelope m_visible;
        private tagRECT m_frame;
        private double m_dpi = 96;

        /// <summary>Raised when the visible bounds or the device frame change.</summary>
        internal event EventHandler VisibleBoundsUpdated;

        public DisplayTransformationClass()
        {
            m_frame.right = 400;
            m_frame.bottom = 300;
            Units = esriUnits.esriMeters;
        }

        private static IEnvelope Env(double xmin, double ymin, double xmax, double ymax)
        {
            IEnvelope e = new EnvelopeClass();
            e.PutCoords(xmin, ymin, xmax, ymax);
            return e;
        }

        private static IEnvelope Copy(IEnvelope e)
        {
            return e == null || e.IsEmpty ? null : Env(e.XMin, e.YMin, e.XMax, e.YMax);
        }

        private int FrameWidth { get { return Math.Max(1, m_frame.right - m_frame.left); } }
        private int FrameHeight { get { return Math.Max(1, m_frame.bottom - m_frame.top); } }

        private IEnvelope Visible
        {
            get { return m_visible ?? m_bounds ?? Env(0, 0, FrameWidth, FrameHeight); }
        }

        /// <summary>
        /// In this stub, Resolution means map units per pixel, taken from the visible bounds and
        /// frame. In ArcObjects, IDisplayTransformation.Resolution is the device's dots per inch.
        /// </summary>
        public double Resolution
        {
            get
            {
                IEnvelope v = Visible;
                double r = Math.Max(v.Width / FrameWidth, v.Height / FrameHeight);
                return r > 0 ? r : 1;
            }
            set
            {
                if (value <= 0)
                    return;
                IEnvelope v = Visible;
                double cx = (v.XMin + v.XMax) / 2, cy = (v.YMin + v.YMax) / 2;
                double hw = value * FrameWidth / 2, hh = value * FrameHeight / 2;
                SetVisible(Env(cx - hw, cy - hh, cx + hw, cy + hh));
            }
        }

        public IEnvelope FittedBounds
        {
            get
            {
                IEnvelope v = Visible;
                double r = Resolution;
                double cx = (v.XMin + v.XMax) / 2, cy = (v.YMin + v.YMax) / 2;
                double hw = r * FrameWidth / 2, hh = r * FrameHeight / 2;
                return Env(cx - hw, cy - hh, cx + hw, cy + hh);
            }
        }

        public IEnvelope VisibleBounds
        {
            get { return Copy(Visible); }
            set { SetVisible(Copy(value)); }
        }

        private void SetVisible(IEnvelope e)
        {
            if (e != null && e.Width == 0 && e.Height == 0)
            {
                double r = m_visible == null ? 1 : Resolution;
                e = Env(e.XMin - r * FrameWidth / 2, e.YMin - r * FrameHeight / 2, e.XMin + r * FrameWidth / 2, e.YMin + r * FrameHeight / 2);
            }
            m_visible = e;
            if (VisibleBoundsUpdated != null)
                VisibleBoundsUpdated(this, EventArgs.Empty);
        }

        public IEnvelope Bounds
        {
            get { return Copy(m_bounds); }
            set { m_bounds = Copy(value); }
        }

        public tagRECT DeviceFrame
        {
            get { return m_frame; }
            set
            {
                m_frame = value;
                if (VisibleBoundsUpdated != null)
                    VisibleBoundsUpdated(this, EventArgs.Empty);
            }
        }

        /// <summary>Sets the device frame to a control's client size.</summary>
        internal void SetFrame(Size size)
        {
            tagRECT r = new tagRECT();
            r.right = Math.Max(1, size.Width);
            r.bottom = Math.Max(1, size.Height);
            DeviceFrame = r;
        }

        internal PointF ToScreen(double x, double y)
        {
            IEnvelope f = FittedBounds;
            double r = Resolution;
            return new PointF((float)((x - f.XMin) / r + m_frame.left), (float)((f.YMax - y) / r + m_frame.top));
        }

        internal void ToMap(double sx, double sy, out double x, out double y)
        {
            IEnvelope f = FittedBounds;
            double r = Resolution;
            x = f.XMin + (sx - m_frame.left) * r;
            y = f.YMax - (sy - m_frame.top) * r;
        }

        public IPoint ToMapPoint(int x, int y)
        {
            double mx, my;
            ToMap(x, y, out mx, out my);
            IPoint p = new PointClass();
            p.PutCoords(mx, my);
            p.SpatialReference = SpatialReference;
            return p;
        }

        public void FromMapPoint(IPoint mapPoint, out int x, out int y)
        {
            PointF s = ToScreen(mapPoint.X, mapPoint.Y);
            x = (int)Math.Round(s.X);
            y = (int)Math.Round(s.Y);
        }

        /// <summary>Map distance of a length in points (1/72 inch) on the device.</summary>
        public double FromPoints(double points)
        {
            return points * m_dpi / 72.0 * Resolution;
        }

        public double ToPoints(double mapDistance)
        {
            return mapDistance / Resolution * 72.0 / m_dpi;
        }

        private double MetersPerUnit
        {
            get
            {
                switch (Units)
                {
                    case esriUnits.esriInches: return 0.0254;
                    case esriUnits.esriPoints: return 0.0254 / 72;
                    case esriUnits.esriFeet: return 0.3048;
                    case esriUnits.esriYards: return 0.9144;
                    case esriUnits.esriMiles: return 1609.344;
                    case esriUnits.esriNauticalMiles: return 1852;
                    case esriUnits.esriMillimeters: return 0.001;
                    case esriUnits.esriCentimeters: return 0.01;
                    case esriUnits.esriDecimeters: return 0.1;
                    case esriUnits.esriKilometers: return 1000;
                    case esriUnits.esriDecimalDegrees: return 6378137 * Math.PI / 180;
                    default: return 1;
                }
            }
        }

        /// <summary>The map scale 1:n of the visible bounds on the device (at its dpi).</summary>
        public double ScaleRatio
        {
            get { return Resolution * MetersPerUnit * m_dpi / 0.0254; }
            set
            {
                if (value > 0)
                    Resolution = value * 0.0254 / m_dpi / MetersPerUnit;
            }
        }

        /// <summary>The scale (1:n) at which symbols are drawn at their own size; 0 when none is set.</summary>
        public double ReferenceScale { get; set; }

        public esriUnits Units { get; set; }
        /// <summary>
        /// This stub only stores Rotation: ToScreen, ToMap and the bounds never apply it. In
        /// ArcObjects, setting Rotation rotates the display.
        /// </summary>
        public double Rotation { get; set; }
        public ISpatialReference SpatialReference { get; set; }
    }
}
