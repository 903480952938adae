using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// Heading captured during preview markup smoke for one rendered page body.
/// </summary>
/// <param name="Level">Markdown heading level.</param>
/// <param name="Text">Heading text.</param>
public sealed record PreviewSmokeHeadingInfo(
    [property: JsonPropertyName("level")]
    int Level,
    [property: JsonPropertyName("text")]
    string Text);

/// <summary>
/// Missing local reference observed during preview markup smoke (broken href/img/embed).
/// </summary>
/// <param name="Attribute">Which attribute contained the reference (href/src/data/srcset).</param>
/// <param name="Url">Reference exactly as it appears in the rendered HTML.</param>
/// <param name="ResolvedPath">Filesystem path the reference resolves to (the missing one).</param>
public sealed record PreviewSmokeMissingReferenceInfo(
    [property: JsonPropertyName("attribute")]
    string Attribute,
    [property: JsonPropertyName("url")]
    string Url,
    [property: JsonPropertyName("resolved_path")]
    string ResolvedPath);
