using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// Structured JSON result for external read-only option-value setting enumeration.
/// </summary>
public sealed record ShopOptionValuesListResult(
    [property: JsonPropertyName("metadata")]
    AutomationToolResultMetadata Metadata,

    [property: JsonPropertyName("project")]
    ProjectInfo Project,

    [property: JsonPropertyName("shop")]
    ShopStateInfo Shop,

    [property: JsonPropertyName("category_id")]
    string? CategoryId,

    [property: JsonPropertyName("include_hidden")]
    bool IncludeHidden,

    [property: JsonPropertyName("count")]
    int Count,

    [property: JsonPropertyName("option_values")]
    IReadOnlyList<ShopOptionValueSettingInfo> OptionValues);
