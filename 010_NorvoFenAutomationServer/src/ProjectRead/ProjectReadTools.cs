/*
 * Records shaping the JSON results of website automation tools, with each property given an
 * explicit snake_case name. The combined build-and-publish result nests a workflow summary beside
 * its build, connection-test and publish sections, while the build-only result reuses the same
 * metadata, project, build and background-job parts under the same keys.
 */
using System.Text.Json.Serialization;
using Microsoft.AspNetCore.Http;
using ModelContextProtocol.Server;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// Only connection_test and background_job_alternative are nullable, so publish must always hold a
/// value.
/// </summary>
public sealed record BuildAndPublishWebsiteResult(
    [property: JsonPropertyName("metadata")] AutomationToolResultMetadata Metadata,
    [property: JsonPropertyName("mutation")] AutomationMutationInfo Mutation,
    [property: JsonPropertyName("project")] ProjectInfo Project,
    [property: JsonPropertyName("workflow")] BuildAndPublishWebsiteWorkflowInfo Workflow,
    [property: JsonPropertyName("build")] BuildWebsiteInfo Build,
    [property: JsonPropertyName("connection_test")]
    PublishConnectionTestInfo? ConnectionTest,
    [property: JsonPropertyName("publish")]
    PublishWebsiteInfo Publish,
    [property: JsonPropertyName("background_job_alternative")]
    AutomationBackgroundJobAlternativeInfo? BackgroundJobAlternative);

/// <summary>
/// ConnectionTestSuccess and PublishSuccess are nullable, unlike the other flags, so each can carry
/// no value as well as true or false.
/// </summary>
public sealed record BuildAndPublishWebsiteWorkflowInfo(
    [property: JsonPropertyName("success")]
    bool Success,
    [property: JsonPropertyName("build_success")]
    bool BuildSuccess,
    [property: JsonPropertyName("connection_test_requested")]
    bool ConnectionTestRequested,
    [property: JsonPropertyName("connection_test_success")]
    bool? ConnectionTestSuccess,
    [property: JsonPropertyName("publish_attempted")]
    bool PublishAttempted,
    [property: JsonPropertyName("publish_success")]
    bool? PublishSuccess,
    [property: JsonPropertyName("publish_skipped")]
    bool PublishSkipped,
    [property: JsonPropertyName("skip_reason")]
    string? SkipReason,
    [property: JsonPropertyName("mode")] string Mode,
    [property: JsonPropertyName("output_flavor")]
    string OutputFlavor,
    [property: JsonPropertyName("started_at_utc")]
    DateTime StartedAtUtc,
    [property: JsonPropertyName("finished_at_utc")]
    DateTime FinishedAtUtc,
    [property: JsonPropertyName("duration_ms")]
    long DurationMs);

/// <summary>
/// Shares the key names metadata, project, build and background_job_alternative with the combined
/// result, so a client can read those sections the same way from either tool.
/// </summary>
public sealed record BuildWebsiteResult(
    [property: JsonPropertyName("metadata")] AutomationToolResultMetadata Metadata,
    [property: JsonPropertyName("project")] ProjectInfo Project,
    [property: JsonPropertyName("build")] BuildWebsiteInfo Build,
    [property: JsonPropertyName("background_job_alternative")]
    AutomationBackgroundJobAlternativeInfo? BackgroundJobAlternative);
