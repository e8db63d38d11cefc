/*
 * Holds the editable settings of a point symbol (size, fixed-size flag, angle, color, height and
 * width) and shows them in a property grid through display-name, category and description
 * attributes, with Browsable(false) hiding some of them. The same six values move together through
 * Save and Load on an IVariantStream, through Assign and Clone, and through IsEqual. The ISymbol
 * reference is left out of each of these. ID builds a UID from the class GUID the first time it is
 * read.
 */
using System;
using ESRI.ArcGIS.esriSystem;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Drawing;
using System.Drawing.Drawing2D;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;
using System.Diagnostics;
using ESRI.ArcGIS.Display;

namespace MarkerLib.MarkerProperties
{
    /// <summary>
    /// 点符号基础属性
    /// </summary>
    [Serializable()]
    public class BaseMarkerProperty : BaseSymbolProperty, IMarkerProperty
    {
        /// <summary>
        /// Class identifier handed out through ID.
        /// </summary>
        private const string GUID = "{415923A3-9AD2-498c-A5CC-6AB99AB3CF5E}";
        /// <summary>
        /// Version number that Save writes first; Load reads fields only when the stored version is
        /// 1.
        /// </summary>
        private const int m_lCurrPersistVers = 1;

        #region Constructor
        public BaseMarkerProperty()
        {
            UID m_uid = new UIDClass();
            m_uid.Value = GUID;
            // Defaults for a new instance: angle 0, red, FixedSize false, size 8, height 12 and
            // width 8. Clone relies on Assign to overwrite them.
            m_Angle = 0;
            m_Color = Color.Red;
            m_FixedSize = false;
            m_Size = 8;

            m_Height = 12;
            m_Width = 8;
        }
        #endregion

        #region IMarkerProperty Members

        [System.ComponentModel.Browsable(false)]
        public override UID ID
        {
            get
            {
                // The UID is created on first read and cached, so later reads return the same
                // object.
                if (m_ID == null)
                {
                    m_ID = new UIDClass();
                    m_ID.Value = GUID;
                }

                return m_ID;
            }
        }

        [System.ComponentModel.DisplayName("大小")]
        [System.ComponentModel.Category("点属性")]
        [System.ComponentModel.Description("符号大小")]
        public double Size
        {
            get { return m_Size; }
            set { m_Size = value; }
        }

        [System.ComponentModel.DisplayName("固定大小")]
        [System.ComponentModel.Description("依比例尺")]
        [System.ComponentModel.Category("点属性")]
        [System.ComponentModel.Browsable(false)]
        public bool FixedSize
        {
            get { return m_FixedSize; }
            set { m_FixedSize = value; }

        }

        [System.ComponentModel.Description("符号角度")]
        [System.ComponentModel.Category("点属性")]
        [System.ComponentModel.DisplayName("角度")]
        public double Angle
        {
            get { return m_Angle; }
            set { m_Angle = value; }
        }

        [System.ComponentModel.DisplayName("颜色")]
        [System.ComponentModel.Description("符号颜色")]
        [System.ComponentModel.Category("点属性")]
        public System.Drawing.Color Color
        {
            get { return m_Color; }
            set { m_Color = value; }
        }



        [System.ComponentModel.Browsable(false)]
        public ISymbol Symbol
        {
            get { return m_Symbol; }
            set { m_Symbol = value; }
        }

        #endregion

        #region IPersistVariant Members

