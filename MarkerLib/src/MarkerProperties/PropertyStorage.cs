/*
 * Groups a marker's name with up to four optional property objects (point, line, fill and text)
 * and saves or loads them as one record on an IVariantStream. Save writes version 2, the name and
 * a bit mask from StorageType, then each present property in point, line, fill, text order. Load
 * reads the same sequence and uses the mask to decide which property objects to create and read.
 * StorageService is a shared static instance.
 */
using System;
using ESRI.ArcGIS.esriSystem;
using System.Diagnostics;

namespace MarkerLib.MarkerProperties
{
	/// <summary>
	/// 标注的样式接口，保存了所有标注的样式
	/// </summary>
	public class PropertyStorage : IPropertyStorage
	{
		public static PropertyStorage StorageService = new PropertyStorage();

		//符号名称
		private string m_MarkerName;
		//点属性
		private BaseMarkerProperty m_PointProperty;
		//线属性
		private BaseLineProperty m_LineProperty;
		//面属性
		private BaseFillProperty m_FillProperty;
		//文字属性
		private BaseTextProperty m_TextProperty;
		/// <summary>
		/// 线属性
		/// </summary>
		public BaseLineProperty LineProperty
		{
			get
			{
				return m_LineProperty;
			}
			set
			{
				m_LineProperty = value;
			}
		}
		/// <summary>
		/// 点属性
		/// </summary>
		public BaseMarkerProperty PointProperty
		{
			get
			{
				return m_PointProperty;
			}
			set
			{
				m_PointProperty = value;
			}
		}
		/// <summary>
		/// 面属性
		/// </summary>
		public BaseFillProperty FillProperty
		{
			get
			{
				return m_FillProperty;
			}
			set
			{
				m_FillProperty = value;
			}
		}
		/// <summary>
		/// 文字属性
		/// </summary>
		public BaseTextProperty TextProperty
		{
			get
			{
				return m_TextProperty;
			}
			set
			{
				m_TextProperty = value;
			}
		}
		/// <summary>
		/// 标注名称
		/// </summary>
		public string MarkerName
		{
			get
			{
				return m_MarkerName;
			}
			set
			{
				m_MarkerName = value;
			}
		}
		/// <summary>
		/// 从流加载数据
		/// </summary>
		public void Load(IVariantStream Stream)
		{
			StorageType type = new StorageType ();

			//版本， 暂时作为保留
			int version = int.Parse(Stream.Read().ToString());
			// Debug.Assert acts only in debug builds; in release builds any version number is
			// accepted and reading continues in the version 2 layout.
			Debug.Assert(version == 2, "");

			//如果是老文件，读下标注名称
			try
			{
				m_MarkerName = Stream.Read().ToString();
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.Message + "\r\n" + ex.StackTrace);
			}

			int intStorageType =int.Parse(Stream.Read().ToString());

			type.FromInt(intStorageType); 

			// All four slots are cleared first, so a property missing from the mask does not
			// survive from an earlier load.
			m_PointProperty = null;
			m_LineProperty = null;
			m_FillProperty = null;
			m_TextProperty = null;
			//点
			if (type.Point)
			{
				m_PointProperty = new BaseMarkerProperty();
				m_PointProperty.Load(Stream);
			}
			//线
			if (type.Line)
			{
				m_LineProperty = new BaseLineProperty();
				m_LineProperty.Load(Stream);
			}
			//面
			if (type.Fill)
			{
				m_FillProperty = new BaseFillProperty();
				m_FillProperty.Load(Stream);
			}
			//文字
			if (type.Text)
			{
				m_TextProperty = new BaseTextProperty();
				m_TextProperty.Load(Stream);
			}
		}

		/// <summary>
		/// 写入流
		/// </summary>
		public void Save(IVariantStream Stream)
		{
			StorageType type = new StorageType();
			// Each non-null property sets its flag, and ToInt turns the flags into the mask; fill
			// and text present give 2 + 1 = 3.
			type.Text = (m_TextProperty != null);
			type.Fill = (m_FillProperty != null);
			type.Line = (m_LineProperty != null);
			type.Point = (m_PointProperty != null);

			int version = 2;

			int intStorageType = type.ToInt();
			//版本
			Stream.Write(version);
			//标注名称
			Stream.Write(m_MarkerName);
			//存储类型
			Stream.Write(intStorageType);

			//点
			if (type.Point)
			{
				m_PointProperty.Save(Stream);
			}
			//线
			if (type.Line)
			{
				m_LineProperty.Save(Stream);
			}
			//面
			if (type.Fill)
			{
				m_FillProperty.Save(Stream);
			}
			//文字
			if (type.Text)
			{
				m_TextProperty.Save(Stream);
			}
		}
	}

	/// <summary>
	/// 标注的类型，有点、线、面、文字
	/// </summary>
	public class StorageType
	{
		private bool m_Point;
		/// <summary>
		/// 点
		/// </summary>
		public bool Point
		{
			get
			{
				return m_Point;
			}
			set
			{
				m_Point = value;
			}
		}
		private bool m_Line;
		/// <summary>
		/// 线
		/// </summary>
		public bool Line
		{
			get
			{
				return m_Line;
			}
			set
			{
				m_Line = value;
			}
		}
		private bool m_Fill;
		/// <summary>
		/// 面
		/// </summary>
		public bool Fill
		{
			get
			{
				return m_Fill;
			}
			set
			{
				m_Fill = value;
			}
		}
		private bool m_Text;
		/// <summary>
		/// 文字
		/// </summary>
		public bool Text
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
		public override string ToString()
		{
			// Builds four characters in text, fill, line, point order, with '0' for a set flag and
			// '1' for a clear one; only fill and text set gives "0011".
			string value = "";
			if (m_Text)
			{
				value += "0";
			}
			else
			{
				value += "1";
			}
			if (m_Fill)
			{
				value += "0";
			}
			else
			{
				value += "1";
			}
			if (m_Line)
			{
				value += "0";
			}
			else
			{
				value += "1";
			}
			if (m_Point)
			{
				value += "0";
			}
			else
			{
				value += "1";
			}
			return value;
		}
		/// <summary>
		/// 至整型数据
		/// </summary>
		/// <returns></returns>
		public int ToInt()
		{
			int value = 0;
			if (m_Text)
				value = value + 1;
			if (m_Fill)
				value = value + 2;
			if (m_Line)
				value = value + 4;
			if (m_Point)
				value = value + 8;
			return value;

		}
		/// <summary>
		/// 从整型对象创建类型
		/// </summary>
		public void FromInt(int value)
		{
			// Peels the weights off from the largest down. For example, 10 sets Point, leaves 2,
			// skips Line, sets Fill and leaves 0 for Text. Flags whose weight is absent are not
			// touched, so on a fresh instance they stay false.
			if (value >= 8)
			{
				m_Point =  Convert.ToBoolean(value/ 8);
				value -= 8;
			}
			if (value >= 4)
			{
				m_Line = Convert.ToBoolean(value / 4);
				value -= 4;
			}
			if (value >= 2)
			{
				m_Fill = Convert.ToBoolean(value / 2);
				value -= 2;
			}
			m_Text = Convert.ToBoolean(value);
		}
	}
}
