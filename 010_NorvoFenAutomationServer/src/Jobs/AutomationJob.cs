/*
 * Declares three immutable JSON payload records for automation jobs: progress-reading flags, error
 * details and polling guidance. The property-targeted attributes set each serialized name in
 * snake_case, and the records hold no logic beyond their values.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.Jobs;

/// <summary>
/// Every flag is an independent bool with no validation. The "property:" target puts each
/// JsonPropertyName on the generated property, which is where System.Text.Json reads names, so the
/// snake_case keys appear in output.
/// </summary>
public sealed record AutomationJobProgressSemanticsInfo(
    [property: JsonPropertyName("progress_is_estimate")]
    bool ProgressIsEstimate,
    [property: JsonPropertyName("progress_total_may_change")]
    bool ProgressTotalMayChange,
    [property: JsonPropertyName("progress_value_may_exceed_total")]
    bool ProgressValueMayExceedTotal,
    [property: JsonPropertyName("percent_is_ui_indicator_only")]
    bool PercentIsUiIndicatorOnly,
    [property: JsonPropertyName("final_result_counts_are_authoritative")]
    bool FinalResultCountsAreAuthoritative,
    [property: JsonPropertyName("long_quiet_phases_are_expected")]
    bool LongQuietPhasesAreExpected,
    [property: JsonPropertyName("do_not_infer_failure_from_stale_progress_before_timeout")]
    bool DoNotInferFailureFromStaleProgressBeforeTimeout,
    [property: JsonPropertyName("notes")]
    IReadOnlyList<string> Notes);

/// <summary>
/// Only Message is non-nullable under nullable annotations, so Type and Detail may be left null.
/// </summary>
public sealed record AutomationJobErrorInfo(
    [property: JsonPropertyName("type")] string? Type,
    [property: JsonPropertyName("message")] string Message,
    [property: JsonPropertyName("detail")] string? Detail);

/// <summary>
/// The poll intervals are plain ints with no range check. The stale-progress flag here is stored
/// separately from the one in the progress record, and nothing keeps the two equal.
/// </summary>
public sealed record AutomationJobPollingInfo(
    [property: JsonPropertyName("status_tool")] string StatusTool,
    [property: JsonPropertyName("cancel_tool")] string CancelTool,
    [property: JsonPropertyName("list_tool")] string ListTool,
    [property: JsonPropertyName("recommended_initial_poll_seconds")]
    int RecommendedInitialPollSeconds,
    [property: JsonPropertyName("recommended_poll_seconds_while_running")]
    int RecommendedPollSecondsWhileRunning,
    [property: JsonPropertyName("recommended_poll_seconds_large_project")]
    int RecommendedPollSecondsLargeProject,
    [property: JsonPropertyName("recommended_poll_seconds_long_quiet_phase")]
    int RecommendedPollSecondsLongQuietPhase,
    [property: JsonPropertyName("do_not_infer_failure_from_stale_progress_before_timeout")]
    bool DoNotInferFailureFromStaleProgressBeforeTimeout,
    [property: JsonPropertyName("timeout_model")] string TimeoutModel,
    [property: JsonPropertyName("usage_hint")] string UsageHint);