        public override void Load(IVariantStream Stream)
        {
            try
            {
                // Fields must be read in exactly the order Save writes them. The direct casts
                // unbox, so each stored value must have the exact type Save wrote (double, bool or
                // int).
                int lPersistVers = Convert.ToInt32(Stream.Read());
                // An out-of-range version only produces a console message. Since only version 1 is
                // handled below, no fields are then read and the current values stay.
                if (lPersistVers > m_lCurrPersistVers || lPersistVers <= 0)
                {
                    System.Console.WriteLine("Failed to read from stream");
                }
                if (lPersistVers == 1)
                {
                    m_Angle = (double)Stream.Read();
                    int toRGB = Convert.ToInt32(Stream.Read());
                    // FromArgb also restores the alpha channel, because Save stored the full
                    // ToArgb value.
                    m_Color = Color.FromArgb(toRGB);
                    m_FixedSize = (bool)Stream.Read();
                    m_Size = (double)Stream.Read();
                    m_Height = (int)Stream.Read();
                    m_Width = (int)Stream.Read();
                }
            }
            catch (Exception localException)
            {
                // Any read failure is logged to the console and swallowed, so fields read before
                // the failure keep their new values.
                System.Console.WriteLine(localException.Message + "\r\n" + localException.StackTrace);
            }
        }

        public override void Save(IVariantStream Stream)
        {
            try
            {
                // The version goes first so Load can decide how to read what follows.
                Stream.Write(m_lCurrPersistVers);
                Stream.Write(m_Angle);
                Stream.Write(m_Color.ToArgb());
                Stream.Write(m_FixedSize);
                Stream.Write(m_Size);
                Stream.Write(m_Height);
                Stream.Write(m_Width);
            }
            catch (Exception localException)
            {
                System.Console.WriteLine(localException.Message + "\r\n" + localException.StackTrace);
            }
        }

        #endregion

        #region IClone Members

        public override IClone Clone()
        {
            BaseMarkerProperty l_PropertyClone = new BaseMarkerProperty();
            // Assign copies size, fixed-size, angle, colour, height and width.
            l_PropertyClone.Assign(this);
            return (IClone)l_PropertyClone;
        }

        /// <summary>
        /// A source of any other type, or null, is ignored and leaves this object unchanged. Symbol
        /// and ID are not copied.
        /// </summary>
        public override void Assign(IClone src)
        {
            BaseMarkerProperty l_Property = src as BaseMarkerProperty;
            if (l_Property != null)
            {
                this.m_Size = l_Property.Size;
                this.m_FixedSize = l_Property.FixedSize;
                this.m_Angle = l_Property.Angle;
                this.m_Color = l_Property.Color;
                this.m_Height = l_Property.Height;
                this.m_Width = l_Property.Width;
            }
        }

        public override bool IsEqual(IClone other)
        {
            // A BaseMarkerProperty counts as equal when all its field values match.
            BaseMarkerProperty l_Property = other as BaseMarkerProperty;
            if (l_Property == null) return false;
            // Colors are compared by ARGB value, so two colors with the same channels match even
            // where Color's own equality would tell them apart by name.
            return m_Size == l_Property.Size && m_FixedSize == l_Property.FixedSize
                && m_Angle == l_Property.Angle && m_Color.ToArgb() == l_Property.Color.ToArgb()
                && m_Height == l_Property.Height && m_Width == l_Property.Width;
        }

        public override bool IsIdentical(IClone other)
        {
            // Identity here means reference equality, unlike the value comparison in IsEqual.
            return object.ReferenceEquals(this, other);
        }

        #endregion

        #region Call By Name

        private UID m_ID;
        private double m_Size;
        private bool m_FixedSize;
        private double m_Angle;
        private Color m_Color;

        /// <summary>
        /// Excluded from .NET binary serialization and also from Save, Load and Assign, so a clone
        /// or reloaded object has no symbol until one is set.
        /// </summary>
        [NonSerialized]
        private ISymbol m_Symbol;

        private int m_Height;
        private int m_Width;

        [System.ComponentModel.Category("点属性"), System.ComponentModel.DisplayName("高度"), System.ComponentModel.Description("符号高度")]
        [System.ComponentModel.Browsable(false)]
        public int Height
        {
            get { return m_Height; }
            set { m_Height = value; }
        }

        [System.ComponentModel.Category("点属性"), System.ComponentModel.Description("符号宽度"), System.ComponentModel.DisplayName("宽度")]
        [System.ComponentModel.Browsable(false)]
        public int Width
        {
            get { return m_Width; }
            set { m_Width = value; }
        }
        #endregion

    }
}
