using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead
{
    /// <summary>
    /// Fixed-structure LLM-friendly information about one link-check scan.
    /// </summary>
    public sealed record LinkCheckScanInfo(
        [property: JsonPropertyName("check_internal_links")]
        bool CheckInternalLinks,

        [property: JsonPropertyName("check_external_links")]
        bool CheckExternalLinks,

        [property: JsonPropertyName("persist_results")]
        bool PersistResults,

        [property: JsonPropertyName("success")]
        bool Success,

        [property: JsonPropertyName("skipped")]
        bool Skipped,

        [property: JsonPropertyName("skipped_reason")]
        string SkippedReason,

        [property: JsonPropertyName("started_utc")]
        DateTime StartedUtc,

        [property: JsonPropertyName("finished_utc")]
        DateTime FinishedUtc,

        [property: JsonPropertyName("duration_ms")]
        long DurationMs,

        [property: JsonPropertyName("project_was_ever_published")]
        bool ProjectWasEverPublished,

        [property: JsonPropertyName("exclude_wildcard_count")]
        int ExcludeWildcardCount,

        [property: JsonPropertyName("exclude_wildcards")]
        IReadOnlyList<string> ExcludeWildcards,

        [property: JsonPropertyName("candidate_page_count")]
        int CandidatePageCount,

        [property: JsonPropertyName("candidate_article_count")]
        int CandidateArticleCount,

        [property: JsonPropertyName("issue_count")]
        int IssueCount,

        [property: JsonPropertyName("returned_issue_count")]
        int ReturnedIssueCount,

        [property: JsonPropertyName("truncated")]
        bool Truncated,

        [property: JsonPropertyName("previous_scan")]
        LinkCheckPreviousScanInfo PreviousScan,

        [property: JsonPropertyName("error")]
        LinkCheckErrorInfo Error);

    /// <summary>
    /// Fixed-structure LLM-friendly information about the currently persisted scan.
    /// </summary>
    public sealed record LinkCheckPersistedScanInfo(
        [property: JsonPropertyName("exists")]
        bool Exists,

        [property: JsonPropertyName("is_completed")]
        bool IsCompleted,

        [property: JsonPropertyName("is_too_old")]
        bool IsTooOld,

        [property: JsonPropertyName("last_scan_utc")]
        DateTime? LastScanUtc,

        [property: JsonPropertyName("last_scan_generator")]
        string LastScanGenerator,

        [property: JsonPropertyName("issue_count")]
        int IssueCount,

        [property: JsonPropertyName("returned_issue_count")]
        int ReturnedIssueCount,

        [property: JsonPropertyName("truncated")]
        bool Truncated,

        [property: JsonPropertyName("max_age_hours")]
        int MaxAgeHours);
}
