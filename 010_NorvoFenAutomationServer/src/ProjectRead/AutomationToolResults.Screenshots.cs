using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// Screenshot capture information for a synchronous project screenshot capture.
/// </summary>
public sealed record ProjectScreenshotInfo(
    bool Success,
    string OutputFlavor,
    bool AllowBuild,
    int PageId,
    string? SourceUrl,
    string? SourceHtmlFilePath,
    string? PngFilePath,
    bool Exists,
    long? SizeBytes,
    int? Width,
    int? Height,
    int BrowserWidth,
    int BrowserHeight,
    int SleepSeconds,
    string? ScreenshotEngineFolder,
    string? WebView2RuntimeFolder,
    DateTime StartedAtUtc,
    DateTime FinishedAtUtc,
    long DurationMs,
    string? ErrorMessage,
    IReadOnlyList<BuildLogEntryInfo> LogExcerpt)
{
    /// <summary>
    /// Success.
    /// </summary>
    [JsonPropertyName("success")]
    public bool Success { get; init; } = Success;

    /// <summary>
    /// Output flavor.
    /// </summary>
    [JsonPropertyName("output_flavor")]
    public string OutputFlavor { get; init; } = OutputFlavor;

    /// <summary>
    /// Allow build.
    /// </summary>
    [JsonPropertyName("allow_build")]
    public bool AllowBuild { get; init; } = AllowBuild;

    /// <summary>
    /// Page ID.
    /// </summary>
    [JsonPropertyName("page_id")]
    public int PageId { get; init; } = PageId;

    /// <summary>
    /// Optional SourceUrl value.
    /// </summary>
    [JsonPropertyName("source_url")]
    public string? SourceUrl { get; init; } = SourceUrl;

    /// <summary>
    /// Optional SourceHtmlFilePath value.
    /// </summary>
    [JsonPropertyName("source_html_file_path")]
    public string? SourceHtmlFilePath { get; init; } = SourceHtmlFilePath;

    /// <summary>
    /// Optional PngFilePath value.
    /// </summary>
    [JsonPropertyName("png_file_path")]
    public string? PngFilePath { get; init; } = PngFilePath;

    /// <summary>
    /// Exists.
    /// </summary>
    [JsonPropertyName("exists")]
    public bool Exists { get; init; } = Exists;

    /// <summary>
    /// Optional SizeBytes value.
    /// </summary>
    [JsonPropertyName("size_bytes")]
    public long? SizeBytes { get; init; } = SizeBytes;

    /// <summary>
    /// Optional Width value.
    /// </summary>
    [JsonPropertyName("width")]
    public int? Width { get; init; } = Width;

    /// <summary>
    /// Optional Height value.
    /// </summary>
    [JsonPropertyName("height")]
    public int? Height { get; init; } = Height;

    /// <summary>
    /// Browser width.
    /// </summary>
    [JsonPropertyName("browser_width")]
    public int BrowserWidth { get; init; } = BrowserWidth;

    /// <summary>
    /// Browser height.
    /// </summary>
    [JsonPropertyName("browser_height")]
    public int BrowserHeight { get; init; } = BrowserHeight;

    /// <summary>
    /// Sleep seconds.
    /// </summary>
    [JsonPropertyName("sleep_seconds")]
    public int SleepSeconds { get; init; } = SleepSeconds;

    /// <summary>
    /// Optional ScreenshotEngineFolder value.
    /// </summary>
    [JsonPropertyName("screenshot_engine_folder")]
    public string? ScreenshotEngineFolder { get; init; } = ScreenshotEngineFolder;

    /// <summary>
    /// Optional WebView2RuntimeFolder value.
    /// </summary>
    [JsonPropertyName("webview2_runtime_folder")]
    public string? WebView2RuntimeFolder { get; init; } = WebView2RuntimeFolder;

    /// <summary>
    /// Started at UTC.
    /// </summary>
    [JsonPropertyName("started_at_utc")]
    public DateTime StartedAtUtc { get; init; } = StartedAtUtc;

    /// <summary>
    /// Finished at UTC.
    /// </summary>
    [JsonPropertyName("finished_at_utc")]
    public DateTime FinishedAtUtc { get; init; } = FinishedAtUtc;

    /// <summary>
    /// Duration ms.
    /// </summary>
    [JsonPropertyName("duration_ms")]
    public long DurationMs { get; init; } = DurationMs;

    /// <summary>
    /// Optional ErrorMessage value.
    /// </summary>
    [JsonPropertyName("error_message")]
    public string? ErrorMessage { get; init; } = ErrorMessage;

    /// <summary>
    /// Log excerpt.
    /// </summary>
    [JsonPropertyName("log_excerpt")]
    public IReadOnlyList<BuildLogEntryInfo> LogExcerpt { get; init; } = LogExcerpt;
}

/// <summary>
/// Visual regression result for a synchronous visual regression between the current screenshot and baseline.
/// </summary>
public sealed record ProjectVisualRegressionResult(
    AutomationToolResultMetadata Metadata,
    ProjectInfo Project,
    PageInfo Page,
    ProjectScreenshotInfo Screenshot,
    ProjectVisualRegressionComparisonInfo Comparison,
    AutomationBackgroundJobAlternativeInfo? BackgroundJobAlternative,
    IReadOnlyList<string> Warnings)
{
    /// <summary>
    /// Metadata.
    /// </summary>
    [JsonPropertyName("metadata")]
    public AutomationToolResultMetadata Metadata { get; init; } = Metadata;

    /// <summary>
    /// Project info.
    /// </summary>
    [JsonPropertyName("project")]
    public ProjectInfo Project { get; init; } = Project;

    /// <summary>
    /// Page info.
    /// </summary>
    [JsonPropertyName("page")]
    public PageInfo Page { get; init; } = Page;

    /// <summary>
    /// Screenshot.
    /// </summary>
    [JsonPropertyName("screenshot")]
    public ProjectScreenshotInfo Screenshot { get; init; } = Screenshot;

    /// <summary>
    /// Comparison.
    /// </summary>
    [JsonPropertyName("comparison")]
    public ProjectVisualRegressionComparisonInfo Comparison { get; init; } = Comparison;

    /// <summary>
    /// Background job alternative.
    /// </summary>
    [JsonPropertyName("background_job_alternative")]
    public AutomationBackgroundJobAlternativeInfo? BackgroundJobAlternative { get; init; } = BackgroundJobAlternative;

    /// <summary>
    /// Warnings.
    /// </summary>
    [JsonPropertyName("warnings")]
    public IReadOnlyList<string> Warnings { get; init; } = Warnings;
}
