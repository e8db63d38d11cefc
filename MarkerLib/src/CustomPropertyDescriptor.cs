/*
 * Adapts a CustomProperty to PropertyDescriptor so a property grid can list and edit it. Every
 * member forwards to the wrapped property. The component the grid passes in is ignored, because
 * values always come from the property's own owner. Reset is never offered, and values are never
 * marked for serialization.
 */
using System;
using System.ComponentModel;

namespace MarkerLib
{
    /// <summary>
    /// Describes a CustomProperty to a property grid: its value is read from and written to the
    /// property's owner, under the property's category and display name.
    /// </summary>
    public class CustomPropertyDescriptor : PropertyDescriptor
    {
        private CustomProperty m_Property;

        public CustomPropertyDescriptor(CustomProperty property, Attribute[] attrs)
            : base(property.Name, attrs)
        {
            m_Property = property;
        }

        public override Type ComponentType
        {
            get { return m_Property.Owner.GetType(); }
        }

        public override bool IsReadOnly
        {
            get { return m_Property.IsReadOnly; }
        }

        public override Type PropertyType
        {
            get { return m_Property.PropertyType; }
        }

        public override string Category
        {
            // A null category falls back to the CategoryAttribute among the attributes given to
            // the constructor, or to the default category.
            get { return m_Property.Category ?? base.Category; }
        }

        public override string DisplayName
        {
            get { return m_Property.DisplayName; }
        }

        public override string Description
        {
            get { return m_Property.Description; }
        }

        public override TypeConverter Converter
        {
            get { return m_Property.Converter; }
        }

        public override bool CanResetValue(object component)
        {
            return false;
        }

        public override object GetValue(object component)
        {
            // The component argument is ignored; the value is always read from the wrapped
            // property's owner.
            return m_Property.Value;
        }

        public override void ResetValue(object component)
        {
        }

        public override void SetValue(object component, object value)
        {
            m_Property.Value = value;
            // ValueChanged is raised with the owner as the component, so handlers added for the
            // owner through AddValueChanged are notified after each write.
            OnValueChanged(m_Property.Owner, EventArgs.Empty);
        }

        public override bool ShouldSerializeValue(object component)
        {
            return false;
        }
    }
}
