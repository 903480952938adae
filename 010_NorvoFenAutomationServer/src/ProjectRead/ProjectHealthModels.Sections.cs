/*
 * Declares four immutable result records that carry project health data as snake_case JSON through
 * System.Text.Json. Each is a positional record whose properties are written out by hand so that
 * every one can carry a JsonPropertyName attribute. The records hold no logic and do not refer to
 * one another, so they can be built and serialized in any order.
 */
using System;
using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// Because each property shares its name with a constructor parameter and is initialized from it,
/// the compiler does not generate its own property, and the attribute stays on the one that is
/// serialized. Renaming a parameter alone breaks the matching initializer.
/// </summary>
public sealed record ProjectHealthCheckItemInfo(
  string Code,
  string Severity,
  string Title,
  string Description,
  string RelatedTool,
  string FixTool)
{
  [JsonPropertyName("code")]
  public string Code { get; init; } = Code;

  [JsonPropertyName("severity")]
  public string Severity { get; init; } = Severity;

  [JsonPropertyName("title")]
  public string Title { get; init; } = Title;

  [JsonPropertyName("description")]
  public string Description { get; init; } = Description;

  [JsonPropertyName("related_tool")]
  public string RelatedTool { get; init; } = RelatedTool;

  [JsonPropertyName("fix_tool")]
  public string FixTool { get; init; } = FixTool;
}

/// <summary>
/// These flags and counts are stored exactly as passed. Nothing here ties CanPublishAfterBuild to
/// CanBuild or keeps the counts non-negative, so keeping them consistent is up to whoever builds
/// the record.
/// </summary>
public sealed record ProjectHealthPublishInfo(
  bool Requested,
  bool PublishConfigured,
  bool CanBuild,
  bool CanPublishAfterBuild,
  int BlockingIssueCount,
  int WarningCount,
  bool IncludeShopValidation,
  bool QuickShopValidation)
{
  [JsonPropertyName("requested")]
  public bool Requested { get; init; } = Requested;

  [JsonPropertyName("publish_configured")]
  public bool PublishConfigured { get; init; } = PublishConfigured;

  [JsonPropertyName("can_build")]
  public bool CanBuild { get; init; } = CanBuild;

  [JsonPropertyName("can_publish_after_build")]
  public bool CanPublishAfterBuild { get; init; } = CanPublishAfterBuild;

  [JsonPropertyName("blocking_issue_count")]
  public int BlockingIssueCount { get; init; } = BlockingIssueCount;

  [JsonPropertyName("warning_count")]
  public int WarningCount { get; init; } = WarningCount;

  [JsonPropertyName("include_shop_validation")]
  public bool IncludeShopValidation { get; init; } = IncludeShopValidation;

  [JsonPropertyName("quick_shop_validation")]
  public bool QuickShopValidation { get; init; } = QuickShopValidation;
}

/// <summary>
/// IncompleteWidgetCount and Truncated are independent values. Nothing here caps the count or sets
/// Truncated from it.
/// </summary>
public sealed record ProjectHealthDependencyInfo(
  bool Requested,
  bool NeedsDependencyDownload,
  bool CurrentLayoutIncomplete,
  bool SharedLayoutIncomplete,
  int IncompleteWidgetCount,
  bool Truncated)
{
  [JsonPropertyName("requested")]
  public bool Requested { get; init; } = Requested;

  [JsonPropertyName("needs_dependency_download")]
  public bool NeedsDependencyDownload { get; init; } = NeedsDependencyDownload;

  [JsonPropertyName("current_layout_incomplete")]
  public bool CurrentLayoutIncomplete { get; init; } = CurrentLayoutIncomplete;

  [JsonPropertyName("shared_layout_incomplete")]
  public bool SharedLayoutIncomplete { get; init; } = SharedLayoutIncomplete;

  [JsonPropertyName("incomplete_widget_count")]
  public int IncompleteWidgetCount { get; init; } = IncompleteWidgetCount;

  [JsonPropertyName("truncated")]
  public bool Truncated { get; init; } = Truncated;
}

/// <summary>
/// HasPendingWork is passed in rather than derived from the three job and page counts.
/// </summary>
public sealed record ProjectHealthInternalStateInfo(
  bool Requested,
  int PublishJobCount,
  int RenderJobCount,
  int DirtyPageCount,
  bool HasPendingWork,
  DateTime GeneratedUtc)
{
  [JsonPropertyName("requested")]
  public bool Requested { get; init; } = Requested;

  [JsonPropertyName("publish_job_count")]
  public int PublishJobCount { get; init; } = PublishJobCount;

  [JsonPropertyName("render_job_count")]
  public int RenderJobCount { get; init; } = RenderJobCount;

  [JsonPropertyName("dirty_page_count")]
  public int DirtyPageCount { get; init; } = DirtyPageCount;

  [JsonPropertyName("has_pending_work")]
  public bool HasPendingWork { get; init; } = HasPendingWork;

  /// <summary>
  /// The value is kept as given, with no check or conversion of its DateTimeKind. The serialized
  /// form therefore reflects whatever kind the caller supplied, despite the UTC in the name.
  /// </summary>
  [JsonPropertyName("generated_utc")]
  public DateTime GeneratedUtc { get; init; } = GeneratedUtc;
}
