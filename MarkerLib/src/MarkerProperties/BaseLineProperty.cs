/*
 * Holds the style of a line marker: colour, dash style and width, plus an outline with its own
 * colour, style, width and position. The Browsable(false) members are hidden from a property grid.
 * Through the base class it is persisted to an IVariantStream and can be cloned and compared. Save
 * and Load must handle the same fields in the same order behind a version number. Clone builds a
 * default instance and lets Assign copy the style fields over it, while the UID and preview symbol
 * are left out of binary serialization.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.esriSystem;

namespace MarkerLib.MarkerProperties
{
    /// <summary>
    /// Serializable covers the plain fields only. m_ID and m_Symbol are NonSerialized and come back
    /// null after deserialization.
    /// </summary>
    [Serializable]
    public class BaseLineProperty : BaseSymbolProperty,ILineProperty
    {
        #region 成员变量
        /// <summary>
        /// 类ID
        /// </summary>
        public const string GUID = "{3FC10F75-34FE-4366-8441-8B996C3DF166}";
        /// <summary>
        /// 颜色
        /// </summary>
        private System.Drawing.Color m_Color;
        /// <summary>
        /// 自身实现的UID
        /// </summary>
        [NonSerialized]
        private UID m_ID;
        /// <summary>
        /// 在绑定属性时此符号以位图的形式呈现
        /// </summary>
        [NonSerialized]
        private ISymbol m_Symbol;
        /// <summary>
        /// 样式
        /// </summary>
        private LineStyle m_Style;
        /// <summary>
        /// 宽度
        /// </summary>
        private double m_Width;

        /// <summary>
        /// 是否显示边线
        /// </summary>
        private bool m_ShowOutLine;
        /// <summary>
        /// 边线样式
        /// </summary>
        private LineStyle m_OutLineStyle;
        /// <summary>
        /// 边线宽度
        /// </summary>
        private double m_OutLineWidth;
        /// <summary>
        /// 边线颜色
        /// </summary>
        private System.Drawing.Color m_OutLineColor;
        /// <summary>
        /// 边线位置
        /// </summary>
        private enumOutLinePosion m_OutLinePosion;
        #endregion
        /// <summary>
        /// Save writes this version tag first, and Load reads fields only when the stream holds
        /// exactly this value. Any change to the field layout needs a new value and a matching
        /// branch in Load.
        /// </summary>
        private const int m_lCurrPersistVers = 1;
        /// <summary>
        /// 线符号属性类
        /// </summary>
        public BaseLineProperty()
        {
            m_ID = new UIDClass();
            m_ID.Value = GUID;
            m_Color = System.Drawing.Color.Red;
            m_Style = LineStyle.Solid;
            m_Width = 3;

            m_ShowOutLine = true;
            m_OutLineColor = System.Drawing.Color.Red;
            m_OutLineStyle = LineStyle.Dash;
            m_OutLineWidth = 2;
            m_OutLinePosion = enumOutLinePosion.Both;
        }
        #region 属性
        /// <summary>
        /// UID
        /// </summary>
        [Browsable(false)]
        public override UID ID
        {
            get
            {
                // m_ID is NonSerialized and so is null after binary deserialization, which is why
                // the getter rebuilds it from GUID on first access.
                if (m_ID == null)
                {
                    m_ID = new UIDClass();
                    m_ID.Value = GUID;
                }
                return m_ID;
            }
        }
        /// <summary>
        /// 边界位置
        /// </summary>
        [DisplayName("边线位置")]
        [Category("线属性")]
        [Browsable(false)]
        [Description("边线位置")]
        public enumOutLinePosion OutLinePosion
        {
            get { return m_OutLinePosion; }
            set { m_OutLinePosion = value; }
        }
        /// <summary>
        /// 宽度
        /// </summary>
        [DisplayName("宽度")]
        [Category("线属性")]
        [Description("宽度")]
        public double Width
        {
            get { return m_Width; }
            set { m_Width = value; }
        }
        /// <summary>
        /// 样式
        /// </summary>
        [Category("线属性")]
        [Browsable(false)]
        [DisplayName("样式")]
        [Description("样式")]
        public LineStyle Style
        {
            get { return m_Style; }
            set { m_Style = value; }
        }
        /// <summary>
        /// 颜色
        /// </summary>
        [DisplayName("颜色")]
        [Category("线属性")]
        [Description("颜色")]
        public System.Drawing.Color Color
        {
            get { return m_Color; }
            set { m_Color = value; }
        }
        /// <summary>
        /// 是否显示边线
        /// </summary>
        [DisplayName("显示边线")]
        [Description("是否显示边线")]
        [Category("线属性")]
        [Browsable(false)]
        public bool ShowOutLine
        {
            get { return this.m_ShowOutLine; }
            set { this.m_ShowOutLine = value; }
        }
        /// <summary>
        /// 边线宽度
        /// </summary>
        [Category("线属性")]
        [Browsable(false)]
        [DisplayName("边线宽度")]
        [Description("边线宽度")]
        public double OutLineWidth
        {
            get { return m_OutLineWidth; }
            set { m_OutLineWidth = value; }
        }
        /// <summary>
        /// 边线样式
        /// </summary>
        [Category("线属性")]
        [DisplayName("边线样式")]
        [Browsable(false)]
        [Description("边线样式")]
        public LineStyle OutLineStyle
        {
            get { return m_OutLineStyle; }
            set { m_OutLineStyle = value; }
        }
        /// <summary>
        /// 边线颜色
        /// </summary>
        [DisplayName("边线颜色")]
        [Description("边线颜色")]
        [Category("线属性")]
        [Browsable(false)]
        public System.Drawing.Color OutLineColor
        {
            get { return m_OutLineColor; }
            set { this.m_OutLineColor = value; }
        }
        /// <summary>
        /// 在绑定属性时此符号以位图的形式呈现
        /// </summary>
        [Browsable(false)]
        public ISymbol Symbol
        {
            get
            {
                // This symbol is not persisted, cloned, assigned or compared; it only carries a
                // preview for property binding.
                return m_Symbol;
            }
            set
            {
                m_Symbol = value;
            }
        }
        #endregion
        #region 线属性接口的方法
        #region IPersistVariant 成员
        /// <summary>
        /// 从IVariantStream提供的数据中加载成员变量
        /// </summary>
        /// <param name="Stream">IVariantStream接口</param>
        public override void Load(IVariantStream Stream)
        {
            try
            {
                //创建标记
                int lngVersion = Convert.ToInt32(Stream.Read());
                // An out-of-range version is only logged. No field is read, because the branch
                // below requires an exact match.
                if (lngVersion > m_lCurrPersistVers || lngVersion <= 0) Console.WriteLine("Failed to read from stream");
                if (lngVersion == m_lCurrPersistVers)//当前版本，依次序读取成员变量
                {
                    // Read order must match Save exactly: outline flag, colour, style, width,
                    // outline colour, outline style, outline width. m_OutLinePosion is not in the
                    // stream and keeps its current value.
                    m_ShowOutLine = (bool)Stream.Read();//是否显示边线
                    // Colours travel as 32-bit ARGB integers, so a named colour comes back as an
                    // unnamed colour with the same ARGB value.
                    int intColor = Convert.ToInt32(Stream.Read());
                    m_Color = System.Drawing.Color.FromArgb(intColor);//颜色
                    m_Style = (LineStyle)Stream.Read();//样式
                    m_Width = (double)Stream.Read();//宽度
                    intColor = Convert.ToInt32(Stream.Read());
                    m_OutLineColor = System.Drawing.Color.FromArgb(intColor);//边线颜色
                    m_OutLineStyle = (LineStyle)Stream.Read();//边线样式
                    m_OutLineWidth = (double)Stream.Read();//边线宽度
                }
            }
            catch (Exception exc)
            {
                // Any read failure is logged and swallowed. Fields read before the error keep
                // their new values and the rest stay as they were.
                Console.WriteLine(exc.Message + "\r\n" + exc.StackTrace);
            }
        }
        /// <summary>
        /// 将成员变量保存到由IVariantStream提供的数据中
        /// </summary>
        /// <param name="Stream">IVariantStream接口</param>
        public override void Save(IVariantStream Stream)
        {
            try
            {
                // The version goes first so Load can decide whether to read the seven values that
                // follow.
                Stream.Write(m_lCurrPersistVers);
                Stream.Write(m_ShowOutLine);
                Stream.Write(m_Color.ToArgb());
                Stream.Write(m_Style);
                Stream.Write(m_Width);
                Stream.Write(m_OutLineColor.ToArgb());
                Stream.Write(m_OutLineStyle);
                Stream.Write(m_OutLineWidth);
            }
            catch (Exception exc)
            {
                // Write failures are logged, not rethrown, so the stream may then hold only part
                // of the record.
                Console.WriteLine(exc.Message + "\r\n" + exc.StackTrace);
            }
        }

        #endregion

        #region IClone 成员
        /// <summary>
        /// 创建此对象的副本
        /// </summary>
        /// <returns>IClone接口</returns>
        public override IClone Clone()
        {
            // Assign replaces the constructor's defaults. The copy gets its own UID, and its
            // m_Symbol stays null.
            BaseLineProperty lineProp = new BaseLineProperty();
            lineProp.Assign(this);
            return lineProp;
        }
        /// <summary>
        /// 复制成员变量
        /// </summary>
        /// <param name="src">IClone接口</param>
        public override void Assign(IClone src)
        {
            BaseLineProperty lineProp = src as BaseLineProperty;
            // A null source, or a source of any other type, leaves this object unchanged.
            if (lineProp != null)
            {
                this.m_OutLinePosion = lineProp.OutLinePosion;
                this.m_Width = lineProp.Width;
                this.m_Style = lineProp.Style;
                this.m_Color = lineProp.Color;
                this.m_ShowOutLine = lineProp.ShowOutLine;
                this.m_OutLineWidth = lineProp.OutLineWidth;
                this.m_OutLineStyle = lineProp.OutLineStyle;
                this.m_OutLineColor = lineProp.OutLineColor;
            }
        }
        /// <summary>
        /// 判断此对象是否与另一个对象相等
        /// </summary>
        /// <param name="other">IClone接口</param>
        /// <returns>bool</returns>
        public override bool IsEqual(IClone other)
        {
            // Another BaseLineProperty counts as equal when all style fields copied by Assign match.
            BaseLineProperty lineProp = other as BaseLineProperty;
            // Colours are compared by ToArgb. Color.Red therefore equals Color.FromArgb(255, 255,
            // 0, 0), a pair that Color's own equality treats as different. A null or other-typed
            // argument gives false.
            if (lineProp != null)
                return m_OutLinePosion == lineProp.OutLinePosion
                    && m_Width == lineProp.Width
                    && m_Style == lineProp.Style
                    && m_Color.ToArgb() == lineProp.Color.ToArgb()
                    && m_ShowOutLine == lineProp.ShowOutLine
                    && m_OutLineWidth == lineProp.OutLineWidth
                    && m_OutLineStyle == lineProp.OutLineStyle
                    && m_OutLineColor.ToArgb() == lineProp.OutLineColor.ToArgb();
            return false;
        }
        /// <summary>
        /// 判断此对象是否与另一个对象完全相同
        /// </summary>
        /// <param name="other">IClone接口</param>
        /// <returns>bool</returns>
        public override bool IsIdentical(IClone other)
        {
            // Returns true only for the same instance, so a clone that IsEqual accepts is still
            // not identical.
            return object.ReferenceEquals(this, other);
        }

        #endregion
        #endregion
    }
}
