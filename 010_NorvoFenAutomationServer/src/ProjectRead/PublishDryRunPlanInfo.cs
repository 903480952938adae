/*
 * Immutable records that carry a publish dry-run report as JSON, each property given a fixed
 * snake_case wire name through JsonPropertyName so the C# names can change without changing the
 * output. PublishDryRunPlanInfo is the top-level shape, nesting lists of PublishDryRunSummaryInfo
 * name/count pairs alongside source-summary and job records.
 */
using System.Collections.Generic;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// The property: target puts each JsonPropertyName on the generated property rather than on the
/// constructor parameter, which is where System.Text.Json reads it for naming. OutputFolderExists
/// and OutputFolderFileCount are nullable, so they can be left unset, and default serializer
/// options write them as JSON null rather than omitting them. Record equality compares the list
/// members by reference, so two plans with equal list contents held in separate list instances are
/// not equal.
/// </summary>
public sealed record PublishDryRunPlanInfo(
    [property: System.Text.Json.Serialization.JsonPropertyName("would_upload_or_copy")]
    bool WouldUploadOrCopy,
    [property: System.Text.Json.Serialization.JsonPropertyName("mode")]
    string Mode,
    [property: System.Text.Json.Serialization.JsonPropertyName("output_flavor")]
    string OutputFlavor,
    [property: System.Text.Json.Serialization.JsonPropertyName("protocol")]
    string Protocol,
    [property: System.Text.Json.Serialization.JsonPropertyName("server_folder")]
    string ServerFolder,
    [property: System.Text.Json.Serialization.JsonPropertyName("upload_block_style")]
    string UploadBlockStyle,
    [property: System.Text.Json.Serialization.JsonPropertyName("whole_project_folder_upload")]
    bool WholeProjectFolderUpload,
    [property: System.Text.Json.Serialization.JsonPropertyName("output_folder")]
    string OutputFolder,
    [property: System.Text.Json.Serialization.JsonPropertyName("output_folder_exists")]
    bool? OutputFolderExists,
    [property: System.Text.Json.Serialization.JsonPropertyName("output_folder_file_count")]
    int? OutputFolderFileCount,
    [property: System.Text.Json.Serialization.JsonPropertyName("raw_page_job_count")]
    int RawPageJobCount,
    [property: System.Text.Json.Serialization.JsonPropertyName("raw_non_page_job_count")]
    int RawNonPageJobCount,
    [property: System.Text.Json.Serialization.JsonPropertyName("effective_page_job_count")]
    int EffectivePageJobCount,
    [property: System.Text.Json.Serialization.JsonPropertyName("effective_non_page_job_count")]
    int EffectiveNonPageJobCount,
    [property: System.Text.Json.Serialization.JsonPropertyName("total_job_count")]
    int TotalJobCount,
    [property: System.Text.Json.Serialization.JsonPropertyName("operation_summaries")]
    IReadOnlyList<PublishDryRunSummaryInfo> OperationSummaries,
    [property: System.Text.Json.Serialization.JsonPropertyName("original_type_summaries")]
    IReadOnlyList<PublishDryRunSummaryInfo> OriginalTypeSummaries,
    [property: System.Text.Json.Serialization.JsonPropertyName("source_summary")]
    PublishDryRunSourceSummaryInfo SourceSummary,
    [property: System.Text.Json.Serialization.JsonPropertyName("jobs")]
    IReadOnlyList<PublishDryRunJobInfo> Jobs,
    [property: System.Text.Json.Serialization.JsonPropertyName("jobs_truncated")]
    bool JobsTruncated,
    [property: System.Text.Json.Serialization.JsonPropertyName("max_jobs")]
    int MaxJobs,
    [property: System.Text.Json.Serialization.JsonPropertyName("warnings")]
    IReadOnlyList<string> Warnings);

/// <summary>
/// One name/count pair, used for both the operation and the original-type summary lists; with only
/// a string and an int, record equality here is fully by value.
/// </summary>
public sealed record PublishDryRunSummaryInfo(
    [property: System.Text.Json.Serialization.JsonPropertyName("name")]
    string Name,
    [property: System.Text.Json.Serialization.JsonPropertyName("count")]
    int Count);
