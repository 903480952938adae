/*
 * Immutable records describing link-check results, with JsonPropertyName binding each property to
 * a snake_case key for System.Text.Json. The three records neither reference nor depend on one
 * another: one summarizes a previous scan, one describes a single issue, and one reports an error.
 */
namespace NorvoFen.AutomationServer.ProjectRead;

using System.Text.Json.Serialization;

/// <summary>
/// LastScanUtc is nullable, so a missing timestamp serializes as JSON null rather than a default
/// date. IssueCount is stored as given and is not computed from any issue list.
/// </summary>
public sealed record LinkCheckPreviousScanInfo(
    [property: JsonPropertyName("exists")] bool Exists,
    [property: JsonPropertyName("is_completed")] bool IsCompleted,
    [property: JsonPropertyName("is_too_old")] bool IsTooOld,
    [property: JsonPropertyName("last_scan_utc")] System.DateTime? LastScanUtc,
    [property: JsonPropertyName("last_scan_generator")] string LastScanGenerator,
    [property: JsonPropertyName("issue_count")] int IssueCount);

/// <summary>
/// A single issue is tied to both a page id and an article id, and its LastScanUtc may also be
/// null.
/// </summary>
public sealed record LinkCheckIssueInfo(
    [property: JsonPropertyName("page_id")] int PageId,
    [property: JsonPropertyName("article_id")] int ArticleId,
    [property: JsonPropertyName("name")] string Name,
    [property: JsonPropertyName("description")] string Description,
    [property: JsonPropertyName("full_description")] string FullDescription,
    [property: JsonPropertyName("full_description_intelligent")] string FullDescriptionIntelligent,
    [property: JsonPropertyName("cumulated_description")] string CumulatedDescription,
    [property: JsonPropertyName("last_scan_utc")] System.DateTime? LastScanUtc,
    [property: JsonPropertyName("is_active")] bool IsActive,
    [property: JsonPropertyName("is_invisible_area")] bool IsInvisibleArea);

public sealed record LinkCheckErrorInfo(
    [property: JsonPropertyName("type")] string Type,
    [property: JsonPropertyName("message")] string Message,
    [property: JsonPropertyName("detail")] string Detail);
