using System.Text.Json.Serialization;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>The outcome of one download of zp_project_dependency_repair (a layout or the widgets).</summary>
public sealed class LayoutDownloadResult
{
    public bool DidSucceed { get; set; }

    /// <summary>Whether something was downloaded (false: everything was there already).</summary>
    public bool DidDownload { get; set; }

    public string? MessageText { get; set; }

    public List<string> ErrorMessages { get; } = new();
}

/// <summary>Downloads what the project misses, through the automation server's download controllers.</summary>
internal static class FullDownloadContentController
{
    /// <summary>The widgets the project's layouts use and the widgets folder does not hold (or holds in an older version).</summary>
    public static LayoutDownloadResult ForceDownloadAllMissingWidgets(WebProject project)
    {
        var result = new LayoutDownloadResult();
        try
        {
            result.DidDownload = AutomationWidgetDownloadController.CheckDownloadWidgets(project);
            result.DidSucceed = true;
            result.MessageText = result.DidDownload ? "Fehlende Widgets wurden geladen." : "Alle Widgets sind vorhanden.";
        }
        catch (Exception exception) when (exception is not OperationCanceledException)
        {
            result.ErrorMessages.Add(exception.Message);
            result.MessageText = exception.Message;
        }

        return result;
    }
}

public sealed record ProjectDependencyDownloadResultInfo(
    [property: JsonPropertyName("succeeded")] bool Succeeded,
    [property: JsonPropertyName("downloaded")] bool Downloaded,
    [property: JsonPropertyName("message")] string? Message,
    [property: JsonPropertyName("errors")] IReadOnlyList<string> Errors);

public sealed record ProjectDependencyRepairOptionsInfo(
    [property: JsonPropertyName("repair_current_layout")] bool RepairCurrentLayout,
    [property: JsonPropertyName("repair_shared_layout")] bool RepairSharedLayout,
    [property: JsonPropertyName("repair_widgets")] bool RepairWidgets,
    [property: JsonPropertyName("graphical_user_interaction_disabled")] bool GraphicalUserInteractionDisabled,
    [property: JsonPropertyName("article_styles_source")] string ArticleStylesSource);

/// <summary>Which cache the repair refreshed, and how.</summary>
public sealed record CacheRefreshInfo(
    [property: JsonPropertyName("cache")] string Cache,
    [property: JsonPropertyName("mode")] string Mode,
    [property: JsonPropertyName("refresh_disk_state")] bool RefreshDiskState,
    [property: JsonPropertyName("details")] IReadOnlyList<string> Details);

/// <summary>The repair as the tool method reports it: what was asked for, each download and the status afterwards.</summary>
public sealed partial record ProjectDependencyRepairResult
{
    public ProjectDependencyRepairResult(
        AutomationToolResultMetadata metadata,
        AutomationMutationInfo mutation,
        ProjectInfo project,
        ProjectDependencyRepairOptionsInfo options,
        ProjectDependencyDownloadResultInfo? currentLayout,
        ProjectDependencyDownloadResultInfo? sharedLayout,
        ProjectDependencyDownloadResultInfo? widgets,
        ProjectDependencyStatusResult statusAfter,
        CacheRefreshInfo refresh,
        IReadOnlyList<string> completedActions,
        IReadOnlyList<string> warnings)
        : this(metadata, mutation, project, null!, statusAfter.Summary, null!, null!, null!, null!, Array.Empty<ProjectDependencyRepairOperationInfo>(),
            currentLayout?.Downloaded == true || sharedLayout?.Downloaded == true || widgets?.Downloaded == true)
    {
        Options = options;
        CurrentLayout = currentLayout;
        SharedLayout = sharedLayout;
        Widgets = widgets;
        StatusAfter = statusAfter;
        Refresh = refresh;
        CompletedActions = completedActions;
        Warnings = warnings;
    }

    [JsonPropertyName("options")] public ProjectDependencyRepairOptionsInfo? Options { get; init; }
    [JsonPropertyName("current_layout")] public ProjectDependencyDownloadResultInfo? CurrentLayout { get; init; }
    [JsonPropertyName("shared_layout")] public ProjectDependencyDownloadResultInfo? SharedLayout { get; init; }
    [JsonPropertyName("widgets")] public ProjectDependencyDownloadResultInfo? Widgets { get; init; }
    [JsonPropertyName("status_after")] public ProjectDependencyStatusResult? StatusAfter { get; init; }
    [JsonPropertyName("refresh")] public CacheRefreshInfo? Refresh { get; init; }
    [JsonPropertyName("completed_actions")] public IReadOnlyList<string>? CompletedActions { get; init; }
    [JsonPropertyName("warnings")] public IReadOnlyList<string>? Warnings { get; init; }
}

public sealed partial class ProjectReadService
{
    /// <summary>The refresh drops the cached package data (no data is kept) and reads the folders again.</summary>
    private const string NoDataMode = @"no_data";
    private const bool RefreshDiskState = true;

    private static IReadOnlyList<string> RepairDependencyCacheDetails() =>
        ["Layout-Dateien", "Widget-Ordner", "Publish-Cache"];

    /// <summary>A download that fails (server, network, file access) is reported; cancellation and fatal errors are not caught.</summary>
    private static bool IsDependencyRepairNonBlockingException(Exception exception) =>
        exception is not (OperationCanceledException or OutOfMemoryException or StackOverflowException);

    private static ProjectDependencyDownloadResultInfo MapProjectDependencyDownloadResult(LayoutDownloadResult result) =>
        new(result.DidSucceed, result.DidDownload, result.MessageText, result.ErrorMessages.ToArray());

    /// <summary>Downloads the project's current (or the shared) layout again when asked to; null when not asked.</summary>
    private static ProjectDependencyDownloadResultInfo? TryRepairProjectLayout(
        WebProject project,
        ICollection<string> warnings,
        string actionName,
        bool enabled,
        Action<LayoutDownloadResult, string> onResult,
        CancellationToken cancellationToken,
        bool isSharedLayout = false)
    {
        if (!enabled) return null;
        cancellationToken.ThrowIfCancellationRequested();

        var result = new LayoutDownloadResult();
        try
        {
            result.DidDownload = isSharedLayout
                ? AutomationLayoutDownloadController.CheckDownloadSharedLayout(project)
                : AutomationLayoutDownloadController.CheckDownloadLayout(project, project.GetLayout(false)!);
            result.DidSucceed = true;
        }
        catch (Exception exception) when (IsDependencyRepairNonBlockingException(exception))
        {
            result.ErrorMessages.Add(exception.Message);
            result.MessageText = $"{actionName}: {exception.Message}";
            warnings.Add($"{actionName}: Download meldete {exception.GetType().Name}: {exception.Message}");
        }

        onResult(result, actionName);
        return MapProjectDependencyDownloadResult(result);
    }
}
