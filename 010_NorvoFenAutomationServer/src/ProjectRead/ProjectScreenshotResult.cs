using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// Agent-stable project screenshot result containing one screenshot and optional alternative.
/// </summary>
public sealed record ProjectScreenshotResult(
    [property: JsonPropertyName("metadata")]
    AutomationToolResultMetadata Metadata,
    [property: JsonPropertyName("project")]
    ProjectInfo Project,
    [property: JsonPropertyName("page")]
    PageInfo Page,
    [property: JsonPropertyName("screenshot")]
    ProjectScreenshotInfo Screenshot,
    [property: JsonPropertyName("background_job_alternative")]
    AutomationBackgroundJobAlternativeInfo BackgroundJobAlternative,
    [property: JsonPropertyName("warnings")]
    IReadOnlyList<string> Warnings);
