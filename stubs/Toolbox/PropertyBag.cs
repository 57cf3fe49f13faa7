// Stand-in for the Toolbox UI library: the property bag that the WinForms program shows in its property grids
// (PropertyBag, PropertySpec, PropertySpecEventArgs, PropertySpecEventHandler). The grid reads each value from
// the GetValue handlers and hands each edit to the SetValue handlers.
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Toolbox.Windows.Forms
{
    public delegate void PropertySpecEventHandler(object sender, PropertySpecEventArgs e);

    /// <summary>The property a handler is asked about and its value.</summary>
    public class PropertySpecEventArgs : EventArgs
    {
        private PropertySpec m_Property;

        public PropertySpecEventArgs(PropertySpec property, object value)
        {
            m_Property = property;
            Value = value;
        }

        public PropertySpec Property { get { return m_Property; } }

        public object Value { get; set; }
    }

    /// <summary>
    /// One property of a bag: its name, type, category (the grid groups by it), description, default value and
    /// the editor and type converter the grid uses for it (null = those of the type).
    /// </summary>
    public class PropertySpec
    {
        private string m_Name;
        internal readonly Type m_Type;
        internal readonly string m_Category;
        internal readonly string m_Description;
        internal readonly object m_DefaultValue;
        internal readonly Type m_EditorType;
        internal readonly Type m_ConverterType;

        public PropertySpec(string name, Type type, string category, string description)
            : this(name, type, category, description, null, null, null)
        {
        }

        public PropertySpec(string name, Type type, string category, string description, object defaultValue, Type editor, Type typeConverter)
        {
            m_Name = name;
            m_Type = type;
            m_Category = category;
            m_Description = description;
            m_DefaultValue = defaultValue;
            m_EditorType = editor;
            m_ConverterType = typeConverter;
        }

        public string Name { get { return m_Name; } }

        public Type Type { get { return m_Type; } }

        public object Tag { get; set; }
    }

    /// <summary>
    /// A set of PropertySpecs that a PropertyGrid shows as the properties of one object.
    /// </summary>
    public class PropertyBag : ICustomTypeDescriptor
    {
        private List<PropertySpec> m_Properties = new List<PropertySpec>();

        public event PropertySpecEventHandler GetValue;
        public event PropertySpecEventHandler SetValue;

        public List<PropertySpec> Properties { get { return m_Properties; } }

        internal object ReadValue(PropertySpec spec)
        {
            PropertySpecEventArgs e = new PropertySpecEventArgs(spec, spec.m_DefaultValue);
            if (GetValue != null)
                GetValue(this, e);
            return e.Value;
        }

        internal void WriteValue(PropertySpec spec, object value)
        {
            if (SetValue != null)
                SetValue(this, new PropertySpecEventArgs(spec, value));
        }

        PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties(Attribute[] attributes)
        {
            List<PropertyDescriptor> descriptors = new List<PropertyDescriptor>();
            foreach (PropertySpec spec in m_Properties)
            {
                PropertyDescriptor descriptor = new PropertySpecDescriptor(spec);
                if (attributes == null || descriptor.Attributes.Contains(attributes))
                    descriptors.Add(descriptor);
            }
            return new PropertyDescriptorCollection(descriptors.ToArray());
        }

        PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties()
        {
            return ((ICustomTypeDescriptor)this).GetProperties(null);
        }

        object ICustomTypeDescriptor.GetPropertyOwner(PropertyDescriptor pd) { return this; }
        AttributeCollection ICustomTypeDescriptor.GetAttributes() { return TypeDescriptor.GetAttributes(this, true); }
        string ICustomTypeDescriptor.GetClassName() { return TypeDescriptor.GetClassName(this, true); }
        string ICustomTypeDescriptor.GetComponentName() { return TypeDescriptor.GetComponentName(this, true); }
        TypeConverter ICustomTypeDescriptor.GetConverter() { return TypeDescriptor.GetConverter(this, true); }
        EventDescriptor ICustomTypeDescriptor.GetDefaultEvent() { return TypeDescriptor.GetDefaultEvent(this, true); }
        PropertyDescriptor ICustomTypeDescriptor.GetDefaultProperty() { return null; }
        object ICustomTypeDescriptor.GetEditor(Type editorBaseType) { return TypeDescriptor.GetEditor(this, editorBaseType, true); }
        EventDescriptorCollection ICustomTypeDescriptor.GetEvents() { return TypeDescriptor.GetEvents(this, true); }
        EventDescriptorCollection ICustomTypeDescriptor.GetEvents(Attribute[] attributes) { return TypeDescriptor.GetEvents(this, attributes, true); }

        /// <summary>Presents one PropertySpec to the grid; values go through the bag's handlers.</summary>
        private class PropertySpecDescriptor : PropertyDescriptor
        {
            private PropertySpec m_Spec;

            public PropertySpecDescriptor(PropertySpec spec)
                : base(spec.Name, new Attribute[] { new CategoryAttribute(spec.m_Category), new DescriptionAttribute(spec.m_Description) })
            {
                m_Spec = spec;
            }

            public override Type ComponentType { get { return typeof(PropertyBag); } }
            public override bool IsReadOnly { get { return false; } }
            public override Type PropertyType { get { return m_Spec.m_Type; } }

            public override TypeConverter Converter
            {
                get
                {
                    if (m_Spec.m_ConverterType != null)
                        return (TypeConverter)Activator.CreateInstance(m_Spec.m_ConverterType);
                    return base.Converter;
                }
            }

            public override object GetEditor(Type editorBaseType)
            {
                if (m_Spec.m_EditorType != null && editorBaseType.IsAssignableFrom(m_Spec.m_EditorType))
                    return Activator.CreateInstance(m_Spec.m_EditorType);
                return base.GetEditor(editorBaseType);
            }

            public override object GetValue(object component)
            {
                return ((PropertyBag)component).ReadValue(m_Spec);
            }

            public override void SetValue(object component, object value)
            {
                ((PropertyBag)component).WriteValue(m_Spec, value);
                OnValueChanged(component, EventArgs.Empty);
            }

            public override bool CanResetValue(object component)
            {
                return m_Spec.m_DefaultValue != null && !m_Spec.m_DefaultValue.Equals(GetValue(component));
            }

            public override void ResetValue(object component)
            {
                SetValue(component, m_Spec.m_DefaultValue);
            }

            public override bool ShouldSerializeValue(object component)
            {
                return CanResetValue(component);
            }
        }
    }
}
