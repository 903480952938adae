/*
 * Records one finished data export: where the file landed, its size and worksheets, and how it was
 * fetched, as an immutable record serialized with snake_case names.
 */
using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// Nothing here ties WorksheetCount to WorksheetNames, so whoever builds the record keeps them
/// consistent; SizeBytes is a long, so file sizes above int range still fit.
/// </summary>
public sealed record ShopRemoteDataExportInfo(
	[property: JsonPropertyName("file_path")] string FilePath,
	[property: JsonPropertyName("file_name")] string FileName,
	[property: JsonPropertyName("destination_folder_path")] string DestinationFolderPath,
	[property: JsonPropertyName("size_bytes")] long SizeBytes,
	[property: JsonPropertyName("worksheet_count")] int WorksheetCount,
	[property: JsonPropertyName("worksheet_names")] IReadOnlyList<string> WorksheetNames,
	[property: JsonPropertyName("fetch_source")] string FetchSource,
	[property: JsonPropertyName("custom_base_url")] string CustomBaseUrl,
	[property: JsonPropertyName("started_utc")] DateTime StartedUtc,
	[property: JsonPropertyName("finished_utc")] DateTime FinishedUtc);
