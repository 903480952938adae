/*
 * Immutable records whose JsonPropertyName attributes give each property a snake_case JSON name
 * under System.Text.Json; the audit result record nests the summary record alongside project and
 * page data.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using Zeta.VoyagerLibrary.Core.Common;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// Fields declared nullable may be absent or null in JSON, while Valid, ChangedFields, Attribute,
/// Errors and Warnings are non-nullable; record equality compares the list members by reference,
/// not by their contents.
/// </summary>
public sealed record BulkAttributeChangeInfo(
	[property: JsonPropertyName("row_number")] int RowNumber,
	[property: JsonPropertyName("scope")] string Scope,
	[property: JsonPropertyName("page_id")] int? PageId,
	[property: JsonPropertyName("name")] string Name,
	[property: JsonPropertyName("value")] string? Value,
	[property: JsonPropertyName("category_name")] string? CategoryName,
	[property: JsonPropertyName("ui_name")] string? UiName,
	[property: JsonPropertyName("entail")] bool? Entail,
	[property: JsonPropertyName("valid")] bool Valid,
	[property: JsonPropertyName("action")] string? Action,
	[property: JsonPropertyName("existing_attribute_id")] int? ExistingAttributeId,
	[property: JsonPropertyName("changed_fields")] IReadOnlyList<string> ChangedFields,
	[property: JsonPropertyName("attribute")] AttributeInfo Attribute,
	[property: JsonPropertyName("errors")] IReadOnlyList<string> Errors,
	[property: JsonPropertyName("warnings")] IReadOnlyList<string> Warnings);

/// <summary>
/// Page is nullable, so a result can be built without a page, while Summary and Findings are always
/// expected.
/// </summary>
public sealed record ProjectContentQualityAuditResult(
	[property: JsonPropertyName("metadata")] AutomationToolResultMetadata Metadata,
	[property: JsonPropertyName("project")] ProjectInfo Project,
	[property: JsonPropertyName("page")] PageInfo? Page,
	[property: JsonPropertyName("summary")] ProjectContentQualityAuditSummaryInfo Summary,
	[property: JsonPropertyName("findings")] IReadOnlyList<ProjectContentQualityAuditFindingInfo> Findings);

/// <summary>
/// Holds the scan counts, a Truncated flag and a list of signal strings beside FindingCount.
/// </summary>
public sealed record ProjectContentQualityAuditSummaryInfo(
	[property: JsonPropertyName("scanned_page_count")] int ScannedPageCount,
	[property: JsonPropertyName("scanned_article_count")] int ScannedArticleCount,
	[property: JsonPropertyName("scanned_field_value_count")] int ScannedFieldValueCount,
	[property: JsonPropertyName("finding_count")] int FindingCount,
	[property: JsonPropertyName("truncated")] bool Truncated,
	[property: JsonPropertyName("signals")] IReadOnlyList<string> Signals);
