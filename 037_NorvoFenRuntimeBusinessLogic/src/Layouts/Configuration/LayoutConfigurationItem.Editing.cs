namespace NorvoFen.RuntimeBusinessLogic.Layouts.Configuration;

/// <summary>
/// Editor hints of an item, from its additional properties: "minValue", "maxValue" (e.g. "0", "100%"),
/// "hasTextField" (the editor also takes free text), "visibility" (<see cref="LayoutElementVisibility"/>; a
/// read-only item is <see cref="LayoutElementVisibility.Disabled"/>), "type" (the value's .NET type).
/// </summary>
public sealed partial class LayoutConfigurationItem
{
    public string MinValue => GetAdditionalPropertyByName(@"minValue") ?? string.Empty;

    public string MaxValue => GetAdditionalPropertyByName(@"maxValue") ?? string.Empty;

    public bool EditorHasTextField => string.Equals(GetAdditionalPropertyByName(@"hasTextField"), @"true", StringComparison.OrdinalIgnoreCase);

    /// <summary>The type of the item's value: "type", else bool for a check box editor, else text.</summary>
    public Type Type
    {
        get
        {
            var name = GetAdditionalPropertyByName(@"type");
            var type = string.IsNullOrWhiteSpace(name) ? null : Type.GetType(name!, false, true);
            if (type != null) return type;
            return EditorTypeName.Equals(@"system.boolean", StringComparison.OrdinalIgnoreCase) ||
                   EditorTypeName.Equals(@"zeta.checkbox", StringComparison.OrdinalIgnoreCase)
                ? typeof(bool)
                : typeof(string);
        }
    }

    public LayoutElementVisibility GetCalculatedVisibility() =>
        Enum.TryParse<LayoutElementVisibility>(GetAdditionalPropertyByName(@"visibility"), true, out var v) && v != LayoutElementVisibility.None
            ? v
            : IsReadOnly ? LayoutElementVisibility.Disabled : LayoutElementVisibility.Enabled;
}
