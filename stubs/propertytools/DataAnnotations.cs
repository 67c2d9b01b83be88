// Stand-in for the PropertyTools.Wpf package (not served here): the DataAnnotations attributes the
// studio's workflow entities carry. PropertyGrid.cs reads them.
using System;

namespace PropertyTools.DataAnnotations
{
    /// <summary>Whether the property grid shows the property.</summary>
    [AttributeUsage(AttributeTargets.All)]
    public class BrowsableAttribute : Attribute
    {
        public BrowsableAttribute(bool browsable) { Browsable = browsable; }
        public bool Browsable { get; }
    }

    /// <summary>Whether the grid shows the property read-only. The field name is the one callers flip by reflection.</summary>
    [AttributeUsage(AttributeTargets.All)]
    public class ReadOnlyAttribute : Attribute
    {
        private bool isReadOnly;
        public ReadOnlyAttribute(bool isReadOnly) { this.isReadOnly = isReadOnly; }
        public bool IsReadOnly { get { return isReadOnly; } }
    }

    /// <summary>Whether the value can be typed in besides being picked from the items source.</summary>
    [AttributeUsage(AttributeTargets.All)]
    public class EditableAttribute : Attribute
    {
        public EditableAttribute(bool allowEdit) { AllowEdit = allowEdit; }
        public bool AllowEdit { get; }
    }

    /// <summary>Tool tip text of the property.</summary>
    [AttributeUsage(AttributeTargets.All)]
    public class DescriptionAttribute : Attribute
    {
        public DescriptionAttribute(string description) { Description = description; }
        public string Description { get; }
    }

    /// <summary>Names the property of the same object that holds the choices for this one.</summary>
    [AttributeUsage(AttributeTargets.All)]
    public class ItemsSourcePropertyAttribute : Attribute
    {
        public ItemsSourcePropertyAttribute(string propertyName) { PropertyName = propertyName; }
        public string PropertyName { get; }
    }
}
