/*
 * Holds the settings of a text marker symbol and exposes them as properties for a property grid.
 * These settings are the text, size, angle, colour, alignment, font face and style flags, and the
 * shadow, frame and background colours. GetFont turns the name, size and style fields into a
 * System.Drawing.Font. The constructor, Load and the TextFont getter (when its cache is null) call
 * GetFont, and setting TextFont copies a font's name, size and style back into those fields. Save
 * and Load stream the fields through an IVariantStream behind a version number, Clone and Assign
 * copy them between instances, and IsEqual compares them value by value.
 */
using System;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;
using System.Drawing;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Xml;
namespace MarkerLib.MarkerProperties
{
    /// <summary>
    /// Text symbol settings, saved through IVariantStream in a fixed field order under persist
    /// version 1.
    /// </summary>
    [Serializable]
    public class BaseTextProperty : BaseSymbolProperty, ITextProperty
    {
        /// <summary>
        /// Single class identifier; the constructor and the lazy ID getter both build a UID from
        /// it, so every instance reports the same value.
        /// </summary>
        private const string GUID = "{3DA6AA01-96D0-45cc-B828-CDBA062A68AE}";
        /// <summary>
        /// Written as the first value by Save; Load reads the remaining fields only when the stored
        /// number equals this value.
        /// </summary>
        private const int m_lCurrPersistVers = 1;

        private double m_Angle;
        private Color m_Color;
        private esriTextHorizontalAlignment m_HAlignment;
        /// <summary>
        /// The UID, symbol and font are not serialized. ID and TextFont rebuild them on demand
        /// after deserialization.
        /// </summary>
        [NonSerialized]
        private UID m_ID;
        private bool m_RightToLeft;
        private double m_Size;
        /// <summary>
        /// Set only through Symbol. Save does not write it, Assign does not copy it and IsEqual
        /// does not compare it, so a clone starts with null and Load leaves it as it was.
        /// </summary>
        [NonSerialized]
        private ISymbol m_Symbol;
        private string m_Text;
        [NonSerialized]
        private Font m_TextFont;
        private esriTextVerticalAlignment m_VAlignment;

        /// <summary>
        /// Name, size and the four style flags below are the inputs GetFont turns into m_TextFont;
        /// the TextFont setter writes them back from a supplied font.
        /// </summary>
        private string m_FontName;
        private bool m_Bold, m_Italic, m_Underline, m_Strikeout;
        /// <summary>
        /// Shadow, frame and background settings are only stored, persisted, copied and compared in
        /// this class; none of them feeds GetFont.
        /// </summary>
        private bool m_Shadow;
        private Color m_ShadowColor;
        private bool m_Frame;
        private Color m_FrameColor;
        private Color m_BackColor;

        /// <summary>
        /// 字体名称
        /// </summary>
        [Category("文字属性")]
        [Browsable(false)]
        [Description("文本字体名称")]
        [DisplayName("文本字体名称")]
        public string FontName
        {
            get { return this.m_FontName; }
            set { this.m_FontName = value; }
        }

