/*
 * Declares immutable positional records that System.Text.Json writes with the snake_case keys
 * given by each JsonPropertyName attribute. One record reports a comparison between a baseline PNG
 * and an actual PNG. The other two pair project and branding data with result metadata, and the
 * mutation variant also carries mutation details.
 */
using System.Text.Json.Serialization;
using NorvoFen.Data;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// The property: target puts each JsonPropertyName on the generated property, which is where the
/// serializer reads key names. Only the paths, the image sizes and the error message are nullable.
/// Pixel counts are long so that large image areas cannot overflow the count.
/// </summary>
public sealed record ProjectVisualRegressionComparisonInfo(
    [property: JsonPropertyName("compared")]
    bool Compared,
    [property: JsonPropertyName("passed")]
    bool Passed,
    [property: JsonPropertyName("baseline_png_path")]
    string? BaselinePngPath,
    [property: JsonPropertyName("actual_png_path")]
    string? ActualPngPath,
    [property: JsonPropertyName("diff_png_path")]
    string? DiffPngPath,
    [property: JsonPropertyName("diff_png_written")]
    bool DiffPngWritten,
    [property: JsonPropertyName("baseline_width")]
    int? BaselineWidth,
    [property: JsonPropertyName("baseline_height")]
    int? BaselineHeight,
    [property: JsonPropertyName("actual_width")]
    int? ActualWidth,
    [property: JsonPropertyName("actual_height")]
    int? ActualHeight,
    [property: JsonPropertyName("dimensions_equal")]
    bool DimensionsEqual,
    [property: JsonPropertyName("total_common_pixel_count")]
    long TotalCommonPixelCount,
    [property: JsonPropertyName("compared_pixel_count")]
    long ComparedPixelCount,
    [property: JsonPropertyName("sampled")]
    bool Sampled,
    [property: JsonPropertyName("sample_step")]
    int SampleStep,
    [property: JsonPropertyName("different_pixel_count")]
    long DifferentPixelCount,
    [property: JsonPropertyName("difference_ratio")]
    double DifferenceRatio,
    [property: JsonPropertyName("allowed_difference_ratio")]
    double AllowedDifferenceRatio,
    [property: JsonPropertyName("pixel_tolerance")]
    int PixelTolerance,
    [property: JsonPropertyName("max_channel_delta")]
    int MaxChannelDelta,
    [property: JsonPropertyName("average_channel_delta")]
    double AverageChannelDelta,
    [property: JsonPropertyName("error_message")]
    string? ErrorMessage);

/// <summary>
/// Read-side result that bundles the tool metadata, the project and its branding under the keys
/// metadata, project and branding.
/// </summary>
public sealed record ProjectBrandingResult(
    [property: JsonPropertyName("metadata")]
    AutomationToolResultMetadata Metadata,
    [property: JsonPropertyName("project")]
    ProjectInfo Project,
    [property: JsonPropertyName("branding")]
    ProjectBrandingInfo Branding);

/// <summary>
/// Has the same shape as the read result, with an added mutation member between metadata and
/// project.
/// </summary>
public sealed record ProjectBrandingMutationResult(
    [property: JsonPropertyName("metadata")]
    AutomationToolResultMetadata Metadata,
    [property: JsonPropertyName("mutation")]
    AutomationMutationInfo Mutation,
    [property: JsonPropertyName("project")]
    ProjectInfo Project,
    [property: JsonPropertyName("branding")]
    ProjectBrandingInfo Branding);
