/*
 * Provides a COM-visible marker symbol that the map engine can clone, compare, draw at a point and
 * ask for bounds. SetupDC stores a device context handle and display transformation, Draw reads
 * both to place the painter's output at the point's device position, and ResetDC clears them
 * again, so drawing depends on being called between those two. Assign copies color, size, angle,
 * offsets and raster op from another instance of this class, and Clone relies on it to fill a
 * fresh instance. QueryBoundary writes a square polygon around the offset point, with its side
 * derived from the marker size through the display transformation.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;
using MarkerLib.SymbolProperties;
using System.Windows.Forms;


namespace MarkerLib
{
    //是否将类自动发布为Com组件对象
    [ComVisible(true)]
    [Guid("94D3ABEB-B552-48d9-9138-672C2CE4C921")]
    public class CustomPointSymbol : BaseSymbol, IClone, ISymbol, IMarkerSymbol
    {
        /// <summary>
        /// Static, so every instance shares one UID object; each constructor replaces it with one
        /// holding the same class GUID, and ID returns that value for any instance.
        /// </summary>
        private static UID m_ID;
        private IColor m_Color;

        #region IClone 成员
        public CustomPointSymbol()
        {
            // A new symbol starts with its own color object whose red channel is 255; Assign
            // replaces this object when copying from another symbol.
            m_Color = new RgbColorClass();
            ((RgbColorClass)m_Color).Red = 255;
            m_ID = new UIDClass();
            m_ID.Value = "{94D3ABEB-B552-48d9-9138-672C2CE4C921}";
        }


        public override UID ID
        {
            get
            {
                return m_ID;
            }
        }

        /// <summary>
        /// The device context handle and transformation are not copied by Assign, so a clone starts
        /// with no drawing context until SetupDC is called on it.
        /// </summary>
        public IClone Clone()
        {
            CustomPointSymbol customSym = new CustomPointSymbol();
            customSym.Assign(this);
            return customSym;
        }

        public void Assign(IClone src)
        {
            // Sources of any other class are ignored, and this symbol keeps its current values.
            if (src is CustomPointSymbol)
            {
                // The color object is copied through its own IClone, whatever its color class, so
                // the clone does not share it with the source.
                m_Color = (IColor)((IClone)((IMarkerSymbol)src).Color)?.Clone();
                m_Size = ((IMarkerSymbol)src).Size;
                m_Angle = ((IMarkerSymbol)src).Angle;
                m_XOffset = ((IMarkerSymbol)src).XOffset;
                m_YOffset = ((IMarkerSymbol)src).YOffset;
                m_ROP2 = ((ISymbol)src).ROP2;
            }
        }

        public bool IsEqual(IClone other)
        {
            if (other is CustomPointSymbol)
            {
                // Equality looks at color only, so two symbols of different size still compare
                // equal. The colors are compared by value, so a clone, which holds a copy of the
                // color, equals its source.
                if (((IClone)m_Color).IsEqual((IClone)((IMarkerSymbol)other).Color))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Identity is reference equality, so a clone is equal to its source but never identical to
        /// it.
        /// </summary>
        public bool IsIdentical(IClone other)
        {
            if (other is CustomPointSymbol)
            {
                if (other == this)
                {
                    return true;
                }
            }
            return false;
        }

        #endregion

        #region IMarkerSymbol 成员
        /// <summary>
        /// Used as the full side length of the square that QueryBoundary reports, after conversion
        /// through the display transformation.
        /// </summary>
        private double m_Size;
        public double Size
        {
            get
            {
                return m_Size;
            }
            set
            {
                m_Size = value;
            }
        }

        public IColor Color
        {
            get
            {
                return m_Color;
            }
            set
            {
                m_Color = value;
            }
        }

        private double m_Angle;
        public double Angle
        {
            get
            {
                return m_Angle;
            }
            set
            {
                m_Angle = value;
            }
        }

        private double m_XOffset;
        public double XOffset
        {
            get
            {
                return m_XOffset;
            }
            set
            {
                m_XOffset = value;
            }
        }

        private double m_YOffset;
        public double YOffset
        {
            get
            {
                return m_YOffset;
            }
            set
            {
                m_YOffset = value;
            }
        }

        #endregion

        #region ISymbol 成员
        /// <summary>
        /// Nothing is drawn here; the handle and transformation are only kept for the following
        /// Draw calls.
        /// </summary>
        public void SetupDC(int hDC, ITransformation Transformation)
        {
            m_hDC = hDC;
            m_DisplayTrans = Transformation;
        }

        /// <summary>
        /// A zero handle and a null transformation mark that no context is set up; a Draw after
        /// this passes a zero handle to DeviceContexts.Get.
        /// </summary>
        public void ResetDC()
        {
            m_hDC = 0;
            m_DisplayTrans = null;
        }

        private ITransformation m_DisplayTrans;
        private int m_hDC;


        /// <summary>
        /// Starts as the copy pen, so a symbol whose ROP2 is never set draws with plain copy mode.
        /// </summary>
        private esriRasterOpCode m_ROP2 = esriRasterOpCode.esriROPCopyPen;
        //Point and MultipointGeom types
        public void Draw(IGeometry Geometry)
        {
            // Any exception raised while drawing is written to the console and swallowed, so the
            // caller sees no error.
            try
            {
                Matrix m = new Matrix();
                m.Rotate(15);

                // Draw uses the device context and transformation stored by SetupDC, so it must be
                // called between SetupDC and ResetDC. The marker is drawn at the point's device
                // position.
                m_Paint.Graph = DeviceContexts.Get(m_hDC);
                if (m_Paint.Graph != null)
                {
                    // Pixel units make the translation below match the device coordinates that
                    // FromMapPoint returns.
                    m_Paint.Graph.PageUnit = GraphicsUnit.Pixel;
                    int x, y;
                    ((IDisplayTransformation)m_DisplayTrans).FromMapPoint((IPoint)Geometry, out x, out y);
                    // Moving the origin to the point lets DrawSymbol draw around (0, 0); for
                    // example a point at device position (120, 80) shifts the origin to (120, 80).
                    m_Paint.Graph.TranslateTransform(x, y);
                }
                m_Paint.DrawSymbol();
                // The graphics object obtained for this call is disposed once drawing ends.
                if (m_Paint.Graph != null)
                    m_Paint.Graph.Dispose();
            }
            catch (Exception e)
            {
                System.Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// Geometry is cast to IPoint, so any other geometry type throws here; the caller's
        /// boundary polygon is filled in place.
        /// </summary>
        public void QueryBoundary(int hDC, ITransformation displayTransform, IGeometry Geometry, IPolygon boundary)
        {
            IPoint point = (IPoint)Geometry;
            QueryBoundsFromGeom(hDC, ref displayTransform, ref boundary, ref point);
        }
        #endregion

        public esriRasterOpCode ROP2
        {
            get
            {
                return m_ROP2;
            }
            set
            {
                m_ROP2 = value;
            }
        }

        /// <summary>
        /// Example: a converted size of 10 with both offsets 0 and a point at (100, 50) gives half
        /// 5 and vertices (95, 45), (105, 45), (105, 55), (95, 55), then (95, 45) again.
        /// </summary>
        private void QueryBoundsFromGeom(int hDC, ref ITransformation displayTransform, ref IPolygon boundary, ref IPoint point)
        {
            double dPixelOffsetX = 0;
            double dPixelOffsetY = 0;
            double dPixelOffsetHeight = 0;

            dPixelOffsetHeight = Common.GetMapLength(displayTransform, m_Size);
            // Zero offsets skip the conversion and stay 0, so the square stays centered on the
            // point itself.
            if (m_XOffset != 0)
                dPixelOffsetX = Common.GetMapLength(displayTransform, m_XOffset);
            if (m_YOffset != 0)
                dPixelOffsetY = Common.GetMapLength(displayTransform, m_YOffset);


            // The offsets go to a new point, so the geometry passed to QueryBoundary is left
            // where it is.
            point = Common.CreatePoint(point.X + dPixelOffsetX, point.Y + dPixelOffsetY);

            IPointCollection colPoints;
            double halfheight;

            colPoints = (IPointCollection)boundary;
            // Cleared first so the square replaces whatever vertices the caller's polygon already
            // held.
            boundary.SetEmpty();
            halfheight = dPixelOffsetHeight / 2;
            object Missing = Type.Missing;
            colPoints.AddPoint(Common.CreatePoint(point.X - halfheight, point.Y - halfheight), ref Missing, ref Missing);
            colPoints.AddPoint(Common.CreatePoint(point.X + halfheight, point.Y - halfheight), ref Missing, ref Missing);
            colPoints.AddPoint(Common.CreatePoint(point.X + halfheight, point.Y + halfheight), ref Missing, ref Missing);
            colPoints.AddPoint(Common.CreatePoint(point.X - halfheight, point.Y + halfheight), ref Missing, ref Missing);
            // The fifth vertex repeats the first to close the ring.
            colPoints.AddPoint(Common.CreatePoint(point.X - halfheight, point.Y - halfheight), ref Missing, ref Missing);
        }

        #region 图例相关
        public override void Load(IVariantStream Stream)
        {
        }

        public override void Save(IVariantStream Stream)
        {
        }
        #endregion
    };
}
