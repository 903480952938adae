/*
 * Exposes a WebAttribute's name, value and category for list display. Name reads UINameIntelligent
 * but writes the raw Name, so a value read back can differ from the one set.
 */
using NorvoFen.RuntimeBusinessLogic.Webbing.Attributes;

namespace NorvoFen.Main.MainMaui.Components.Attributes.AttributeList;

public sealed class AttributeViewModel
{
    public required WebAttribute Attribute { get; init; }
    public string Name { get => Attribute.UINameIntelligent; set => Attribute.Name = value; }
    public string? Value { get => Attribute.Value; set => Attribute.Value = value; }
    public string? CategoryName { get => Attribute.CategoryName; set => Attribute.CategoryName = value; }
}
