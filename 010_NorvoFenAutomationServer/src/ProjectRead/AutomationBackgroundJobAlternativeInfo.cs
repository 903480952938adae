/*
 * Immutable record that serializes, under snake_case JSON names, the tool names for starting,
 * polling, listing and cancelling a background job, plus when to prefer them and a usage hint.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead;

public sealed record AutomationBackgroundJobAlternativeInfo(
    [property: JsonPropertyName("start_tool")] string StartTool,
    [property: JsonPropertyName("status_tool")] string StatusTool,
    [property: JsonPropertyName("list_tool")] string ListTool,
    [property: JsonPropertyName("cancel_tool")] string CancelTool,
    [property: JsonPropertyName("recommended_when")] IReadOnlyList<string> RecommendedWhen,
    [property: JsonPropertyName("usage_hint")] string UsageHint);
