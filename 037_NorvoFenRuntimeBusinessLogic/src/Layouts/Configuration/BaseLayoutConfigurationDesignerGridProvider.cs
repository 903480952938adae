using System.ComponentModel;
using System.Globalization;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBusinessLogic.Layouts.Variants;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Configuration;

/// <summary>
/// The object a layout designer's property grid shows: one property per configuration item (named by
/// its unique ID, shown with its name and group, marked with <see cref="LayoutConfigurationItemUniqueIDAttribute"/>),
/// whose value is the item's value in the variant being edited. The item's editor type
/// (<see cref="LayoutConfigurationItem.EditorType"/>) becomes the property's editor, or its converter when it is one;
/// an editor "…Editor" gets the converter "…Converter" beside it. Setting a value changes the variant's value (marked as
/// changed by hand) and raises the variant's <c>ValueChanged</c>. <see cref="Data"/> carries what the grid's editors need
/// of the host (e.g. "Editor").
/// </summary>
public abstract class BaseLayoutConfigurationDesignerGridProvider : ICustomTypeDescriptor
{
    private PropertyDescriptorCollection? _properties;

    protected BaseLayoutConfigurationDesignerGridProvider(Core.Layout layout, Ref<LayoutVariant?> variant)
    {
        Layout = layout ?? throw new ArgumentNullException(nameof(layout));
        Variant = variant ?? throw new ArgumentNullException(nameof(variant));
    }

    public Core.Layout Layout { get; }

    /// <summary>The variant being edited (the designer's working copy; it can be replaced while the grid shows it).</summary>
    public Ref<LayoutVariant?> Variant { get; }

    public IDictionary<string, object?> Data { get; } = new Dictionary<string, object?>(StringComparer.OrdinalIgnoreCase);

    /// <summary>The items shown, in order.</summary>
    public abstract IReadOnlyList<LayoutConfigurationItem> Items { get; }

    public LayoutConfigurationItem? GetItemByUniqueID(string? uniqueID) =>
        string.IsNullOrEmpty(uniqueID)
            ? null
            : Items.FirstOrDefault(i => string.Equals(i.UniqueID, uniqueID, StringComparison.OrdinalIgnoreCase));

    public PropertyDescriptorCollection GetProperties() =>
        _properties ??= new PropertyDescriptorCollection(Items
            .Where(i => !string.IsNullOrEmpty(i.UniqueID))
            .Select(i => (PropertyDescriptor)new ItemPropertyDescriptor(this, i))
            .ToArray());

    public PropertyDescriptorCollection GetProperties(Attribute[]? attributes) => GetProperties();

    public AttributeCollection GetAttributes() => TypeDescriptor.GetAttributes(this, true);

    public string? GetClassName() => TypeDescriptor.GetClassName(this, true);

    public string? GetComponentName() => TypeDescriptor.GetComponentName(this, true);

    public TypeConverter GetConverter() => TypeDescriptor.GetConverter(this, true);

    public EventDescriptor? GetDefaultEvent() => TypeDescriptor.GetDefaultEvent(this, true);

    public PropertyDescriptor? GetDefaultProperty() => null;

    public object? GetEditor(Type editorBaseType) => TypeDescriptor.GetEditor(this, editorBaseType, true);

    public EventDescriptorCollection GetEvents() => TypeDescriptor.GetEvents(this, true);

    public EventDescriptorCollection GetEvents(Attribute[]? attributes) => TypeDescriptor.GetEvents(this, attributes, true);

    public object GetPropertyOwner(PropertyDescriptor? pd) => this;

    private static Attribute[] makeAttributes(LayoutConfigurationItem item)
    {
        var attributes = new List<Attribute>
        {
            new LayoutConfigurationItemUniqueIDAttribute(item.UniqueID),
            new DisplayNameAttribute(string.IsNullOrWhiteSpace(item.Name) ? item.UniqueID! : item.Name!),
            new CategoryAttribute(item.GroupName ?? string.Empty),
            new DescriptionAttribute(item.GetAdditionalPropertyByName(@"description") ?? string.Empty),
            new ReadOnlyAttribute(item.IsReadOnly || item.GetCalculatedVisibility() == LayoutElementVisibility.Disabled),
        };

        var editorType = item.EditorType;
        if (editorType != null)
        {
            if (typeof(TypeConverter).IsAssignableFrom(editorType))
            {
                attributes.Add(new TypeConverterAttribute(editorType));
            }
            else if (findBaseType(editorType, @"System.Drawing.Design.UITypeEditor") is { } editorBaseType)
            {
                attributes.Add(new EditorAttribute(editorType, editorBaseType));
                var converterName = editorType.FullName is { } n && n.EndsWith(@"Editor", StringComparison.Ordinal)
                    ? n.Substring(0, n.Length - @"Editor".Length) + @"Converter"
                    : null;
                if (converterName != null && editorType.Assembly.GetType(converterName, false) is { } converterType &&
                    typeof(TypeConverter).IsAssignableFrom(converterType))
                {
                    attributes.Add(new TypeConverterAttribute(converterType));
                }
            }
        }

        return attributes.ToArray();
    }

    private static Type? findBaseType(Type type, string fullName)
    {
        for (var t = type.BaseType; t != null; t = t.BaseType)
        {
            if (t.FullName == fullName) return t;
        }

        return null;
    }

    /// <summary>One item as a property: its value in the variant being edited.</summary>
    private sealed class ItemPropertyDescriptor : PropertyDescriptor
    {
        private readonly BaseLayoutConfigurationDesignerGridProvider _owner;
        private readonly LayoutConfigurationItem _item;

        public ItemPropertyDescriptor(BaseLayoutConfigurationDesignerGridProvider owner, LayoutConfigurationItem item)
            : base(item.UniqueID!, makeAttributes(item))
        {
            _owner = owner;
            _item = item;
        }

        public override Type ComponentType => _owner.GetType();

        public override bool IsReadOnly => Attributes[typeof(ReadOnlyAttribute)] is ReadOnlyAttribute { IsReadOnly: true };

        public override Type PropertyType => _item.Type;

        public override bool CanResetValue(object component) => !IsReadOnly && _owner.Variant.Value != null;

        public override void ResetValue(object component) => SetValue(component, _item.DefaultValue);

        public override bool ShouldSerializeValue(object component) => false;

        public override object? GetValue(object? component)
        {
            var text = valueOf()?.Value ?? _item.DefaultValue;
            if (PropertyType == typeof(string) || text == null) return text;

            try
            {
                return Convert.ChangeType(text, PropertyType, CultureInfo.InvariantCulture);
            }
            catch (Exception x) when (x is FormatException or InvalidCastException or OverflowException)
            {
                return text;
            }
        }

        public override void SetValue(object? component, object? value)
        {
            var variant = _owner.Variant.Value ?? throw new InvalidOperationException("Es ist keine Variante zum Bearbeiten gewählt.");
            var stored = valueOf()!;
            var text = value == null ? null : Convert.ToString(value, CultureInfo.InvariantCulture);
            if (string.Equals(stored.Value, text, StringComparison.Ordinal)) return;

            stored.Value = text;
            stored.ManuallyModified = true;
            OnValueChanged(component, EventArgs.Empty);
            variant.OnValueChanged(_item);
        }

        private LayoutVariantValue? valueOf() =>
            _owner.Variant.Value?.GetValue(new LayoutVariantGetValueInfo { ItemUniqueID = _item.UniqueID, Layout = _owner.Layout });
    }
}
