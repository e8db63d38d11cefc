/*
 * Holds the settings of a fill symbol as properties grouped for a property grid: gradient colors,
 * angle, step count and middle, fill style, solid color, outline and transparency. It persists
 * them through IVariantStream. Save and Load must walk the fields in the same order, after a
 * leading version number. Clone and Assign copy the same settings that IsEqual compares. The UID
 * and the ISymbol are left out of .NET serialization, so ID rebuilds its UID on first use and
 * Symbol stays null after deserialization or cloning.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.esriSystem;

namespace MarkerLib.MarkerProperties
{
	/// <summary>
	/// 填充样式，将原面符号的的属性罗列出来
	/// </summary>
	[Serializable]
	public class BaseFillProperty : BaseSymbolProperty, IFillProperty
	{
		#region Fields

		/// <summary>
		/// Fixed GUID string that both the constructor and the ID getter put into the UID.
		/// </summary>
		private const string GUID = "{A740A155-6D56-4877-AF1E-73D9720021D8}";
		/// <summary>
		/// Highest stream version Load understands; Save writes 1, which matches it.
		/// </summary>
		private const int m_lCurrPersistVers = 1;
		private UInt32 m_Angle;
		private Color m_BeginColor;
		private Color m_Color;
		private UInt32 m_Count;
		private Color m_EndColor;
		/// <summary>
		/// The UID is skipped by .NET serialization, so the ID getter recreates it when the field
		/// is null.
		/// </summary>
		[NonSerialized]
		private UID m_ID;
		private UInt32 m_Middle;
		private Color m_OutLineColor;
		private LineStyle m_OutLineStyle;
		private double m_OutLineWidth;
		private bool m_ShowOutLine;
		private UInt32 m_Transparency;
		private FillStyle m_Style;
		[NonSerialized]
		private ISymbol m_Symbol;
		#endregion

		#region Init
		/// <summary>
		/// 缺省构造函数
		/// </summary>
		public BaseFillProperty()
			: base()
		{
            UIDClass uid = new UIDClass();
			uid.Value = GUID;
			m_ID = uid;
			m_Angle = 0;
			m_BeginColor = Color.Green;
			m_Color = Color.Lime;
			m_Count = 100;
			m_EndColor =Color.Blue;
			m_Middle = 50;
			// Color is assigned twice in this constructor; the later value, Red, is the one a new
			// instance starts with.
			m_Color = Color.Red;	
			m_Style = FillStyle.实心填充;
			m_ShowOutLine = true;
			m_OutLineColor = Color.Blue;
			m_OutLineStyle = LineStyle.Solid;
			m_OutLineWidth = 2;
			m_Transparency = 125;
		}
		#endregion

		#region Properties

		[Browsable(false)]
		public override UID ID
		{
			get
			{
				// m_ID is null after .NET deserialization because the field is NonSerialized, so
				// the UID is rebuilt here on demand.
				if (m_ID == null)
				{
					m_ID = new UIDClass();
					m_ID.Value = GUID;
				}
				return m_ID;
			}
		}

		/// <summary>
		/// 起始颜色
		/// </summary>
		[Category("填充属性"), DisplayName("起始颜色"), Description("起始颜色")]
		public Color BeginColor
		{
			get
			{
				return m_BeginColor;
			}
			set
			{
				m_BeginColor = value;
			}
		}
		/// <summary>
		/// 结束颜色
		/// </summary>
		[Category("填充属性"), DisplayName("结束颜色"), Description("结束颜色")]
		public Color EndColor
		{
			get
			{
				return m_EndColor;
			}
			set
			{
				m_EndColor = value;
			}
		}

		/// <summary>
		/// 渐变角度
		/// </summary>
		[Category("填充属性"), DisplayName("渐变角度"), Description("渐变角度")]
		public UInt32 Angle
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
		/// 渐变步数
		/// </summary>
		[Category("填充属性"), DisplayName("渐变步数"), Description("渐变步数")]
		[Browsable(false)]
		public UInt32 Count
		{
			get
			{
				return m_Count;
			}
			set
			{
				m_Count = value;
			}
		}
		/// <summary>
		/// 渐变中点
		/// </summary>
		[Category("填充属性"), DisplayName("渐变中点"), Description("渐变中点")]
		public UInt32 Middle
		{
			get
			{
				return m_Middle;
			}
			set
			{
				m_Middle = value;
			}
		}
		/// <summary>
		/// 填充样式
		/// </summary>
		[Category("填充属性"), DisplayName("样式"), Description("获取或设置样式")]
		public FillStyle Style
		{
			get
			{
				return m_Style;
			}
			set
			{
				m_Style = value;
			}
		}
		/// <summary>
		/// 颜色
		/// </summary>
		[Category("填充属性"), DisplayName("颜色"), Description("获取或设置颜色")]
		public Color Color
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
		/// 显示边线
		/// </summary>
		[Category("填充属性"), DisplayName("显示边线"), Description("获取或设置是否显示边线")]
		public bool ShowOutLine
		{
			get
			{
				return m_ShowOutLine;
			}
			set
			{
				m_ShowOutLine = value;
			}
		}
		/// <summary>
		/// 填充边线宽度
		/// </summary>
		[Category("填充属性"), DisplayName("边线宽度"), Description("获取或设置边线宽度")]
		[Browsable(false)]
		public double OutLineWidth
		{
			get
			{
				return m_OutLineWidth;
			}
			set
			{
				m_OutLineWidth = value;
			}
		}
		/// <summary>
		/// 填充边线样式
		/// </summary>
		[Category("填充属性"), DisplayName("边线样式"), Description("获取或设置边线样式")]
		[Browsable(false)]
		public LineStyle OutLineStyle
		{
			get
			{
				return m_OutLineStyle;
			}
			set
			{
				m_OutLineStyle = value;
			}
		}
		/// <summary>
		/// 填充边线颜色
		/// </summary>
		[Category("填充属性"), DisplayName("边线颜色"), Description("获取或设置边线颜色")]
		[Browsable(false)]
		public Color OutLineColor
		{
			get
			{
				return m_OutLineColor;
			}
			set
			{
				m_OutLineColor = value;
			}
		}

		[Browsable(false)]
		public ISymbol Symbol
		{
			get
			{
				return m_Symbol;
			}
			set
			{
				m_Symbol = value;
			}
		}

		#endregion

		#region IPersistVariant 成员实现(实现可存储接口)
		public override void Load(IVariantStream Stream)
		{
			try
			{
				int VariantVersion = System.Convert.ToInt32(Stream.Read());

				// An unknown version is only logged and raises no exception. Since only version 1
				// is read below, every field then keeps its constructor default and nothing more
				// is taken from the stream.
				if ((VariantVersion > m_lCurrPersistVers) || (VariantVersion <= 0))
				{
					Console.WriteLine("Failed to read from stream");
				}
				if (VariantVersion == 1)
				{
					// Fields are read in exactly the order Save writes them. Colors come back
					// through Color.FromArgb, so named colors return as plain ARGB values; IsEqual
					// compares ARGB, so a round trip still compares equal.
					m_Angle = System.Convert.ToUInt32(Stream.Read());
					int lColor = System.Convert.ToInt32(Stream.Read());
					m_BeginColor = Color.FromArgb(lColor);

					lColor = System.Convert.ToInt32(Stream.Read());
					m_Color = Color.FromArgb(lColor);

					m_Count = System.Convert.ToUInt32(Stream.Read());

					lColor = System.Convert.ToInt32(Stream.Read());
					m_EndColor = Color.FromArgb(lColor);

					m_Middle = System.Convert.ToUInt32(Stream.Read());
					// These direct casts unbox the stored values, so they succeed only if the
					// stream returns the same enum, bool and double types that Save wrote.
					m_Style = (FillStyle)Stream.Read();
					m_ShowOutLine = (bool)Stream.Read();

					lColor = System.Convert.ToInt32(Stream.Read());
					m_OutLineColor = Color.FromArgb(lColor);

					m_OutLineStyle = (LineStyle)Stream.Read();
					m_OutLineWidth = (double)Stream.Read();
					m_Transparency = System.Convert.ToUInt32(Stream.Read());

				}
			}
			catch (Exception ex)
			{
				// Any read failure is swallowed after logging. Later fields keep their previous
				// values, and the stream is left part-way through this object's data.
				Console.WriteLine(ex.Message + "\r\n" + ex.StackTrace);
			}
		}

		public override void Save(IVariantStream Stream)
		{
			try
			{
				Stream.Write(1);
				// Unsigned fields are written as Int32 and read back with Convert.ToUInt32, which
				// rejects negative numbers. The round trip therefore holds only for values up to
				// Int32.MaxValue.
				Stream.Write((Int32)m_Angle);
				Stream.Write(m_BeginColor.ToArgb());
				Stream.Write(m_Color.ToArgb());
				Stream.Write((Int32)m_Count);
				Stream.Write(m_EndColor.ToArgb());
				Stream.Write((Int32)m_Middle);
				Stream.Write(m_Style);
				Stream.Write(m_ShowOutLine);
				Stream.Write(m_OutLineColor.ToArgb());
				Stream.Write(m_OutLineStyle);
				Stream.Write(m_OutLineWidth);
				Stream.Write((Int32)m_Transparency);
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.Message + "\r\n" + ex.StackTrace);
			}
		}
		#endregion

		#region IClone(实现可克隆操作接口)

		public override IClone Clone()
		{
			BaseFillProperty pProperty = new BaseFillProperty();
			// Assign copies only the settings: Symbol is not carried to the clone, and ID comes
			// from the new instance's own constructor.
			pProperty.Assign(this);
			return pProperty;
		}

		public override void Assign(IClone src)
		{
			// A source of another type is ignored without error, leaving this object unchanged.
			BaseFillProperty pProperty = src as BaseFillProperty;

			if (pProperty != null)
			{
				m_BeginColor = pProperty.BeginColor;
				m_EndColor = pProperty.EndColor;
				m_Angle = pProperty.Angle;
				m_Count = pProperty.Count;
				m_Middle = pProperty.Middle;
				m_Style = pProperty.Style;
				m_Color = pProperty.Color;
				m_ShowOutLine = pProperty.ShowOutLine;
				m_OutLineWidth = pProperty.OutLineWidth;
				m_OutLineStyle = pProperty.OutLineStyle;
				m_OutLineColor = pProperty.OutLineColor;
				m_Transparency = pProperty.Transparency;
			}
		}

		/// <summary>
		/// Another fill property counts as equal when all the settings copied by Assign match.
		/// </summary>
		public override bool IsEqual(IClone other)
		{
			BaseFillProperty pProperty = other as BaseFillProperty;
			if (pProperty != null)
				return m_BeginColor.ToArgb() == pProperty.BeginColor.ToArgb()
					&& m_EndColor.ToArgb() == pProperty.EndColor.ToArgb()
					&& m_Angle == pProperty.Angle
					&& m_Count == pProperty.Count
					&& m_Middle == pProperty.Middle
					&& m_Style == pProperty.Style
					&& m_Color.ToArgb() == pProperty.Color.ToArgb()
					&& m_ShowOutLine == pProperty.ShowOutLine
					&& m_OutLineWidth == pProperty.OutLineWidth
					&& m_OutLineStyle == pProperty.OutLineStyle
					&& m_OutLineColor.ToArgb() == pProperty.OutLineColor.ToArgb()
					&& m_Transparency == pProperty.Transparency;
			return false;
		}

		public override bool IsIdentical(IClone other)
		{
			// Identity means the very same instance, unlike IsEqual, which compares values.
			return object.ReferenceEquals(this, other);
		}
		#endregion

		#region IFillProperty 成员

		/// <summary>
		/// 透明度
		/// </summary>
		[Category("填充属性"), DisplayName("透明度"), Description("获取或设置透明度")]
		public UInt32 Transparency
		{
			get
			{
				return m_Transparency;
			}
			set
			{
				m_Transparency = value;
			}
		}
		#endregion
	}
}
