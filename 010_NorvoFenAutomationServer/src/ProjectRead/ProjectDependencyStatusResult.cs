/*
 * Positional record that carries a project's dependency status report. Each property is written to
 * JSON under the snake_case name set by its JsonPropertyName attribute.
 */
namespace NorvoFen.AutomationServer.ProjectRead;

using System.Text.Json.Serialization;

/// <summary>
/// The current and shared layouts are reported side by side. Incomplete widgets and warnings are
/// exposed as read-only lists.
/// </summary>
public sealed record ProjectDependencyStatusResult(
    [property: JsonPropertyName("metadata")] AutomationToolResultMetadata Metadata,
    [property: JsonPropertyName("project")] ProjectInfo Project,
    [property: JsonPropertyName("summary")] ProjectDependencyStatusSummaryInfo Summary,
    [property: JsonPropertyName("current_layout")] ProjectDependencyLayoutInfo CurrentLayout,
    [property: JsonPropertyName("shared_layout")] ProjectDependencyLayoutInfo SharedLayout,
    [property: JsonPropertyName("incomplete_widgets")]
    IReadOnlyList<ProjectDependencyWidgetInfo> IncompleteWidgets,
    [property: JsonPropertyName("warnings")] IReadOnlyList<string> Warnings);
