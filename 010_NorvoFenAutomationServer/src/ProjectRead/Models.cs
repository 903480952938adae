/*
 * Immutable result records for project page reads and content layout mutations, each serialized by
 * System.Text.Json under the snake_case key given in its JsonPropertyName attribute. The two
 * mutation results pair the shared metadata, project and page values with an
 * AutomationMutationInfo and the resulting content layout.
 */
using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// Count is supplied by the caller alongside Areas rather than computed from the list.
/// </summary>
public sealed record PageAreasListResult(
    [property: JsonPropertyName("metadata")] AutomationToolResultMetadata Metadata,
    [property: JsonPropertyName("project")] ProjectInfo Project,
    [property: JsonPropertyName("page")] PageInfo Page,
    [property: JsonPropertyName("count")] int Count,
    [property: JsonPropertyName("areas")] IReadOnlyList<PageAreaInfo> Areas
);

/// <summary>
/// Combines page-level CSS with per-area layout settings; AreaCount, like Count above, is set by
/// the caller.
/// </summary>
public sealed record PageLayoutSettingsResult(
    [property: JsonPropertyName("metadata")] AutomationToolResultMetadata Metadata,
    [property: JsonPropertyName("project")] ProjectInfo Project,
    [property: JsonPropertyName("page")] PageInfo Page,
    [property: JsonPropertyName("page_css")] PageCssInfo PageCss,
    [property: JsonPropertyName("area_count")] int AreaCount,
    [property: JsonPropertyName("areas")] IReadOnlyList<PageAreaLayoutSettingsInfo> Areas
);

/// <summary>
/// Carries only the resulting layout, with no deleted layout field, unlike the element mutation
/// result below.
/// </summary>
public sealed record ContentLayoutSettingsMutationResult(
    [property: JsonPropertyName("metadata")]
    AutomationToolResultMetadata Metadata,
    [property: JsonPropertyName("mutation")]
    AutomationMutationInfo Mutation,
    [property: JsonPropertyName("project")]
    ProjectInfo Project,
    [property: JsonPropertyName("page")] PageInfo Page,
    [property: JsonPropertyName("content_layout")]
    ContentLayoutCssInfo ContentLayout
);

/// <summary>
/// DeletedContentLayout is optional and stays null unless the caller passes a value.
/// </summary>
public sealed record ContentLayoutElementMutationResult(
    [property: JsonPropertyName("metadata")]
    AutomationToolResultMetadata Metadata,
    [property: JsonPropertyName("mutation")]
    AutomationMutationInfo Mutation,
    [property: JsonPropertyName("project")]
    ProjectInfo Project,
    [property: JsonPropertyName("page")] PageInfo Page,
    [property: JsonPropertyName("content_layout")]
    ContentLayoutCssInfo ContentLayout,
    [property: JsonPropertyName("deleted_content_layout")]
    ContentLayoutCssInfo? DeletedContentLayout = null
);