        /// <summary>
        /// 加粗
        /// </summary>
        [Description("文本是否加粗")]
        [DisplayName("文本是否加粗")]
        [Browsable(false)]
        [Category("文字属性")]
        public bool Bold
        {
            get { return this.m_Bold; }
            set { this.m_Bold = value; }
        }
        /// <summary>
        /// 倾斜
        /// </summary>
        [DisplayName("文本是否倾斜")]
        [Browsable(false)]
        [Description("文本是否倾斜")]
        [Category("文字属性")]
        public bool Italic
        {
            get { return this.m_Italic; }
            set { this.m_Italic = value; }
        }
        /// <summary>
        /// 下划线
        /// </summary>
        [Description("文本是否有下划线")]
        [DisplayName("文本是否有下划线")]
        [Category("文字属性")]
        [Browsable(false)]
        public bool Underline
        {
            get { return this.m_Underline; }
            set { this.m_Underline = value; }
        }
        /// <summary>
        /// 有删除符号
        /// </summary>
        [DisplayName("文本是否有删除线")]
        [Description("文本是否有删除线")]
        [Category("文字属性")]
        [Browsable(false)]
        public bool Strikeout
        {
            get { return this.m_Strikeout; }
            set { this.m_Strikeout = value; }
        }
        /// <summary>
        /// 有阴影
        /// </summary>
        [Description("文本是否有阴影")]
        [DisplayName("文本是否有阴影")]
        [Category("文字属性")]
        [Browsable(false)]
        public bool Shadow
        {
            get { return this.m_Shadow; }
            set { this.m_Shadow = value; }
        }
        /// <summary>
        /// 阴影颜色
        /// </summary>    
        [Description("文本的阴影颜色")]
        [DisplayName("文本的阴影颜色")]
        [Browsable(false)]
        [Category("文字属性")]
        public Color ShadowColor
        {
            get { return this.m_ShadowColor; }
            set { this.m_ShadowColor = value; }
        }
        /// <summary>
        /// 镶边
        /// </summary>
        [DisplayName("文本是否镶边")]
        [Category("文字属性")]
        [Description("文本是否镶边")]
        [Browsable(false)]
        public bool Frame
        {
            get { return this.m_Frame; }
            set { this.m_Frame = value; }
        }
        /// <summary>
        /// 镶边颜色
        /// </summary>
        [Browsable(false)]
        [DisplayName("文本的镶边颜色")]
        [Description("文本的镶边颜色")]
        [Category("文字属性")]
        public Color FrameColor
        {
            get { return this.m_FrameColor; }
            set { this.m_FrameColor = value; }
        }


