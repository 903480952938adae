using System.ComponentModel;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitionsGridProvider.Base;

/// <summary>
/// A field of an article style as a property grid shows it: the field's settings (its public properties
/// with a getter and a setter, of a simple type: text, number, yes/no, choice), read and written on the
/// field itself. The widget editors list and edit them through <see cref="TypeDescriptor"/>.
/// </summary>
public class StyleFieldDefinitionPropertyGridProviderBase : CustomTypeDescriptor
{
    /// <summary>Properties that tie the field into its style; the grid does not show them.</summary>
    private static readonly HashSet<string> structuralProperties =
        new(StringComparer.Ordinal) { nameof(WebStyleFieldDefinitionBase.ID), nameof(WebStyleFieldDefinitionBase.Parent),
            nameof(WebStyleFieldDefinitionBase.StyleLike), nameof(WebStyleFieldDefinitionBase.Tag) };

    public StyleFieldDefinitionPropertyGridProviderBase(WebStyleFieldDefinitionBase field)
    {
        Field = field ?? throw new ArgumentNullException(nameof(field));
    }

    [Browsable(false)]
    public WebStyleFieldDefinitionBase Field { get; }

    /// <summary>The field's name (a field needs one).</summary>
    [Browsable(false)]
    public string? Name => Field.Name;

    /// <summary>The grid shows the categories when the field's settings fall into more than one.</summary>
    [Browsable(false)]
    public bool ShowGroups => GetProperties().Cast<PropertyDescriptor>().Select(p => p.Category).Distinct().Count() > 1;

    /// <summary>The field's default in its style, as the edit form's info shows it; empty without one.</summary>
    [Browsable(false)]
    public string InternalInformation =>
        Field.Name != null && Field.StyleLike?.GetDefault(Field.Name) is { } value ? $"Standardwert: {value}" : string.Empty;

    public override PropertyDescriptorCollection GetProperties() => GetProperties(null);

    public override PropertyDescriptorCollection GetProperties(Attribute[]? attributes) =>
        new(TypeDescriptor.GetProperties(Field, attributes).Cast<PropertyDescriptor>()
            .Where(p => !p.IsReadOnly && !structuralProperties.Contains(p.Name) && isSimple(p.PropertyType))
            .Select(p => (PropertyDescriptor)new FieldPropertyDescriptor(p, Field))
            .ToArray());

    public override object? GetPropertyOwner(PropertyDescriptor? pd) => this;

    private static bool isSimple(Type type)
    {
        var effective = Nullable.GetUnderlyingType(type) ?? type;
        return effective.IsEnum || effective.IsPrimitive || effective == typeof(string) || effective == typeof(decimal);
    }

    /// <summary>A property of the field, read and written on the field whatever component it is handed.</summary>
    private sealed class FieldPropertyDescriptor : PropertyDescriptor
    {
        private readonly PropertyDescriptor _inner;
        private readonly WebStyleFieldDefinitionBase _field;

        public FieldPropertyDescriptor(PropertyDescriptor inner, WebStyleFieldDefinitionBase field)
            : base(inner)
        {
            _inner = inner;
            _field = field;
        }

        public override Type ComponentType => typeof(StyleFieldDefinitionPropertyGridProviderBase);

        public override bool IsReadOnly => false;

        public override Type PropertyType => _inner.PropertyType;

        public override bool CanResetValue(object component) => false;

        public override object? GetValue(object? component) => _inner.GetValue(_field);

        public override void ResetValue(object component)
        {
        }

        public override void SetValue(object? component, object? value)
        {
            _inner.SetValue(_field, value);
            OnValueChanged(component, EventArgs.Empty);
        }

        public override bool ShouldSerializeValue(object component) => false;
    }
}
