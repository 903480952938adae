/*
 * Defines the immutable records that the internal-list read and clear operations return, with each
 * property mapped to a snake_case JSON name through JsonPropertyName. InternalListsResult carries
 * the publish-job, render-job and dirty-page lists together with one summary.
 * InternalListsClearResult carries no lists; it reports the scope, the requested ids, summaries
 * taken before and after, per-list cleared counts and warnings. Both results share the metadata
 * and project records.
 */
using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// Read result for stored internal lists.
/// </summary>
public sealed record InternalListsResult(
    [property: JsonPropertyName("metadata")] AutomationToolResultMetadata Metadata,
    [property: JsonPropertyName("project")] ProjectInfo Project,
    [property: JsonPropertyName("summary")] InternalListsSummaryInfo Summary,
    [property: JsonPropertyName("publish_jobs")] IReadOnlyList<PublishInternalJobInfo> PublishJobs,
    [property: JsonPropertyName("render_jobs")] IReadOnlyList<RenderInternalJobInfo> RenderJobs,
    [property: JsonPropertyName("dirty_pages")] IReadOnlyList<DirtyPageInfo> DirtyPages);

/// <summary>
/// Result of explicit selected-id or exact project cleanup for internal lists.
/// </summary>
public sealed record InternalListsClearResult(
    [property: JsonPropertyName("metadata")] AutomationToolResultMetadata Metadata,
    [property: JsonPropertyName("project")] ProjectInfo Project,
    [property: JsonPropertyName("mutation")] AutomationMutationInfo Mutation,
    [property: JsonPropertyName("scope")] string Scope,
    [property: JsonPropertyName("requested_ids")] IReadOnlyList<long> RequestedIds,
    [property: JsonPropertyName("before")] InternalListsSummaryInfo Before,
    [property: JsonPropertyName("after")] InternalListsSummaryInfo After,
    [property: JsonPropertyName("cleared")] InternalListsClearCountsInfo Cleared,
    [property: JsonPropertyName("warnings")] IReadOnlyList<string> Warnings);

/// <summary>
/// Summary record used in three places: as Summary in the read result, and as Before and After in
/// the clear result. It keeps per-list counts and per-list returned counts as separate fields,
/// alongside a truncated flag and a nullable per-list limit.
/// </summary>
public sealed record InternalListsSummaryInfo(
    [property: JsonPropertyName("publish_job_count")] int PublishJobCount,
    [property: JsonPropertyName("render_job_count")] int RenderJobCount,
    [property: JsonPropertyName("dirty_page_count")] int DirtyPageCount,
    [property: JsonPropertyName("publish_jobs_returned")] int PublishJobsReturned,
    [property: JsonPropertyName("render_jobs_returned")] int RenderJobsReturned,
    [property: JsonPropertyName("dirty_pages_returned")] int DirtyPagesReturned,
    [property: JsonPropertyName("truncated")] bool Truncated,
    [property: JsonPropertyName("max_items_per_list")] int? MaxItemsPerList,
    [property: JsonPropertyName("generated_utc")] DateTime GeneratedUtc);

/// <summary>
/// Per-list counts for a clear. Its JSON names match the list keys of InternalListsResult, but here
/// each value is a number, not an array.
/// </summary>
public sealed record InternalListsClearCountsInfo(
    [property: JsonPropertyName("publish_jobs")] int PublishJobs,
    [property: JsonPropertyName("render_jobs")] int RenderJobs,
    [property: JsonPropertyName("dirty_pages")] int DirtyPages);
