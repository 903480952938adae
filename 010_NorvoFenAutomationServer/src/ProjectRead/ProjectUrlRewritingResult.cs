/*
 * Returns a project's URL-rewriting settings together with the result metadata, and carries no
 * mutation info.
 */
using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead;

public sealed record ProjectUrlRewritingResult(
    [property: JsonPropertyName("metadata")]
    AutomationToolResultMetadata Metadata,
    [property: JsonPropertyName("project")]
    ProjectInfo Project,
    [property: JsonPropertyName("url_rewriting")]
    ProjectUrlRewritingInfo UrlRewriting);