        /// <summary>
        /// 文本背景颜色
        /// </summary>
        [Browsable(false)]
        [Description("文本的背景颜色")]
        [Category("文字属性")]
        [DisplayName("文本的背景颜色")]
        public Color BackColor
        {
            get { return this.m_BackColor; }
            set { this.m_BackColor = value; }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public BaseTextProperty()
        {
            // The UID is built from GUID before the other fields are set. The remaining defaults
            // give black 12-point text in the named font, bottom-left aligned, left-to-right, with
            // no style flags.
            UIDClass id = new UIDClass();
            id.Value = GUID;
            this.m_Angle = 0.0;
            this.m_Color = Color.Black;
            this.m_HAlignment = esriTextHorizontalAlignment.esriTHALeft;
            this.m_RightToLeft = false;
            this.m_Size = 12.0;
            this.m_ID = id;
            this.m_RightToLeft = false;
            this.m_Size = 12.0;
            // No underlying symbol exists until a caller assigns Symbol.
            this.m_Symbol = null;
            this.m_Text = "文本";
            this.m_VAlignment = esriTextVerticalAlignment.esriTVABottom;

            this.m_FontName = "宋体";
            this.m_Bold = false;
            this.m_Italic = false;
            this.m_Underline = false;
            this.m_Strikeout = false;
            this.m_Shadow = false;
            this.m_ShadowColor = Color.Gray;
            this.m_Frame = false;
            this.m_FrameColor = Color.Blue;
            this.m_BackColor = Color.Empty;

            // The font is built from the defaults set above, so it must run after them.
            this.m_TextFont = GetFont();
        }

        /// <summary>
        /// 获取字体
        /// </summary>
        /// <returns></returns>
        private Font GetFont()
        {
            // Style flags are OR-ed onto Regular; for example, with Bold and Underline set and
            // Italic and Strikeout off, the result is FontStyle.Bold | FontStyle.Underline.
            FontStyle style = FontStyle.Regular;
            if (this.m_Bold) style |= System.Drawing.FontStyle.Bold;
            if (this.m_Italic) style |= System.Drawing.FontStyle.Italic;
            if (this.m_Underline) style |= System.Drawing.FontStyle.Underline;
            if (this.m_Strikeout) style |= System.Drawing.FontStyle.Strikeout;

            // Size is read as points. Changing Bold, Size or the other settings later does not
            // rebuild m_TextFont.
            Font font = new Font(this.m_FontName, (float)this.m_Size, style, GraphicsUnit.Point);
            return font;
        }
        #region ISymbolProperty Members
        [Browsable(false)]
        public override UID ID
        {
            get
            {
                // Instances made by the constructor already hold a UID, so this branch runs only
                // when the field was not restored, as after .NET deserialization.
                if (this.m_ID == null)
                {
                    this.m_ID = new UIDClass();
                    this.m_ID.Value = GUID;
                }
                return this.m_ID;
            }
        }
        #endregion

        #region ITextProperty Members
        /// <summary>
        /// Hidden like the style fields, so in a property grid the size is edited only through
        /// TextFont, whose setter copies SizeInPoints into this field.
        /// </summary>
        [DisplayName("大小")]
        [Category("文字属性")]
        [Browsable(false)]
        [Description("符号大小")]
        public double Size
        {
            get { return this.m_Size; }
            set { this.m_Size = value; }
        }
        [Category("文字属性")]
        [DisplayName("角度")]
        [Description("符号角度")]
        public double Angle
        {
            get { return this.m_Angle; }
            set { this.m_Angle = value; }
        }
        /// <summary>
        /// 颜色
        /// </summary>
        [Category("文字属性")]
        [Description("符号颜色")]
        [DisplayName("颜色")]
        public Color Color
        {
            get { return this.m_Color; }
            set { this.m_Color = value; }
        }
        /// <summary>
        /// 字体属性
        /// </summary>
        [DisplayName("字体")]
        [Description("字体")]
        [Category("文字属性")]
        public Font TextFont
        {
            get
            {
                // A null cache occurs after deserialization or after TextFont was set to null; the
                // font is then built from the current name, size and style fields and kept for
                // later calls.
                if (this.m_TextFont == null)
                {
                    this.m_TextFont = GetFont();
                }
                return this.m_TextFont;
            }
            set
            {
                // A null value only clears the cache and leaves the fields alone. A non-null font
                // overwrites the name, size and four style flags, with size taken as SizeInPoints;
                // for example, a font created as 10 points sets Size to 10.
                this.m_TextFont = value;
                if (value != null)
                {
                    this.m_FontName = value.Name;
                    this.m_Size = value.SizeInPoints;
                    this.m_Bold = value.Bold;
                    this.m_Italic = value.Italic;
                    this.m_Underline = value.Underline;
                    this.m_Strikeout = value.Strikeout;
                }
            }

        }
        /// <summary>
        /// 文本
        /// </summary>
        [Description("文本")]
        [Category("文字属性")]
        [DisplayName("文本")]
        public string Text
        {
            get { return this.m_Text; }
            set
            {
                this.m_Text = value;
                // Text marked up with FNT tags is wrapped in one root element, parsed, and reduced
                // to its plain inner text, so the markup is never stored. Malformed markup makes
                // LoadXml throw to the caller.
                if (this.m_Text.Contains("</FNT>"))
                {
                    // For example, "a<FNT size='10'>b</FNT>c" becomes "<Root>a<FNT
                    // size='10'>b</FNT>c</Root>". FirstChild is that Root element, because no
                    // declaration precedes it, and its InnerText "abc" is stored. Text without a
                    // closing FNT tag is stored as given.
                    this.m_Text = "<Root>" + this.m_Text + "</Root>";
                    XmlDocument doc = new XmlDocument();
                    // A null resolver stops the parser from fetching external entities or DTDs.
                    doc.XmlResolver = null;
                    doc.LoadXml(this.m_Text);
                    XmlNode node = doc.FirstChild;
                    this.m_Text = node.InnerText;
                }
            }
        }
        /// <summary>
        /// 水平对齐方式
        /// </summary>
        [DisplayName("水平对齐方式")]
        [Browsable(false)]
        [Description("水平对齐方式")]
        [Category("文字属性")]
        public esriTextHorizontalAlignment HAlignment
        {
            get { return this.m_HAlignment; }
            set { this.m_HAlignment = value; }
        }
        /// <summary>
        /// 垂直对齐方式
        /// </summary>
        [Description("垂直对齐方式")]
        [Category("文字属性")]
        [DisplayName("垂直对齐方式")]
        public esriTextVerticalAlignment VAlignment
        {
            get { return this.m_VAlignment; }
            set { this.m_VAlignment = value; }
        }
        /// <summary>
        /// 文本排列顺序
        /// </summary>
        [DisplayName("文本排列方式")]
        [Category("文字属性")]
        [Description("文本排列方式")]
        [Browsable(false)]
        public bool RightToLeft
        {
            get { return this.m_RightToLeft; }
            set { this.m_RightToLeft = value; }
        }
        /// <summary>
        /// 底层符号
        /// </summary>
        [Browsable(false)]
        public ISymbol Symbol
        {
            get{ return this.m_Symbol;}
            set { this.m_Symbol = value; }
        }
        #endregion
        #region IPersistVariant Members
        /// <summary>
        /// Fields have to be read in exactly the order Save writes them. An unsupported version is
        /// only logged and leaves the fields unchanged. Any read error is caught and logged, so a
        /// partly loaded object can remain.
        /// </summary>
        public override void  Load(IVariantStream Stream)
        {
            try
            {
                // Convert accepts any boxed numeric type for the version. The direct unboxing
                // casts below throw InvalidCastException when a stored value has a different type,
                // and that exception ends reading through the catch.
                int lPersistVersion = System.Convert.ToInt32(Stream.Read());
                if (lPersistVersion > m_lCurrPersistVers || lPersistVersion <= 0)
                {
                    Console.WriteLine("Failed to read from stream");
                }
                // For a stored 2 the message is printed and this branch is skipped, so nothing
                // else is consumed from the stream.
                if (lPersistVersion == 1)
                {
                    // Order: angle, colour, horizontal alignment, direction, size, text, vertical
                    // alignment, font name, four style flags, shadow flag, frame flag, then the
                    // shadow, frame and back colours. This is the sequence Save writes.
                    this.m_Angle = (double)Stream.Read();
                    int index = System.Convert.ToInt32(Stream.Read());
                    // Colors are stored as 32-bit ARGB integers. An empty BackColor comes back as
                    // transparent black rather than Color.Empty.
                    this.m_Color = Color.FromArgb(index);
                    this.m_HAlignment = (esriTextHorizontalAlignment)Stream.Read();
                    this.m_RightToLeft = (bool)Stream.Read();
                    this.m_Size = (double)Stream.Read();
                    // The text goes straight into the field, bypassing the Text setter's markup
                    // handling.
                    this.m_Text = (string)Stream.Read();
                    this.m_VAlignment = (esriTextVerticalAlignment)Stream.Read();

                    this.m_FontName = (string)Stream.Read();
                    this.m_Bold = (bool)Stream.Read();
                    this.m_Italic = (bool)Stream.Read();
                    this.m_Underline = (bool)Stream.Read();
                    this.m_Strikeout = (bool)Stream.Read();
                    this.m_Shadow = (bool)Stream.Read();
                    this.m_Frame = (bool)Stream.Read();
                    index = System.Convert.ToInt32(Stream.Read());
                    this.m_ShadowColor = Color.FromArgb(index);
                    index = System.Convert.ToInt32(Stream.Read());
                    this.m_FrameColor = Color.FromArgb(index);
                    index = System.Convert.ToInt32(Stream.Read());
                    this.m_BackColor = Color.FromArgb(index);
                    // Rebuilt last so the cached font matches the name, size and style just read.
                    // If the Font constructor throws, for instance for a size of zero or less, the
                    // catch below logs it and the previous font stays.
                    this.m_TextFont = GetFont();
                }
            }
            catch (Exception Exp)
            {
                Console.WriteLine(Exp.Message + "\r\n" + Exp.StackTrace);
            }
        }

        public override void  Save(IVariantStream Stream)
        {
            try
            {
                // The version goes first so Load can decide whether to read the rest; a failure
                // partway is logged and leaves only the values written so far in the stream.
                Stream.Write(m_lCurrPersistVers);
                Stream.Write(this.m_Angle);
                // Adding or reordering fields here needs a matching change in Load and a higher
                // m_lCurrPersistVers.
                Stream.Write(this.m_Color.ToArgb());
                Stream.Write(this.m_HAlignment);
                Stream.Write(this.m_RightToLeft);
                Stream.Write(this.m_Size);
                Stream.Write(this.m_Text);
                Stream.Write(this.m_VAlignment);

                Stream.Write(this.m_FontName);
                Stream.Write(this.m_Bold);
                Stream.Write(this.m_Italic);
                Stream.Write(this.m_Underline);
                Stream.Write(this.m_Strikeout);
                // The Shadow and Frame flags come before all three colour integers, unlike the
                // property order, and Load follows this sequence.
                Stream.Write(this.m_Shadow);
                Stream.Write(this.m_Frame);
                Stream.Write(this.m_ShadowColor.ToArgb());
                Stream.Write(this.m_FrameColor.ToArgb());
                Stream.Write(this.m_BackColor.ToArgb());
            }
            catch (Exception Exp)
            {
                Console.WriteLine(Exp.Message + "\r\n" + Exp.StackTrace);
            }
        }

        #endregion

        #region IClone Members

        public override IClone Clone()
        {
            // The constructor's defaults and font are created first and then overwritten by
            // Assign; the new object keeps its own UID with the same GUID value and a null Symbol.
            BaseTextProperty dest = new BaseTextProperty();
            dest.Assign(this);
            return dest;
        }

        public override void  Assign(IClone src)
        {
            // A source of any other type is ignored without error, leaving this object unchanged.
            // Values are read through the source's properties, so reading TextFont may build and
            // cache the source's font if it had none.
            BaseTextProperty destCopy = src as BaseTextProperty;
            if (destCopy != null)
            {
                this.m_FontName = destCopy.FontName;
                this.m_Bold = destCopy.Bold;
                this.m_Italic = destCopy.Italic;
                this.m_Underline = destCopy.Underline;
                this.m_Strikeout = destCopy.Strikeout;
                this.m_Shadow = destCopy.Shadow;
                this.m_ShadowColor = destCopy.ShadowColor;
                this.m_Frame = destCopy.Frame;
                this.m_FrameColor = destCopy.FrameColor;
                this.m_BackColor = destCopy.BackColor;

                this.m_Size = destCopy.Size;
                this.m_Angle = destCopy.Angle;
                this.m_Color = destCopy.Color;
                // The font object is shared with the source, not copied.
                this.m_TextFont = destCopy.TextFont;
                // The field is set directly, not through the Text setter, so the source text is
                // not parsed again.
                this.m_Text = destCopy.Text;
                this.m_HAlignment = destCopy.HAlignment;
                this.m_VAlignment = destCopy.VAlignment;
                this.m_RightToLeft = destCopy.RightToLeft;                            
            }
        }

        /// <summary>
        /// Equal compares the stored field values; identical means the same instance.
        /// </summary>
        public override bool IsEqual(IClone other)
        {
            // Colours are compared as ARGB integers, so Color.Red equals Color.FromArgb(255, 255,
            // 0, 0) here even though Color.Equals reports them different. The font object, Symbol
            // and ID take no part.
            BaseTextProperty o = other as BaseTextProperty;
            if (o == null)
                return false;
            return this.m_Text == o.m_Text && this.m_Size == o.m_Size && this.m_Angle == o.m_Angle
                && this.m_Color.ToArgb() == o.m_Color.ToArgb()
                && this.m_HAlignment == o.m_HAlignment && this.m_VAlignment == o.m_VAlignment
                && this.m_RightToLeft == o.m_RightToLeft && this.m_FontName == o.m_FontName
                && this.m_Bold == o.m_Bold && this.m_Italic == o.m_Italic
                && this.m_Underline == o.m_Underline && this.m_Strikeout == o.m_Strikeout
                && this.m_Shadow == o.m_Shadow && this.m_ShadowColor.ToArgb() == o.m_ShadowColor.ToArgb()
                && this.m_Frame == o.m_Frame && this.m_FrameColor.ToArgb() == o.m_FrameColor.ToArgb()
                && this.m_BackColor.ToArgb() == o.m_BackColor.ToArgb();
        }

        public override bool IsIdentical(IClone other)
        {
            // A clone passes IsEqual but fails this check, because Clone returns a new instance.
            return object.ReferenceEquals(this, other);
        }

        #endregion
    }
}
