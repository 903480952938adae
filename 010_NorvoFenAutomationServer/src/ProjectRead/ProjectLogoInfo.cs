/*
 * Defines two immutable positional records that describe a project logo and a logo import,
 * serialized by System.Text.Json under fixed snake_case keys. The property: target puts each
 * JsonPropertyName attribute on the generated property, which is where the serializer reads it.
 * Renaming a C# parameter therefore leaves the JSON key unchanged.
 */
using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// Pairs the logo file and its current size with min and max size bounds and the unique ids of its
/// width and height entries; the record holds these values as given, with no checks between them.
/// </summary>
public sealed record ProjectLogoInfo(
    [property: JsonPropertyName("logo_unique_id")] string LogoUniqueId,
    [property: JsonPropertyName("layout_item_found")] bool LayoutItemFound,
    [property: JsonPropertyName("file_path")] string FilePath,
    [property: JsonPropertyName("file_name")] string FileName,
    [property: JsonPropertyName("width")] int Width,
    [property: JsonPropertyName("height")] int Height,
    [property: JsonPropertyName("min_width")] int MinWidth,
    [property: JsonPropertyName("min_height")] int MinHeight,
    [property: JsonPropertyName("max_width")] int MaxWidth,
    [property: JsonPropertyName("max_height")] int MaxHeight,
    [property: JsonPropertyName("allow_svg")] bool AllowSvg,
    [property: JsonPropertyName("width_unique_id")] string WidthUniqueId,
    [property: JsonPropertyName("height_unique_id")] string HeightUniqueId,
    [property: JsonPropertyName("layout_folder_name")] string LayoutFolderName,
    [property: JsonPropertyName("variant_folder_name")] string VariantFolderName,
    [property: JsonPropertyName("show_logo")] bool ShowLogo);

/// <summary>
/// Holds the source and target sizes of one import. ShowLogo is nullable here, unlike in
/// ProjectLogoInfo, so null can be carried as a value distinct from false.
/// </summary>
public sealed record ProjectLogoImportInfo(
    [property: JsonPropertyName("source_file_path")] string SourceFilePath,
    [property: JsonPropertyName("source_width")] int SourceWidth,
    [property: JsonPropertyName("source_height")] int SourceHeight,
    [property: JsonPropertyName("target_width")] int TargetWidth,
    [property: JsonPropertyName("target_height")] int TargetHeight,
    [property: JsonPropertyName("imported_file_path")] string ImportedFilePath,
    [property: JsonPropertyName("created_automatic_variant")] bool CreatedAutomaticVariant,
    [property: JsonPropertyName("show_logo")] bool? ShowLogo);
