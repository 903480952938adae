/*
 * Defines immutable snapshot records for a job's state and its progress. System.Text.Json
 * serializes them under the snake_case keys set by the JsonPropertyName attributes rather than
 * under the C# property names. AutomationJobInfo nests one AutomationJobProgressInfo as its
 * progress field, so a single serialize call writes both as one object.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text.Json;

namespace NorvoFen.AutomationServer.Jobs
{
    /// <summary>
    /// Each positional parameter becomes an init-only property, and the attribute is aimed at that
    /// property, so the JSON key applies both when serializing and when deserializing. Result holds
    /// raw JSON as a JsonElement, so its shape is not fixed here. StartedAtUtc, FinishedAtUtc and
    /// TimeoutAtUtc are nullable, so a job can be reported before those times exist.
    /// </summary>
    public sealed record AutomationJobInfo(
        [property: System.Text.Json.Serialization.JsonPropertyName("job_id")] string JobId,
        [property: System.Text.Json.Serialization.JsonPropertyName("operation")] string Operation,
        [property: System.Text.Json.Serialization.JsonPropertyName("tool_name")] string ToolName,
        [property: System.Text.Json.Serialization.JsonPropertyName("source_tool_name")] string? SourceToolName,
        [property: System.Text.Json.Serialization.JsonPropertyName("status")] string Status,
        [property: System.Text.Json.Serialization.JsonPropertyName("project_path")] string? ProjectPath,
        [property: System.Text.Json.Serialization.JsonPropertyName("created_at_utc")] DateTime CreatedAtUtc,
        [property: System.Text.Json.Serialization.JsonPropertyName("started_at_utc")] DateTime? StartedAtUtc,
        [property: System.Text.Json.Serialization.JsonPropertyName("finished_at_utc")] DateTime? FinishedAtUtc,
        [property: System.Text.Json.Serialization.JsonPropertyName("timeout_at_utc")] DateTime? TimeoutAtUtc,
        [property: System.Text.Json.Serialization.JsonPropertyName("elapsed_ms")] long ElapsedMs,
        [property: System.Text.Json.Serialization.JsonPropertyName("progress")] AutomationJobProgressInfo Progress,
        [property: System.Text.Json.Serialization.JsonPropertyName("can_cancel")] bool CanCancel,
        [property: System.Text.Json.Serialization.JsonPropertyName("result_available")] bool ResultAvailable,
        [property: System.Text.Json.Serialization.JsonPropertyName("result")] JsonElement? Result,
        [property: System.Text.Json.Serialization.JsonPropertyName("error")] AutomationJobErrorInfo? Error,
        [property: System.Text.Json.Serialization.JsonPropertyName("guidance")] IReadOnlyList<string>? Guidance);

    /// <summary>
    /// The C# property Progress is written under the key value, not progress. Total and Percent are
    /// nullable, so a progress of 3 can be sent with no total or percent.
    /// </summary>
    public sealed record AutomationJobProgressInfo(
        [property: System.Text.Json.Serialization.JsonPropertyName("value")] double Progress,
        [property: System.Text.Json.Serialization.JsonPropertyName("total")] double? Total,
        [property: System.Text.Json.Serialization.JsonPropertyName("percent")] double? Percent,
        [property: System.Text.Json.Serialization.JsonPropertyName("message")] string? Message,
        [property: System.Text.Json.Serialization.JsonPropertyName("last_updated_at_utc")] DateTime? LastUpdatedAtUtc,
        [property: System.Text.Json.Serialization.JsonPropertyName("recent_messages")] IReadOnlyList<string>? RecentMessages,
        [property: System.Text.Json.Serialization.JsonPropertyName("semantics")] AutomationJobProgressSemanticsInfo Semantics);
}
