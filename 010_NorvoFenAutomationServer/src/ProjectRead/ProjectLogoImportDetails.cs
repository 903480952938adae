using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>The source file of a logo import (zp_project_logo_import) and the layout entries it completes.</summary>
public sealed record ProjectLogoImportSourceInfo
{
    public ProjectLogoImportSourceInfo(string? filePath, string? fileName, int width, int height, IReadOnlyList<string> additionalPropertiesWhenComplete)
    {
        FilePath = filePath;
        FileName = fileName;
        Width = width;
        Height = height;
        AdditionalPropertiesWhenComplete = additionalPropertiesWhenComplete;
    }

    [JsonPropertyName("file_path")] public string? FilePath { get; init; }
    [JsonPropertyName("file_name")] public string? FileName { get; init; }
    [JsonPropertyName("width")] public int Width { get; init; }
    [JsonPropertyName("height")] public int Height { get; init; }
    [JsonPropertyName("additional_properties_when_complete")] public IReadOnlyList<string> AdditionalPropertiesWhenComplete { get; init; }
}

/// <summary>The layout display size asked for and applied; 0 clears a constraint.</summary>
public sealed record ProjectLogoDimensionTargetInfo
{
    public ProjectLogoDimensionTargetInfo(int width, int height, IReadOnlyList<string> additionalPropertiesWhenSpecified)
    {
        Width = width;
        Height = height;
        AdditionalPropertiesWhenSpecified = additionalPropertiesWhenSpecified;
    }

    [JsonPropertyName("width")] public int Width { get; init; }
    [JsonPropertyName("height")] public int Height { get; init; }
    [JsonPropertyName("additional_properties_when_specified")] public IReadOnlyList<string> AdditionalPropertiesWhenSpecified { get; init; }
    [JsonPropertyName("requested_width")] public int? RequestedWidth { get; init; }
    [JsonPropertyName("requested_height")] public int? RequestedHeight { get; init; }
    [JsonPropertyName("applied_width")] public int AppliedWidth { get; init; }
    [JsonPropertyName("applied_height")] public int AppliedHeight { get; init; }
    [JsonPropertyName("cleared_width_constraint")] public bool ClearedWidthConstraint { get; init; }
    [JsonPropertyName("cleared_height_constraint")] public bool ClearedHeightConstraint { get; init; }
}

public sealed record ProjectLogoVisibilityChangeInfo(
    [property: JsonPropertyName("show_logo_before")] bool ShowLogoBefore,
    [property: JsonPropertyName("show_logo_applied")] bool ShowLogoApplied,
    [property: JsonPropertyName("has_layout_logo_item")] bool HasLayoutLogoItem,
    [property: JsonPropertyName("visibility_requested")] bool VisibilityRequested);

public sealed record ProjectLogoImportChangeInfo(
    [property: JsonPropertyName("file_imported")] bool FileImported,
    [property: JsonPropertyName("message")] string Message,
    [property: JsonPropertyName("refresh_attempted")] bool RefreshAttempted,
    [property: JsonPropertyName("refresh_succeeded")] bool RefreshSucceeded);

/// <summary>
/// The logo import as the tool method reports it: the layout and variant, the logo before and
/// after, what was asked for and what changed.
/// </summary>
public sealed partial record ProjectLogoImportResult
{
    public ProjectLogoImportResult(
        AutomationToolResultMetadata metadata,
        ProjectInfo project,
        string? layoutFolderName,
        string? variantFolderName,
        string logoUniqueId,
        ProjectLogoImportSourceInfo source,
        ProjectLogoInfo before,
        ProjectLogoDimensionTargetInfo target,
        ProjectLogoVisibilityChangeInfo visibility,
        ProjectLogoInfo after,
        ProjectLogoImportChangeInfo change,
        IReadOnlyList<string> warnings)
        : this(metadata,
            new AutomationMutationInfo("import_project_logo", change.FileImported || visibility.ShowLogoApplied,
                (change.FileImported ? new[] { "LogoFile", "LogoSize" } : []).Concat(visibility.ShowLogoApplied ? ["ShowLogo"] : Array.Empty<string>()).ToArray(), warnings),
            project,
            new ProjectLogoImportInfo(source.FilePath!, source.Width, source.Height, after.Width, after.Height, after.FilePath,
                before.VariantFolderName != after.VariantFolderName, after.ShowLogo),
            after)
    {
        LayoutFolderName = layoutFolderName;
        VariantFolderName = variantFolderName;
        LogoUniqueId = logoUniqueId;
        Source = source;
        Before = before;
        Target = target;
        Visibility = visibility;
        Change = change;
        Warnings = warnings;
    }

    [JsonPropertyName("layout_folder_name")] public string? LayoutFolderName { get; init; }
    [JsonPropertyName("variant_folder_name")] public string? VariantFolderName { get; init; }
    [JsonPropertyName("logo_unique_id")] public string? LogoUniqueId { get; init; }
    [JsonPropertyName("source")] public ProjectLogoImportSourceInfo? Source { get; init; }
    [JsonPropertyName("before")] public ProjectLogoInfo? Before { get; init; }
    [JsonPropertyName("target")] public ProjectLogoDimensionTargetInfo? Target { get; init; }
    [JsonPropertyName("visibility")] public ProjectLogoVisibilityChangeInfo? Visibility { get; init; }
    [JsonPropertyName("change")] public ProjectLogoImportChangeInfo? Change { get; init; }
    [JsonPropertyName("warnings")] public IReadOnlyList<string>? Warnings { get; init; }
}

public sealed partial class ProjectReadService
{
    /// <summary>
    /// Whether an imported source file shows the layout's logo when no visibility was asked for:
    /// a raster file does, an SVG file does not (the layout does not render it); without a logo
    /// item in the layout nothing can be said (null).
    /// </summary>
    private static bool? SourceImportImpliesVisibleLayoutLogo(ProjectLogoInfo before, bool isSvgSource) =>
        string.IsNullOrWhiteSpace(before.LogoUniqueId) ? null : !isSvgSource;
}
