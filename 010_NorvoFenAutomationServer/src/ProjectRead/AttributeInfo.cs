/*
 * An immutable record describing one attribute, whose properties serialize under fixed snake_case
 * JSON names through System.Text.Json attributes.
 */
using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// The JSON names come from the attributes, not the parameter names, so a C# rename leaves the wire
/// format unchanged. PageId, PageName, UiName, UiNameIntelligent, CategoryName and Value are
/// nullable; the rest are not.
/// </summary>
public sealed record AttributeInfo(
    [property: JsonPropertyName("id")] int Id,
    [property: JsonPropertyName("scope")] string Scope,
    [property: JsonPropertyName("source")] string Source,
    [property: JsonPropertyName("page_id")] int? PageId,
    [property: JsonPropertyName("page_name")] string? PageName,
    [property: JsonPropertyName("name")] string Name,
    [property: JsonPropertyName("ui_name")] string? UiName,
    [property: JsonPropertyName("ui_name_intelligent")] string? UiNameIntelligent,
    [property: JsonPropertyName("category_name")] string? CategoryName,
    [property: JsonPropertyName("value")] string? Value,
    [property: JsonPropertyName("entail")] bool Entail,
    [property: JsonPropertyName("can_change_entail")] bool CanChangeEntail,
    [property: JsonPropertyName("is_template_attribute")] bool IsTemplateAttribute,
    [property: JsonPropertyName("mode")] string Mode);
