/*
 * Holds one publish job as an immutable record that System.Text.Json can read and write. Each
 * positional property is bound to a snake_case JSON name.
 */
using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// The property: target puts each JsonPropertyName on the generated property, and System.Text.Json
/// matches it to the constructor parameter of the same name when deserializing. DateUtc is
/// nullable, so a null date_utc is read as null. original_sub_type is a number here, unlike the
/// string in the render job record.
/// </summary>
public sealed record PublishInternalJobInfo(
    [property: JsonPropertyName("id")] long Id,
    [property: JsonPropertyName("operation_type")] string OperationType,
    [property: JsonPropertyName("relative_path")] string RelativePath,
    [property: JsonPropertyName("date_utc")] DateTime? DateUtc,
    [property: JsonPropertyName("original_type")] string OriginalType,
    [property: JsonPropertyName("original_id")] int OriginalId,
    [property: JsonPropertyName("original_sub_type")]
    int OriginalSubType,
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
    bool IsWebFontJob);
