/*
 * Implements an ArcGIS fill symbol whose appearance comes from a pluggable BaseProperty. The
 * caller must first pass a device context and display transformation to SetupDC. Draw then asks
 * the property for screen-space graph parts, wraps the device context in a GDI+ Graphics, and
 * hands parts, scaling ratio and graphics to SymbolPaint to render. ResetDC drops both again,
 * after which Draw does nothing. Clone and Assign share property and paint settings by reference,
 * and Load and Save route MarkerName and the four paint properties through
 * PropertyStorage.StorageService.
 */
using System;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.esriSystem;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using MarkerLib.MarkerProperties;
namespace MarkerLib
{
    /// <summary>
    /// 符号类图层
    /// </summary>
    [Guid("94D3ABEB-B552-48d9-9138-672C2CE4C923")]
    [ComVisible(true)]
    public class CustomFillSymbol : BaseSymbol, IClone, ISymbol, IFillSymbol
    {
        /// <summary>
        /// 标示ID
        /// </summary>
        private UID m_ID;

        /// <summary>
        ///  颜色
        /// </summary>
        private IColor m_Color;
        /// <summary>
        /// Display transformation from SetupDC; while it is null, Draw returns at once.
        /// </summary>
        private ITransformation m_DisplayTrans;
        /// <summary>
        /// Device context handle from SetupDC, turned into a Graphics in Draw and reset to 0 by
        /// ResetDC.
        /// </summary>
        private int m_hDC;
        public ILineSymbol m_Outline;
        private double m_Width;
        private ESRI.ArcGIS.Display.esriRasterOpCode m_ROP2 = esriRasterOpCode.esriROPCopyPen;


        /// <summary>
        /// 默认构造函
        /// </summary>
        public CustomFillSymbol()
        {
            // The default colour has its red channel set to 255; IsEqual compares only this
            // colour.
            m_Color = new RgbColorClass();
            ((RgbColorClass)m_Color).Red = 255;
            m_ID = new UIDClass();
            // Same value as the Guid attribute, so the UID returned by ID names this COM class.
            m_ID.Value = "{94D3ABEB-B552-48d9-9138-672C2CE4C923}";
        }

        /// <summary>
        /// 宽度
        /// </summary>
        public double Width
        {
            get
            {
                return m_Width;
            }
            set
            {
                m_Width = value;
            }
        }

        public override UID ID
        {
            get { return m_ID; }
        }

        #region IClone 成员
        /// <summary>
        /// 复制函数
        /// </summary>
        /// <returns></returns>
        public IClone Clone()
        {
            CustomFillSymbol si = new CustomFillSymbol();
            // Clone builds a fresh symbol and lets Assign copy the state, so cloning and assigning
            // copy exactly the same fields.
            si.Assign(this);
            return si;
        }

        /// <summary>
        /// 分配
        /// </summary>
        /// <param name="src"></param>
        public void Assign(IClone src)
        {
            if (src is CustomFillSymbol)
            {
                CustomFillSymbol source = (CustomFillSymbol)src;
                // These are references, not copies: the result shares the source's property object
                // and paint property objects. Color, Outline, Width and ROP2 are not copied.
                // m_MarkerName is set directly, so CreateProperty does not run. A source of
                // another type is ignored.
                this.m_SymbolProperty = source.SymbolProperty;
                this.m_MarkerName = source.MarkerName;
                this.m_Paint.HighQuality=source.Paint.HighQuality;
                this.m_Paint.FillProperty = source.Paint.FillProperty;
                this.m_Paint.LineProperty = source.Paint.LineProperty;
                this.m_Paint.TextProperty = source.Paint.TextProperty;
                this.m_Paint.PointProperty = source.Paint.PointProperty;
            }
        }

