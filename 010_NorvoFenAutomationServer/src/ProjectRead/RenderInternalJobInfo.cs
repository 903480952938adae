/*
 * Holds one render job as an immutable record bound to snake_case JSON names. It has a source
 * path, a destination path and an output flavor, where the publish job record has a single
 * relative path.
 */
using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// Record equality compares all seventeen properties by value, so two jobs read from identical JSON
/// are equal. OriginalSubType is a nullable string and DateUtc a nullable DateTime, so a null in
/// either field is read as null. The is_based_on_bundle and is_sqlite_shop_db flags have no
/// counterpart in the publish record.
/// </summary>
public sealed record RenderInternalJobInfo(
    [property: JsonPropertyName("id")] long Id,
    [property: JsonPropertyName("operation_type")] string OperationType,
    [property: JsonPropertyName("source_relative_path")]
    string SourceRelativePath,
    [property: JsonPropertyName("destination_relative_path")]
    string DestinationRelativePath,
    [property: JsonPropertyName("output_flavor")]
    string OutputFlavor,
    [property: JsonPropertyName("date_utc")]
    DateTime? DateUtc,
    [property: JsonPropertyName("original_type")]
    string OriginalType,
    [property: JsonPropertyName("original_id")]
    int OriginalId,
    [property: JsonPropertyName("original_sub_type")]
    string? OriginalSubType,
    [property: JsonPropertyName("project_folder_id")]
    int ProjectFolderId,
    [property: JsonPropertyName("user_readable_name")]
    string UserReadableName,
    [property: JsonPropertyName("is_publishing_asset")]
    bool IsPublishingAsset,
    [property: JsonPropertyName("is_shop_job")]
    bool IsShopJob,
    [property: JsonPropertyName("is_server_backend_job")]
    bool IsServerBackendJob,
    [property: JsonPropertyName("is_web_font_job")]
    bool IsWebFontJob,
    [property: JsonPropertyName("is_based_on_bundle")]
    bool IsBasedOnBundle,
    [property: JsonPropertyName("is_sqlite_shop_db")]
    bool IsSqliteShopDb);
