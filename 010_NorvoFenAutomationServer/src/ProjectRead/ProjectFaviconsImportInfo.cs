/*
 * Holds the state of a favicon import for System.Text.Json under snake_case keys: source path and
 * size before the import, paths and size after it, and whether the alternative 32x32 PNG was
 * cleared.
 */
namespace NorvoFen.AutomationServer.ProjectRead;

using System.Text.Json.Serialization;

/// <summary>
/// Record equality compares all nine properties by value, and because each property has an init
/// accessor, a with expression can replace any of them.
/// </summary>
public sealed record ProjectFaviconsImportInfo(string SourceFilePath, int SourceWidthBeforeImport, int SourceHeightBeforeImport, string Alternative32x32PngFilePath, bool ClearedAlternative32x32Png, string ImportedSourceImageFilePath, int ImportedSourceWidth, int ImportedSourceHeight, string ImportedAlternative32x32PngFilePath)
{
    /// <summary>
    /// Each property is declared by hand under its parameter's name, which replaces the generated
    /// one, so this attribute applies and the initializer copies the argument in.
    /// </summary>
    [JsonPropertyName("source_file_path")]
    public string SourceFilePath { get; init; } = SourceFilePath;
    [JsonPropertyName("source_width_before_import")]
    public int SourceWidthBeforeImport { get; init; } = SourceWidthBeforeImport;
    [JsonPropertyName("source_height_before_import")]
    public int SourceHeightBeforeImport { get; init; } = SourceHeightBeforeImport;
    [JsonPropertyName("alternative_32x32_png_file_path")]
    public string Alternative32x32PngFilePath { get; init; } = Alternative32x32PngFilePath;
    [JsonPropertyName("cleared_alternative_32x32_png")]
    public bool ClearedAlternative32x32Png { get; init; } = ClearedAlternative32x32Png;
    [JsonPropertyName("imported_source_image_file_path")]
    public string ImportedSourceImageFilePath { get; init; } = ImportedSourceImageFilePath;
    [JsonPropertyName("imported_source_width")]
    public int ImportedSourceWidth { get; init; } = ImportedSourceWidth;
    [JsonPropertyName("imported_source_height")]
    public int ImportedSourceHeight { get; init; } = ImportedSourceHeight;
    [JsonPropertyName("imported_alternative_32x32_png_file_path")]
    public string ImportedAlternative32x32PngFilePath { get; init; } = ImportedAlternative32x32PngFilePath;
}
