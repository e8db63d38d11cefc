/*
 * Holds the settings of a text symbol in private fields behind ArcGIS text symbol interfaces:
 * font, size, colour, angle, alignments, text, offsets, text path, break character, clip flag and
 * raster op. The ISimpleTextSymbol members are implemented explicitly, while matching public
 * members serve ITextSymbol. Each such pair reads and writes one shared field, so a value set
 * through either interface is read back through the other. The id in the Guid attribute is
 * repeated in the UID that ID returns.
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
namespace MarkerLib
{
    /// <summary>
    /// The class id differs from CustomFillSymbol's, so the two register as separate COM classes.
    /// </summary>
    [Guid("94D3ABEB-B552-48d9-9138-672C2CE4C924")]
    [ComVisible(true)]
    public class CustomTextSymbol : BaseSymbol, IClone, ISymbol, ISimpleTextSymbol, ITextSymbol
    {
        /// <summary>
        /// The raster op defaults to copy-pen, the same default CustomFillSymbol uses.
        /// </summary>
        private ESRI.ArcGIS.Display.esriRasterOpCode m_ROP2 = esriRasterOpCode.esriROPCopyPen;
        /// <summary>
        /// The angle is stored as given; this class does no unit conversion.
        /// </summary>
        private double m_Angle;//字符角度
        /// <summary>
        /// The break character is kept as an int code and stored unchanged.
        /// </summary>
        private int m_BreakCharacter;
        private bool m_Clip;
        private IColor m_Color;//符号颜色
        /// <summary>
        /// COM font object; the reference itself is kept, so later changes made to that font object
        /// show through.
        /// </summary>
        private stdole.IFontDisp m_Font;//字符字体
        private esriTextHorizontalAlignment m_HorizontalAlignment;
        private bool m_RightToLeft;
        private double m_Size;//字符大小

        private string m_Text;//字符
        /// <summary>
        /// Text path reference, stored as assigned and null until set.
        /// </summary>
        private ITextPath m_TextPath;
        private esriTextVerticalAlignment m_VerticalAlignment;
        /// <summary>
        /// The X and Y offsets are stored as given and are 0 until set.
        /// </summary>
        private double m_XOffset;
        private double m_YOffset;
        private UID m_ID;
        /// <summary>
        /// Only the UID is set up here; colour, font, text and path stay null and the numbers stay
        /// 0 until assigned.
        /// </summary>
        public CustomTextSymbol()
        {
            if (m_ID == null)
            {
                m_ID = new UIDClass();
                // Same value as the Guid attribute on the class.
                m_ID.Value = "{94D3ABEB-B552-48d9-9138-672C2CE4C924}";
            }

        }

        #region IClone 成员

        public IClone Clone()
        {
            throw new NotImplementedException();
        }

        public void Assign(IClone src)
        {
            throw new NotImplementedException();
        }

        public bool IsEqual(IClone other)
        {
            throw new NotImplementedException();
        }

        public bool IsIdentical(IClone other)
        {
            throw new NotImplementedException();
        }

        #endregion

        void ISimpleTextSymbol.GetTextSize(int hDC, ITransformation Transformation, string Text, out double xSize, out double ySize)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Explicit ISimpleTextSymbol member that shares m_Font with the public Font property.
        /// </summary>
        stdole.IFontDisp ISimpleTextSymbol.Font
        {
            get
            {
                return m_Font;
            }
            set
            {
                m_Font = value;
            }
        }

        /// <summary>
        /// Shares m_Size with the public Size, so both interfaces report the same size.
        /// </summary>
        double ISimpleTextSymbol.Size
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

        /// <summary>
        /// Shares m_Color with the public Color. There is no default colour, so it reads null until
        /// one is set.
        /// </summary>
        IColor ISimpleTextSymbol.Color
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
        /// The vertical and horizontal alignments share their fields with the public members and
        /// start at each enum's zero value.
        /// </summary>
        esriTextVerticalAlignment ISimpleTextSymbol.VerticalAlignment
        {
            get
            {
                return m_VerticalAlignment;
            }
            set
            {
                m_VerticalAlignment = value;
            }
        }

        esriTextHorizontalAlignment ISimpleTextSymbol.HorizontalAlignment
        {
            get
            {
                return m_HorizontalAlignment;
            }
            set
            {
                m_HorizontalAlignment = value;
            }
        }

        double ISimpleTextSymbol.Angle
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

        /// <summary>
        /// The right-to-left flag shares m_RightToLeft with the public RightToLeft.
        /// </summary>
        bool ISimpleTextSymbol.RightToLeft
        {
            get
            {
                return m_RightToLeft;
            }
            set
            {
                m_RightToLeft = value;
            }
        }

        /// <summary>
        /// Shares m_Text with the public Text; null until set.
        /// </summary>
        string ISimpleTextSymbol.Text
        {
            get
            {
                return m_Text;
            }
            set
            {
                m_Text = value;
            }
        }

        #region ITextSymbol 成员

        /// <summary>
        /// Break character code, stored unchanged and 0 until set.
        /// </summary>
        public int BreakCharacter
        {
            get
            {
                return m_BreakCharacter;
            }
            set
            {
                m_BreakCharacter = value;
            }
        }

        /// <summary>
        /// Clip flag, false until set.
        /// </summary>
        public bool Clip
        {
            get
            {
                return m_Clip;
            }
            set
            {
                m_Clip = value;
            }
        }

        /// <summary>
        /// Holds the caller's ITextPath object itself, so later changes made to it are seen here.
        /// </summary>
        public ITextPath TextPath
        {
            get
            {
                return m_TextPath;
            }
            set
            {
                m_TextPath = value;
            }
        }

        /// <summary>
        /// Offset value, stored as given and 0 until set.
        /// </summary>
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

        public void GetTextSize(int hDC, ITransformation Transformation, string Text, out double xSize, out double ySize)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The public Font reads the same m_Font as the explicit ISimpleTextSymbol.Font above.
        /// </summary>
        public stdole.IFontDisp Font
        {
            get
            {
                return m_Font;
            }
            set
            {
                m_Font = value;
            }
        }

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

        /// <summary>
        /// The public Color and the explicit ISimpleTextSymbol.Color both use m_Color.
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

        public esriTextVerticalAlignment VerticalAlignment
        {
            get
            {
                return m_VerticalAlignment;
            }
            set
            {
                m_VerticalAlignment = value;
            }
        }

        public esriTextHorizontalAlignment HorizontalAlignment
        {
            get
            {
                return m_HorizontalAlignment;
            }
            set
            {
                m_HorizontalAlignment = value;
            }
        }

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

        public bool RightToLeft
        {
            get
            {
                return m_RightToLeft;
            }
            set
            {
                m_RightToLeft = value;
            }
        }

        /// <summary>
        /// Same m_Text as ISimpleTextSymbol.Text.
        /// </summary>
        public string Text
        {
            get
            {
                return m_Text;
            }
            set
            {
                m_Text = value;
            }
        }

        public void SetupDC(int hDC, ITransformation Transformation)
        {
            throw new NotImplementedException();
        }

        public void ResetDC()
        {
            throw new NotImplementedException();
        }

        public void Draw(IGeometry Geometry)
        {
            throw new NotImplementedException();
        }

        public void QueryBoundary(int hDC, ITransformation displayTransform, IGeometry Geometry, IPolygon boundary)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Raster op, copy-pen unless changed.
        /// </summary>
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

        #region IPersistVariant 成员

        public override void Load(IVariantStream Stream)
        {

        }

        public override void Save(IVariantStream Stream)
        {

        }

        /// <summary>
        /// Returns the UID built in the constructor. The same object comes back on each call, so
        /// changes made to it affect later reads.
        /// </summary>
        public override UID ID
        {
            get
            {
                return m_ID;
            }
        }

        #endregion
    }
}
