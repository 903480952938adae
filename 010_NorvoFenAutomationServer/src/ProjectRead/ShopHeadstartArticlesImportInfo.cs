/*
 * Describes the outcome of one articles import as an immutable record that System.Text.Json reads
 * and writes under the snake_case names given in each attribute.
 */
using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// Record equality compares ProgressMessages by list reference, so equal messages held in separate
/// lists make two results unequal.
/// </summary>
public sealed record ShopHeadstartArticlesImportInfo(
	[property: JsonPropertyName("source_file_path")] string SourceFilePath,
	[property: JsonPropertyName("source_file_name")] string SourceFileName,
	[property: JsonPropertyName("destination_category_id")] int DestinationCategoryId,
	[property: JsonPropertyName("imported_count")] int ImportedCount,
	[property: JsonPropertyName("progress_messages")] IReadOnlyList<string> ProgressMessages,
	[property: JsonPropertyName("started_utc")] DateTime StartedUtc,
	[property: JsonPropertyName("finished_utc")] DateTime FinishedUtc);
