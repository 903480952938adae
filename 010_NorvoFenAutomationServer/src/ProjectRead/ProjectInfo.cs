/*
 * Immutable result records that are serialized to JSON with System.Text.Json, each property
 * renamed to a snake_case key. The property: target puts each JsonPropertyName on the generated
 * property rather than the constructor parameter, which is where the serializer looks for it. The
 * two result records pair a shared metadata object with a ProjectInfo.
 */
using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// CreatedUtc is a DateTime, which System.Text.Json writes as an ISO 8601 string; the three counts
/// and the Truncated flag travel together as plain values.
/// </summary>
public sealed record ProjectSnapshotReferenceInfo(
    [property: JsonPropertyName("source")]
    string Source,

    [property: JsonPropertyName("created_utc")]
    DateTime CreatedUtc,

    [property: JsonPropertyName("fingerprint")]
    string Fingerprint,

    [property: JsonPropertyName("project_path")]
    string ProjectPath,

    [property: JsonPropertyName("page_count")]
    int PageCount,

    [property: JsonPropertyName("article_count")]
    int ArticleCount,

    [property: JsonPropertyName("asset_count")]
    int AssetCount,

    [property: JsonPropertyName("truncated")]
    bool Truncated);

/// <summary>
/// ChangeType and Section are free strings, so the record itself accepts any value.
/// </summary>
public sealed record ProjectSnapshotChangeInfo(
    [property: JsonPropertyName("section")]
    string Section,

    [property: JsonPropertyName("key")]
    string Key,

    [property: JsonPropertyName("change_type")]
    string ChangeType,

    [property: JsonPropertyName("before_label")]
    string BeforeLabel,

    [property: JsonPropertyName("after_label")]
    string AfterLabel,

    [property: JsonPropertyName("before_fingerprint")]
    string BeforeFingerprint,

    [property: JsonPropertyName("after_fingerprint")]
    string AfterFingerprint,

    [property: JsonPropertyName("related_tool")]
    string RelatedTool);

/// <summary>
/// Wraps the project details with the shared result metadata.
/// </summary>
public sealed record ProjectInfoResult(
    [property: JsonPropertyName("metadata")]
    AutomationToolResultMetadata Metadata,

    [property: JsonPropertyName("project")]
    ProjectInfo Project);

/// <summary>
/// Count is stored separately from Files, and nothing here ties it to Files.Count; any agreement
/// depends on whoever constructs the record.
/// </summary>
public sealed record ProjectAgentInstructionsResult(
    [property: JsonPropertyName("metadata")]
    AutomationToolResultMetadata Metadata,

    [property: JsonPropertyName("project")]
    ProjectInfo Project,

    [property: JsonPropertyName("summary")]
    ProjectAgentInstructionsSummary Summary,

    [property: JsonPropertyName("count")]
    int Count,

    [property: JsonPropertyName("files")]
    IReadOnlyList<ProjectAgentInstructionsFileInfo> Files);
