/*
 * Base for custom ArcGIS symbols that pairs a BaseProperty, which turns geometry into drawable
 * parts, with a SymbolPaint that draws them. The property object and MarkerName are kept in step.
 * Assigning a property records its type's full name, and assigning a name builds an instance of
 * that type by reflection through CreateProperty. Subclasses supply persistence and the COM class
 * id.
 */
using System;
using ESRI.ArcGIS.Display;
using System.Reflection;
using ESRI.ArcGIS.esriSystem;
using System.Reflection.Emit;
using MarkerLib;
using ESRI.ArcGIS.Geometry;
using System.Windows.Forms;
using MarkerLib.SymbolProperties;

namespace MarkerLib
{
    /// <summary>
    /// 符号类图层
    /// </summary>
    public abstract class BaseSymbol : IPersistVariant
    {
        /// <summary>
        /// Static cache of the assembly holding this code, filled on the first CreateProperty call;
        /// only types defined in that assembly can be created by name.
        /// </summary>
        static Assembly m_Assembly = null;

        /// <summary>
        ///  Silverlight类图层名称
        /// </summary>
        protected string m_MarkerName;

        /// <summary>
        ///  绘画操作类
        /// </summary>
        protected SymbolPaint m_Paint;
        /// <summary>
        /// 基本图层属性类
        /// </summary>
        protected BaseProperty m_SymbolProperty;


        /// <summary>
        /// 默认构造函
        /// </summary>
        public BaseSymbol()
        {
            m_Paint = new SymbolPaint();
        }

        /// <summary>
        /// 属性类
        /// </summary>
        public BaseProperty SymbolProperty
        {
            get
            {
                return m_SymbolProperty;
            }
            set
            {
                m_SymbolProperty = value;
                // A null value clears the property but leaves MarkerName as it was.
                if (value != null)
                {
                    m_MarkerName = m_SymbolProperty.GetType().FullName;
                }
            }
        }
        /// <summary>
        /// 绘画操作类
        /// </summary>
        public SymbolPaint Paint
        {
            get
            {
                return m_Paint;
            }
        }
        /// <summary>
        /// 符号名称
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
                CreateProperty();
            }
        }

        /// <summary>
        /// 创建编辑对象
        /// </summary>
        /// <returns></returns>
        public bool CreateProperty()
        {
            if (m_MarkerName != null && m_MarkerName.Trim().Length > 0)
            {
                // A case-insensitive match with the current property's type returns early, so the
                // existing instance and its state are kept.
                if (m_SymbolProperty != null && m_SymbolProperty.GetType().FullName.ToLower() == m_MarkerName.ToLower())
                {
                    return true;
                }
                try
                {
                    if (m_Assembly == null)
                    {
                        m_Assembly = Assembly.GetExecutingAssembly();
                    }
                    Type type = m_Assembly.GetType(m_MarkerName);
                    // CreateInstance matches the name case-sensitively and yields null for an
                    // unknown type. A type that is not a BaseProperty makes the cast below throw,
                    // which lands in the catch and leaves the old property in place.
                    object requestor = m_Assembly.CreateInstance(m_MarkerName);
                    if (requestor != null)
                    {
                        m_SymbolProperty = (BaseProperty)requestor;
                        return true;
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message + "\r\n" + e.StackTrace);
                }
            }
            Console.WriteLine("未能正确得到SymbolProperty");
            return false;
        }

        #region IPersistVariant 成员

        public abstract void Load(IVariantStream Stream);

        public abstract void Save(IVariantStream Stream);

        public abstract UID ID
        {
            get;
        }
        #endregion
    }
}
