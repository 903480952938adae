/*
 * Defines two immutable records for a publish dry run, serialized by System.Text.Json under the
 * snake_case names given in their JsonPropertyName attributes: a summary of source counts and
 * sizes, and a per-job description of what publishing would do.
 */
using System;
using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead
{
	/// <summary>
	/// Totals of job sources by their observed state, with existing file sizes summed in a long,
	/// since a total over about 2 GiB would not fit in an int.
	/// </summary>
	public sealed record PublishDryRunSourceSummaryInfo(
		[property: JsonPropertyName("existing_file_count")]
		int ExistingFileCount,

		[property: JsonPropertyName("existing_directory_count")]
		int ExistingDirectoryCount,

		[property: JsonPropertyName("missing_source_count")]
		int MissingSourceCount,

		[property: JsonPropertyName("unknown_source_count")]
		int UnknownSourceCount,

		[property: JsonPropertyName("existing_file_bytes")]
		long ExistingFileBytes);

	/// <summary>
	/// One job's planned operation and source details; nullable members are written as JSON null
	/// when unset, unless serializer options omit nulls, while non-nullable ints and bools are
	/// always present.
	/// </summary>
	public sealed record PublishDryRunJobInfo(
		[property: JsonPropertyName("category")]
		string Category,

		[property: JsonPropertyName("id")]
		long Id,

		[property: JsonPropertyName("operation_type")]
		string OperationType,

		[property: JsonPropertyName("relative_path")]
		string RelativePath,

		[property: JsonPropertyName("absolute_path")]
		string AbsolutePath,

		[property: JsonPropertyName("source_state")]
		string SourceState,

		[property: JsonPropertyName("source_size_bytes")]
		long? SourceSizeBytes,

		[property: JsonPropertyName("remote_relative_path")]
		string? RemoteRelativePath,

		[property: JsonPropertyName("filecopy_destination_path")]
		string? FileCopyDestinationPath,

		[property: JsonPropertyName("date_utc")]
		DateTime? DateUtc,

		[property: JsonPropertyName("original_type")]
		string? OriginalType,

		[property: JsonPropertyName("original_id")]
		int OriginalId,

		[property: JsonPropertyName("original_sub_type")]
		int OriginalSubType,

		[property: JsonPropertyName("project_folder_id")]
		int ProjectFolderId,

		[property: JsonPropertyName("user_readable_name")]
		string? UserReadableName,

		[property: JsonPropertyName("image_compression_type")]
		string? ImageCompressionType,

		[property: JsonPropertyName("is_publishing_asset")]
		bool IsPublishingAsset,

		[property: JsonPropertyName("is_shop_job")]
		bool IsShopJob,

		[property: JsonPropertyName("is_server_backend_job")]
		bool IsServerBackendJob,

		[property: JsonPropertyName("is_web_font_job")]
		bool IsWebFontJob);
}
