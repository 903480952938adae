using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// Project pages output object.
/// It exposes page metadata as an explicit MCP response object.
/// </summary>
public sealed record PagesListResult(
    [property: JsonPropertyName("metadata")] AutomationToolResultMetadata Metadata,
    [property: JsonPropertyName("project")] ProjectInfo Project,
    [property: JsonPropertyName("count")] int Count,
    [property: JsonPropertyName("pages")] IReadOnlyList<PageInfo> Pages);
