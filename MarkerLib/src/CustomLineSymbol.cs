/*
 * Implements a COM-visible ArcGIS line symbol that takes its shapes from a symbol property object
 * and hands the painting to a paint object inherited from BaseSymbol. The host calls SetupDC to
 * pass a device context and display transformation, then Draw for each geometry, then ResetDC.
 * Draw asks m_SymbolProperty for graphics paths, wraps the HDC in a Graphics and lets m_Paint
 * render them. QueryBoundary returns a buffer polygon around the polyline. Load and Save move the
 * paint properties through the one shared PropertyStorage instance.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using ESRI.ArcGIS;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.ADF;
using ESRI.ArcGIS.Geodatabase;
using MarkerLib.Classes;
namespace MarkerLib
{
    [Guid("94D3ABEB-B552-48d9-9138-672C2CE4C922")]
    [System.Runtime.InteropServices.ComVisible(true)]
    public class CustomLineSymbol : BaseSymbol, IClone, ISymbol, ILineSymbol
    {
        private IColor m_Color;
        /// <summary>
        /// Set by SetupDC and cleared by ResetDC; Draw returns at once while this is null, so
        /// drawing happens only between those two calls.
        /// </summary>
        private ITransformation m_DisplayTrans;
        private ESRI.ArcGIS.Display.esriRasterOpCode m_ROP2 = ESRI.ArcGIS.Display.esriRasterOpCode.esriROPCopyPen;
        private double m_Width;
        private System.Int32 m_hDC = 0;
        /// <summary>
        /// Static, so every instance shares one UID object, created by the first constructor call
        /// with the same GUID string as the class attribute.
        /// </summary>
        private static ESRI.ArcGIS.esriSystem.UID m_ID;

        public CustomLineSymbol()
            : base()
        {
            if (m_ID == null)
            {
                m_ID = new ESRI.ArcGIS.esriSystem.UIDClass();
                m_ID.Value = "{94D3ABEB-B552-48d9-9138-672C2CE4C922}";
            }
        }

        #region ISymbol 成员

        public override ESRI.ArcGIS.esriSystem.UID ID
        {
            get
            {
                return m_ID;
            }
        }

        #endregion

        #region IClone 成员

        public IClone Clone()
        {
            CustomLineSymbol pSym = new CustomLineSymbol();
            pSym.Assign(this);
            return pSym;
        }

        /// <summary>
        /// Takes the source's symbol property, marker name and four paint properties; Color, Width
        /// and ROP2 stay unchanged. A source of any other type leaves this instance untouched.
        /// Clone relies on this after constructing a fresh symbol.
        /// </summary>
        public void Assign(IClone src)
        {
            if (src is CustomLineSymbol)
            {
                CustomLineSymbol pSym = (CustomLineSymbol)src;
                this.m_SymbolProperty = pSym.SymbolProperty;
                this.m_MarkerName = pSym.MarkerName;
                this.m_Paint.HighQuality = pSym.Paint.HighQuality;
                this.m_Paint.FillProperty = pSym.Paint.FillProperty;
                this.m_Paint.LineProperty = pSym.Paint.LineProperty;
                this.m_Paint.TextProperty = pSym.Paint.TextProperty;
                this.m_Paint.PointProperty = pSym.Paint.PointProperty;
            }
          }
        /// <summary>
        /// Compares only Color; two symbols whose Color has never been set count as equal.
        /// </summary>
        public bool IsEqual(IClone other)
        {
            if (other is CustomLineSymbol)
                if (object.Equals(m_Color, ((ILineSymbol)(other)).Color))
                    return true;
            return false;
        }

        /// <summary>
        /// Reference identity: true only when other is this very object.
        /// </summary>
        public bool IsIdentical(IClone other)
        {
            if (other is CustomLineSymbol)
            {
                if (other == this)
                    return true;
            }
            return false;
        }
        #endregion

        #region ILineSymbol 成员

        public IColor Color
        {
            get { return m_Color; }
            set { m_Color = value; }
        }

        public double Width
        {
            get { return m_Width; }
            set { m_Width = value; }
        }

        public void SetupDC(System.Int32 hDC, ITransformation Transformation)
        {
            m_hDC = hDC;
            m_DisplayTrans = Transformation;
        }

        public void ResetDC()
        {
            m_hDC = 0;
            m_DisplayTrans = null;
        }

        /// <summary>
        /// The GraphParts must be assigned before DrawSymbol runs. Every exception is written to
        /// the console rather than raised to the host.
        /// </summary>
        public void Draw(IGeometry Geometry)
        {
            try
            {
                if (m_DisplayTrans == null) return;
                // The ratio-aware overload is tried first; the two-argument one is the fallback
                // when it returns null.
                m_Paint.GraphParts = this.m_SymbolProperty.GetGraphParts(Geometry, m_DisplayTrans, this.GetDeviceRatio(m_DisplayTrans));
                if (this.m_Paint.GraphParts == null)
                {
                    m_Paint.GraphParts = m_SymbolProperty.GetGraphParts(Geometry, m_DisplayTrans);
                }
                // If both overloads give null, only a console message naming the property type is
                // written, and drawing still goes on.
                if (this.m_Paint.GraphParts == null)
                {
                    System.Console.Write("【{0}】类必须重载GetGraphParts方法", this.m_SymbolProperty.GetType().FullName);
                }
                // The Graphics of the device context passed in is disposed here, but the HDC
                // itself is not released.
                System.Drawing.Graphics g = ESRI.ArcGIS.Display.DeviceContexts.Get(m_hDC);
                if (g != null)
                    g.PageUnit = System.Drawing.GraphicsUnit.Pixel;
                m_Paint.Graph = g;
                this.m_Paint.DPIRatio = this.GetDeviceRatio(m_DisplayTrans);
                // Forces high quality on every draw, overriding the value Assign copied.
                this.m_Paint.HighQuality = true;
                this.m_Paint.DrawSymbol();
                if (g != null)
                    g.Dispose();
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Empties boundary and refills it with a buffer around Geometry, which must be a polyline
        /// because it is cast with as. A null boundary does nothing. The buffer distance is twice a
        /// quarter of GetMapLength(displayTransform, 3.0), which is half of it. Example: if that
        /// call returns 12, dbPaintWidth is 3 and the polygon is built with 6.
        /// </summary>
        public void QueryBoundary(System.Int32 hDC, ITransformation displayTransform, IGeometry Geometry, IPolygon boundary)
        {
            if (boundary != null)
            {
                boundary.SetEmpty();
                double dbPaintWidth = Common.GetMapLength(displayTransform, 3.0) / 4.0;
                MarkerLib.ArcgisCalculate.GetPolygon(Geometry as IPolyline, 2 * dbPaintWidth, ref boundary);

            }
        }

        public ESRI.ArcGIS.Display.esriRasterOpCode ROP2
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

        #endregion

        #region 加载保存

        /// <summary>
        /// Reads the stream into the shared storage service first, then copies its values here. The
        /// order matters because every Load and Save uses that one object. If an exception occurs,
        /// it is printed, and fields not yet copied keep their earlier values.
        /// </summary>
        public override void Load(IVariantStream Stream)
        {
            try
            {
                MarkerLib.MarkerProperties.PropertyStorage pPropertyStorage = MarkerLib.MarkerProperties.PropertyStorage.StorageService;
                ((MarkerLib.MarkerProperties.IPropertyStorage)pPropertyStorage).Load(Stream);
                this.MarkerName = pPropertyStorage.MarkerName;
                this.m_Paint.PointProperty = pPropertyStorage.PointProperty;
                this.m_Paint.LineProperty = pPropertyStorage.LineProperty;
                this.m_Paint.FillProperty = pPropertyStorage.FillProperty;
                this.m_Paint.TextProperty = pPropertyStorage.TextProperty;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
            }
        }

        /// <summary>
        /// Fills the shared storage before asking it to write the stream. Each paint property is
        /// cast with as, so one that is not of the expected base type is stored as null.
        /// </summary>
        public override void Save(IVariantStream Stream)
        {
            try
            {
                MarkerLib.MarkerProperties.PropertyStorage pPropertyStorage = MarkerLib.MarkerProperties.PropertyStorage.StorageService;
                pPropertyStorage.MarkerName = this.m_MarkerName;
                pPropertyStorage.PointProperty = this.m_Paint.PointProperty as MarkerLib.MarkerProperties.BaseMarkerProperty;
                pPropertyStorage.LineProperty = this.m_Paint.LineProperty as MarkerLib.MarkerProperties.BaseLineProperty;
                pPropertyStorage.FillProperty = this.m_Paint.FillProperty as MarkerLib.MarkerProperties.BaseFillProperty;
                pPropertyStorage.TextProperty = this.m_Paint.TextProperty as MarkerLib.MarkerProperties.BaseTextProperty;
                ((MarkerLib.MarkerProperties.IPropertyStorage)pPropertyStorage).Save(Stream);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
            }
        }

        /// <summary>
        /// Expects an IDisplayTransformation; any other transformation becomes null here and is
        /// then read by the overload below.
        /// </summary>
        public float GetDeviceRatio(ITransformation displayTransform)
        {
            return GetDeviceRatio(displayTransform as IDisplayTransformation);
        }

        /// <summary>
        /// A resolution of 96 gives 1.0; when a reference scale is set, the result is also
        /// multiplied by ReferenceScale / ScaleRatio. Example: Resolution 192, ReferenceScale 10000
        /// and ScaleRatio 5000 give 2 × 2 = 4. A zero resolution returns 1.0 whatever the scale.
        /// </summary>
        public float GetDeviceRatio(IDisplayTransformation displayTransform)
        {
            double ratio = 1.0;
            if (displayTransform.Resolution != 0)
            {
                ratio = displayTransform.Resolution / 96;
                if (displayTransform.ReferenceScale != 0)
                    ratio = ratio * displayTransform.ReferenceScale / displayTransform.ScaleRatio;
            }
            return (float)ratio;
        }
        #endregion
    }
}
