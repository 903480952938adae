/*
 * Immutable record serialized with snake_case JSON names that describes one tool for clients: its
 * name, title, usage hint, when to use it, what it returns, related tools and limitations.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead;

public sealed record AutomationToolGuidance(
    [property: JsonPropertyName("tool")] string Tool,
    [property: JsonPropertyName("title")] string Title,
    [property: JsonPropertyName("usage_hint")] string UsageHint,
    [property: JsonPropertyName("when_to_use")] IReadOnlyList<string> WhenToUse,
    [property: JsonPropertyName("returns")] IReadOnlyList<string> Returns,
    [property: JsonPropertyName("related_tools")] IReadOnlyList<string> RelatedTools,
    [property: JsonPropertyName("limitations")] IReadOnlyList<string> Limitations);
