/*
 * Declares immutable records that form the JSON response of a page layout settings mutation. The
 * result bundles metadata, mutation details, project and page info, the page's CSS and a list of
 * areas with their own names and CSS. JsonPropertyName attributes fix each member's snake_case
 * JSON name.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// Page layout settings mutation output object.
/// It exposes page and area layout settings as an explicit MCP response object.
/// </summary>
public sealed record PageLayoutSettingsMutationResult(
    [property: JsonPropertyName("metadata")] AutomationToolResultMetadata Metadata,
    [property: JsonPropertyName("mutation")] AutomationMutationInfo Mutation,
    [property: JsonPropertyName("project")] ProjectInfo Project,
    [property: JsonPropertyName("page")] PageInfo Page,
    [property: JsonPropertyName("page_css")] PageCssInfo PageCss,
    [property: JsonPropertyName("area_count")] int AreaCount,
    [property: JsonPropertyName("areas")] IReadOnlyList<PageAreaLayoutSettingsInfo> Areas);

/// <summary>
/// Has no JsonPropertyName attributes, so its JSON member names follow the serializer's naming
/// policy rather than fixed snake_case.
/// </summary>
public sealed record PageAreaInfo(
    string Name,
    string UiName,
    string UserReadableName,
    int MaxColumns,
    bool AllowRssFeedFromArticles,
    IReadOnlyList<string> ValidArticleStyles);

/// <summary>
/// Holds the page-level CSS: a class name plus inline style text.
/// </summary>
public sealed record PageCssInfo(
    [property: JsonPropertyName("css_class")] string CssClass,
    [property: JsonPropertyName("inline_css")] string InlineCss);

/// <summary>
/// Pairs an area's three name forms with that area's own CSS class and inline CSS.
/// </summary>
public sealed record PageAreaLayoutSettingsInfo(
    [property: JsonPropertyName("area_name")] string AreaName,
    [property: JsonPropertyName("area_ui_name")] string AreaUiName,
    [property: JsonPropertyName("area_user_readable_name")] string AreaUserReadableName,
    [property: JsonPropertyName("css_class")] string CssClass,
    [property: JsonPropertyName("inline_css")] string InlineCss);
