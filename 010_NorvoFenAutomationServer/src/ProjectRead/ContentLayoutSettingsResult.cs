using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// Returns a structured read result for a page-level CMS content layout.
/// </summary>
/// <param name="Metadata">Tool metadata.</param>
/// <param name="Project">Target project.</param>
/// <param name="Page">Target page.</param>
/// <param name="ContentLayout">Content layout CSS metadata.</param>
public sealed record ContentLayoutSettingsResult(
    [property: JsonPropertyName("metadata")] AutomationToolResultMetadata Metadata,
    [property: JsonPropertyName("project")] ProjectInfo Project,
    [property: JsonPropertyName("page")] PageInfo Page,
    [property: JsonPropertyName("content_layout")] ContentLayoutCssInfo ContentLayout);