        /// <summary>
        /// 简单比较
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public bool IsEqual(IClone other)
        {
            if (other is CustomFillSymbol)
            {
                // Equality rests only on m_Color.Equals of the other symbol's Color; property and
                // paint settings are not compared.
                if (this.m_Color.Equals((other as CustomFillSymbol).Color))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 对象本身比较
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public bool IsIdentical(IClone other)
        {
            if (other is CustomFillSymbol)
            {
                // No == overload is declared, so this is a reference comparison that is true only
                // for the same object.
                if (other as CustomFillSymbol == this)
                {
                    return true;
                }
            }
            return false;
        }

        #endregion

        #region ISymbol 成员

        /// <summary>
        /// 轮廓线
        /// </summary>
        public ILineSymbol Outline
        {
            get
            {
                return m_Outline;
            }
            set
            {
                m_Outline = value;
            }
        }



        /// <summary>
        /// 符号颜色
        /// </summary>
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

        /// <summary>
        /// 设置符号
        /// </summary>
        /// <param name="hDC"></param>
        /// <param name="Transformation"></param>
        public void SetupDC(int hDC, ITransformation Transformation)
        {
            m_hDC = hDC;
            m_DisplayTrans = Transformation;
        }

        /// <summary>
        /// 重置
        /// </summary>
        public void ResetDC()
        {
            m_hDC = 0;
            m_DisplayTrans = null;
        }

        /// <summary>
        /// 画符号
        /// </summary>
        /// <param name="Geometry"></param>
        public void Draw(IGeometry Geometry)
        {
            try
            {
                // Without SetupDC, or after ResetDC, the call returns before touching the
                // property.
                if (m_DisplayTrans == null)
                    return;
                // The ratio overload is tried first; if it yields null, the two-argument overload
                // below is asked instead.
                m_Paint.GraphParts = this.m_SymbolProperty.GetGraphParts(Geometry, m_DisplayTrans, GetDeviceRatio(m_DisplayTrans));

                if (m_Paint.GraphParts == null)
                {
                    m_Paint.GraphParts = this.m_SymbolProperty.GetGraphParts(Geometry, m_DisplayTrans);
                }
                if (m_Paint.GraphParts == null)
                {
                    // If both overloads give null, only a message is written and drawing goes on.
                    Console.Write("【{0}】类必须重载GetGraphParts方法", this.m_SymbolProperty.GetType().FullName);
                }

                Graphics m_Graph = DeviceContexts.Get(m_hDC);
                // PageUnit is set to Pixel because the parts are built from FromMapPoint pixel
                // coordinates.
                if (m_Graph != null)
                    m_Graph.PageUnit = GraphicsUnit.Pixel;
                m_Paint.Graph = m_Graph;
                m_Paint.DPIRatio = GetDeviceRatio(m_DisplayTrans);
                // HighQuality is forced on for every draw, overriding any value copied by Assign.
                m_Paint.HighQuality = true;
                this.m_Paint.DrawSymbol();
                // The Graphics made for this draw is disposed once DrawSymbol returns.
                if (m_Graph != null)
                    m_Graph.Dispose();
            }
            catch (Exception ex)
            {
                // Any failure in property or paint code is written to the console and not passed
                // back to the caller.
                Console.WriteLine(ex.Message);
            }
        }


        /// <summary>
        /// 查询范围
        /// </summary>
        /// <param name="hDC"></param>
        /// <param name="displayTransform"></param>
        /// <param name="Geometry"></param>
        /// <param name="boundary"></param>
        public void QueryBoundary(int hDC, ITransformation displayTransform, IGeometry Geometry, IPolygon boundary)
        {
            if (boundary != null)
            {
                // The caller's polygon is cleared and then filled in place; a null boundary makes
                // the call do nothing.
                boundary.SetEmpty();
                // Boundary is a buffer around the line 2 * scale wide, where scale is a quarter of
                // the map length Common.GetMapLength returns for 3 (so 1.5 times that length).
                // A polygon geometry is copied into the boundary as it is.
                if (Geometry is IPolygon)
                {
                    ((IClone)boundary).Assign((IClone)Geometry);
                    return;
                }
                // Worked number: if GetMapLength returns 8, scale is 2 and the distance passed to
                // GetPolygon is 4, which is half the returned length.
                double scale = Common.GetMapLength(displayTransform, 3) / 4;
                ArcgisCalculate.GetPolygon(Geometry as IPolyline, 2 * scale, ref boundary);
            }
        }

        /// <summary>
        /// 现实的图形空间类型
        /// </summary>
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

        #endregion

        #region IPersist 成员
        /// <summary>
        /// 加载
        /// </summary>
        /// <param name="Stream"></param>
        public override void Load(IVariantStream Stream)
        {
            try
            {
                // Reads through the same StorageService that Save writes to, so both depend on its
                // stream layout.
                PropertyStorage ps = PropertyStorage.StorageService;
                ps.Load(Stream);
                // Assigning through the MarkerName property runs CreateProperty, which creates a
                // fresh instance of the stored type unless the current property already has that
                // type.
                this.MarkerName = ps.MarkerName;
                m_Paint.PointProperty = ps.PointProperty;
                m_Paint.LineProperty = ps.LineProperty;
                m_Paint.FillProperty = ps.FillProperty;
                m_Paint.TextProperty = ps.TextProperty;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
        }
        /// <summary>
        /// 存储
        /// </summary>
        /// <param name="Stream"></param>
        public override void Save(IVariantStream Stream)
        {
            try
            {
                PropertyStorage ps = PropertyStorage.StorageService;
                ps.MarkerName = this.m_MarkerName;
                // The as casts pass null to storage for any paint property that is not of the
                // matching base type.
                ps.PointProperty = this.m_Paint.PointProperty as BaseMarkerProperty;
                ps.LineProperty = this.m_Paint.LineProperty as BaseLineProperty;
                ps.FillProperty = this.m_Paint.FillProperty as BaseFillProperty;
                ps.TextProperty = this.m_Paint.TextProperty as BaseTextProperty;
                ps.Save(Stream);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
        }
        #endregion

        /// <summary>
        /// 计算缩放倍数
        /// </summary>
        /// <param name="displayTransform"></param>
        /// <returns></returns>
        public float GetDeviceRatio(ITransformation displayTransform)
        {
            return GetDeviceRatio(displayTransform as IDisplayTransformation);
        }

        /// <summary>
        /// 计算缩放倍数
        /// </summary>
        /// <param name="displayTransform"></param>
        /// <returns></returns>
        public float GetDeviceRatio(IDisplayTransformation displayTransform)
        {
            // A resolution of 0 keeps the ratio at 1. Otherwise the ratio is DPI over 96, scaled
            // further by ReferenceScale / ScaleRatio when a reference scale is set. At 192 DPI
            // with reference scale 10000 shown at 1:20000, the ratio is 2 * 10000 / 20000 = 1.
            double dpiRatio = 1;
            if (displayTransform.Resolution != 0)
            {
                dpiRatio = displayTransform.Resolution / 96.0;
                if (displayTransform.ReferenceScale != 0)
                    dpiRatio = dpiRatio * displayTransform.ReferenceScale / displayTransform.ScaleRatio;
            }
            return (float)dpiRatio;
        }

    }
}
