/*
 * Lets a property grid show a list of CustomProperty entries as if they were the properties of one
 * object. AddObject fills the list by reflecting over another object's readable public properties.
 * GetProperties(Attribute[]) turns each entry into a CustomPropertyDescriptor that carries
 * browsable, read-only and editor attributes. The remaining ICustomTypeDescriptor members forward
 * to TypeDescriptor's default handling of the list itself.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;

namespace MarkerLib
{
    public class CustomPropertyCollection : List<CustomProperty>, ICustomTypeDescriptor
    {
        public AttributeCollection GetAttributes()
        {
            return TypeDescriptor.GetAttributes(this, true);
        }

        public string GetClassName()
        {
            return TypeDescriptor.GetClassName(this, true);
        }

        public string GetComponentName()
        {
            return TypeDescriptor.GetComponentName(this, true);
        }

        public TypeConverter GetConverter()
        {
            return TypeDescriptor.GetConverter(this, true);
        }

        public EventDescriptor GetDefaultEvent()
        {
            return TypeDescriptor.GetDefaultEvent(this, true);
        }

        public PropertyDescriptor GetDefaultProperty()
        {
            return TypeDescriptor.GetDefaultProperty(this, true);
        }

        public object GetEditor(Type editorBaseType)
        {
            return TypeDescriptor.GetEditor(this, editorBaseType, true);
        }

        public EventDescriptorCollection GetEvents(Attribute[] attributes)
        {
            return TypeDescriptor.GetEvents(this, attributes, true);
        }

        public EventDescriptorCollection GetEvents()
        {
            return TypeDescriptor.GetEvents(this, true);
        }

        /// <summary>
        /// Only this overload builds descriptors from the entries; the parameterless overload below
        /// returns the list's own reflected properties instead. The attributes argument plays no
        /// part in the result.
        /// </summary>
        public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            PropertyDescriptorCollection pdc = new PropertyDescriptorCollection(null);
            List<Attribute> attrlist;
            foreach (CustomProperty cp in this)
            {
                attrlist = new List<Attribute>();
                // Attributes are added only when they differ from the default, so a browsable,
                // writable entry without an editor gets an empty attribute array.
                if (!cp.IsBrowsable)
                {
                    attrlist.Add(new BrowsableAttribute(cp.IsBrowsable));
                }
                if (cp.IsReadOnly)
                {
                    attrlist.Add(new ReadOnlyAttribute(cp.IsReadOnly));
                }
                if (cp.EditorType != null)
                {
                    // Registering EditorType against the UITypeEditor base type makes the grid use
                    // it as the value editor for this entry.
                    attrlist.Add(new EditorAttribute(cp.EditorType, typeof(UITypeEditor)));
                }
                pdc.Add(new CustomPropertyDescriptor(cp, attrlist.ToArray()));
            }
            return pdc;
        }

        public PropertyDescriptorCollection GetProperties()
        {
            return TypeDescriptor.GetProperties(this, true);
        }

        /// <summary>
        /// The owner is the collection itself for every descriptor, whatever pd is.
        /// </summary>
        public object GetPropertyOwner(PropertyDescriptor pd)
        {
            return this;
        }

        /// <summary>
        /// Adds one entry per readable public property of objectSource, in the order reflection
        /// returns them, and skips any marked [Browsable(false)]. An inherited [Category] also
        /// counts and sets the entry's category. Each entry is built from the property name and
        /// objectSource. Nothing checks for duplicates, so calling this twice with the same object
        /// adds every entry twice.
        /// </summary>
        public void AddObject(object objectSource)
        {
            PropertyInfo[] props = objectSource.GetType().GetProperties();
            foreach (PropertyInfo pi in props)
            {
                if (!pi.CanRead)
                    continue;
                object[] attrs = pi.GetCustomAttributes(typeof(BrowsableAttribute), true);
                if (attrs.Length > 0)
                {
                    if (!((BrowsableAttribute)attrs[0]).Browsable)
                    {
                        continue;
                    }
                }
                attrs = pi.GetCustomAttributes(typeof(CategoryAttribute), true);
                CustomProperty cp = new CustomProperty(pi.Name, objectSource);
                if (attrs.Length > 0)
                    cp.Category = ((CategoryAttribute)attrs[0]).Category;
                this.Add(cp);
            }
        }
    }
}
