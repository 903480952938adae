/*
 * Describes a project's favicon setup as one record for System.Text.Json: the media folder, the
 * source image with its size and format flags, the alternative 32x32 PNG with its size, whether
 * generation is needed, and the latest import and build times. Nothing here computes or checks
 * these values; each is stored as passed to the constructor.
 */
namespace NorvoFen.AutomationServer.ProjectRead;

using System.Text.Json.Serialization;

/// <summary>
/// As in the import record, each explicit property replaces the generated one, so the snake_case
/// name on it is the key JSON uses.
/// </summary>
public sealed record ProjectFaviconsInfo(string MediaFolderPath, string SourceImageFilePath, string SourceImageFileName, int SourceWidth, int SourceHeight, bool SourceIsSvg, bool SourceIsWebP, bool SourceIsSquare, string Alternative32x32PngFilePath, string Alternative32x32PngFileName, int Alternative32x32PngWidth, int Alternative32x32PngHeight, bool NeedGenerate, bool DidEverSetNewFavicons, System.DateTime LatestImportDate, System.DateTime LatestBuildDate)
{
    [JsonPropertyName("media_folder_path")]
    public string MediaFolderPath { get; init; } = MediaFolderPath;
    [JsonPropertyName("source_image_file_path")]
    public string SourceImageFilePath { get; init; } = SourceImageFilePath;
    [JsonPropertyName("source_image_file_name")]
    public string SourceImageFileName { get; init; } = SourceImageFileName;
    [JsonPropertyName("source_width")]
    public int SourceWidth { get; init; } = SourceWidth;
    [JsonPropertyName("source_height")]
    public int SourceHeight { get; init; } = SourceHeight;
    [JsonPropertyName("source_is_svg")]
    public bool SourceIsSvg { get; init; } = SourceIsSvg;
    [JsonPropertyName("source_is_webp")]
    public bool SourceIsWebP { get; init; } = SourceIsWebP;
    /// <summary>
    /// SourceIsSquare is stored as given and is not derived from SourceWidth and SourceHeight, so
    /// it can disagree with them unless the caller sets it to match.
    /// </summary>
    [JsonPropertyName("source_is_square")]
    public bool SourceIsSquare { get; init; } = SourceIsSquare;
    [JsonPropertyName("alternative_32x32_png_file_path")]
    public string Alternative32x32PngFilePath { get; init; } = Alternative32x32PngFilePath;
    [JsonPropertyName("alternative_32x32_png_file_name")]
    public string Alternative32x32PngFileName { get; init; } = Alternative32x32PngFileName;
    [JsonPropertyName("alternative_32x32_png_width")]
    public int Alternative32x32PngWidth { get; init; } = Alternative32x32PngWidth;
    [JsonPropertyName("alternative_32x32_png_height")]
    public int Alternative32x32PngHeight { get; init; } = Alternative32x32PngHeight;
    [JsonPropertyName("need_generate")]
    public bool NeedGenerate { get; init; } = NeedGenerate;
    [JsonPropertyName("did_ever_set_new_favicons")]
    public bool DidEverSetNewFavicons { get; init; } = DidEverSetNewFavicons;
    /// <summary>
    /// System.Text.Json writes DateTime as an ISO 8601 string and adds Z or an offset only when its
    /// Kind is Utc or Local.
    /// </summary>
    [JsonPropertyName("latest_import_date")]
    public System.DateTime LatestImportDate { get; init; } = LatestImportDate;
    [JsonPropertyName("latest_build_date")]
    public System.DateTime LatestBuildDate { get; init; } = LatestBuildDate;
}
