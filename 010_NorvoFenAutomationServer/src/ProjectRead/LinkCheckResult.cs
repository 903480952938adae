/*
 * Defines two immutable link-check result records that share metadata, project and issue-list
 * fields, serialized under snake_case JSON names.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// Result of a scan run in the call itself, with scan details always present plus a background job
/// alternative field.
/// </summary>
public sealed record LinkCheckResult(
    [property: JsonPropertyName("metadata")]
    AutomationToolResultMetadata Metadata,
    [property: JsonPropertyName("project")]
    ProjectInfo Project,
    [property: JsonPropertyName("scan")]
    LinkCheckScanInfo Scan,
    [property: JsonPropertyName("issues")]
    IReadOnlyList<LinkCheckIssueInfo> Issues,
    [property: JsonPropertyName("background_job_alternative")]
    AutomationBackgroundJobAlternativeInfo BackgroundJobAlternative);

/// <summary>
/// Differs from LinkCheckResult in using the persisted scan type, which is nullable here, and in
/// carrying no background job alternative.
/// </summary>
public sealed record LinkCheckPersistedResultsResult(
    [property: JsonPropertyName("metadata")]
    AutomationToolResultMetadata Metadata,
    [property: JsonPropertyName("project")]
    ProjectInfo Project,
    [property: JsonPropertyName("scan")]
    LinkCheckPersistedScanInfo? Scan,
    [property: JsonPropertyName("issues")]
    IReadOnlyList<LinkCheckIssueInfo> Issues);
