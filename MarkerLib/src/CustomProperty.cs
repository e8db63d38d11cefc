/*
 * Wraps one public property of an owner object, looked up by name through reflection, and exposes
 * its type, its value and the component-model attributes placed on it. The attributes are read
 * again on every access, so nothing but the property lookup and the category is stored. Value
 * reads and writes go straight to the owner instance. Category is the only state set from outside
 * and is not taken from any attribute.
 */
using System;
using System.ComponentModel;
using System.Reflection;

namespace MarkerLib
{
    /// <summary>
    /// One property of an owner object, named as on its type, shown by CustomPropertyCollection in
    /// a property grid. The value is read from and written to the owner.
    /// </summary>
    public class CustomProperty
    {
        private string m_Name;
        private object m_Owner;
        private PropertyInfo m_Info;
        private string m_Category;

        public CustomProperty(string propertyName, object owner)
        {
            m_Name = propertyName;
            m_Owner = owner;
            // The lookup runs once here, and every member below reads through this PropertyInfo.
            m_Info = owner.GetType().GetProperty(propertyName);
        }

        public string Name
        {
            get { return m_Name; }
        }

        public object Owner
        {
            get { return m_Owner; }
        }

        public Type PropertyType
        {
            get { return m_Info.PropertyType; }
        }

        public bool IsBrowsable
        {
            get
            {
                object[] attrs = m_Info.GetCustomAttributes(typeof(BrowsableAttribute), true);
                // A property with no BrowsableAttribute counts as browsable, and only the first
                // attribute found is consulted.
                return attrs.Length == 0 || ((BrowsableAttribute)attrs[0]).Browsable;
            }
        }

        /// <summary>True when the owner's property has no setter or is marked ReadOnly.</summary>
        public bool IsReadOnly
        {
            get
            {
                object[] attrs = m_Info.GetCustomAttributes(typeof(ReadOnlyAttribute), true);
                // A missing setter makes the property read-only even when it carries
                // ReadOnly(false).
                return !m_Info.CanWrite || (attrs.Length > 0 && ((ReadOnlyAttribute)attrs[0]).IsReadOnly);
            }
        }

        /// <summary>The UITypeEditor named on the owner's property, or null.</summary>
        public Type EditorType
        {
            get
            {
                object[] attrs = m_Info.GetCustomAttributes(typeof(EditorAttribute), true);
                // Type.GetType resolves the stored type name and gives null when the type cannot
                // be loaded, so this can be null even when the attribute is present.
                return attrs.Length == 0 ? null : Type.GetType(((EditorAttribute)attrs[0]).EditorTypeName);
            }
        }

        public string Category
        {
            get { return m_Category; }
            // Left null unless a caller sets it; the descriptor then falls back to its own
            // category.
            set { m_Category = value; }
        }

        public object Value
        {
            get { return m_Info.GetValue(m_Owner, null); }
            set { m_Info.SetValue(m_Owner, value, null); }
        }

        /// <summary>The owner's property's DisplayName, or its name.</summary>
        public string DisplayName
        {
            get
            {
                object[] attrs = m_Info.GetCustomAttributes(typeof(DisplayNameAttribute), true);
                // With no DisplayNameAttribute, the name passed to the constructor is shown.
                return attrs.Length > 0 ? ((DisplayNameAttribute)attrs[0]).DisplayName : m_Name;
            }
        }

        public string Description
        {
            get
            {
                object[] attrs = m_Info.GetCustomAttributes(typeof(DescriptionAttribute), true);
                return attrs.Length > 0 ? ((DescriptionAttribute)attrs[0]).Description : null;
            }
        }

        public TypeConverter Converter
        {
            get
            {
                object[] attrs = m_Info.GetCustomAttributes(typeof(TypeConverterAttribute), true);
                if (attrs.Length > 0)
                {
                    // The converter named by the attribute is created anew on each read; if its
                    // type cannot be loaded, the default converter for the property type is used
                    // instead.
                    Type t = Type.GetType(((TypeConverterAttribute)attrs[0]).ConverterTypeName);
                    if (t != null)
                        return (TypeConverter)Activator.CreateInstance(t);
                }
                return TypeDescriptor.GetConverter(m_Info.PropertyType);
            }
        }
    }
}
